using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;

namespace FenteVio.VSS
{
    /// <summary>A volume (or cluster shared volume) of a snapshot set and the shadow copy taken of it.</summary>
    public class HVCloneVolume
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public bool IsCSV { get; set; }
        public Guid SnapshotId { get; set; }
        public VssSnapshotProperties SnapshotProperties { get; set; }
    }

    public class VssSnapshotProperties
    {
        public Guid SnapshotId { get; set; }
        public Guid SnapshotSetId { get; set; }
        public string OriginalVolumeName { get; set; }
        public string SnapshotDeviceObject { get; set; }
    }

    public interface IVssAsync
    {
        void Wait(uint milliseconds);
        void QueryStatus(out int hrResult, ref int reserved);
    }

    /// <summary>The backup components of the volume shadow copy service, as the backup uses them.</summary>
    public interface IVssBackupComponents
    {
        void InitializeForBackup(string xml);
        void SetContext(Functions.VSS_SNAPSHOT_CONTEXT context);
        void SetBackupState(bool selectComponents, bool backupBootableSystemState, Functions.VSS_BACKUP_TYPE backupType, bool partialFileSupport);
        void GatherWriterMetadata(out IVssAsync async);
        void StartSnapshotSet(out Guid snapshotSetId);
        void AddToSnapshotSet(string volumeName, Guid providerId, out Guid snapshotId);
        void PrepareForBackup(out IVssAsync async);
        void DoSnapshotSet(out IVssAsync async);
        void GetSnapshotProperties(Guid snapshotId, out VssSnapshotProperties properties);
        void BackupComplete(out IVssAsync async);
        void DeleteSnapshots(Guid sourceObjectId, int sourceObjectType, bool forceDelete, out long deletedSnapshots, out Guid nondeletedSnapshotId);
    }

    public static class NativeMethods
    {
        public static void CreateVssBackupComponents(out IVssBackupComponents components)
        {
            components = new ShadowCopyBackupComponents();
        }

        public static void CreateVssBackupComponents64(out IVssBackupComponents components)
        {
            components = new ShadowCopyBackupComponents();
        }
    }

    /// <summary>
    /// Backup components on the local host's shadow copy service (its Win32_ShadowCopy class):
    /// the volumes added to a set get a client-accessible shadow copy each when the set is taken,
    /// and are deleted with the set.
    /// </summary>
    internal class ShadowCopyBackupComponents : IVssBackupComponents
    {
        private sealed class Done : IVssAsync
        {
            public void Wait(uint milliseconds)
            {
            }

            public void QueryStatus(out int hrResult, ref int reserved)
            {
                hrResult = 0;
            }
        }

        private readonly ManagementScope scope = new ManagementScope(@"\\.\root\CIMV2");
        private readonly Dictionary<Guid, string> pending = new Dictionary<Guid, string>();
        private readonly Dictionary<Guid, VssSnapshotProperties> taken = new Dictionary<Guid, VssSnapshotProperties>();
        private Guid setId;

        public void InitializeForBackup(string xml)
        {
        }

        public void SetContext(Functions.VSS_SNAPSHOT_CONTEXT context)
        {
        }

        public void SetBackupState(bool selectComponents, bool backupBootableSystemState, Functions.VSS_BACKUP_TYPE backupType, bool partialFileSupport)
        {
        }

        public void GatherWriterMetadata(out IVssAsync async)
        {
            async = new Done();
        }

        public void StartSnapshotSet(out Guid snapshotSetId)
        {
            snapshotSetId = setId = Guid.NewGuid();
        }

        public void AddToSnapshotSet(string volumeName, Guid providerId, out Guid snapshotId)
        {
            snapshotId = Guid.NewGuid();
            pending[snapshotId] = volumeName;
        }

        public void PrepareForBackup(out IVssAsync async)
        {
            async = new Done();
        }

        public void DoSnapshotSet(out IVssAsync async)
        {
            var service = new Win32ShadowCopyService(scope);
            foreach (var volume in pending)
            {
                string id = service.Create(volume.Value, "ClientAccessible");
                ManagementObject copy = Find(id);
                taken[volume.Key] = new VssSnapshotProperties
                {
                    SnapshotId = new Guid(id),
                    SnapshotSetId = setId,
                    OriginalVolumeName = (string)copy["VolumeName"],
                    SnapshotDeviceObject = (string)copy["DeviceObject"],
                };
            }
            async = new Done();
        }

        private ManagementObject Find(string id)
        {
            using (var searcher = new ManagementObjectSearcher(scope, new ObjectQuery("SELECT * FROM Win32_ShadowCopy WHERE ID='" + id + "'")))
                return WmiUtilities.GetFirstObjectFromCollection(searcher.Get());
        }

        public void GetSnapshotProperties(Guid snapshotId, out VssSnapshotProperties properties)
        {
            properties = taken[snapshotId];
        }

        public void BackupComplete(out IVssAsync async)
        {
            async = new Done();
        }

        public void DeleteSnapshots(Guid sourceObjectId, int sourceObjectType, bool forceDelete, out long deletedSnapshots, out Guid nondeletedSnapshotId)
        {
            deletedSnapshots = 0;
            nondeletedSnapshotId = Guid.Empty;
            foreach (VssSnapshotProperties p in taken.Values.Where(p => p.SnapshotSetId == sourceObjectId || p.SnapshotId == sourceObjectId).ToList())
            {
                ManagementObject copy = Find(p.SnapshotId.ToString("B").ToUpper());
                if (copy != null)
                {
                    copy.Delete();
                    deletedSnapshots++;
                }
            }
        }
    }

    public static class Functions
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

        public enum VSS_SNAPSHOT_CONTEXT
        {
            VSS_CTX_BACKUP = 0,
            VSS_CTX_FILE_SHARE_BACKUP = 0x10,
            VSS_CTX_NAS_ROLLBACK = 0x19,
            VSS_CTX_APP_ROLLBACK = 0x9,
            VSS_CTX_CLIENT_ACCESSIBLE = 0x1d,
            VSS_CTX_CLIENT_ACCESSIBLE_WRITERS = 0xd,
            VSS_CTX_ALL = -1,
        }

        public delegate void VssAsyncMethod(out IVssAsync result);

        /// <summary>Runs a call that answers with an IVssAsync and waits for it; a failure throws.</summary>
        public static void CallAsyncMethod(VssAsyncMethod method)
        {
            IVssAsync async;
            method(out async);
            async.Wait(uint.MaxValue);
            int hr, reserved = 0;
            async.QueryStatus(out hr, ref reserved);
            if (hr < 0)
                throw new InvalidOperationException("Shadow copy call failed: 0x" + hr.ToString("X8"));
        }

        /// <summary>
        /// Takes one snapshot set of the volumes and fills in each volume's snapshot id and
        /// properties; returns the set's id.
        /// </summary>
        public static Guid CreateSnapshotSet(List<HVCloneVolume> volumes, IVssBackupComponents components, VSS_BACKUP_TYPE backupType, VSS_SNAPSHOT_CONTEXT context)
        {
            components.InitializeForBackup(null);
            components.SetContext(context);
            components.SetBackupState(false, false, backupType, false);
            CallAsyncMethod(components.GatherWriterMetadata);
            Guid setId;
            components.StartSnapshotSet(out setId);
            foreach (HVCloneVolume volume in volumes)
            {
                Guid snapshotId;
                components.AddToSnapshotSet(volume.Path, Guid.Empty, out snapshotId);
                volume.SnapshotId = snapshotId;
            }
            CallAsyncMethod(components.PrepareForBackup);
            CallAsyncMethod(components.DoSnapshotSet);
            foreach (HVCloneVolume volume in volumes)
            {
                VssSnapshotProperties properties;
                components.GetSnapshotProperties(volume.SnapshotId, out properties);
                volume.SnapshotProperties = properties;
            }
            return setId;
        }
    }

    /// <summary>Shadow copies through the host's diskshadow tool, where the service's own calls fail.</summary>
    public static class DiskShadow
    {
        public static bool CreateVSS(ref List<HVCloneVolume> volumes, out List<string> snapshotSetIds)
        {
            snapshotSetIds = new List<string>();
            string script = "set context persistent nowriters\r\nbegin backup\r\n" + string.Concat(volumes.Select((v, i) => "add volume " + v.Path.TrimEnd('\\') + " alias v" + i + "\r\n")) + "create\r\nend backup\r\n";
            string output = Run(script);
            Utility.log_diskShadow(output);
            for (int i = 0; i < volumes.Count; i++)
            {
                string id = Value(output, "v" + i + " = ");
                string device = Value(output, "Shadow copy device name: ");
                if (id == null)
                    return false;
                volumes[i].SnapshotId = new Guid(id);
                volumes[i].SnapshotProperties = new VssSnapshotProperties { SnapshotId = volumes[i].SnapshotId, OriginalVolumeName = volumes[i].Path, SnapshotDeviceObject = device };
            }
            string setId = Value(output, "Shadow copy set ID ");
            if (setId != null)
                snapshotSetIds.Add(setId);
            return true;
        }

        public static void DeleteVSS(List<string> shadowCopyIds, List<string> snapshotSetIds)
        {
            Utility.log_diskShadow(Run(string.Concat(shadowCopyIds.Select(id => "delete shadows id " + id + "\r\n"))));
        }

        private static string Value(string output, string marker)
        {
            int at = output.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
            if (at < 0)
                return null;
            string rest = output.Substring(at + marker.Length);
            return rest.Split('\r', '\n')[0].Trim().Trim('{', '}');
        }

        private static string Run(string script)
        {
            string file = System.IO.Path.GetTempFileName();
            File.WriteAllText(file, script);
            var info = new ProcessStartInfo("diskshadow.exe", "/s \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                File.Delete(file);
                return output;
            }
        }
    }
}
