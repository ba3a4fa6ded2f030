using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace PrilaTra
{
    /// <summary>
    /// Found by ManagedInstallerClass.InstallHelper in this executable: installs AlmedorSnapService
    /// to start automatically as LocalSystem.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            Installers.Add(new ServiceProcessInstaller { Account = ServiceAccount.LocalSystem });
            Installers.Add(new System.ServiceProcess.ServiceInstaller
            {
                ServiceName = AlmedorSnapService.serviceName,
                StartType = ServiceStartMode.Automatic
            });
        }
    }
}
