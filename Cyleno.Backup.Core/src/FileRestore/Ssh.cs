using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.EsxManager;
using Cyleno.Backup.Interaction.Management;
using Renci.SshNet;
using Renci.SshNet.Common;
using Renci.SshNet.Sftp;

namespace Cyleno.Backup.EsxManager
{
    public enum FileSystemType
    {
        File,
        Folder,
        DirectoryType = Folder,
    }

    /// <summary>
    /// A file or folder of a remote file system.
    /// </summary>
    public abstract class ESXFileSystemInfo
    {
        public string Name { get; set; }
        public string FullName { get; set; }
        public abstract FileSystemType Type { get; }
        public long Size { get; set; }
        public DateTime Changed { get; set; }
        /// <summary>The permissions as "rwxr-xr-x".</summary>
        public string Rights { get; set; }
        public long UID { get; set; }
        public long GID { get; set; }

        public string Owner
        {
            get { return UID.ToString(); }
        }

        public string Group
        {
            get { return GID.ToString(); }
        }

        public string ToChangedDateString()
        {
            return Changed.ToString("g");
        }
    }

    public class ESXFileInfo : ESXFileSystemInfo
    {
        public override FileSystemType Type
        {
            get { return FileSystemType.File; }
        }
    }

    public class ESXDirectoryInfo : ESXFileSystemInfo
    {
        public override FileSystemType Type
        {
            get { return FileSystemType.Folder; }
        }

        public bool HasSubDirs { get; set; }
    }
}

namespace Cyleno.Backup.SSH
{
    /// <summary>
    /// An SFTP session with a machine; connections to hosts are kept by host id until ClearCache.
    /// </summary>
    public class CSshConnection : IDisposable
    {
        private static readonly Dictionary<Guid, CSshConnection> s_cache = new Dictionary<Guid, CSshConnection>();
        private readonly SftpClient m_client;

        private CSshConnection(SftpClient client, string address)
        {
            m_client = client;
            Address = address;
        }

        public string Address { get; private set; }

        /// <summary>
        /// Connects with the password or private key of the credentials; the host key is not checked
        /// (the machines are the backup server's own).
        /// </summary>
        public static CSshConnection Open(CFlrSshEndpoint endpoint, CCredentials credentials)
        {
            var methods = new List<AuthenticationMethod>();
            if (!string.IsNullOrEmpty(credentials.KeyFile))
                methods.Add(new PrivateKeyAuthenticationMethod(credentials.UserName, new PrivateKeyFile(credentials.KeyFile)));
            if (!string.IsNullOrEmpty(credentials.Password))
                methods.Add(new PasswordAuthenticationMethod(credentials.UserName, credentials.Password));
            if (methods.Count == 0)
                methods.Add(new NoneAuthenticationMethod(credentials.UserName));
            var client = new SftpClient(new ConnectionInfo(endpoint.Address, endpoint.Port, credentials.UserName, methods.ToArray()));
            client.Connect();
            Log.Message("SSH connection to [{0}@{1}:{2}] opened.", credentials.UserName, endpoint.Address, endpoint.Port);
            return new CSshConnection(client, endpoint.Address);
        }

        public static void Register(Guid hostId, CSshConnection connection)
        {
            lock (s_cache)
                s_cache[hostId] = connection;
        }

        public static CSshConnection Find(Guid hostId)
        {
            lock (s_cache)
            {
                CSshConnection connection;
                if (!s_cache.TryGetValue(hostId, out connection))
                    throw ExceptionFactory.Create(string.Format("There is no SSH connection to host {0}.", hostId));
                return connection;
            }
        }

        public static void ClearCache()
        {
            lock (s_cache)
            {
                foreach (CSshConnection connection in s_cache.Values)
                    connection.SafeDispose();
                s_cache.Clear();
            }
        }

        public List<ESXFileSystemInfo> List(string path)
        {
            lock (m_client)
            {
                return m_client.ListDirectory(path).Where(file => file.Name != "." && file.Name != "..")
                    .Select(ToInfo).ToList();
            }
        }

        public ESXFileSystemInfo Get(string path)
        {
            lock (m_client)
            {
                return m_client.Exists(path) ? ToInfo(m_client.Get(path)) : null;
            }
        }

        public bool Exists(string path)
        {
            lock (m_client)
                return m_client.Exists(path);
        }

        public void Download(string path, Stream output)
        {
            lock (m_client)
                m_client.DownloadFile(path, output);
        }

        public void Upload(Stream input, string path)
        {
            lock (m_client)
                m_client.UploadFile(input, path, true);
        }

        public void CreateDirectory(string path)
        {
            lock (m_client)
            {
                if (!m_client.Exists(path))
                    m_client.CreateDirectory(path);
            }
        }

        private static ESXFileSystemInfo ToInfo(ISftpFile file)
        {
            ESXFileSystemInfo info = file.IsDirectory ? (ESXFileSystemInfo)new ESXDirectoryInfo { HasSubDirs = true } : new ESXFileInfo();
            info.Name = file.Name;
            info.FullName = file.FullName;
            info.Size = file.IsDirectory ? 0 : file.Length;
            info.Changed = file.LastWriteTime;
            info.UID = file.UserId;
            info.GID = file.GroupId;
            info.Rights = Rights(file);
            return info;
        }

        private static string Rights(ISftpFile file)
        {
            var text = new StringBuilder();
            text.Append(file.OwnerCanRead ? 'r' : '-').Append(file.OwnerCanWrite ? 'w' : '-').Append(file.OwnerCanExecute ? 'x' : '-');
            text.Append(file.GroupCanRead ? 'r' : '-').Append(file.GroupCanWrite ? 'w' : '-').Append(file.GroupCanExecute ? 'x' : '-');
            text.Append(file.OthersCanRead ? 'r' : '-').Append(file.OthersCanWrite ? 'w' : '-').Append(file.OthersCanExecute ? 'x' : '-');
            return text.ToString();
        }

        public void Dispose()
        {
            lock (m_client)
            {
                if (m_client.IsConnected)
                    m_client.Disconnect();
                m_client.Dispose();
            }
        }
    }

    public interface ISshFileCommander
    {
        CSshConnection SSHConnection { get; }
    }

    public class CSshFileCommander : ISshFileCommander
    {
        public CSshFileCommander(CSshConnection connection)
        {
            SSHConnection = connection;
        }

        public CSshConnection SSHConnection { get; private set; }
    }

    /// <summary>
    /// Reaches a host's files through its SSH connection.
    /// </summary>
    public class CHostAccessor
    {
        public CHostAccessor(CHost host)
        {
            Host = host;
        }

        public CHost Host { get; private set; }
        public bool IsAppliance { get; set; }

        public CSshConnection Connection
        {
            get { return CSshConnection.Find(Host.Id); }
        }
    }

    /// <summary>
    /// Folder listings of the helper appliance.
    /// </summary>
    public class CDirContentManager : IDisposable
    {
        private readonly CHostAccessor m_accessor;

        public CDirContentManager(CHostAccessor accessor)
        {
            m_accessor = accessor;
        }

        public List<ESXFileSystemInfo> List(string path)
        {
            return m_accessor.Connection.List(path);
        }

        public bool IsDirEmpty(string path)
        {
            return List(path).Count == 0;
        }

        public void Dispose()
        {
        }
    }

    public static class FileManager
    {
        public static List<ESXFileSystemInfo> GetFileSystemItems(CSshConnection connection, CDirContentManager manager, string path, bool foldersOnly)
        {
            List<ESXFileSystemInfo> items = manager != null ? manager.List(path) : connection.List(path);
            return foldersOnly ? items.Where(item => item.Type == FileSystemType.Folder).ToList() : items;
        }

        public static ESXFileSystemInfo GetFileSystemItem(CSshConnection connection, CDirContentManager manager, string path)
        {
            return GetFileSystemItem(connection, path);
        }

        public static ESXFileSystemInfo GetFileSystemItem(CSshConnection connection, string path)
        {
            return connection.Get(path.Length > 1 ? path.TrimEnd('/') : path);
        }

        /// <summary>
        /// The sub-folders of a folder whose names contain the mask (every one for an empty mask).
        /// </summary>
        public static List<ESXDirectoryInfo> GetDirectories(CSshConnection connection, CDirContentManager manager, string path, string mask)
        {
            return GetFileSystemItems(connection, manager, path, true).Cast<ESXDirectoryInfo>()
                .Where(dir => string.IsNullOrEmpty(mask) || dir.Name.Contains(mask)).ToList();
        }
    }

    public class CSshFileItem : IFileSystemItem
    {
        public CSshFileItem(ESXFileInfo info, CHostAccessor accessor)
        {
            Info = info;
            Accessor = accessor;
        }

        public ESXFileSystemInfo Info { get; private set; }
        public CHostAccessor Accessor { get; private set; }
        public string Name { get { return Info.Name; } }
        public string FullPath { get { return Info.FullName; } }
        public long Size { get { return Info.Size; } }
    }

    public class CSshFolderItem : IFileSystemItem
    {
        public CSshFolderItem(ESXDirectoryInfo info, CHostAccessor accessor)
        {
            Info = info;
            Accessor = accessor;
        }

        public ESXFileSystemInfo Info { get; private set; }
        public CHostAccessor Accessor { get; private set; }
        public string Name { get { return Info.Name; } }
        public string FullPath { get { return Info.FullName.TrimEnd('/'); } }
        public long Size { get { return 0; } }
    }
}
