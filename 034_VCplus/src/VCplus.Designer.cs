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
        private Timer timer;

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
    int frequency = Conversions.ToInteger(My.MyProject.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\", "Frequency", null));
    if (frequency < 1)
    {
        frequency = 1;
    }

    timer = new Timer(checked(60000 * frequency));
    timer.Elapsed += timer_Elapsed;
    MainService.Runupdate();
    timer.Start();
}

protected override void OnStop()
{
    timer.Stop();
    ProjectData.EndApp();
}

protected void timer_Elapsed(object sender, ElapsedEventArgs e)
{
    MainService.Runupdate();
}
}
}
