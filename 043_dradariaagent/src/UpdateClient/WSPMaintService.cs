using System.ServiceProcess;
using Microsoft.Win32;
using System.ComponentModel;

using dradaria.agent.common;
using System.Diagnostics;
using log4net;

namespace dradaria.agent.UpdateClient
{
    /// <summary>
    /// This class launches the updater.
    /// </summary>
    class WSPMaintService : ServiceBase
    {
        private UpdateController controller = null;

        private System.ComponentModel.IContainer components = null;

        private static ILog Logger = LogManager.GetLogger(typeof(WSPMaintService));

        public WSPMaintService()
        {
            // This call is required by the Component Designer.
            InitializeComponent();            
        }

        protected override void OnStart(string[] args)
        {
            controller = new UpdateController();
            controller.start();

            int pID = Process.GetCurrentProcess().Id;
            if (Logger.IsInfoEnabled)
            {
                Logger.InfoFormat("***** Successfully started Windows Probe Maintenance Service ***** PID ({0})", pID);
            }
        }

        protected override void OnStop()
        {
            if (controller != null)
            {
                controller.stop();              
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = Constants.WSP_MAINTENANCE_SERVICENAME;
        }

        #endregion
    }
}
