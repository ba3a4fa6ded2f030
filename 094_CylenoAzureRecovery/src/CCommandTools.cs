/*
 * Starts helper tools for the recovery UI. Run sends an ECommandTools value to a launcher that
 * either opens a help page or starts an installed executable. Executables are located through
 * Windows Installer data: first the related product for the upgrade code, then the path of a given
 * component in that product. A missing product or file raises an exception. Run catches any
 * exception, passes it to CCatcher.Show and reports failure as false, so callers only see a bool.
 */
namespace Cyleno.Azure.Recovery
{
    using System.Windows.Forms;
    using Cyleno.Backup.Common;
    using Cyleno.Backup.UI;

    internal static class CCommandTools
    {
        /// <summary>
        /// Windows Installer upgrade code used to find the installed product; the component codes
        /// below are looked up inside that product.
        /// </summary>
        private const string UpgradeCode = "{244542A1-3758-44A6-B443-3FC60BA12807}";
        private const string VbrComponentCode = "{A0F22AE0-AA36-4897-B29D-2D64E21CD467}";
        private const string AzureCfgComponentCode = "{74CB87F4-2730-4213-B161-E6F3C25C7726}";

        public static bool Run(ECommandTools tool, IWin32Window owner = null)
        {
            try
            {
                RunTool(tool, owner);
                return true;
            }
            catch (System.Exception exc)
            {
                CCatcher.Show(exc, (IWin32Window)null);
                return false;
            }
        }

        static private void RunTool(ECommandTools tool, IWin32Window owner)
        {
            switch (tool)
            {
                case ECommandTools.Configuration:
                    RunConfiguration();
                    break;
                case ECommandTools.Vbr:
                    RunVbr();
                    break;
                case ECommandTools.HowTo:
                    RunHowTo();
                    break;
                // Recovery has no action here, so Run returns true for it without launching
                // anything.
                case ECommandTools.Recovery:
                    break;
            }
        }

        static private string FindExeFile(string componentCode, string errorMessage)
        {
            string sProductKey;
            // Only the first related product (index 0) is taken, and an empty key means none was
            // found.
            MsiHelper.MsiEnumRelatedProducts(UpgradeCode, 0, out sProductKey);
            if (string.IsNullOrEmpty(sProductKey))
                throw ExceptionFactory.Create("Unable to detect Cyleno Backup & Replication installation.");

            string sExePath;
            MsiHelper.MsiGetComponentPath(sProductKey, componentCode, out sExePath);

            // The path must be returned and must also exist on disk. Otherwise the caller's own
            // message is thrown, which is why each caller passes one.
            if (string.IsNullOrEmpty(sExePath) || !LongPathFile.Exists(sExePath))
                throw ExceptionFactory.Create(errorMessage);

            return sExePath;
        }

        static private void RunConfiguration()
        {
            var filePath = FindExeFile(AzureCfgComponentCode, "Failed to obtain Microsoft Azure subscription configuration file path.");

            // Waiting blocks the caller, so Run returns only after the started program exits.
            using (var process = UtilsStarter.UnsafeShellExecute(filePath))
                process.WaitForExit();
        }

        static private void RunVbr()
        {
            var filePath = FindExeFile(VbrComponentCode, "Failed to obtain Cyleno Backup & Replication console executable file path.");

            using (var process = UtilsStarter.UnsafeShellExecute(filePath))
                process.WaitForExit();
        }

        static private void RunHowTo()
        {
            UtilsStarter.AbsoluteUriExecute("https://helpcenter.example/backup/restore_to_azure/deliver.html");
        }
    }
}
