using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.EsxManager;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Model;
using Cyleno.Backup.Model.CFileLevelRestore;
using Cyleno.Backup.Model.Linux;
using Cyleno.Backup.SSH;

namespace Cyleno.Backup.Core
{
    public interface IFlrCredentailsResolver
    {
        bool Request(ref CDbCredentials credentials, ref string errorDesc);
    }

    /// <summary>
    /// What a restore asks of its owner: to show how the helper appliance starts and for credentials.
    /// </summary>
    public interface IFlrInteractionMediator
    {
        void UpdateInitializationProgress(string msg);
        bool ResolveCredentials(ref CDbCredentials credentails, ref string errorDesc);
    }

    public interface IFileSystemItem
    {
        string Name { get; }
        string FullPath { get; }
        long Size { get; }
    }

    public interface IFolderItem : IFileSystemItem
    {
    }

    /// <summary>
    /// A folder of this machine.
    /// </summary>
    public class CLocalFolderItem : IFolderItem
    {
        public CLocalFolderItem(CDBHost host, string path)
        {
            Host = host;
            FullPath = path;
        }

        public CDBHost Host { get; private set; }
        public string FullPath { get; private set; }
        public string Name { get { return PathEx.GetFSItemName(FullPath); } }
        public long Size { get { return 0; } }
    }

    /// <summary>
    /// An interactive restore through a helper appliance: starting it creates the appliance (the backup server
    /// mounts the restore point in it) and connects to it over SSH; disposing it closes the restore session.
    /// </summary>
    public class CLinInteractiveRestorer : IDisposable
    {
        private readonly CLinuxFlrSpec m_spec;
        private readonly IFlrInteractionMediator m_mediator;
        private readonly CFileRestoreServiceClient m_restoreService;
        private CDbCredentials m_credentials;

        public CLinInteractiveRestorer(CLinuxFlrSpec spec, IFlrInteractionMediator mediator)
        {
            m_spec = spec;
            m_mediator = mediator;
            var jobMediator = new CFlrJobMediator(mediator);
            m_restoreService = SCylenoBackupService.Instance.Session.GetFileRestoreService();

            jobMediator.OnFLRInitProgress(string.Format("Starting helper appliance on host {0}...", spec.HostName));
            CFlrApplianceInfo info = SCylenoBackupService.Instance.FlrService.StartAppliance(spec.RestoreSessionUid.Uid, spec.LeaseId,
                spec.RestorePointId, spec.UseStaticIp ? spec.StaticIp : null);

            jobMediator.OnFLRInitProgress(string.Format("Connecting to helper appliance {0}:{1}...", info.Address, info.Port));
            m_credentials = new CDbCredentials(spec.CredentialsId, new CCredentials(info.UserName, info.Password, info.KeyFile));
            Connection = Connect(info, ref m_credentials);

            Host = new CHost(new CDBHost { Id = Guid.NewGuid(), Name = info.Address, Type = CDBHost.EType.ELinuxAppliance, IsConnected = true });
            CSshConnection.Register(Host.Id, Connection);
            FileCommander = new CSshFileCommander(Connection);

            Content = new Content();
            var disk = new HardDisk(info.DiskName);
            disk.Drives.Add(new Drive { Name = info.DriveName, FSName = info.FileSystem, MountPath = info.MountPath });
            Content.HardDisks.Add(disk);
            Mapping = new CMountPointsMapping();
            Mapping.Add(info.MountPath, "/");
            jobMediator.OnFLRInitProgress(string.Format("Disk {0} is mounted at {1}.", info.DiskName, info.MountPath));
        }

        public CSshConnection Connection { get; private set; }
        public ISshFileCommander FileCommander { get; private set; }
        public CHost Host { get; private set; }
        public Content Content { get; private set; }
        public CMountPointsMapping Mapping { get; private set; }

        /// <summary>
        /// Asks the owner for other credentials while the machine refuses them.
        /// </summary>
        private CSshConnection Connect(CFlrSshEndpoint endpoint, ref CDbCredentials credentials)
        {
            while (true)
            {
                try
                {
                    return CSshConnection.Open(endpoint, credentials.Credentials);
                }
                catch (Renci.SshNet.Common.SshAuthenticationException ex)
                {
                    string error = string.Format("Authentication on {0} failed: {1}", endpoint.Address, ex.Message);
                    Log.Warning(error);
                    if (m_mediator == null || !m_mediator.ResolveCredentials(ref credentials, ref error))
                        throw ExceptionFactory.Create(error);
                }
            }
        }

        /// <summary>
        /// Keeps the restore session's lease.
        /// </summary>
        public void UpdateActivity()
        {
            try
            {
                m_restoreService.KeepAlive(m_spec.LeaseId);
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "Failed to keep the restore session alive.");
            }
        }

        /// <summary>
        /// Copies each item from the appliance to its place in the guest of the restore point's VM. A file that is
        /// there is overwritten, or kept and the restored one written beside it as RESTORED-name.
        /// </summary>
        public void RestoreToOriginal(CFileLevelRestore.RestoreItem[] items, bool overwrite, CTargetVmInfo vmInfo, Action<string> log)
        {
            CFlrGuestInfo guest = SCylenoBackupService.Instance.FlrService.GetOriginalVm(m_spec.RestorePointId);
            if (guest == null)
                throw ExceptionFactory.Create(string.Format("VM {0} is not accessible.", vmInfo.DisplayName));
            var credentials = new CDbCredentials(Guid.Empty, new CCredentials(guest.UserName, guest.Password, guest.KeyFile));
            using (CSshConnection target = Connect(guest, ref credentials))
            {
                foreach (CFileLevelRestore.RestoreItem item in items)
                {
                    string guestPath = Mapping.ToGuestPath(item.ItemPath);
                    string targetPath = guest.Root.TrimEnd('/') + guestPath;
                    log(string.Format("Restoring {0} to {1}:{2}", guestPath, vmInfo.DisplayName, guestPath));
                    string written = Restore(target, item.ItemPath, targetPath, item.ItemType == CFileLevelRestore.EItemType.Folder, overwrite);
                    UpdateActivity();
                    log(string.Format("{0} restored as {1}", guestPath, Mapping.ToGuestPath(written, guest.Root)));
                }
            }
        }

        private string Restore(CSshConnection target, string sourcePath, string targetPath, bool isFolder, bool overwrite)
        {
            if (!overwrite && target.Exists(targetPath))
                targetPath = targetPath.Substring(0, targetPath.LastIndexOf('/') + 1) + "RESTORED-" + PathEx.GetFSItemName(targetPath);
            if (isFolder)
            {
                target.CreateDirectory(targetPath);
                foreach (ESXFileSystemInfo child in Connection.List(sourcePath))
                    Restore(target, child.FullName, targetPath + "/" + child.Name, child.Type == FileSystemType.Folder, true);
            }
            else
            {
                using (var buffer = new MemoryStream())
                {
                    Connection.Download(sourcePath, buffer);
                    buffer.Position = 0;
                    target.Upload(buffer, targetPath);
                }
            }
            return targetPath;
        }

        public void Dispose()
        {
            try
            {
                m_restoreService.CloseRestoreSession(m_spec.RestoreSessionUid, true, "Closed by user");
                Log.Message("Restore session [{0}] was closed.", m_spec.RestoreSessionUid);
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "Failed to close restore session [{0}].", m_spec.RestoreSessionUid);
            }
        }
    }

    public delegate void FileOperationFinishedHandler(FileOperationEventArgs e, bool success);

    public class FileOperationEventArgs : EventArgs
    {
        public string Opertaion { get; set; }
        public string SourceItemName { get; set; }
        public string SourceItemPath { get; set; }
        public string TargetItemName { get; set; }
        public string TargetItemPath { get; set; }
        public long Size { get; set; }
        public string TargetHost { get; set; }
    }

    public interface IOperation
    {
        event FileOperationFinishedHandler OperationFinished;
        void Execute();
        void Cancel();
    }

    /// <summary>
    /// Copies items of the helper appliance into a folder of this machine.
    /// </summary>
    public class CFlrCopyOperation : IOperation
    {
        private readonly List<IFileSystemItem> m_items;
        private readonly CLocalFolderItem m_target;
        private readonly IPathsMapper m_mapper;
        private volatile bool m_cancelled;

        public CFlrCopyOperation(List<IFileSystemItem> items, CLocalFolderItem target, IPathsMapper mapper)
        {
            m_items = items;
            m_target = target;
            m_mapper = mapper;
        }

        public event FileOperationFinishedHandler OperationFinished;

        public void Cancel()
        {
            m_cancelled = true;
        }

        public void Execute()
        {
            Directory.CreateDirectory(m_target.FullPath);
            foreach (IFileSystemItem item in m_items)
            {
                if (m_cancelled)
                    break;
                CSshConnection connection = item is SSH.CSshFolderItem ? ((SSH.CSshFolderItem)item).Accessor.Connection : ((SSH.CSshFileItem)item).Accessor.Connection;
                string targetPath = Path.Combine(m_target.FullPath, item.Name);
                var args = new FileOperationEventArgs
                {
                    Opertaion = "Copy",
                    SourceItemName = item.Name,
                    SourceItemPath = m_mapper != null ? m_mapper.ToGuestPath(item.FullPath) : item.FullPath,
                    TargetItemName = item.Name,
                    TargetItemPath = targetPath,
                    Size = item.Size,
                    TargetHost = m_target.Host.Name,
                };
                bool success = false;
                try
                {
                    Copy(connection, item.FullPath, targetPath, item is SSH.CSshFolderItem);
                    success = true;
                    Log.Message("[FLR] {0} was copied to {1}.", item.FullPath, targetPath);
                }
                catch (Exception ex)
                {
                    Log.Exception(ex, "[FLR] Failed to copy {0} to {1}.", item.FullPath, targetPath);
                }
                if (OperationFinished != null)
                    OperationFinished(args, success);
            }
        }

        private void Copy(CSshConnection connection, string sourcePath, string targetPath, bool isFolder)
        {
            if (isFolder)
            {
                Directory.CreateDirectory(targetPath);
                foreach (ESXFileSystemInfo child in connection.List(sourcePath))
                {
                    if (!m_cancelled)
                        Copy(connection, child.FullName, Path.Combine(targetPath, child.Name), child.Type == FileSystemType.Folder);
                }
                return;
            }
            using (FileStream output = File.Create(targetPath))
                connection.Download(sourcePath, output);
        }
    }

    /// <summary>
    /// Runs an operation on a thread of its own.
    /// </summary>
    public class CTransferAsync
    {
        private readonly IOperation m_operation;

        public CTransferAsync(IOperation operation)
        {
            m_operation = operation;
        }

        public void Do()
        {
            new Thread(() =>
            {
                try
                {
                    m_operation.Execute();
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                }
            }) { IsBackground = true, Name = "FLR transfer" }.Start();
        }
    }

    /// <summary>
    /// Tells the monitoring of the backup server about a copy; the stand-in server has none, so it is logged.
    /// </summary>
    public class CRemoteLinuxFlrTransferSnmpSender
    {
        public static CRemoteLinuxFlrTransferSnmpSender CreateForCopyTo(Guid sessionId, COib oib, string hostName, string path, string sid, string userName)
        {
            Log.Message("[FLR] Session [{0}]: {1} copies files of {2} to {3}:{4}.", sessionId, userName, oib.DisplayName, hostName, path);
            return new CRemoteLinuxFlrTransferSnmpSender();
        }
    }

    public static class SOperationManager
    {
        public static IFolderItem CreateContainer(CDBHost host, string path)
        {
            NetResource.CheckReachable(path);
            return new CLocalFolderItem(host, path);
        }

        /// <summary>
        /// A folder of this machine; other hosts are not reached by the client.
        /// </summary>
        public static IFolderItem CreateRemoteContainer(CDBHost host, string path)
        {
            if (host.Id != CDBHost.CLIENTHOSTID && host.Type != CDBHost.EType.ELocal)
                throw ExceptionFactory.Create(string.Format("Files cannot be copied to host {0} from this client.", host.Name));
            return new CLocalFolderItem(host, path);
        }

        public static IOperation GetFlrCopyOperation(List<IFileSystemItem> items, IFolderItem target, bool preservePermissions,
            CRestoreSession session, Guid jobId, CRemoteLinuxFlrTransferSnmpSender snmpSender, CCredentials credentials, IPathsMapper mapper)
        {
            return new CFlrCopyOperation(items, (CLocalFolderItem)target, mapper);
        }
    }

    /// <summary>
    /// Network shares (SMB): this machine mounts none, so a share path is refused.
    /// </summary>
    public static class NetResource
    {
        public enum Display { Generic, Share }
        public enum Scope { Connected, WellKnown }
        public enum Type { Any, Share }

        public struct Info
        {
            public Display display;
            public Scope scope;
            public Type type;
            public int usageMask;
            public string remoteName;
            public string localName;
        }

        public static void Connect(ref Info resource, string userName, string password)
        {
            CheckReachable(resource.remoteName);
        }

        internal static void CheckReachable(string path)
        {
            if (PathEx.IsUnc(path))
                throw ExceptionFactory.Create(string.Format("Network share {0} cannot be reached from this machine.", path));
        }
    }
}

namespace Cyleno.Backup.Core.Restore.Linux
{
    public interface IPathsMapper
    {
        string ToGuestPath(string appliancePath);
    }

    /// <summary>
    /// Where the guest's file systems are mounted in the helper appliance.
    /// </summary>
    public class CMountPointsMapping
    {
        private readonly List<KeyValuePair<string, string>> m_points = new List<KeyValuePair<string, string>>();

        public void Add(string mountPath, string guestPath)
        {
            m_points.Add(new KeyValuePair<string, string>(mountPath.TrimEnd('/') + "/", guestPath.TrimEnd('/') + "/"));
        }

        /// <summary>
        /// The guest's path of an appliance path; a path under no mount point stays as it is.
        /// </summary>
        public string ToGuestPath(string appliancePath)
        {
            return ToGuestPath(appliancePath, null);
        }

        public string ToGuestPath(string path, string root)
        {
            if (root != null)
                return path.StartsWith(root.TrimEnd('/') + "/") ? path.Substring(root.TrimEnd('/').Length) : path;
            foreach (KeyValuePair<string, string> point in m_points.OrderByDescending(p => p.Key.Length))
            {
                if ((path + "/").StartsWith(point.Key))
                    return (point.Value + path.Substring(Math.Min(path.Length, point.Key.Length))).TrimEnd('/').PadRight(1, '/');
            }
            return path;
        }
    }

    public class CLinDirPathsMapper : IPathsMapper
    {
        public enum MappingTypes
        {
            MapBcName,
        }

        private readonly CMountPointsMapping m_mapping;

        public CLinDirPathsMapper(CMountPointsMapping mapping, CSshConnection connection, MappingTypes type)
        {
            m_mapping = mapping;
        }

        public string ToGuestPath(string appliancePath)
        {
            return m_mapping.ToGuestPath(appliancePath);
        }
    }
}
