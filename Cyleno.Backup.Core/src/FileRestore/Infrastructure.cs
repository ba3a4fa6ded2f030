using System;
using System.Linq;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.Common.Sources.Sessions
{
    [Serializable]
    public class CSessionTerminationReason
    {
        public CSessionTerminationReason(string stopDetails)
        {
            StopDetails = stopDetails;
        }

        public string StopDetails { get; private set; }
    }

    /// <summary>
    /// Tells whether the backup server ended a restore session (an administrator stopped it or its lease expired).
    /// </summary>
    public class CStopSessionControl
    {
        private readonly Guid m_sessionId;

        public CStopSessionControl(Guid sessionId)
        {
            m_sessionId = sessionId;
        }

        public bool IsStoped(out CSessionTerminationReason reason)
        {
            CFlrRestoreSessionInfo info = SCylenoBackupService.Instance.FlrService.GetRestoreSession(m_sessionId);
            if (info != null && info.State == "Open")
            {
                reason = null;
                return false;
            }
            reason = new CSessionTerminationReason(string.Format("Restore session {0} was stopped by the backup server{1}", m_sessionId,
                info == null || string.IsNullOrEmpty(info.Info) ? "." : ": " + info.Info));
            return true;
        }
    }
}

namespace Cyleno.Backup.Logging
{
    /// <summary>
    /// The audit record of a restore session on the backup server.
    /// </summary>
    public static class RestoreSessionAudit
    {
        public static void Create(CRestoreSession session)
        {
            session.Logger.AddSuccess("Restore session started by {0}", session.Info.Initiator.Name);
        }
    }
}

namespace Cyleno.Backup.ViSoap
{
    public interface ISoapConnectionBase : IDisposable
    {
        CDBHost Host { get; }
    }

    /// <summary>
    /// A connection to a hypervisor host's management service; the stand-in backup server answers for its hosts.
    /// </summary>
    public class CClientSoapConnection : ISoapConnectionBase
    {
        private CClientSoapConnection(CDBHost host)
        {
            Host = host;
        }

        public CDBHost Host { get; private set; }

        public static ISoapConnectionBase Create(Guid hostId)
        {
            CHost host = CHost.Find(hostId);
            if (host == null)
                throw ExceptionFactory.Create(string.Format("Host {0} is not managed by the backup server.", hostId));
            return new CClientSoapConnection(host.Info);
        }

        public void Dispose()
        {
        }
    }

    public static class CSoapConnection
    {
        public static void ClearCache()
        {
            Log.Message("SOAP connections released.");
        }
    }

    public class PortGroupInfo
    {
        public PortGroupInfo(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public static class CNetworkFinder
    {
        /// <summary>
        /// The default port group of the host; null when it has none.
        /// </summary>
        public static PortGroupInfo FindDefaultStandardPortGroup(ISoapConnectionBase connection, string hostReference)
        {
            return string.IsNullOrEmpty(connection.Host.Network) ? null : new PortGroupInfo(connection.Host.Network);
        }
    }

    public static class CSoapPath
    {
        /// <summary>
        /// A datastore path: "[datastore] folder/file".
        /// </summary>
        public static bool IsLink(string path)
        {
            return path != null && path.StartsWith("[") && path.IndexOf(']') > 1;
        }
    }

    public class CViTagsCache
    {
        public CViTagsCache(CHierarchyCache cache)
        {
        }
    }

    public class CProfilesCache
    {
        public CProfilesCache(CHierarchyCache cache, IHierarchyInitializer initializer)
        {
        }
    }

    public class CViCache
    {
        public CViCache(CHierarchyCache hierarchy, CViTagsCache tags, CProfilesCache profiles)
        {
            Hierarchy = hierarchy;
        }

        public CHierarchyCache Hierarchy { get; private set; }
    }

    public class CViVmItem
    {
        public string Reference { get; set; }
        public Guid ConnHostId { get; set; }
        public string Name { get; set; }
    }
}

namespace Cyleno.Backup.Core.HyperV
{
    public interface IVmItem
    {
        string Name { get; }
    }
}

namespace Cyleno.Backup.Core.HyperV.Infrastructure
{
    public class RemoteCacheDataLoader
    {
        public RemoteCacheDataLoader(bool loadAll)
        {
        }
    }

    public class CHvCache2
    {
        public static CHvCache2 Create(RemoteCacheDataLoader loader)
        {
            return new CHvCache2();
        }
    }
}

namespace Cyleno.Backup.HVLib
{
    public class CHvVmReference
    {
        public string Reference { get; set; }
    }

    public class CHvVmItem : Core.HyperV.IVmItem
    {
        public CHvVmReference Reference { get; set; }
        public Guid ConnHostId { get; set; }
        public string Name { get; set; }
    }
}

namespace Cyleno.Backup.Interaction.EvteTo
{
    public class CVcdCache
    {
        public CVcdCache(IHierarchyInitializer initializer)
        {
        }
    }

    public class CVcdVmItem
    {
        public string ViVmReference { get; set; }
        public Guid ConnHostId { get; set; }
        public string Name { get; set; }
    }
}
