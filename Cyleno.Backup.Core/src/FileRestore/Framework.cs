using System;
using System.Collections.Generic;
using System.Linq;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.Core
{
    public interface IHierarchyInitializer
    {
        void Initialize();
    }

    /// <summary>
    /// The infrastructure of the backup server as the client browses it; the initializer runs on first use.
    /// </summary>
    public class CHierarchyCache
    {
        private readonly IHierarchyInitializer m_initializer;
        private bool m_initialized;

        public CHierarchyCache(IHierarchyInitializer initializer)
        {
            m_initializer = initializer;
        }

        public CDBHost[] GetHosts()
        {
            if (!m_initialized)
            {
                m_initializer.Initialize();
                m_initialized = true;
            }
            return SCylenoBackupService.Instance.FlrService.GetHosts();
        }
    }

    public interface IFileCommanderFactoryInitializer
    {
        void Initialize();
    }

    public interface IAgentStarterFactoryInitializer
    {
        void Initialize();
    }

    public static class SFileCommanderFactory
    {
        public static void InitInstance(IFileCommanderFactoryInitializer initializer)
        {
            initializer.Initialize();
        }
    }

    public class SAgentStarterFactory : IDisposable
    {
        public static SAgentStarterFactory Instance { get; private set; }

        public static void InitInstance(IAgentStarterFactoryInitializer initializer)
        {
            initializer.Initialize();
            Instance = new SAgentStarterFactory();
        }

        public void Dispose()
        {
            Log.Message("Agent starters released.");
        }
    }

    /// <summary>
    /// Disposes the registered objects when the program ends.
    /// </summary>
    public static class SDisposables
    {
        private static readonly CDisposableList s_list = new CDisposableList();

        public static void Register(IDisposable obj)
        {
            lock (s_list)
                s_list.Add(obj);
        }

        public static void Release()
        {
            lock (s_list)
                s_list.Dispose();
        }
    }

    /// <summary>
    /// The difference between the server's clock and this machine's.
    /// </summary>
    public class ServerTimeSync : IDisposable
    {
        private static readonly ServerTimeSync s_instance = new ServerTimeSync();

        public static ServerTimeSync Instance
        {
            get { return s_instance; }
        }

        public void Dispose()
        {
        }
    }

    public static class SExecutionEnvironment
    {
        public enum EType
        {
            Client,
            Server,
        }

        public static bool IsInitialized { get; private set; }
        public static EType Type { get; private set; }

        public static void Init(EType type)
        {
            Type = type;
            IsInitialized = true;
        }
    }

    public class SHierarchyLoader
    {
        public static SHierarchyLoader Instance { get; private set; }

        public static void Init(SHierarchyLoader loader)
        {
            Instance = loader;
        }
    }

    public static class SHierarchyLoaderFactory
    {
        public static SHierarchyLoader Create()
        {
            return new SHierarchyLoader();
        }
    }

    public interface IAclPermissions
    {
        bool IsAllowed(string operation);
    }

    /// <summary>
    /// The rights of the connected user, as the server grants them: the stand-in server grants all.
    /// </summary>
    public class CRemoteAclPermissions : IAclPermissions
    {
        public static readonly CRemoteAclPermissions Instance = new CRemoteAclPermissions();

        public bool IsAllowed(string operation)
        {
            return true;
        }
    }

    public static class CAccessChecker
    {
        public static IAclPermissions Permissions { get; private set; }

        public static void Init(IAclPermissions permissions)
        {
            Permissions = permissions;
        }
    }

    public class RemoteDbAccessor
    {
    }

    public class CRemoteCylenoEventLogger
    {
    }

    public static class CCylenoEventLogger
    {
        public static CRemoteCylenoEventLogger Instance { get; private set; }

        public static void InitInstance(CRemoteCylenoEventLogger logger)
        {
            Instance = logger;
        }
    }

    public static class CCredentilasStroreInitializer
    {
        public static void InitRemote()
        {
            Log.Message("Credentials are taken from the backup server.");
        }
    }

    /// <summary>
    /// The backup infrastructure of the connected server.
    /// </summary>
    public static class SVbrInfraInfo
    {
        public static int HostCount { get; private set; }

        public static void Refresh()
        {
            HostCount = SCylenoBackupService.Instance.FlrService.GetHosts().Length;
            Log.Message("Backup infrastructure: [{0}] managed hosts.", HostCount);
        }
    }

    public static class CRemoteEnvironmentHelper
    {
        /// <summary>
        /// Whether this client runs on the backup server it is connected to.
        /// </summary>
        public static bool IsBackupServer
        {
            get
            {
                string host = SCylenoBackupService.Instance.HostName;
                return host == "localhost" || host == "127.0.0.1" || string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
            }
        }
    }

    public static class CHostHelper
    {
        /// <summary>
        /// This machine and the server's Windows and Linux hosts.
        /// </summary>
        public static CDBHost[] GetAvailableHostInfos4FilesCopyDestination(bool includeThisServer)
        {
            var hosts = new List<CDBHost>();
            if (includeThisServer)
                hosts.Add(new CDBHost { Id = CDBHost.CLIENTHOSTID, Name = "This server", Type = CDBHost.EType.ELocal, IsConnected = true });
            hosts.AddRange(SCylenoBackupService.Instance.FlrService.GetHosts().Where(host =>
                host.Type == CDBHost.EType.EWindows || host.Type == CDBHost.EType.ELinux || host.Type == CDBHost.EType.ELinuxHost));
            return hosts.ToArray();
        }
    }

    /// <summary>
    /// Whether the transport service of a host answers.
    /// </summary>
    public static class CProxyTransport
    {
        public static bool IsAliveSvc(CHost host)
        {
            return host.Info.IsConnected;
        }
    }

    /// <summary>
    /// Checks a path's form for a kind of host.
    /// </summary>
    public class CPathValidator
    {
        public enum PathTypes
        {
            AllWellKnown,
            Windows,
            CasWinLin,
        }

        public bool Validate(string path, PathTypes type)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            bool windows = path.Length >= 3 && char.IsLetter(path[0]) && path[1] == ':' && path[2] == '\\';
            bool unix = path.StartsWith("/");
            switch (type)
            {
                case PathTypes.Windows:
                    return windows;
                case PathTypes.CasWinLin:
                    return windows || unix;
                default:
                    return windows || unix || PathEx.IsUnc(path);
            }
        }
    }
}

namespace Cyleno.Backup.DBManager
{
    public static class CDBManager
    {
        public static object Instance { get; private set; }

        public static void InitInstance(object accessor)
        {
            Instance = accessor;
        }
    }
}

namespace Cyleno.TimeMachine.Tool
{
    public static class CDebugHelper
    {
        /// <summary>
        /// Waits for a debugger when the environment variable CYLENO_WAIT_DEBUGGER is set.
        /// </summary>
        public static void TryDebug()
        {
            if (Environment.GetEnvironmentVariable("CYLENO_WAIT_DEBUGGER") != null)
            {
                while (!System.Diagnostics.Debugger.IsAttached)
                    System.Threading.Thread.Sleep(500);
            }
        }
    }
}

namespace Cyleno.Backup.Core.Common
{
    /// <summary>
    /// A host that the backup server manages.
    /// </summary>
    public class CHost
    {
        public CHost(CDBHost info)
        {
            Info = info;
        }

        public CDBHost Info { get; private set; }
        public Guid Id { get { return Info.Id; } }
        public string Name { get { return Info.Name; } }

        public bool IsHvHost()
        {
            return Info.Type == CDBHost.EType.EHypervHost;
        }

        public static CHost Find(Guid id)
        {
            CDBHost info = SCylenoBackupService.Instance.FlrService.GetHosts().FirstOrDefault(host => host.Id == id);
            return info == null ? null : new CHost(info);
        }

        /// <summary>
        /// The host that holds the SOAP connection of a host: itself.
        /// </summary>
        public static CHost GetSoapConnHost(CDBHost info)
        {
            return new CHost(info);
        }

        public static CHost[] GetLinuxTemporaryHosts()
        {
            return SCylenoBackupService.Instance.FlrService.GetHosts().Where(host => host.IsTemporary).Select(host => new CHost(host)).ToArray();
        }
    }

    public static class CHostDeleter
    {
        public static void DeleteSafe(CHost host, bool silent = false)
        {
            try
            {
                SCylenoBackupService.Instance.FlrService.DeleteHost(host.Id);
                Log.Message("Host [{0}] was deleted.", host.Name);
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "Failed to delete host [{0}].", host.Name);
            }
        }
    }
}

namespace Cyleno.Backup.Core.Infrastructure
{
    public interface IItem
    {
        string Name { get; }
    }

    public interface IViItem
    {
        string Reference { get; }
    }

    [Serializable]
    public class CViResourcePoolItem : IViItem, IItem
    {
        public CViResourcePoolItem(string reference, string name)
        {
            Reference = reference;
            Name = name;
        }

        public string Reference { get; private set; }
        public string Name { get; private set; }
    }
}

namespace Cyleno.Backup.Core.InfrastructureTree
{
    public class CViHierarchyHelper
    {
        public CViHierarchyHelper(CHierarchyCache cache)
        {
            Cache = cache;
        }

        public CHierarchyCache Cache { get; private set; }
    }
}

namespace Cyleno.Backup.Core.HyperV.VirtualLab
{
    /// <summary>
    /// The production network that a helper appliance on an Hv host joins: the host's default network.
    /// </summary>
    public class CHvProxyApplianceConnectionToProductionResolver
    {
        private readonly CDBHost m_host;

        public CHvProxyApplianceConnectionToProductionResolver(CDBHost host)
        {
            m_host = host;
            Options = new CProductionOptions();
        }

        public CProductionOptions Options { get; private set; }

        public void Resolve()
        {
            Options.ProductionNetworkName = m_host.Network;
            Options.ProductionNetworkVLanId = 0;
        }

        public class CProductionOptions
        {
            public string ProductionNetworkName { get; set; }
            public int ProductionNetworkVLanId { get; set; }
        }
    }
}
