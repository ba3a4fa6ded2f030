/*
 * Installs one package file that sits beside the running assembly, but only when the current OS
 * lies within a configured range and none of the listed products already reports the configured
 * patch code. The constructor stores the settings and subscribes InstallPackage to the inherited
 * BackupOperation event, so the install runs when that event is raised. InstallPackage calls
 * CheckRequirements and then PerformInstallation. PerformInstallation runs the installer process
 * while a background thread sends a progress step each second. The two share the
 * m_InstallCompleted flag, which is set in finally and stops the thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;

namespace HotFix
{
    public class PackageOperation : HotFixOperation  
    {
        //member fields
        private string m_packageName;
        /// <summary>
        /// Shown in the progress text, while m_packageName is the file name that is run and logged.
        /// </summary>
        private string m_displayName;
        /// <summary>
        /// Semicolon-separated product codes, each passed to ProductPatchEnumerator.
        /// </summary>
        private string m_targetProducts;
        private string m_patchCode;
        private HFUtil.OSVersion m_minOSSupported;
        /// <summary>
        /// The constructor always replaces this initializer.
        /// </summary>
        private HFUtil.OSVersion m_maxOSSupported = HFUtil.OSVersion.alternative;

        private LoggerFunc m_logFunc;
        private ProgressEventFunc m_progEventFunc;

        /// <summary>
        /// Set once the installer finishes or fails; the progress thread polls it to know when to
        /// stop.
        /// </summary>
        private bool m_InstallCompleted;

        //constructor
        public PackageOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, 
                                string packageName, string minOSSupported, string maxOSSupported,
                                string displayName, string patchCode, string targetProducts)
        {
            logFunc("Creating Package operation instance...");

            m_logFunc = logFunc;
            m_progEventFunc = progEventFunc;

            m_displayName = displayName;
            m_packageName = packageName;
            m_targetProducts = targetProducts;
            m_patchCode = patchCode;
            // Both bounds arrive as numeric strings, and Convert.ToInt16 throws on text that is
            // not a 16-bit number, so a bad value fails construction.
            m_minOSSupported = (HFUtil.OSVersion)Convert.ToInt16(minOSSupported);
            m_maxOSSupported = (HFUtil.OSVersion)Convert.ToInt16(maxOSSupported);

            // base method initialization
            this.BackupOperation += new OperatonFunction(this.InstallPackage);

            logFunc("Creating Package operation completed.");
        }

        //methods
        public void InstallPackage()
        {
                m_logFunc(string.Format("Starting {0} installation...", m_packageName));

                if (CheckRequirements())
                {
                    PerformInstallation();
                }
                m_logFunc(string.Format("Installation of {0} completed.", m_packageName));
        }

        private bool CheckRequirements()
        {
            bool resRequirements = true;

            // Check Windows version and skip installation if it is not supported
            m_logFunc("Checking OS Version...");
            HFUtil.OSVersion osVer = HFUtil.GetOSVersion();
            // Both bounds are inclusive, so a minimum of 5 and a maximum of 7 accept 5, 6 and 7.
            if ((osVer >= m_minOSSupported) & (osVer <= m_maxOSSupported))
            {
                m_logFunc(string.Format("Current OS is supported, package can be installed.", osVer.ToString()));
            }
            else
            {
                m_logFunc(string.Format("Current OS version is not supported, skipping installation."));
                resRequirements = false;
            }
                
            if (resRequirements)
            {
                // Check if patch with specified patch code has been previously applied to target products
                m_logFunc("Checking if patch has been applied before...");
                // Each code is checked in turn, and the first product that already lists the patch
                // stops the loop and skips installation.
                string[] productsToCheck = m_targetProducts.Split(new char[] { ';' });
                foreach (string strProduct in productsToCheck)
                {
                    m_logFunc(string.Format("Checking {0} product...", strProduct));
                    List<string> installedPatches;
                    // global:: is needed because inside this class the bare name PackageOperation
                    // resolves to the class, not to the namespace that holds
                    // ProductPatchEnumerator.
                    installedPatches = global::PackageOperation.ProductPatchEnumerator.EnumProductPatches(strProduct);
                    if (installedPatches.Contains(m_patchCode))
                    {
                        m_logFunc(string.Format("Patch has been applied."));
                        resRequirements = false;
                        break;
                    }
                    else
                    {
                        m_logFunc(string.Format("Product {0} check completed.", strProduct));
                    }
                }
            }

            return resRequirements;
        }

        private void PerformInstallation()
        {
            if (m_progEventFunc != null)
            {
                m_progEventFunc(new ProgressEvent(string.Format("Installing {0}...", m_displayName)));
            }
            try
            {
                // The thread starts before the process so that progress steps keep flowing during
                // the blocking WaitForExit.
                Thread thrStepProgBar = new Thread(new ThreadStart(StepProgressBar));
                thrStepProgBar.Start();

                // Run installation
                Process pInstall = new Process();
                // The package is looked up in the folder of the executing assembly, not in the
                // working directory.
                pInstall.StartInfo.FileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), m_packageName);
                // Runs quietly with no automatic restart; a needed restart is reported through the
                // exit code checked below instead.
                pInstall.StartInfo.Arguments = "/q /norestart";
                pInstall.StartInfo.UseShellExecute = false;
                pInstall.StartInfo.RedirectStandardOutput = false;
                pInstall.StartInfo.CreateNoWindow = true;
                pInstall.Start();
                pInstall.WaitForExit();

                m_logFunc(string.Format("Installation process competed with code {0}", pInstall.ExitCode.ToString()));

                // 3010 is the Windows code for success with a restart required, and it becomes a
                // Reboot progress event for the caller.
                if (3010 == pInstall.ExitCode)
                {
                    if (m_progEventFunc != null)
                    {
                        m_progEventFunc(new ProgressEvent(ProgressEvent.ProgressEventFlags.Reboot));
                    }
                }

            }
            catch (Exception e)
            {
                m_logFunc(string.Format("Exeption occured while installing {0}. Error: {1}", m_packageName, e.Message));
                // Rethrows after logging so the caller still sees the failure.
                throw;
            }
            finally
            {
                // Set in finally so the progress thread also exits when the process cannot start.
                m_InstallCompleted = true;
            }
        }

        private void StepProgressBar()
        {
            if (m_progEventFunc != null)
            {
                // Without a progress callback the thread returns at once; otherwise it sends a
                // step about every second until the flag is set, so one last step can follow
                // completion.
                while (m_InstallCompleted == false)
                {
                    Thread.Sleep(1000);
                    m_progEventFunc(new ProgressEvent(true));
                }
            }
        }
    }
}
