/*
 * Lets the user edit the settings of the file-restore appliance in a modal dialog and writes the
 * accepted values back to the controller. TrySetSettings picks the Hyper-V or EvteTo path from
 * controler.FlrType. Each path creates the dialog and sets its help topic and platform. When the
 * controller already has UseStaticIp set, it also pre-fills the IP fields, then shows the dialog.
 * Only an OK result copies the dialog values into the controller and returns true. Any other
 * result, or an exception, returns false.
 */
using System;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.Base;

namespace Cyleno.Backup.FileRestore
{
    /// <summary>
    /// Holds only static helpers and keeps no state of its own, so each call builds and disposes
    /// its own dialog.
    /// </summary>
    class ApplianceSettingsFormManager
    {
        public static bool TrySetSettings(IApplienceConfigControler controler)
        {
            // Only HyperV takes the Hyper-V dialog. Every other FlrType value falls through to the
            // EvteTo settings.
            if (controler.FlrType == ELinuxFlrType.HyperV)
            {
                return TrySetApplianceSettingsHv(controler);
            }

            return TrySetApplianceSettings(controler);
        }

        /// <summary>
        /// Prepares the dialog for the EvteTo platform. InitIPSettings runs only when the
        /// controller already uses a static IP, so the dialog opens showing the current address
        /// settings.
        /// </summary>
        private static void InitApplianceSettingsForm4Vi(ApplianceSettingsFormNew form, IApplienceConfigControler controler)
        {
            CProductHelper.SetHelpTopic(form, SBackupOptions.IsFullMode(), "439");
            form.Init(controler, EPlatform.EEvteto);
            if (controler.UseStaticIp)
            {
                form.InitIPSettings(controler);
            }
        }

        /// <summary>
        /// Hyper-V counterpart of the EvteTo initializer, with a different help topic and
        /// EPlatform.EHyperV.
        /// </summary>
        private static void InitApplianceSettingsForm4Hv(ApplianceSettingsFormNew form, IApplienceConfigControler controler, CStorage sourceStorage)
        {
            CProductHelper.SetHelpTopic(form, SBackupOptions.IsFullMode(), "832");
            form.Init(controler, EPlatform.EHyperV);

            if (controler.UseStaticIp)
            {
                form.InitIPSettings(controler);
            }
        }

        /// <summary>
        /// Unlike the EvteTo path, this copies no resource pool. Exceptions are shown to the user
        /// through CCatcher.Show rather than only written.
        /// </summary>
        public static bool TrySetApplianceSettingsHv(IApplienceConfigControler controler)
        {
            try
            {
                // The using block disposes the dialog once its values have been read, even when an
                // exception is thrown.
                using (var applianceSettingsDialog = new ApplianceSettingsFormNew())
                {
                    InitApplianceSettingsForm4Hv(applianceSettingsDialog, controler, controler.SourceStorage);

                    // Cancel or any other non-OK result skips every assignment, leaving the
                    // controller untouched.
                    if (applianceSettingsDialog.ShowDialog() == DialogResult.OK)
                    {
                        controler.ApplianceHost = applianceSettingsDialog.Host;
                        controler.ApplianceNetworkInfo = applianceSettingsDialog.NetInfo;
                        controler.StartFtp = applianceSettingsDialog.StartFTP;

                        controler.UseStaticIp = applianceSettingsDialog.UseStaticIP;
                        controler.StaticIp = applianceSettingsDialog.StaticIP;
                        controler.SubnetworkMask = applianceSettingsDialog.SubnetworkMask;
                        controler.DefaultGateway = applianceSettingsDialog.DefaultGateway;

                        controler.UseNovell = applianceSettingsDialog.UseNovellAppliance;

                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // A null second argument is passed with the exception; afterwards control falls
                // through to return false.
                CCatcher.Show(e, null);
            }

            return false;
        }

        /// <summary>
        /// EvteTo path: also copies the resource pool chosen in the dialog. Any exception is only
        /// written through CCatcher.Write, not shown, and the method returns false.
        /// </summary>
        public static bool TrySetApplianceSettings(IApplienceConfigControler controler)
        {
            try
            {
                using (var applianceSettingsDialog = new ApplianceSettingsFormNew())
                {
                    InitApplianceSettingsForm4Vi(applianceSettingsDialog, controler);

                    // Only OK copies the values, including the resource pool that the Hyper-V path
                    // does not set.
                    if (applianceSettingsDialog.ShowDialog() == DialogResult.OK)
                    {
                        controler.ApplianceHost = applianceSettingsDialog.Host;
                        controler.ApplianceNetworkInfo = applianceSettingsDialog.NetInfo;
                        controler.ApplianceResourcePoolRef = applianceSettingsDialog.ResourcePoolRef;
                        controler.StartFtp = applianceSettingsDialog.StartFTP;

                        controler.UseStaticIp = applianceSettingsDialog.UseStaticIP;
                        controler.StaticIp = applianceSettingsDialog.StaticIP;
                        controler.UseStaticIp = applianceSettingsDialog.UseStaticIP;
                        controler.SubnetworkMask = applianceSettingsDialog.SubnetworkMask;
                        controler.DefaultGateway = applianceSettingsDialog.DefaultGateway;

                        controler.UseNovell = applianceSettingsDialog.UseNovellAppliance;

                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                CCatcher.Write(e);
            }

            return false;
        }
    }
}
