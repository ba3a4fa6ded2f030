using System;

namespace Cyleno.Backup.EnterpriseCollector.Common
{
    /// <summary>
    /// A backup server as the enterprise collector sees it, whatever its version.
    /// </summary>
    public interface IVbSrvService
    {
        IVbSrvSession OpenSession();
        Version GetSrvVersion();
    }

    /// <summary>
    /// A session on a backup server; each getter hands out the server's service behind a version adapter.
    /// </summary>
    public interface IVbSrvSession
    {
        Guid SessionUID { get; }
        IVbSrvClientSponsor ClientSponsor { get; }
        void Close();
        IVbSrvDbExporter CreateDbExporter();
        IVbSrvLicenseService GetLicenseService();
        IVbSrvConfigService GetConfigService();
        IVbSrvJobManagementService GetJobManagementService();
        IVbSrvSecurityService GetSecurityService();
        IVbSrvHierarchyBrowserService GetHierarchyBrowserService();
        IVbSrvFileRestoreManagementService GetFileRestoreService();
        IVbSrvRestoreManagementService GetRestoreManagementService();
        void UpdateEMInfo(object newEMInfo);
        object GetEMInfo();
    }

    /// <summary>
    /// Keeps the remote objects of a session or an exporter alive while the collector uses them.
    /// </summary>
    public interface IVbSrvClientSponsor
    {
        void KeepAlive();
    }

    public interface IVbSrvLicenseService
    {
        void SetLicense(string serializedLicense);
        void RevokeLicense(string[] licenseHostsUids);
        string GetLicense();
        void SetEnterpriseServer(CVbSrvEntServerInfo enterpriseServerInfo);
        void ResetEnterpriseServer();
    }

    public interface IVbSrvConfigService
    {
        int GetCatalogPort();
        Version GetProductVersion();
        void SetJobSessionsRetention(int jobSessionsRetentionInDays);
        void DisableLicenseExpirationNotification(bool flag);
    }

    /// <summary>
    /// The enterprise server that a backup server reports to.
    /// </summary>
    [Serializable]
    public class CVbSrvEntServerInfo
    {
        public CVbSrvEntServerInfo(bool isConnected, string serverName, string url)
        {
            IsConnected = isConnected;
            ServerName = serverName;
            Url = url;
        }

        public bool IsConnected { get; private set; }
        public string ServerName { get; private set; }
        public string Url { get; private set; }
    }

    /// <summary>Security settings of a newer server; the adapters here offer none.</summary>
    public interface IVbSrvSecurityService
    {
    }

    /// <summary>Restore management of a newer server; the adapters here offer none.</summary>
    public interface IVbSrvRestoreManagementService
    {
    }
}
