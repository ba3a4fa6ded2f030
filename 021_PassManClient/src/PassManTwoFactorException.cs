/*
 * Raised by PassManClient when the server's token response demands two-factor authentication.
 */
namespace PassMan.Client {
	public class PassManTwoFactorException : System.Exception
	{
        public PassManTwoFactorException(string message) : base(message) { }
	}
}
