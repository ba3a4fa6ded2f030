/*
 * Holds one catalog restore point chosen for deletion: the VM, the point's id, its folder name,
 * and the catalog reference that the removal call needs.
 */
using System;
using Cyleno.Backup.CatalogFsLib;
using Cyleno.Backup.Interaction.CatalogClient;

namespace VBRCatalogTools
{
    class COfflineOib
    {
        public string VmName;
        public Guid OibId;
        public string OibFolderName;
        public CCatOibRef CatOibRef;

        public COfflineOib(string vmName, Guid oibId, DateTime backupTime, string oibFolderName)
        {
            VmName = vmName;
            OibId = oibId;
            OibFolderName = oibFolderName;
            CatOibRef = new CCatOibRef(vmName, backupTime, oibId);
        }
    }
}
