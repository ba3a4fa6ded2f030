namespace Daldevel.Server.ApiWrapper.Models
{
    public class LoginData
    {
        public string UserName { get; set; }

        public LoginParameters LoginParameters { get; set; }
    }
}
