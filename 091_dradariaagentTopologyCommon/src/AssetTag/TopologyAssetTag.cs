/*
 * Fills in the asset tag of discovered Windows computers by querying each one over WMI on its own
 * thread. PopulateNodeAssetTag first stores the probe's own IPv4 addresses in LocalIpList. It then
 * splits the WMI credentials out of the full credential list and maps each node's CredentialId to
 * one of them. It queues one unstarted thread per matched node, hands the queue to an executor and
 * blocks until the executor signals completion. Each thread runs GetNodeAssetTag, which builds a
 * WMI helper with or without explicit credentials depending on whether the node's IP is in
 * LocalIpList, and writes the tag back onto the node only when it passes a length check.
 */
using dradaria.agent.ncentralassettag;
using dradaria.agent.TopologyCommon.AssetTag.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using dradaria.agent.framework;
using ValteMex.MSP.Topology.Models.Models;

namespace dradaria.agent.TopologyCommon.AssetTag
{
    public class TopologyAssetTag : ITopologyAssetTag
    {
        /// <summary>
        /// Defaults in seconds, plus a thread count. TaskTimeoutInSec and ExecutorsMaxNumber go to
        /// the executor that PopulateNodeAssetTag builds, and the two WMI values go to each
        /// helper's connection and query. They must be set before PopulateNodeAssetTag runs to have
        /// any effect.
        /// </summary>
        private int _taskTimeoutInSec = 120;
        private int _wmiConnectionTimeoutInSec = 45;
        private int _wmiQueryTimeoutInSec = 45;
        private int _executorsMaxNumber = 20;

        /// <summary>
        /// Replaced by PopulateNodeAssetTag and read by GetNodeAssetTag on worker threads. If
        /// GetNodeAssetTag is called without PopulateNodeAssetTag having run, the list is empty and
        /// every node is queried with its credential.
        /// </summary>
        public List<string> LocalIpList = new List<string>();
        /// <summary>
        /// Set only at the end of PopulateNodeAssetTag, and false when the executor reports
        /// StopTasks.
        /// </summary>
        public bool ExecutionCompleted { get; set; }

        public int TaskTimeoutInSec
        {
            get { return _taskTimeoutInSec; }
            set { _taskTimeoutInSec = value; }
        }
        public int WmiConnectionTimeoutInSec
        {
            get { return _wmiConnectionTimeoutInSec; }
            set { _wmiConnectionTimeoutInSec = value; }
        }
        public int WmiQueryTimeoutInSec
        {
            get { return _wmiQueryTimeoutInSec; }
            set { _wmiQueryTimeoutInSec = value; }
        }
        public int ExecutorsMaxNumber
        {
            get
            {
                return _executorsMaxNumber;
            }
            set { _executorsMaxNumber = value; }
        }
        /// <summary>
        /// Collects, as strings, the IPv4 unicast addresses of every interface that is not
        /// loopback, tunnel or of unknown type. Any exception is logged and the addresses gathered
        /// so far are returned, so the result may be partial or empty but is never null.
        /// </summary>
        public List<string> GetlocalIps(framework.IAgentLog mLogger = null)
        {
            var logger = mLogger ?? LOG;
            var ipList = new List<String>();
            try
            {
                NetworkInterface[] netInterfaces =
                    NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface netInterface in netInterfaces)
                {
                    if ((netInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback) &&
                        (netInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel) &&
                        (netInterface.NetworkInterfaceType != NetworkInterfaceType.Unknown))
                    {
                        //create list to hold addresses
                        IPInterfaceProperties adapterProperties = netInterface.GetIPProperties();
                        List<IPAddress> ipaddresses = adapterProperties.UnicastAddresses.Where(addr =>
                           addr.Address.IsIPv6LinkLocal == false &&
                           addr.Address.IsIPv6Multicast == false &&
                           addr.Address.IsIPv6SiteLocal == false &&
                           addr.Address.AddressFamily == AddressFamily.InterNetwork).Select(x => x.Address).ToList();


                        foreach (IPAddress ipaddr in ipaddresses)
                        {
                            ipList.Add(ipaddr.ToString());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("TopologyAssetTag.GetLocalIps error {0}", e);
            }
            return ipList;
        }

        public void PopulateNodeAssetTag(List<DiscoveredNode> discoveredNodes, List<Credential> credentials, framework.IAgentLog mLogger = null, ITopologyAssetTagExecutor mTopologyAssetTagExecutor = null, IWmiHelperRemote mWmiHelperRemote = null)
        {
            var logger = mLogger ?? LOG;

            List<WmiCredential> wmiCredList = new List<WmiCredential>();
            logger.DebugFormat(
                $"TopologyAssetTag.PopulateNodeAssetTag started discoveredNodes.count {discoveredNodes.Count} credentials.count {credentials.Count} ");

            // Called without mLogger, so lookup errors go to the static LOG. The list is replaced
            // before any worker thread exists to read it.
            LocalIpList = GetlocalIps();
            foreach (var x in LocalIpList)
            {
                logger.DebugFormat("TopologyAssetTag.PopulateNodeAssetTag Probe local Ips are {0}", x);
            }
            Queue<Thread> _workerQueue = new Queue<Thread>();
            int qpIndex = 0;
            for (int j = 0; j < credentials.Count; j++)
            {
                if (credentials[j] is WmiCredential wmiCred)
                {
                    logger.DebugFormat("Wmi credential index {0} credential.Id {1} credential.UserName {2} added to WmiCredList ", j, wmiCred.Id, wmiCred.UserName);
                    wmiCredList.Add(wmiCred);
                }
                else
                {
                    logger.DebugFormat("credential index {0} credential.Id {1}  is credential.kind {2} ", j, credentials[j].Id, credentials[j].Kind);
                }
            }

            // Credential ids are treated as 1-based positions with all VIM credentials counted
            // ahead of the WMI ones. This count is therefore the offset between a node's
            // CredentialId and its index in wmiCredList.
            int vimCredentialCount = 0;
            foreach (var credential in credentials)
            {
                if (credential is VimCredential)
                {
                    vimCredentialCount++;
                }
            }

            logger.DebugFormat("TopologyAssetTag.PopulateNodeAssetTag Creating for credentialId offset is {0}",
                vimCredentialCount);

            for (int index = 0; index < wmiCredList.Count; index++)
            {
                var wmciD = wmiCredList[index];
                logger.DebugFormat(
                    "wmiCredential is {0} for index {1} is mapped to credId {2}",
                    wmciD.UserName, index, index + vimCredentialCount + 1);
            }

            // Only Windows computers that carry a CredentialId get a task; every other node is
            // left untouched.
            foreach (var discoveredNode in discoveredNodes)
            {
                if (discoveredNode.SubType == DiscoveredNodeSubType.WindowsComputer)
                {
                    if (discoveredNode.CredentialId != null)
                    {
                        try
                        {
                            // Example: with 2 VIM credentials, CredentialId 4 gives 4 - 1 - 2 = 1,
                            // the second WMI credential. An id that maps outside wmiCredList
                            // throws in the indexer below, and the catch logs it so that node gets
                            // no task.
                            var index = discoveredNode.CredentialId.Value - 1 - vimCredentialCount;
                            logger.DebugFormat(
                                "TopologyAssetTag.PopulateNodeAssetTag Creating for credential id {0} offset {1} index {2}",
                                discoveredNode.CredentialId.Value, vimCredentialCount, index);
                            WmiCredential wmiCredential = wmiCredList[index];

                            // qpIndex is incremented only after the lookup succeeds, so task names
                            // run QP1, QP2 and so on across created tasks only.
                            string taskName = "Node " + discoveredNode.Ip + " Cred " + wmiCredential.Id + " QP" +
                                              ++qpIndex;
                            logger.DebugFormat("TopologyAssetTag.PopulateNodeAssetTag Creating an assetTag task {0}", taskName);
                            var discovNode = discoveredNode; 
                            // Threads are created unstarted; starting them, the concurrency limit
                            // and the timeout are left to the executor.
                            var thread = new Thread(() => GetNodeAssetTag(discovNode, wmiCredential, taskName, logger, mWmiHelperRemote)) { Name = taskName };
                            _workerQueue.Enqueue(thread);
                        }
                        catch (Exception e)
                        {
                            logger.ErrorFormat("TopologyAssetTag.PopulateNodeAssetTag Creating an assetTag task for node {0} with credential ID {1} Failed {2}", discoveredNode.Ip, discoveredNode.CredentialId, e);
                        }
                    }
                }
            }

            var nodeCount = _workerQueue.Count;
            logger.DebugFormat("TopologyAssetTag.PopulateNodeAssetTag Number of assetTag Tasks to be executed for {0}", nodeCount);

            ITopologyAssetTagExecutor executor = mTopologyAssetTagExecutor ?? new TopologyAssetTagExecutor(_executorsMaxNumber, _taskTimeoutInSec, _workerQueue, logger);
            executor.Start();
            logger.DebugFormat("TopologyAssetTag.PopulateNodeAssetTag waiting for threads to complete");
            // Blocks on the executor's completion signal before reading StopTasks.
            executor.TaskRunnerComplete.Wait();
            ExecutionCompleted = !executor.StopTasks;
            if (!ExecutionCompleted)
                logger.WarnFormat("Unable to complete the tasks stop is called in executor");
            logger.DebugFormat($"TopologyAssetTag.PopulateNodeAssetTag completed for WMINodesWithCred.count {nodeCount}");
        }

        public static readonly IAgentLog LOG = new AgentLog(log4net.LogManager.GetLogger(typeof(TopologyAssetTag)));

        /// <summary>
        /// Runs on one worker thread per node and returns nothing. The result is written into
        /// discoveredNode.AssetTag, and every failure, exceptions included, is only logged, which
        /// leaves the node's previous tag in place.
        /// </summary>
        public void GetNodeAssetTag(DiscoveredNode discoveredNode, Credential credential, string taskName, IAgentLog mLogger = null, IWmiHelperRemote mWmiHelperRemote = null)
        {

            var logger = mLogger ?? LOG;
            try
            {
                // Checks Kind rather than the runtime type before the cast below.
                if (credential == null || credential.Kind != CredentialType.Wmi)
                {
                    logger.ErrorFormat(
                        "TopologyAssetTag.GetNodeAssetTag Credential is null or not CredentialType.WmiCredential taskName = [{0}]", taskName);
                    return;
                }
                WmiCredential wmiCredential = (WmiCredential)credential;

                // The password itself is not logged; only whether it is empty is shown.
                logger.DebugFormat(
                    "TopologyAssetTag.GetNodeAssetTag Executing asset tag query IP={0} using UserName={1} Password={2} taskName = [{3}]",
                    discoveredNode.Ip, wmiCredential.UserName, string.IsNullOrEmpty(wmiCredential.Password) ? "isnull/empty" : "****", taskName);

                var wmiIp = discoveredNode.Ip;

                IWmiHelperRemote wmiHelper;
                // Both sides are trimmed and null entries are skipped. A match means the target is
                // this machine, so the helper is built without the credential's user name and
                // password.
                if (LocalIpList.Any(x => x != null && x.Trim() == wmiIp.Trim()))
                {
                    logger.DebugFormat("Ip is localIp setting wmi cred to service credential!");
                    wmiHelper = new WmiHelperRemote(logger, WmiConnectionTimeoutInSec)
                    { suppressErrorForcheck = true };
                }
                else
                {
                    wmiHelper = new WmiHelperRemote(logger,
                            wmiCredential.UserName,
                            wmiCredential.Password,
                            wmiIp,
                            WmiConnectionTimeoutInSec)
                        { suppressErrorForcheck = true };
                }

                // An injected helper replaces the one built above, and it is the one the using
                // block disposes.
                var wmiHelperRemote = mWmiHelperRemote ?? wmiHelper;

                using (wmiHelperRemote)
                {
                    string assetTag;
                    if (wmiHelperRemote.CheckGetNcentralAssetObject(WmiQueryTimeoutInSec, out assetTag))
                    {
                        logger.DebugFormat(
                            "TopologyAssetTag.GetNodeAssetTag Asset tag found for {0} is [{1}] taskName [{2}]", discoveredNode.Ip, assetTag, taskName);
                        // Only a non-empty tag whose trimmed length is exactly 52 is stored. The
                        // untrimmed value is what gets assigned, and any other value is logged as
                        // invalid.
                        if (!string.IsNullOrEmpty(assetTag) && assetTag.Trim().Length == 52)
                        {
                            discoveredNode.AssetTag = assetTag;
                        }
                        else
                        {
                            logger.WarnFormat(
                        "TopologyAssetTag.GetNodeAssetTag Asset tag found for {0} is [{1}] Invalid taskName [{2}]", discoveredNode.Ip, assetTag, taskName);
                        }
                    }
                    else
                    {
                        logger.DebugFormat(
                            "TopologyAssetTag.GetNodeAssetTag Asset tag query IP={0} using UserName={1} Password={2} Failed taskName [{3}]",
                            discoveredNode.Ip, wmiCredential.UserName, string.IsNullOrEmpty(wmiCredential.Password) ? "isnull/empty" : "****", taskName);
                    }
                }
            }
            catch (Exception e)
            {
                logger.DebugFormat(
                    "TopologyAssetTag.GetNodeAssetTag Asset tag query IP={0} taskName [{1}] ex {2}", discoveredNode.Ip, taskName, e);
            }
        }
    }
}
