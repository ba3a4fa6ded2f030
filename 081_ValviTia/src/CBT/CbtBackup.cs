using System;
using System.IO;

namespace ValviTia.CBT
{
    /// <summary>
    /// State of one disk's backup run: the chain settings read from the command line and the
    /// .ibdi file, and the folders of this copy. A copy's folder is its number in three digits
    /// inside the disk folder (000 is the first copy of a chain).
    /// </summary>
    public class CbtBackup
    {
        public string BackupType { get; set; }
        public int MaxNumberOfCopies { get; set; }
        public int CurrentCopyNumber { get; set; }
        public int CurrentBitmapNumber { get; set; }
        public int TotalCopyCount { get; set; }
        public bool ResetCbt { get; set; }
        public bool ForceFullCopy { get; set; }
        public bool DoPatching { get; set; }
        public bool Overwrite { get; set; }
        public bool RestartCycle { get; set; }
        public DateTime CurrentBackupDate { get; set; }
        public string MainBackupFolder { get; set; }
        public string CurrentDiskFolder { get; set; }
        public string BackupFolder { get; set; }
        public string TempBackupFolder { get; set; }
        public int TotalNumberOfSets { get; set; }
        public int CurrentBackupSetIndex { get; set; }
        public string CurrentBackupSetFolderName { get; set; }

        public void SetBackupFolderName()
        {
            BackupFolder = Path.Combine(CurrentDiskFolder, CurrentCopyNumber.ToString("000"));
        }

        public string GetTempBackupFolderName()
        {
            return Utilities.GetTempBackupFolderName(CurrentDiskFolder, CurrentCopyNumber);
        }
    }

    /// <summary>
    /// Tracking state of a volume as the change-tracking driver reports it.
    /// </summary>
    public enum CBT_STATUS
    {
        NESS_CBT_STATUS_INACTIVE = 0,
        NESS_CBT_STATUS_NTFS_ACTIVE = 1,
        NESS_CBT_STATUS_USN_PENDING = 2,
        NESS_CBT_STATUS_INVALID = 3,
    }

    [Flags]
    public enum CBT_CONTAINER_FLAG : ulong
    {
        CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE = 0x1,
        CBT_CONTAINER_FLAG_DIRECT_LOG = 0x2,
    }

    public enum EnterCbtErrorCode : ulong
    {
        ERROR_SUCCESS = 0,
        ERROR_FILE_NOT_FOUND = 2,
        ERROR_INVALID_HANDLE = 6,
        ERROR_INVALID_PARAMETER = 87,
    }
}
