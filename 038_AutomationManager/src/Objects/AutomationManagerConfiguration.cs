/*
 * Plain data holders for the automation manager. AmCredential groups a user name, domain and
 * password. AutomationManagerConfiguration carries the execution type, configuration string, log
 * path, proxy cache service configuration and an initial-version download flag; neither class
 * validates its values.
 */
namespace AutomationManager.Objects
{
    public class AmCredential
    {
        public AmCredential()
        { }
        public AmCredential(string userName, string domain, string password)
        {
            UserName = userName;
            Domain = domain;
            Password = password;
        }
        public string UserName { get; set; }
        public string Domain { get; set; }
        public string Password { get; set; }
     
    }

    public class AutomationManagerConfiguration
    {
        public ExecutionType ExecutionType { get; set; }
		public string ConfigString { get; set; }
        public string LogFilePath { get; set; }

        public string ProxyCacheServiceConfig { get; set; }

        public bool DownloadInitialVersion { get; set; }
        
    }
}
