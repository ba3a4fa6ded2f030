using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Infrastructure;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI.AddIns;
using Cyleno.Backup.UI.Explorer;

namespace Cyleno.Backup.FileRestore
{
    /// <summary>
    /// The command line of the launcher.
    /// </summary>
    internal class CLinuxCmdLine
    {
        public CLinuxCmdLine(string[] args)
        {
            Params = CCommandLine.Parse(args);
            Params.LogArgs();
        }

        public CStartupParams Params { get; private set; }

        public int Theme
        {
            get { return Params.ColorTheme; }
        }
    }

    /// <summary>
    /// Makes the wizard's controller and holds the infrastructure cache of the restore.
    /// </summary>
    internal static class LinuxFlrHelper
    {
        private static CHierarchyCache s_cache;

        public static CHierarchyCache ViHierarchyCache
        {
            get { return s_cache ?? (s_cache = new CHierarchyCache(new CLinFlrCacheInitializer())); }
        }

        public static void SetCache(CHierarchyCache cache)
        {
            s_cache = cache;
        }

        public static LinFlrController CreateController(CStartupParams startup)
        {
            var explorer = new ExplorerController(startup.Platform, startup.BackupId, startup.OibId, startup.CredentialsId);
            return new LinFlrController(explorer);
        }

        public static LinFlrController CreateController(CLinuxCmdLine cmdLine, CAddInsManager addInsManager)
        {
            return CreateController(cmdLine.Params);
        }

        /// <summary>
        /// The resource pool of the host by its reference; null for none.
        /// </summary>
        public static IViItem GetResourcePool(CDBHost host, string reference)
        {
            return host == null || string.IsNullOrEmpty(reference) ? null : new CViResourcePoolItem(reference, reference);
        }
    }
}
