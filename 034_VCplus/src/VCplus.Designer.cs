using System;
using System.ComponentModel;
using System.ServiceProcess;
using System.Timers;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VCplus
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class VCplus : ServiceBase
    {
        private Timer t;

        public VCplus()
        {
            InitializeComponent();
        }

        // ServiceBase overrides dispose to do component cleanup
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            this.components.Dispose();

            base.Dispose(disposing);
        }

        // Main entry point, just runs as a service
        [MTAThread()]
        public static void Main()
        {
            ServiceBase[] ServicesToRun = new ServiceBase[] { new VCplus() };
            ServiceBase.Run(ServicesToRun);
        }

        private IContainer components;

// NOTE: The following procedure is required by the Component Designer
// It can be modified using the Component Designer.  
// Do not modify it using the code editor.
[System.Diagnostics.DebuggerStepThrough()]
private void InitializeComponent()
{
ServiceName = "VCplus";
}

protected override void OnStart(string[] args)
{
    int F = Conversions.ToInteger(My.MyProject.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\", "Frequency", null));
    if (F < 1)
    {
        F = 1;
    }

    t = new Timer(checked(60000 * F));
    t.Elapsed += t_elapsed;
    MainService.Runupdate();
    t.Start();
}

protected override void OnStop()
{
    t.Stop();
    ProjectData.EndApp();
}

protected void t_elapsed(object sender, ElapsedEventArgs e)
{
    MainService.Runupdate();
}
}
}
