/*
 * Runs one status and response-time poll for a node. For a dynamic node it first resolves the host
 * name and rewrites the poller's TargetIP, so every later step uses the new address. It then polls
 * once, and retries in a timed fast-poll loop if a node currently marked Up does not answer. For a
 * responding static node it can also do a reverse lookup. Last, it clears the result fields that
 * were not requested. Progress goes to the poller's progress service when one exists.
 */
using System;
using System.Net;
using System.Threading;
using ValteMex.Logging;
using ValteMex.Orion.Core.Pollers.Node.ResponseTime.Results;
using ValteMex.Orion.Core.Pollers.Node.ResponseTime.Settings;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.ResponseTime
{
    class NodeResponseTimePollerServant: INodeResponseTimePollerServant
    {
        private static readonly Log _log = new Log();
        
        private readonly IAddressResolutionService _addressResolutionService;

        /// <summary>
        /// The public constructor wires in the default resolver. The internal one lets a different
        /// IAddressResolutionService be supplied.
        /// </summary>
        public NodeResponseTimePollerServant()
            : this(new AddressResolutionService()) { }

        internal NodeResponseTimePollerServant(IAddressResolutionService addressResolutionService)
        {
            if (addressResolutionService == null) { throw new ArgumentNullException("addressResolutionService"); }

            _addressResolutionService = addressResolutionService;
        }

        public NodeStatusAndResponseTimeResult Poll(INodeResponseTimePoller poller)
        {
            if (poller == null) { throw new ArgumentNullException("poller"); }

            // Outcome starts as Unknown and is set to Success only at the end. A node that does
            // not respond still ends with Success.
            var result = new NodeStatusAndResponseTimeResult() { Outcome = ResultState.Unknown };
            
            // Resolution runs before polling, so the poll and all log lines use the freshly
            // resolved TargetIP for dynamic nodes.
            ResolveIpAddressForDynamicNode(poller, result);
            bool responding = PollResponseTimeByPoller(poller, result);
            // Reverse lookup is attempted only for a node that answered, either on the first try
            // or during fast polling.
            if (responding)
            {
                DoReverseDNSWhenEnabled(poller, result);
            }

            result = UpdateResultAccordingToPolledData(poller, result);

            result.Outcome = ResultState.Success;
            return result;
        }

        private void ResolveIpAddressForDynamicNode(INodeResponseTimePoller poller, NodeStatusAndResponseTimeResult result)
        {
            if (poller.PollerSettings.IsDynamic)
            {
                // The lookup gets the host name, the current TargetIP and the preferred address
                // type.
                IPAddress ipAddress = _addressResolutionService.LookupAddress(poller.PollerSettings.HostName,
                                                                              poller.TargetIP,
                                                                              poller.PollerSettings.PreferredIPAddressType);
                if (_log.IsDebugEnabled)
                    _log.DebugFormat("Status Poll for '{0}': Forward DNS lookup for HostName: '{1}' returned IP: '{2}'",
                                     poller.TargetIP, poller.PollerSettings.HostName, ipAddress);

                result.IsDynamic = true;
                result.IPAddress = ipAddress.ToString();
                // This overwrites state on the caller's poller object, not just on the result.
                poller.TargetIP = ipAddress;
            }
            else
            {
                if (_log.IsDebugEnabled)
                    _log.DebugFormat("Status Poll for '{0}': Skipping Forward DNS lookup for non-dynamic node",
                                     poller.TargetIP);

                result.IsDynamic = false;
                // Static nodes report their configured TargetIP unchanged.
                result.IPAddress = poller.TargetIP.ToString();
            }

        }

        private void DoReverseDNSWhenEnabled(INodeResponseTimePoller poller, NodeStatusAndResponseTimeResult result)
        {
            if (poller.PollerSettings.PollingSettings.EnableRDNS)
            {
                // Dynamic nodes skip the reverse lookup, because their address was just derived
                // from the host name.
                if (!result.IsDynamic)
                {
                    // The host name and the NetBIOS flag go along with the IP to the reverse
                    // lookup.
                    result.DNS = _addressResolutionService.LookupName(poller.TargetIP,
                                                                      poller.PollerSettings.HostName,
                                                                      poller.PollerSettings.PollingSettings.ResolveByNetbios);
                    if (_log.IsDebugEnabled)
                        _log.DebugFormat("Status Poll for '{0}': Reverse DNS lookup result is '{1}'", poller.TargetIP,
                                         result.DNS);
                } else if (_log.IsDebugEnabled)
                {
                    _log.DebugFormat("Status Poll for '{0}': Skipping Reverse DNS lookup for dynamic node", poller.TargetIP);
                }
            } 
            else if (_log.IsDebugEnabled)
            {
                _log.DebugFormat("Status Poll for '{0}': Reverse DNS lookup is disabled", poller.TargetIP);
            }
        }

        private bool PollResponseTimeByPoller(INodeResponseTimePoller poller, NodeStatusAndResponseTimeResult result)
        {
            // The first attempt fills the shared result object, and each retry below overwrites
            // it.
            bool responding = poller.PollStatusAndResponseTime(result);
            if (_log.IsDebugEnabled)
                _log.DebugFormat("Status Poll for '{0}': Responding: {1} Error: {2}", poller.TargetIP, responding, result.Error);

            // Counts progress reports. The first report before the loop sends 1, and each failed
            // retry adds one.
            long fastPollCounter = 0;
            // Fast polling happens only if status is requested, the first attempt failed, and the
            // node is currently recorded as Up. Otherwise the single attempt's answer is returned.
            if (poller.PollerSettings.PolledData.IsStatusPolled() && !responding && poller.PollerSettings.NodeStatusIsUp)
            {
                SendUpdateProgress(poller, ++fastPollCounter);
                if (_log.IsDebugEnabled)
                    _log.DebugFormat("Status Poll for '{0}': Starting fast polling with interval {1}",
                                     poller.TargetIP, poller.PollerSettings.PollingSettings.FastPollIntervalInSeconds);

                // The deadline is now plus FastPollIntervalInSeconds, in UTC.
                DateTime endTime = DateTime.UtcNow.AddSeconds(poller.PollerSettings.PollingSettings.FastPollIntervalInSeconds);
                // The setting is in seconds. For example, 5 becomes 5000 ms.
                int sleepIntervalInMilliseconds = poller.PollerSettings.PollingSettings.FastPollSleepIntervalInSeconds * 1000;
                
                // The do-while always sleeps and retries at least once. It continues only while
                // the deadline lies beyond now plus one more sleep, and no cancel is pending.
                // Example: interval 30 s, sleep 10 s gives retries at about 10 s and 20 s. At 20
                // s, 30 > 20 + 10 is false, so the loop stops.
                do
                {
                    Thread.Sleep(sleepIntervalInMilliseconds);
                    responding = poller.PollStatusAndResponseTime(result);
                    if (responding)
                    {
                        if (_log.IsDebugEnabled)
                            _log.DebugFormat("Status Poll for '{0}': Stopping fast polling, got response from node",
                                             poller.TargetIP, poller.PollerSettings.PollingSettings.FastPollIntervalInSeconds);
                        // A response ends the loop without another progress report.
                        break;
                    }

                    if (_log.IsDebugEnabled)
                        _log.DebugFormat("Status Poll for '{0}': No response during fast poll",
                                         poller.TargetIP, poller.PollerSettings.PollingSettings.FastPollIntervalInSeconds);
                    
                    // After two failed retries, the counter sent here is 3.
                    SendUpdateProgress(poller, ++fastPollCounter);
                } 
                while (endTime > DateTime.UtcNow.AddMilliseconds(sleepIntervalInMilliseconds) && !poller.CancelPending);
            }

            if (_log.IsDebugEnabled)
                _log.DebugFormat("Status Poll for '{0}': Poll finished. IsResponding: {1}", poller.TargetIP, responding);

            return responding;
        }

        /// <summary>
        /// A poller with no progress service gets no reports, and polling goes on normally.
        /// </summary>
        private void SendUpdateProgress(INodeResponseTimePoller poller, long counter)
        {
            var progressService = poller.PollerProgressService;
            if (progressService == null) { return; }
            progressService.UpdateProgress(new NodeResponseTimeProgress() { ObservationTime = DateTime.UtcNow, PolledData = poller.PollerSettings.PolledData, ProgressCounter = counter });
        }

        /// <summary>
        /// Status becomes null when status was not requested, and ResponseTime becomes null when
        /// response time was not requested. The same instance is returned.
        /// </summary>
        private NodeStatusAndResponseTimeResult UpdateResultAccordingToPolledData(INodeResponseTimePoller poller, NodeStatusAndResponseTimeResult result)
        {
            if (!poller.PollerSettings.PolledData.IsStatusPolled())
            {
                result.Status = null;
            }

            if (!poller.PollerSettings.PolledData.IsResponseTimePolled())
            {
                result.ResponseTime = null;
            }
            
            return result;
        }
    }
}
