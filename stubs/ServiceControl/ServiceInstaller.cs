// Stand-in for System.ServiceProcess.ServiceInstaller and ServiceProcessInstaller: install writes
// the service's key into ServiceTable (Mono's registry), uninstall stops the service and deletes it.
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    public enum ServiceAccount
    {
        LocalService = 0,
        NetworkService = 1,
        LocalSystem = 2,
        User = 3
    }

    public class ServiceProcessInstaller : Installer
    {
        public ServiceAccount Account { get; set; } = ServiceAccount.User;

        public string Username { get; set; }

        public string Password { get; set; }

        internal string ObjectName
        {
            get
            {
                switch (Account)
                {
                    case ServiceAccount.LocalSystem:
                        return "LocalSystem";
                    case ServiceAccount.LocalService:
                        return @"NT AUTHORITY\LocalService";
                    case ServiceAccount.NetworkService:
                        return @"NT AUTHORITY\NetworkService";
                    default:
                        return Username;
                }
            }
        }
    }

    public class ServiceInstaller : Installer
    {
        public string ServiceName { get; set; } = string.Empty;

        public string DisplayName { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public ServiceStartMode StartType { get; set; } = ServiceStartMode.Manual;

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            ServiceProcessInstaller process = null;
            if (Parent != null)
            {
                foreach (Installer installer in Parent.Installers)
                    process = process ?? installer as ServiceProcessInstaller;
            }
            if (process == null)
                throw new InvalidOperationException("Installer for the service " + ServiceName + " has no ServiceProcessInstaller beside it.");

            using (RegistryKey existing = ServiceTable.OpenService(ServiceName, false))
            {
                if (existing != null && existing.GetValue("ImagePath") != null)
                    throw new Win32Exception(1073, "The specified service already exists.");
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServiceTable.ServicesKey + "\\" + ServiceName))
            {
                key.SetValue(ServiceTable.NameValue, ServiceName);
                key.SetValue("ImagePath", "\"" + Context.Parameters["assemblypath"] + "\"", RegistryValueKind.ExpandString);
                key.SetValue("Type", 0x10, RegistryValueKind.DWord);
                key.SetValue("Start", (int)StartType, RegistryValueKind.DWord);
                key.SetValue("ErrorControl", 1, RegistryValueKind.DWord);
                key.SetValue("DisplayName", string.IsNullOrEmpty(DisplayName) ? ServiceName : DisplayName);
                key.SetValue("Description", Description);
                key.SetValue("ObjectName", process.ObjectName ?? "LocalSystem");
            }
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            using (ServiceController controller = new ServiceController(ServiceName))
            {
                if (controller.Status != ServiceControllerStatus.Stopped)
                {
                    if (controller.Status != ServiceControllerStatus.StopPending)
                        controller.Stop();
                    controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                }
            }
            Registry.LocalMachine.DeleteSubKeyTree(ServiceTable.ServicesKey + "\\" + ServiceName);
        }
    }
}
