using System;
using Cyleno.Backup.Common;

namespace Cyleno.Backup.UI.Common
{
    /// <summary>
    /// Runs a UI command so that its failure does not escape the event handler.
    /// </summary>
    public static partial class CWizardPageHelper
    {
        /// <summary>
        /// A failure is shown to the user.
        /// </summary>
        public static void SafeCommandExecute(Action command)
        {
            try
            {
                command();
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }

        /// <summary>
        /// A failure is only logged.
        /// </summary>
        public static void SilentSafeCommandExecute(Action command)
        {
            try
            {
                command();
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "Command failed.");
            }
        }
    }
}
