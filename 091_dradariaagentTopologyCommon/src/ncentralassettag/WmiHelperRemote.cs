using System;
using System.Management;
using dradaria.agent.framework;
using dradaria.agent.framework.wmi.common;

namespace dradaria.agent.ncentralassettag
{
    /// <summary>
    /// Reads the asset tag that a managed Windows node keeps in WMI.
    /// </summary>
    public interface IWmiHelperRemote : IDisposable
    {
        /// <summary>
        /// True when the node holds an asset object; its tag is handed out.
        /// </summary>
        bool CheckGetNcentralAssetObject(int timeoutInSec, out string assetTag);
    }

    /// <summary>
    /// The asset object is the instance of AssetObjectClass in root\cimv2 (property AssetTag). This
    /// machine is asked with the service's own account, another node with the account given.
    /// </summary>
    public class WmiHelperRemote : IWmiHelperRemote
    {
        public const string AssetObjectClass = "Dradaria_AssetObject";

        /// <summary>
        /// A failed check is logged at debug level only (a node without the object is no error).
        /// </summary>
        public bool suppressErrorForcheck;

        private readonly IAgentLog logger;
        private readonly WMIConnection connection;

        public WmiHelperRemote(IAgentLog logger, int connectionTimeoutInSec)
            : this(logger, null, null, ".", connectionTimeoutInSec)
        {
        }

        public WmiHelperRemote(IAgentLog logger, string userName, string password, string ip, int connectionTimeoutInSec)
        {
            this.logger = logger;
            connection = new WMIConnection(ip, @"root\cimv2", userName, password);
            connection.WMIScope.Options.Timeout = TimeSpan.FromSeconds(connectionTimeoutInSec);
        }

        public bool CheckGetNcentralAssetObject(int timeoutInSec, out string assetTag)
        {
            assetTag = null;
            try
            {
                connection.Connect();
                EnumerationOptions options = new EnumerationOptions { Timeout = TimeSpan.FromSeconds(timeoutInSec) };
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(connection.WMIScope,
                           new ObjectQuery("SELECT AssetTag FROM " + AssetObjectClass), options))
                {
                    foreach (ManagementBaseObject assetObject in searcher.Get())
                    {
                        assetTag = assetObject["AssetTag"] as string;
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                if (suppressErrorForcheck)
                    logger.DebugFormat("WmiHelperRemote.CheckGetAssetObject {0} failed {1}", connection.HostName, ex.Message);
                else
                    logger.ErrorFormat("WmiHelperRemote.CheckGetAssetObject {0} failed {1}", connection.HostName, ex);
                return false;
            }
        }

        public void Dispose()
        {
            connection.Disconnect();
        }
    }
}
