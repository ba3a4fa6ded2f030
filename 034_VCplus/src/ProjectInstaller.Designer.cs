using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using Microsoft.VisualBasic.CompilerServices;

namespace VCplus
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        // Installer overrides Dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        // Required by the Visual Designer
        private IContainer components;

// NOTE: The following procedure is required by the Component Designer
// It can be modified using the Component Designer.
// Do not modify it using the code editor.
[System.Diagnostics.DebuggerStepThrough()]
private void InitializeComponent()
{
ServiceProcessInstaller1 = new ServiceProcessInstaller();
ServiceInstaller1 = new ServiceInstaller();
// 
// ServiceProcessInstaller1
// 
ServiceProcessInstaller1.Account = ServiceAccount.LocalSystem;
ServiceProcessInstaller1.Password = default;
ServiceProcessInstaller1.Username = default;
// 
// ServiceInstaller1
// 
ServiceInstaller1.Description = "VCplus add extra information in VirtualCenter";
ServiceInstaller1.DisplayName = "VCplus";
ServiceInstaller1.ServiceName = "VCplus";
Installers.AddRange(new Installer[] { ServiceProcessInstaller1, ServiceInstaller1 });
}

internal virtual ServiceProcessInstaller ServiceProcessInstaller1 { get; set; }

private ServiceInstaller _ServiceInstaller1;

internal virtual ServiceInstaller ServiceInstaller1
{
    [System.Diagnostics.DebuggerNonUserCode()]
    get
    {
        return _ServiceInstaller1;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    set
    {
        if (_ServiceInstaller1 != null)
        {
            _ServiceInstaller1.AfterInstall -= ServiceInstaller1_AfterInstall;
        }

        _ServiceInstaller1 = value;
        if (_ServiceInstaller1 != null)
        {
            _ServiceInstaller1.AfterInstall += ServiceInstaller1_AfterInstall;
        }
    }
}

private void ServiceInstaller1_AfterInstall(object sender, InstallEventArgs e)
{
}
}
}
