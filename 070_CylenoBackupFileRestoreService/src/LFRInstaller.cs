/*
 * Registers the Windows service when this assembly is run through an AssemblyInstaller, as
 * LFRService does. The constructor builds a service installer and a LocalSystem process installer,
 * then replaces the designer's fixed name with the configured Name and DisplayName and sets a
 * manual start. Install and Uninstall wrap any failure with context.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.ServiceProcess;
using System.ComponentModel;

namespace Cyleno.Backup.FileRestore.Service
{
    /// <summary>
    /// RunInstaller(true) is what lets AssemblyInstaller discover and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class LFRInstaller : Installer
    {
        #region Fields

        private IContainer components = null;

        private ServiceInstaller serviceInstaller;
        private ServiceProcessInstaller serviceProcessInstaller;

        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.serviceInstaller = new ServiceInstaller();
            this.serviceInstaller.ServiceName = "LFR";

            this.serviceProcessInstaller = new ServiceProcessInstaller();
            this.serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;

            Installers.AddRange(new Installer[] { this.serviceInstaller, this.serviceProcessInstaller});
        }
        #endregion
        #endregion

        public LFRInstaller()
        {
            InitializeComponent();

            // Replaces the "LFR" set just above; LFRService, Service and ServiceHelper read the
            // same setting, so the SCM name and the registry Parameters key stay in step.
            this.serviceInstaller.ServiceName = Properties.Settings.Default.Name;
            this.serviceInstaller.DisplayName = Properties.Settings.Default.DisplayName;
            // The service is not started at boot; LFRService.Start starts it explicitly.
            this.serviceInstaller.StartType = ServiceStartMode.Manual;
        }

        #region Override

        public override void Install(IDictionary mySavedState)
        {
            try
            {
                base.Install(mySavedState);
            }
            catch (Exception ex)
            {
                // The original failure is kept as InnerException.
                throw new Exception("Error in execution Installer.Install()", ex);
            }
        }

        public override void Uninstall(IDictionary mySavedState)
        {
            try
            {
                base.Uninstall(mySavedState);
            }
            catch (Exception ex)
            {
                throw new Exception("Error in execution Installer.Uninstall()", ex);
            }
        }

        #endregion
    }
}
