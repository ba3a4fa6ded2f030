using System;
using Cyleno.Backup.CatalogFsLib;
using Cyleno.Backup.Common;
using Cyleno.Backup.Interaction.Management.Client;
using Microsoft.Win32;

namespace Cyleno.Backup.Interaction.CatalogClient
{
    /// <summary>
    /// The catalog manager service of a backup server, reached by remoting (object "CatalogManager"):
    /// the guest file catalog of each backup server, its VMs and their restore point folders.
    /// </summary>
    public interface ICatalogManager
    {
        string[] EnumBackupServers();
        string[] EnumVmNames(string backupServerName);
        string[] EnumVmRestorePointFolders(string backupServerName, string vmName);
        bool RemoveVmRestorePoint(string backupServerName, string vmName, string oibFolderName);
    }

    public interface ICatStoreCfg
    {
        bool IsEnterpriseCatalog { get; }
        int CatRetentionInMonths { get; }
    }

    public interface ICatFeaturesAccessibility
    {
        bool OfflineBackupSearch { get; }
    }

    /// <summary>
    /// Options of a catalog store, read from HKLM\SOFTWARE\Cyleno\{store name}.
    /// </summary>
    public class CCatStoreOptions
    {
        public const int DefaultCatMngrPort = 9393;

        public CCatStoreOptions(string storeName)
        {
            StoreName = storeName;
            CatMngrPort = DefaultCatMngrPort;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Cyleno\" + storeName, false))
            {
                if (key != null)
                    CatMngrPort = Convert.ToInt32(key.GetValue("CatMngrPort", DefaultCatMngrPort));
            }
        }

        public string StoreName { get; private set; }
        public int CatMngrPort { get; private set; }
    }

    public static class CCatalogHelper
    {
        public static ICatalogManager ConnectToLocalService(int port)
        {
            Log.Message("Connecting to local catalog manager on port [{0}].", port);
            return CConnection.GetRemoteObject<ICatalogManager>("localhost", port, "CatalogManager");
        }
    }

    /// <summary>
    /// Works on the catalog through the manager while the catalog data service is stopped.
    /// </summary>
    public class CCatOutOfServiceBehavior
    {
        public CCatOutOfServiceBehavior(ICatalogManager manager)
        {
            Manager = manager;
        }

        public ICatalogManager Manager { get; private set; }
    }

    /// <summary>
    /// Catalog maintenance over one store. VMs and restore points are those of this machine's backup
    /// server.
    /// </summary>
    public class CCatStoreToolsHelper : IDisposable
    {
        private readonly CCatOutOfServiceBehavior m_behavior;

        public CCatStoreToolsHelper(CCatOutOfServiceBehavior behavior, CCatStoreOptions options, ICatStoreCfg cfg, ICatFeaturesAccessibility features)
        {
            m_behavior = behavior;
            Log.Message("Catalog store [{0}]: enterprise [{1}], retention [{2}] months, offline backup search [{3}].",
                options.StoreName, cfg.IsEnterpriseCatalog, cfg.CatRetentionInMonths, features.OfflineBackupSearch);
        }

        public string[] EnumCatBackupServers()
        {
            return m_behavior.Manager.EnumBackupServers();
        }

        public string[] EnumVmNames()
        {
            return m_behavior.Manager.EnumVmNames(Environment.MachineName);
        }

        public CCatOibExportId[] EnumVmRestorePointIds(string vmName)
        {
            return Array.ConvertAll(m_behavior.Manager.EnumVmRestorePointFolders(Environment.MachineName, vmName),
                folder => new CCatOibExportId(folder));
        }

        public void RemoveCatOib(CCatOibRef oibRef)
        {
            if (!m_behavior.Manager.RemoveVmRestorePoint(Environment.MachineName, oibRef.VmName, oibRef.OibFolderName))
                throw new CAppException(string.Format("Restore point [{0}] of VM [{1}] is not in the catalog.", oibRef.OibFolderName, oibRef.VmName));
        }

        public void Dispose()
        {
        }
    }
}
