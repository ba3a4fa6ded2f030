using System;
using System.Globalization;

namespace Cyleno.Backup.CatalogFsLib
{
    /// <summary>
    /// Names of the restore point folders in a VM's catalog: the backup time and the restore point id,
    /// "yyyyMMddHHmmss_{id}".
    /// </summary>
    public static class CVMsRoot
    {
        private const string TimeFormat = "yyyyMMddHHmmss";

        public static string ComposeOibFolderName(DateTime backupTime, Guid oibId)
        {
            return backupTime.ToString(TimeFormat, CultureInfo.InvariantCulture) + "_" + oibId.ToString("B");
        }

        public static bool TryToDecomposeOibFolderName(string folderName, out Guid oibId, out DateTime backupTime)
        {
            oibId = Guid.Empty;
            backupTime = DateTime.MinValue;
            if (string.IsNullOrEmpty(folderName))
                return false;
            int separator = folderName.IndexOf('_');
            return separator > 0
                && DateTime.TryParseExact(folderName.Substring(0, separator), TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out backupTime)
                && Guid.TryParse(folderName.Substring(separator + 1), out oibId);
        }
    }

    /// <summary>
    /// A restore point as the catalog exports it: its folder name.
    /// </summary>
    [Serializable]
    public class CCatOibExportId
    {
        public CCatOibExportId(string oibFolderName)
        {
            OibFolderName = oibFolderName;
        }

        public string OibFolderName { get; private set; }
    }

    /// <summary>
    /// A restore point of a VM in the catalog.
    /// </summary>
    [Serializable]
    public class CCatOibRef
    {
        public CCatOibRef(string vmName, DateTime backupTime, Guid oibId)
        {
            VmName = vmName;
            BackupTime = backupTime;
            OibId = oibId;
        }

        public string VmName { get; private set; }
        public DateTime BackupTime { get; private set; }
        public Guid OibId { get; private set; }

        public string OibFolderName
        {
            get { return CVMsRoot.ComposeOibFolderName(BackupTime, OibId); }
        }
    }
}
