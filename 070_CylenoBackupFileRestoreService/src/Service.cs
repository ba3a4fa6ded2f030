/*
 * Service's constructor applies the configured name, and OnStart makes sure the player's EULA
 * lines exist in preferences.ini before starting it. It starts the player with the path, VMX
 * argument and working directory that ServiceHelper reads from the registry. The started Process
 * object is kept so that OnStop can find the evteto-vmx child by the player's id.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Security;
using System.ComponentModel;

using Cyleno.Backup.Common;

namespace Cyleno.Backup.FileRestore.Service
{
    /// <summary>
    /// Owns the player process: OnStart launches it from the registry parameters and OnStop ends
    /// its evteto-vmx child, then the player.
    /// </summary>
    internal class Service : ServiceBase
    {
        private IContainer components;

        /// <summary>
        /// Shared by OnStart and OnStop; OnStop reads its Id, so it depends on a successful
        /// OnStart, and when there is none the failure is only logged.
        /// </summary>
        private Process procVMPlayer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// No credentials are set, so the player runs under the account of the service process.
        /// </summary>
        private void InitializeComponent()
        {
            this.procVMPlayer = new Process();

            this.procVMPlayer.StartInfo.Domain = "";
            this.procVMPlayer.StartInfo.LoadUserProfile = false;
            this.procVMPlayer.StartInfo.Password = null;
            this.procVMPlayer.StartInfo.StandardErrorEncoding = null;
            this.procVMPlayer.StartInfo.StandardOutputEncoding = null;
            this.procVMPlayer.StartInfo.UserName = "";


            this.ServiceName = "Service";
        }

        public Service()
        {
            this.InitializeComponent();
            // Replaces the "Service" name from InitializeComponent with the configured one.
            this.ServiceName = Properties.Settings.Default.Name;
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                // Ckeck EULA
                string sPreferences = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EvteTo\preferences.ini";
                // The preferences file is read line by line, so it must already exist; a missing
                // file throws here and the start fails.
                if (!ServiceHelper.IsVMPLayerEULAAccepted(sPreferences))
                {
                    ServiceHelper.AcceptVMPLayerEULA(sPreferences);
                }

                this.procVMPlayer.StartInfo.FileName = ServiceHelper.GetVMPlayerPath();
                Log.FormatMessage("VMPlayer path = {0}", procVMPlayer.StartInfo.FileName);
                // The stored value already carries the quotes added by LFRService, so it is passed
                // unchanged.
                this.procVMPlayer.StartInfo.Arguments = ServiceHelper.GetVMX();
                Log.FormatMessage("VMX path = {0}", procVMPlayer.StartInfo.Arguments);
                this.procVMPlayer.StartInfo.WorkingDirectory = ServiceHelper.GetWorkingDir();
                Log.FormatMessage("Working directory path = {0}", procVMPlayer.StartInfo.WorkingDirectory);
                this.procVMPlayer.Start();
                Log.Message("VMPlayer process was started.");

                this.ExitCode = 0;
                Log.FormatMessage("{0} service was started.", this.ServiceName);
            }
            catch (Exception ex)
            {
                // Failures are logged, reported through ExitCode and rethrown, so the service
                // control manager does not count the service as started.
                Log.Exception(ex);
                this.ExitCode = 1;
                throw;
            }
        }

        protected override void OnStop()
        {
            try
            {
                // The child is found through the player's process id, so it is looked up and
                // killed before the player.
                Process procEvteToVMX = ServiceHelper.getProcEvteToVMX(this.procVMPlayer.Id);
                if (procEvteToVMX != null)
                {
                    Log.FormatMessage("Id of evteto_vmx process is {0}.", procEvteToVMX.Id);
                    procEvteToVMX.Kill();
                    Log.Message("Process evteto_vmx was killed.");
                    // Waits until the child has exited before the player is killed.
                    procEvteToVMX.WaitForExit();
                    procEvteToVMX.Close();
                }

                Log.FormatMessage("Id of VMPlayer process is {0}.", this.procVMPlayer.Id);
                this.procVMPlayer.Kill();
                Log.Message("Process VMPlayer was killed.");
                this.procVMPlayer.WaitForExit();
                this.procVMPlayer.Close();

                this.ExitCode = 0;
                Log.FormatMessage("{0} service was stopped...", this.ServiceName);
            }
            catch (Exception ex)
            {
                // Unlike OnStart, failures are logged and not rethrown; ExitCode 1 is the only
                // sign of the failure.
                Log.Exception(ex);
                this.ExitCode = 1;
            }
        }
    }
}
