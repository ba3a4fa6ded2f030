using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DiskDevices;

namespace DiskCloningClasses
{
    public enum VSS_BACKUP_TYPE
    {
        VSS_BT_UNDEFINED = 0,
        VSS_BT_FULL = 1,
        VSS_BT_INCREMENTAL = 2,
        VSS_BT_DIFFERENTIAL = 3,
        VSS_BT_LOG = 4,
        VSS_BT_COPY = 5,
        VSS_BT_OTHER = 6,
    }

    public enum VSS_SNAPSHOT_CONTEXT : long
    {
        VSS_CTX_BACKUP = 0,
        VSS_CTX_FILE_SHARE_BACKUP = 0x10,
        VSS_CTX_NAS_ROLLBACK = 0x19,
        VSS_CTX_APP_ROLLBACK = 0x9,
        VSS_CTX_CLIENT_ACCESSIBLE = 0x1d,
        VSS_CTX_ALL = 0xffffffff,
        VSS_ENTER_CBT_CONTEXT = 0x20000,
    }

    public enum VSS_OBJECT_TYPE
    {
        VSS_OBJECT_UNKNOWN = 0,
        VSS_OBJECT_NONE = 1,
        VSS_OBJECT_SNAPSHOT_SET = 2,
        VSS_OBJECT_SNAPSHOT = 3,
        VSS_OBJECT_PROVIDER = 4,
    }

    /// <summary>
    /// Properties of one shadow copy (VSS_SNAPSHOT_PROP).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class VssSnapshotProperties
    {
        public Guid SnapshotId;
        public Guid SnapshotSetId;
        public int SnapshotsCount;
        [MarshalAs(UnmanagedType.LPWStr)] public string SnapshotDeviceObject;
        [MarshalAs(UnmanagedType.LPWStr)] public string OriginalVolumeName;
        [MarshalAs(UnmanagedType.LPWStr)] public string OriginatingMachine;
        [MarshalAs(UnmanagedType.LPWStr)] public string ServiceMachine;
        [MarshalAs(UnmanagedType.LPWStr)] public string ExposedName;
        [MarshalAs(UnmanagedType.LPWStr)] public string ExposedPath;
        public Guid ProviderId;
        public int SnapshotAttributes;
        public long CreationTimestamp;
        public int Status;
    }

    public interface IVssAsync
    {
        void Cancel();
        void Wait(uint milliseconds);
        void QueryStatus(out uint hrResult, ref int reserved);
    }

    public interface IVssBackupComponents
    {
        void InitializeForBackup(string xml);
        void SetContext(long context);
        void SetBackupState(bool selectComponents, bool backupBootableSystemState, int backupType, bool partialFileSupport);
        void GatherWriterMetadata(out IVssAsync result);
        void StartSnapshotSet(out Guid snapshotSetId);
        void AddToSnapshotSet(string volumeName, Guid providerId, out Guid snapshotId);
        void PrepareForBackup(out IVssAsync result);
        void DoSnapshotSet(out IVssAsync result);
        void GetSnapshotProperties(Guid snapshotId, IntPtr properties);
        void BackupComplete(out IVssAsync result);
        void DeleteSnapshots(Guid sourceObjectId, VSS_OBJECT_TYPE sourceObjectType, bool forceDelete, out long deletedSnapshots, out Guid nondeletedSnapshotId);
        void DeleteSnapshots(Guid sourceObjectId, int sourceObjectType, bool forceDelete, out long deletedSnapshots, out Guid nondeletedSnapshotId);
        void AbortBackup();
    }

    /// <summary>
    /// Backup components on the shadow copies of stubs/DiskDevices: the volumes added to a set get
    /// a shadow copy each when the set is taken (DoSnapshotSet), and are deleted with the set or
    /// when the backup is aborted.
    /// </summary>
    internal class VssBackupComponents : IVssBackupComponents
    {
        private sealed class Finished : IVssAsync
        {
            public void Cancel()
            {
            }

            public void Wait(uint milliseconds)
            {
            }

            public void QueryStatus(out uint hrResult, ref int reserved)
            {
                hrResult = NativeMethods.VSS_S_ASYNC_FINISHED;
            }
        }

        private readonly Dictionary<Guid, string> pending = new Dictionary<Guid, string>();
        private readonly Dictionary<Guid, ShadowCopy> taken = new Dictionary<Guid, ShadowCopy>();
        private Guid setId;
        private bool initialized;

        public void InitializeForBackup(string xml)
        {
            initialized = true;
        }

        public void SetContext(long context)
        {
        }

        public void SetBackupState(bool selectComponents, bool backupBootableSystemState, int backupType, bool partialFileSupport)
        {
        }

        public void GatherWriterMetadata(out IVssAsync result)
        {
            result = new Finished();
        }

        public void StartSnapshotSet(out Guid snapshotSetId)
        {
            if (!initialized)
                throw new COMException("The backup components object is not initialized.", unchecked((int)0x80042301));
            snapshotSetId = setId = Guid.NewGuid();
        }

        public void AddToSnapshotSet(string volumeName, Guid providerId, out Guid snapshotId)
        {
            if (!Devices.IsVolume(volumeName))
                throw new COMException("The volume is not supported by the shadow copy provider: " + volumeName, unchecked((int)0x8004230C));
            snapshotId = Guid.NewGuid();
            pending[snapshotId] = volumeName;
        }

        public void PrepareForBackup(out IVssAsync result)
        {
            result = new Finished();
        }

        public void DoSnapshotSet(out IVssAsync result)
        {
            foreach (var volume in pending)
            {
                taken[volume.Key] = ShadowCopies.Create(volume.Value, volume.Key, setId);
            }
            pending.Clear();
            result = new Finished();
        }

        public void GetSnapshotProperties(Guid snapshotId, IntPtr properties)
        {
            ShadowCopy copy;
            if (!taken.TryGetValue(snapshotId, out copy))
                throw new COMException("The shadow copy was not found.", unchecked((int)0x80042308));
            var prop = new VssSnapshotProperties
            {
                SnapshotId = copy.Id,
                SnapshotSetId = copy.SetId,
                SnapshotsCount = taken.Count,
                SnapshotDeviceObject = copy.DeviceObject,
                OriginalVolumeName = copy.VolumeName,
                OriginatingMachine = Environment.MachineName,
                ServiceMachine = Environment.MachineName,
                CreationTimestamp = copy.Created.ToFileTimeUtc(),
            };
            Marshal.StructureToPtr(prop, properties, false);
        }

        public void BackupComplete(out IVssAsync result)
        {
            result = new Finished();
        }

        public void DeleteSnapshots(Guid sourceObjectId, VSS_OBJECT_TYPE sourceObjectType, bool forceDelete, out long deletedSnapshots, out Guid nondeletedSnapshotId)
        {
            deletedSnapshots = 0;
            nondeletedSnapshotId = Guid.Empty;
            foreach (var copy in new List<ShadowCopy>(taken.Values))
            {
                if (sourceObjectType == VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT_SET ? copy.SetId == sourceObjectId : copy.Id == sourceObjectId)
                {
                    ShadowCopies.Delete(copy.Id);
                    taken.Remove(copy.Id);
                    deletedSnapshots++;
                }
            }
        }

        public void DeleteSnapshots(Guid sourceObjectId, int sourceObjectType, bool forceDelete, out long deletedSnapshots, out Guid nondeletedSnapshotId)
        {
            DeleteSnapshots(sourceObjectId, (VSS_OBJECT_TYPE)sourceObjectType, forceDelete, out deletedSnapshots, out nondeletedSnapshotId);
        }

        public void AbortBackup()
        {
            foreach (var copy in taken.Values)
            {
                ShadowCopies.Delete(copy.Id);
            }
            taken.Clear();
            pending.Clear();
        }
    }
}
