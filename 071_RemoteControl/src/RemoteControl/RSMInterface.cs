/*
 * Removes a remote support component from the machine by one of two routes, chosen by its version.
 * For major version 10 and above, UnInstall(Version, out string) runs a fixed teardown. It builds
 * the install paths into static fields, stops the web and telnet services, removes the web host
 * assembly from the GAC, kills related processes, unregisters the Windows service through
 * InstallUtil, clears safe-boot entries and deletes the install folder. Below version 10 it finds
 * the product's uninstall entry in the registry and runs msiexec quietly. If that fails, the
 * services named Main and Maintenance are set to disabled start. Failures are logged and mostly
 * turned into a false result rather than thrown.
 */
using System;
using dradaria.agent.framework;
using System.ServiceProcess;
using dradaria.agent.framework.util;
using System.Diagnostics;
using System.Net.Sockets;
using Microsoft.Win32;
using System.EnterpriseServices.Internal;
using System.Threading;

namespace RemoteControl
{
    public class RSMInterface
    {
        private static AgentLog logger = new AgentLog(log4net.LogManager.GetLogger(typeof(RSMInterface)));

        #region private constants
        /// <summary>
        /// Appended to the appliance base directory, so the install folder is a sibling folder
        /// named NRM next to that directory.
        /// </summary>
        private const string INSTALLLOCATIONSUFFIX = @"\..\NRM";
        private const string RSMWINSERVICEEXESUFFIX = @"\RSMWinService.exe";
        private const string INSTALLUTILEXECUTABLE = "InstallUtil.exe";
        private const string WEBHOSTDLLSUFFIX = @"\RSMWebHost.dll";
        private const string RSM_WEB_SERVICE_NAME = "RSMWebServer";
        private const string TELNET_SERVICE_NAME = "TlntSvr";
        private const string RSM_WINFORM_PROC_NAME = "RSMWinForm";
        private const string WINRDP_PROC_NAME = "winrdp";
        private const string SECLOGON_SERVICE_NAME = "seclogon";
        private const string OPENFILE_PROC_NAME = "OpenFilesKeys";
        /// <summary>
        /// Used both as the msiexec wait and as the wait in ProcessLaunchHelper.
        /// </summary>
        private const Int32 ProcessLaunchMaxWaittime = 300000;   // Maximum wait time for a launched process: 5 mins.
        #endregion
        #region private attribs
        /// <summary>
        /// These static paths are filled by InitPaths and stay null until it runs, so every
        /// teardown step that reads them depends on UnInstall calling it first.
        /// </summary>
        static private String m_InstallLocationPath;
        static private String m_FrameworkFilePath;
        static private String m_InstallUtilPath;
        static private String m_RSMWinServicePath;
        #endregion
        /// <summary>
        /// Members are used by name: Main.ToString() and Maintenance.ToString() are passed as
        /// service names when disabling startup.
        /// </summary>
        public enum RSMService
        {
            Main,
            Maintenance,
            All
        }
        public enum InstallationStatus
        {
            Installed,
            Uninstalled,
            InstallFailed,
            InstalledConfigurationFailed,
            UninstallFailed
        }

        /// <summary>
        /// Gets command string for "Remote Support Software" uninstall from Registry
        /// </summary>
        /// <remarks>
        /// Registry location: HKEY_LOCAL_MACHINE\Software\Microsoft\Windows\CurrentVersion\Uninstall
        /// 
        /// Registry Key DisplayName = Remote Support Manager
        ///                 Key UninstallString= MsiExec.exe /I{10A914AF-A5F4-4E75-9936-6C8C9552C6F1}
        /// </remarks>
        /// <returns>Command string to uninstall "Remote Support Software"</returns>
        private string GetRSMUninstallCommand() 
        {
            String rsmCommand = null;
            string DisplayName = "Remote Support Manager";
            string UninstallString = "UninstallString";
            string RegistryString = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
            string RegistryString64bit = @"Software\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
            try
            {
                if (logger.IsInfoEnabled) logger.Info("GetRSMUninstallCommand - begin");

                // On 64-bit Windows only the Wow6432Node view, where 32-bit installers register,
                // is searched; on 32-bit Windows the native Uninstall key is searched.
                bool is64Bit = Utility.Is64BitWindows();
                RegistryKey computerMachineKey;
                if (is64Bit) 
                {
                    computerMachineKey = Registry.LocalMachine.OpenSubKey(RegistryString64bit);
                }
                else {
                    computerMachineKey = Registry.LocalMachine.OpenSubKey(RegistryString);
                }
                // A missing Uninstall key leaves rsmCommand null, which is also the result when no
                // entry matches or when an exception is caught.
                if (computerMachineKey != null)
                {
                    foreach (string subKey in computerMachineKey.GetSubKeyNames())
                    {
                        RegistryKey valueKey = computerMachineKey.OpenSubKey(subKey);
                        // The display name must match exactly, case included, and the first
                        // matching subkey wins because of the break below.
                        if (valueKey.GetValue("DisplayName") != null && valueKey.GetValue("DisplayName").ToString() == DisplayName)
                        {
                            rsmCommand = valueKey.GetValue(UninstallString).ToString();
                            if (logger.IsInfoEnabled) logger.InfoFormat("RSM  UnInstallString {0} detected", rsmCommand);
                            // Removes only the exact "MsiExec.exe " prefix and turns the install
                            // switch into the remove switch, so "MsiExec.exe /I{...}" becomes
                            // "/X{...}" for use as msiexec arguments; any other prefix casing is
                            // left as is.
                            rsmCommand = rsmCommand.Replace("MsiExec.exe ", "").Replace("/I", "/X").Replace("/i", "/X");
                            break;
                        }
                    }
                }
            }
            catch (Exception exq)
            {
                if (logger.IsErrorEnabled) logger.ErrorFormat("Exception caught in GetRSMUninstallCommand:", exq);
            }
            finally { if (logger.IsInfoEnabled) logger.Info("GetRSMUninstallCommand - end"); }
            return rsmCommand;
        }
        /// <summary>
        /// This method will determine which uninstall mechanism to use based on RSM version.
        /// </summary>
        /// Modified to check the successfulness of uninstall
        public bool UnInstall(System.Version version, out string ReturnMessage)
        {
            bool retStatus = false;
            ReturnMessage = null;

            // RSM 10.0 and above is via registry.
            if (version.Major >= 10)
            {
                // A major version of 10 or more, e.g. 10.2, takes the manual teardown in the
                // private UnInstall; 9.x and below go to msiexec.
                try
                {
                    if (UnInstall(out ReturnMessage)) retStatus = true;
                }
                catch (Exception e)
                {
                    if (logger.IsWarnEnabled) logger.Warn("Exception caught:", e);
                    ReturnMessage = e.Message;

                }
            }
            else
            {
                // Otherwise standard uninstall
                retStatus = UnInstallRSM();
                // When the msiexec route fails, startup of both services is set to disabled and
                // the uninstall itself is not retried.
                if (!retStatus)
                {
                    ServiceUtil.SetStartDisabled(RSMService.Maintenance.ToString());
                    ServiceUtil.SetStartDisabled(RSMService.Main.ToString());
                    if (logger.IsWarnEnabled) logger.Warn("Unable to Uninstal RSM. RSM Services are stoped and Disabled");
                }
            }
            return retStatus;
        }


        /// <summary>
        /// Runs msiexec with the quiet switch in front of the registry uninstall arguments, e.g.
        /// "/qn /X{...}", and waits up to five minutes; returns true only for exit code 0.
        /// </summary>
        public bool UnInstallRSM()
        {
            bool ret = false;
            //Eg: MsiExec.exe /I{10A914AF-A5F4-4E75-9936-6C8C9552C6F1}
            string rsmCommand = null;
            try
            {
                rsmCommand = String.Format("/qn {0}", GetRSMUninstallCommand());
                logger.Debug("RSMInstaller Registry value: " + rsmCommand);
                // If the process misses the wait time, CompletedInTime is logged, but only
                // ExitCode decides the result.
                ProcessReturnInfo pri = ProcessUtil.ExecuteProcess("msiexec.exe", rsmCommand, ProcessLaunchMaxWaittime);

                if (logger.IsInfoEnabled) logger.InfoFormat("pri.CompletedInTime: " + pri.CompletedInTime.ToString());
                if (logger.IsInfoEnabled) logger.InfoFormat("pri.ExitCode: " + pri.ExitCode.ToString());
                if (logger.IsInfoEnabled) logger.InfoFormat("pri.StandartOutput: " + pri.StandartOutput);
                if ((pri.ExitCode == 0)) return true;
            }
            catch (Exception exq) { if (logger.IsWarnEnabled) logger.Warn("Exception caught during uninstall using Registry value:", exq); }

            return ret;
        }


        #region Install
        /// <summary>
        /// The three failure states map to lowercase keys, while Installed and Uninstalled fall
        /// through to the enum name unchanged, e.g. "Installed".
        /// </summary>
        public string GetRSMLocalizedInstallationState(InstallationStatus state)
        {
            switch (state)
            {
                case InstallationStatus.InstalledConfigurationFailed:
                    return "installedconfigurationfailed";
                case InstallationStatus.InstallFailed:
                    return "installfailed";
                case InstallationStatus.UninstallFailed:
                    return "uninstallfailed";
            }
            return state.ToString();
        }
        #endregion


        /// <summary>
        /// Builds every path by plain string concatenation, so the framework folder is reached
        /// relative to the System folder and the service exe lies inside the NRM install folder.
        /// </summary>
        static private void InitPaths()
        {
            m_FrameworkFilePath = Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\..\Microsoft.NET\Framework\v4.0.30319\";
            m_InstallLocationPath = Utility.ApplianceBaseDirectory + INSTALLLOCATIONSUFFIX;
            m_InstallUtilPath = m_FrameworkFilePath + INSTALLUTILEXECUTABLE;
            m_RSMWinServicePath = m_InstallLocationPath + RSMWINSERVICEEXESUFFIX;
        }
        /// <summary>
        /// Stops the named service and waits up to TimeoutValue. If stopping throws, the process
        /// named ProcessName is killed as a fallback; with a null or empty name the failure is only
        /// logged.
        /// </summary>
        static private void StopServiceForced(String ServiceName, bool WaitforStop, TimeSpan TimeoutValue, String ProcessName)
        {
            try
            {
                ServiceUtil.StopService(ServiceName, WaitforStop, TimeoutValue);
            }
            catch (Exception e)
            {
                if (logger.IsWarnEnabled) logger.WarnFormat("StopServiceForced : {0} Exception caught: {1}", ServiceName, e);

                //RSMWebServer service may not stop because of an unmanaged user mode process (eg dll used by less because of 'less agent_log.txt')
                //RestartService will result in a loop so killing of process will be done as last resort
                if (!string.IsNullOrEmpty(ProcessName)) RCUtil.KillProcess(ProcessName);
            }
        }
        /// <summary>
        /// Each service gets its own two-minute wait, so this can block for about four minutes.
        /// Only the web service has a process to kill as a fallback; telnet passes null.
        /// </summary>
        static private void StopNRMServices()
        {
            TimeSpan WaitTimeOut = new TimeSpan(0, 2, 0);
            StopServiceForced(RSM_WEB_SERVICE_NAME, true, WaitTimeOut, RSM_WEB_SERVICE_NAME);
            StopServiceForced(TELNET_SERVICE_NAME, true, WaitTimeOut, null);
        }
        /// <summary>
        /// Removes the web host assembly from the GAC using its path in the install folder; a
        /// failure is logged and the uninstall continues.
        /// </summary>
        private void UnRegisterWebDevInGAC()
        {
            Console.WriteLine("UnRegister RSMWebHost.dll from GAC - Started");
            if (logger.IsDebugEnabled) logger.DebugFormat("UnRegister RSMWebHost.dll from GAC - Started");
            try
            {
                Publish p = new Publish();
                p.GacRemove(m_InstallLocationPath + WEBHOSTDLLSUFFIX);
                if (logger.IsDebugEnabled) logger.DebugFormat("UnRegister RSMWebHost.dll in path: " + m_InstallLocationPath + WEBHOSTDLLSUFFIX);

            }
            catch (Exception e)
            {
                if (logger.IsErrorEnabled) logger.ErrorFormat("UnRegister RSMWebHost.dll from GAC - Failed: {0}", e);
            }
            if (logger.IsDebugEnabled) logger.DebugFormat("UnRegister RSMWebHost.dll from GAC - Completed");
            Console.WriteLine("UnRegister RSMWebHost.dll to GAC - Completed");
        }


        /// <summary>
        /// Only the OpenFilesKeys kill is guarded here. An exception from the other kills reaches
        /// the catch in UnInstall and stops the remaining teardown steps.
        /// </summary>
        private void KillAllProcess()
        {
            //Kill the RSM services anyway
            RCUtil.KillProcess(RSM_WEB_SERVICE_NAME);


            //Kill all related service first to prevent uninstaller from not uninstalling due to file in use
            RCUtil.KillProcess(RSM_WINFORM_PROC_NAME);
            RCUtil.KillProcess(WINRDP_PROC_NAME);
            try { RCUtil.KillProcess(OPENFILE_PROC_NAME); }
            catch (Exception e) { if (logger.IsWarnEnabled) logger.WarnFormat("For information only : KillAllProcess() - Exception while terminating OpenFilesKeys process. {0}", e); }
        }
        /// <summary>
        /// Returns true whenever the process could be started and awaited, whatever its exit code.
        /// With DoubleQuote false, CommandLine is passed raw; otherwise it is quoted and prefixed
        /// by options, e.g. options "/u" and a path give /u "path".
        /// </summary>
        static private bool ProcessLaunchHelper(String ProcessToExecute, String CommandLine, String options, String NameForLogging, out String ErrorMessage, bool DoubleQuote)
        {
            bool retStatus = false;
            ErrorMessage = null;
            if (logger.IsDebugEnabled) logger.DebugFormat("{0}: Started....", NameForLogging);
            try
            {
                ProcessStartInfo ps = new ProcessStartInfo(ProcessToExecute);
                if (DoubleQuote == false) ps.Arguments = CommandLine;
                else if (options != null)    ps.Arguments = options + " \"" + CommandLine + "\"";
                else ps.Arguments = "\"" + CommandLine + "\"";

                ps.UseShellExecute = false;
                ps.RedirectStandardError = true;
                ps.WindowStyle = ProcessWindowStyle.Hidden;
                ps.CreateNoWindow = true;
                Process p = Process.Start(ps);
                // Standard error is read to its end before waiting, which drains the redirected
                // pipe so the child cannot block on a full buffer. This read itself blocks until
                // the child closes stderr, so the five-minute limit only applies after that.
                p.StandardError.ReadToEnd();
                p.WaitForExit(ProcessLaunchMaxWaittime);
                retStatus = true;
            }
            catch (Exception e)
            {
                if (logger.IsErrorEnabled) logger.ErrorFormat("{0} - Failed, Exception: {1}", NameForLogging, e.Message);
                ErrorMessage = e.Message;
            }
            if (logger.IsDebugEnabled) logger.DebugFormat("{0}: Completed.", NameForLogging);
            return retStatus;

        }
        /// <summary>
        /// Runs only when the web service is registered, calling InstallUtil /u on the service exe;
        /// its success flag and error message are discarded.
        /// </summary>
        private void DeleteWinService()
        {
            String ErrorMessage = null;
            if (ServiceUtil.ServiceExists(RSM_WEB_SERVICE_NAME))
            {
                ProcessLaunchHelper(m_InstallUtilPath, m_RSMWinServicePath, "/u", "DeleteWinService", out ErrorMessage, true);
            }
        }
        /// <summary>
        /// Each entry is removed in turn. An exception skips the rest and is written to the debug
        /// log and the console, not rethrown.
        /// </summary>
        private static void RemoveSafeBootOptions()
        {
            try
            {
                RegistryUtil.RemoveServiceFromSafeBootWithNetwork(RSM_WEB_SERVICE_NAME);
                RegistryUtil.RemoveServiceFromSafeBootWithNetwork(SECLOGON_SERVICE_NAME);
                RegistryUtil.RemoveServiceFromSafeBootWithNetwork(TELNET_SERVICE_NAME);
            }
            catch (Exception e)
            {
                string stateMsg = string.Format("RemoveSafeBootOptions failed. Exception: {0}", e);

                if (logger.IsDebugEnabled)
                {
                    logger.Debug(stateMsg);
                }

                Console.WriteLine(stateMsg);
            }
        }

        /// <summary>
        /// Services are stopped and processes killed before the service is unregistered and the
        /// folder deleted, so files are not held in use; the 30-second pause comes just before the
        /// safe-boot and folder steps. Any exception ends the sequence with false and leaves the
        /// later steps undone.
        /// </summary>
        private bool UnInstall(out string ReturnMessage)
        {
            bool RetStatus = false;
            ReturnMessage = null;
            try
            {
                InitPaths();
                StopNRMServices();
                UnRegisterWebDevInGAC();
                KillAllProcess();
                DeleteWinService();
                Thread.Sleep(30000);
                RemoveSafeBootOptions();
                RCUtil.DeleteFolder(m_InstallLocationPath);
                RetStatus = true;
            }
            catch (Exception e)
            {
                if (logger.IsWarnEnabled) logger.Warn("UnInstall : Exception caught: {0}", e);
            }
            return RetStatus;
        }
    }
}
