/*
 * Drives the service from outside its own process. Install runs this executable's installers
 * (LFRInstaller) through AssemblyInstaller and then writes the player path, VMX argument and
 * working directory under the service's Parameters registry key, where ServiceHelper reads them
 * when Service.OnStart runs. Start and Stop act only when the service is in the Stopped or Running
 * state respectively, and Uninstall removes the registration. Every public method logs its
 * progress and rethrows any failure as an Exception that names the service, with the cause as
 * InnerException.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Configuration.Install;
using System.ServiceProcess;
using Microsoft.Win32;

using Cyleno.Backup.Common;

namespace Cyleno.Backup.FileRestore.Service
{
    public static class LFRService
    {
        /// <summary>
        /// Install service
        /// </summary>
        public static void Install(string sVMPlayer, string sVMX, string sWorkingDir)
        {
            try
            {
                Log.Message("Installing {0} service...", Properties.Settings.Default.Name);
                // Pointing at the executing assembly's location makes the installers in this same
                // executable run; the command line is empty.
                AssemblyInstaller AssemblyInstallerObj = new AssemblyInstaller(Assembly.GetExecutingAssembly().Location, new string[] { });
                // The saved-state dictionary is a fresh one and is not kept, so Uninstall later
                // starts from an empty one as well.
                AssemblyInstallerObj.Install(new Hashtable());
                // Runs only after a successful install; if writing the parameters fails, the
                // exception is wrapped and the service stays registered.
                SetStartupPaparemets(sVMPlayer, sVMX, sWorkingDir);
                Log.Message("{0} service was installed.", Properties.Settings.Default.Name);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Cannot install {0} service", Properties.Settings.Default.Name), ex);
            }
        }

        /// <summary>
        /// Returns status of service: true - installed, false - not installed
        /// </summary>
        public static bool IsInstalled
        {
            get
            {
                // Scans every service on the machine and compares ServiceName by exact string
                // equality with the configured name.
                foreach (ServiceController controller in ServiceController.GetServices())
                {
                    if (controller.ServiceName == Properties.Settings.Default.Name)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Set startup parameters of service
        /// </summary>
        private static void SetStartupPaparemets(string sVMPlayer, string sVMX, string sWorkingDir)
        {
            try
            {
                // HKEY_LOCAL_MACHINE/SYSTEM/CurrentControlSet/Services/{ServiceName}/Parameters
                RegistryKey root = Registry.LocalMachine;
                // CreateSubKey opens the key or creates it when missing, so the Parameters subkey
                // need not exist beforehand; writing under HKLM needs administrative rights.
                RegistryKey child = root.CreateSubKey("SYSTEM\\CurrentControlSet\\Services\\" + Properties.Settings.Default.Name + "\\Parameters");
                // ServiceHelper reads each value back unchanged as FileName, Arguments and
                // WorkingDirectory. Only the VMX path, the whole argument string, is wrapped in
                // double quotes; the two paths are read as files and folders.
                child.SetValue("VMPlayer", sVMPlayer);
                // The quotes keep a VMX path that contains spaces as a single command-line
                // argument when it is passed as Arguments.
                child.SetValue("VMX", "\"" + sVMX + "\"");
                child.SetValue("WorkingDir", sWorkingDir);
                child.Close();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Cannot set startup parameters for {0} service in regisrty", Properties.Settings.Default.Name), ex);
            }
        }

        /// <summary>
        /// Start service
        /// </summary>
        public static void Start()
        {
            try
            {
                Log.Message("Starting {0} service...", Properties.Settings.Default.Name);
                // Reading Status for a service that is not installed throws
                // InvalidOperationException, which the catch below wraps.
                using (ServiceController controller = new ServiceController(Properties.Settings.Default.Name))
                {
                    // In any other state, such as StartPending, nothing is done and nothing is
                    // logged; Start does not wait for the Running state.
                    if (controller.Status == ServiceControllerStatus.Stopped)
                    {
                        controller.Start();
                        Log.Message("{0} service was started.", Properties.Settings.Default.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Cannot start {0}", Properties.Settings.Default.Name), ex);
            }
        }

        /// <summary>
        /// Stop service
        /// </summary>
        public static void Stop()
        {
            try
            {
                Log.Message("Stopping {0} service...", Properties.Settings.Default.Name);
                using (ServiceController controller = new ServiceController(Properties.Settings.Default.Name))
                {
                    // Only a Running service is stopped; the call returns without waiting for the
                    // Stopped state.
                    if (controller.Status == ServiceControllerStatus.Running)
                    {
                        controller.Stop();
                        Log.Message("{0} service was stopped.", Properties.Settings.Default.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Cannot stop {0}", Properties.Settings.Default.Name), ex);
            }
        }

        /// <summary>
        /// Uninstall service
        /// </summary>
        public static void Uninstall()
        {
            try
            {
                Log.Message("Uninstalling {0} service...", Properties.Settings.Default.Name);
                AssemblyInstaller AssemblyInstallerObj = new AssemblyInstaller(Assembly.GetExecutingAssembly().Location, new string[] { });
                // Runs LFRInstaller.Uninstall; the Parameters values written by Install are not
                // removed here.
                AssemblyInstallerObj.Uninstall(new Hashtable());
                Log.Message("{0} service was uninstalled.", Properties.Settings.Default.Name);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Cannot uninstall {0}", Properties.Settings.Default.Name), ex);
            }
        }
    }
}
