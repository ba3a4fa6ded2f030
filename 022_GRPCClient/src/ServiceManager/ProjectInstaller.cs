using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace GRPCClient.ServiceManager
{
    /// <summary>
    /// Found by ManagedInstallerClass.InstallHelper in this executable: installs the GRPC client service to
    /// start automatically as LocalSystem.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            Installers.Add(new ServiceProcessInstaller { Account = ServiceAccount.LocalSystem });
            Installers.Add(new System.ServiceProcess.ServiceInstaller
            {
                ServiceName = GRPCClientService.GRPCServiceName,
                StartType = ServiceStartMode.Automatic
            });
        }
    }
}
