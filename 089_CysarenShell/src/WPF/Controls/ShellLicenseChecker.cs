/*
 * Enforces licensing for the controls only inside a designer, where a missing development license
 * brings up an informational prompt once and then throws on every failing check. The constructor
 * gives the base guard its registry path, and the demo check does nothing.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using Cysaren.Shell.Windows;

namespace Cysaren.Shell.WPF.Controls
{
    internal class ShellLicenseChecker : LicenseGuard<ShellLicenseChecker>
    {
        public ShellLicenseChecker()
        {
            this.SetRegistryPath("SOFTWARE\\CYSAREN Software\\ShellBrowser.WPF");
        }

        protected internal override void CheckDevelopmentLicense()
        {
            // Outside design mode the check returns at once, so run-time use is never blocked
            // here.
            if(ChangeGuard.IsDesignMode() == false)
                return;
            if(this.HasDevelopmentLicense() == false)
            {
                // The flag stops the prompt from repeating, but the exception below still fires
                // each time.
                if(m_MessageShown == false)
                {
                    // Yes opens an information page; either answer marks the prompt as shown.
                    if(MessageBox.Show(String.Format("You may not use the {0} in an IDE.\r\nWould you like to get further information on the components' features and how to purchase it?", this.GetProductName()), String.Format("{0}: No Development License found", this.GetProductName()), MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
                        Process.Start(@"https://www.shellcomponents.example/developer/index.shtml");
                    m_MessageShown = true;
                }
                throw new UnauthorizedAccessException("You don't seem to be using a registered or a valid demo version of ShellBrowser.WPF.");
            }
        }

        /// <summary>
        /// Empty, so no demo check is made.
        /// </summary>
        protected internal override void CheckDemoLicense()
        {
        }
    }
}
