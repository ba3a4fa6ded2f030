/*
 * Six authentication mechanisms, numbered without gaps from None at 0 to OAuth at 5.
 */
namespace nsoftware.CloudStorage{
	public enum CSAuthMechanisms {		
		camNone = 0,
		camSimple = 1,
		camBasic = 2,
		camNTLM = 3,
		camNegotiate = 4,
		camOAuth = 5
	}
}
