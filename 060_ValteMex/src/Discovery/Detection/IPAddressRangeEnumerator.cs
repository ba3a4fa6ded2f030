/*
 * Finds live hosts by pinging every address in the configured IP ranges. EnumerateEndpoints
 * expands each range in the "IPAddressRanges" section into one flat address list and queues one
 * thread-pool work item per address. It then polls every 500 ms until a shared counter reaches
 * zero. Each ParallelTask pings its address with a 5000 ms timeout and, on a successful reply,
 * adds a DiscoveredEndpoint to the shared list under a lock. It lowers the counter in a finally
 * block, so failed pings still count down.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Models;
using Contract = ValteMex.Orion.Discovery.Contract;

namespace ValteMex.Discovery.Detection
{
    public class IPAddressRangeEnumerator : EndpointDatasource
    {
        /// <summary>
        /// Number of queued pings not yet finished. It is set before any work item is queued and
        /// lowered once per item.
        /// </summary>
        private int _taskCount;
        private List<DiscoveredEndpoint> _discoveredEndpoints;

        public override IEnumerable<DiscoveredEndpoint> EnumerateEndpoints(DetectionContext context)
        {
            if (context == null)
            {
                throw new System.ArgumentNullException("context");
            }

            // A new list is made on each call, so results from an earlier call are not returned
            // again.
            _discoveredEndpoints = new List<DiscoveredEndpoint>();
            IPAddressRangeConfigurationSection ranges = (IPAddressRangeConfigurationSection)context.ConfigurationManager.GetSection("IPAddressRanges");
            List<IPAddress> allIPAddresses = new List<IPAddress>();
            foreach (IPAddressRangeElement range in ranges.IPAddressRanges)
            {
                IPAddressRange currentRange = new IPAddressRange(range.StartIPAddress,range.EndIPAddress);
                allIPAddresses.AddRange(currentRange.GetAllIP().ToList());
            }
            // The counter is set to the full count before the first item is queued, so the wait
            // loop cannot see zero while items are still pending. With no addresses it is 0, the
            // loop is skipped and an empty list is returned.
            _taskCount = allIPAddresses.Count;
            foreach (IPAddress currnetIPAddress in allIPAddresses)
            {            
                ThreadPool.QueueUserWorkItem(ParallelTask, currnetIPAddress);
            }
            // The loop returns at most about 500 ms after the last ping finishes.
            while (_taskCount > 0)
            {                
                Thread.Sleep(500);
            }
            return _discoveredEndpoints;
        }

        private void ParallelTask(object state)
        {
            try
            {
                IPAddress currnetIPAddress = state as IPAddress;
                Ping ping = new Ping();
                // A reply other than Success adds nothing. Exceptions are written to the console
                // and the address is dropped.
                PingReply reply = ping.Send(currnetIPAddress, 5000);
                if (reply.Status == IPStatus.Success)
                {
                    DiscoveredEndpoint discoveredEndpoint = new DiscoveredEndpoint(currnetIPAddress.ToString())
                    {
                        IPAddress = currnetIPAddress,
                        DiscoveryStatus = Contract.Enums.DiscoveryOutcome.Discovered
                    };
                    // The reply's round-trip time in milliseconds becomes the recorded discovery
                    // duration.
                    DiscoveryMethod discoveryMethod = new DiscoveryMethod("IPAddressRangeEnumerator")
                    {
                        Outcome = Contract.Enums.DiscoveryOutcome.Valid,
                        DiscoveryDuration = System.TimeSpan.FromMilliseconds(reply.RoundtripTime)
                    };
                    discoveredEndpoint.AddDiscoveryMethod(discoveryMethod);

                    // The lock is needed because many work items add to the same List<T> at once.
                    lock (_discoveredEndpoints)
                    {
                        _discoveredEndpoints.Add(discoveredEndpoint);
                    }
                }
            }
            catch (System.Exception ex)            
            {
                System.Console.WriteLine(ex);
            }
            finally
            {
                // This runs even when Ping throws, so the wait loop in EnumerateEndpoints always
                // ends.
                Interlocked.Decrement(ref _taskCount);
            }
        }
    }
}
