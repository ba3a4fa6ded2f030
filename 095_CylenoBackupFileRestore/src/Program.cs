using System;
using Cyleno.Backup.UI.FileLevelRestore;

namespace Cyleno.Backup.FileRestore
{
    internal static class Program
    {
        /// <summary>
        /// Restores guest files of a restore point: name=value arguments as CCommandLine reads them
        /// (VBRServer, VBRPort, VBRUser, VBRDomain, VBRBackupId, VBROibId, VBRCredentialsId, VBRColorTheme ...);
        /// without VBRServer the local backup service.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            CStartupParams startup = CCommandLine.Parse(args);
            CUiConnectionSpec spec = CUiConnectionSpec.Default;
            if (!string.IsNullOrEmpty(startup.BackupServer))
            {
                spec = new CUiConnectionSpec(startup.BackupServer, startup.BackupServerPort != 0 ? startup.BackupServerPort : spec.Port,
                    startup.UserName, startup.DomainName, string.Empty, string.IsNullOrEmpty(startup.UserName));
            }
            CLinuxRestoreLauncher.Run(args, spec);
        }
    }
}
