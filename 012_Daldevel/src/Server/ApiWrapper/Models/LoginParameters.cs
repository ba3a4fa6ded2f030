namespace Daldevel.Server.ApiWrapper.Models
{
    /// <summary>
    /// Credentials and client description sent with each request.
    /// </summary>
    public class LoginParameters
    {
        public string Version { get; set; }

        public string Client { get; set; }

        public string Platform { get; set; }

        public string LocalMachineName { get; set; }

        public string LocalUserName { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
