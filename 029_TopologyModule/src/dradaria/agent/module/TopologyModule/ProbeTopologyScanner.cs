/*
 * Runs one discovery job through the given scanner. On a non-null result, it logs each present
 * collection as JSON and enriches the nodes with asset-tag data using the job's credentials.
 * Logging and enrichment failures are caught and logged, and the method still returns true for the
 * non-null result. An exception escaping to the outer handler fills the error message and returns
 * false. A null result also returns false, but leaves the message null.
 */
using System;
using dradaria.agent.framework;
using dradaria.agent.module.TopologyModule;
using dradaria.agent.module.TopologyModule.Contracts;
using dradaria.agent.TopologyCommon.AssetTag.Contracts;
using Newtonsoft.Json;
using ValteMex.MSP.Topology.Adapter;
using ValteMex.MSP.Topology.Models.Models;

namespace dradaria.agent.module.TopologyModule
{
    /// <summary>
    ///     Class to run probe topology scan
    /// </summary>
    public class ProbeTopologyScanner : IProbeTopologyScanner
    {
        private readonly IAgentLog _logger;

        public ProbeTopologyScanner(IAgentLog mLogger)
        {
            _logger = mLogger;
        }


        public bool RunProbeTopologyScan(ITopologyScanner topologyScanner, TopologyJob topologyJob, ITopologyAssetTag topologyAssetTag,  out TopologyResult  discoveryResult, out string errorMsg)
        {
            // Both out parameters are cleared first so every exit path leaves them assigned. A
            // caller that sees false with a null message knows the scanner returned nothing rather
            // than throwing.
            discoveryResult = null;
            errorMsg = null;
            try
            {
                discoveryResult = topologyScanner.Execute(topologyJob);
                if (discoveryResult == null)
                {
                    _logger.Error("discovery result is null");
                    return false;
                }
                else
                {
                    //discoveryResult is not null
                    try
                    {
                        // Each collection is checked on its own. A result with only nodes still
                        // gets logged and enriched, while missing connections or interfaces are
                        // simply skipped.
                        if ( discoveryResult.Connections != null )
                        {
                            _logger.DebugFormat("Dumping connections results connections.count = {0}", discoveryResult.Connections.Count);
                            string connectionsToString = JsonConvert.SerializeObject(discoveryResult.Connections);
                            _logger.Debug(connectionsToString);
                        }
                        if (discoveryResult.Interfaces != null)
                        {
                            _logger.DebugFormat("Dumping Interfaces results interface.count = {0}", discoveryResult.Interfaces.Count);
                            string interfacesToString = JsonConvert.SerializeObject(discoveryResult.Interfaces);
                            _logger.Debug(interfacesToString);
                        }
                        if (discoveryResult.Nodes != null)
                        {
                            _logger.DebugFormat("Dumping Nodes results nodes.count = {0}", discoveryResult.Nodes.Count);
                            string nodesToString = JsonConvert.SerializeObject(discoveryResult.Nodes);
                            _logger.Debug(nodesToString);
                            //populate for the modality, by calling into TopologyCommon
                            try
                            {
                                _logger.DebugFormat($"Getting AssetTag information started");

                                // The same Nodes collection is serialized again right afterwards.
                                // Any changes the asset tagger makes to it therefore appear in the
                                // log and in whatever the caller later encodes from this result.
                                topologyAssetTag.PopulateNodeAssetTag(discoveryResult.Nodes, topologyJob.Credentials);

                                _logger.DebugFormat($"Getting AssetTag information completed");
                                //print out the nodes after having altered them
                                string nodesAfterAlters = JsonConvert.SerializeObject(discoveryResult.Nodes);
                                    _logger.DebugFormat($"Nodes after AssetTag enrichment");
                                    _logger.Debug(nodesAfterAlters);
                            }
                            catch (Exception ex)
                            {
                                // The enrichment failure is swallowed here, so the unenriched scan
                                // result still reaches the caller as a success.
                                _logger.ErrorFormat(
                                    "ProbeTopologyScanner.RunProbeTopologyScan error calling populateAssetTag {0} ", ex);
                            }
                            
                        }
                    }
                    catch (Exception ex)
                    {
                        // This catch only protects the debug dumps and enrichment. The return
                        // below still reports success because the scan itself produced a result.
                        _logger.ErrorFormat("error printing out data to log {0}", ex);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorFormat("Error Executing ProbeTopologyScanner.RunProbeTopologyScan {0}", ex);
                // Only this path fills errorMsg, using the exception's message. The engine puts
                // that message into the error payload it builds.
                errorMsg = ex.Message;
            }

            return false;

        }
    }
}
