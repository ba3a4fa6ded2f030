/*
 * Adds optional reverse-DNS lookups for wireless clients on top of the SNMP poller base. GetRDNS
 * starts one asynchronous lookup per client and increments a shared counter, and DnsResolved
 * stores the host name in client.RDNS and decrements that counter. WaitForRDNS blocks until the
 * counter drops to zero or RDNSTimeout seconds pass since the latest lookup started. Lookups must
 * be started before waiting, since WaitForRDNS returns at once when none are pending.
 */
using System;
using System.Net;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Wireless.Pollers.Models;
using System.Threading;

namespace ValteMex.Wireless.Pollers
{
    public abstract class WirelessSnmpPollerBase : TechnologySnmpPollerBase
    {
        #region properties

        /// <summary>
        /// Cast with 'as', so this is null when the base settings are of another type.
        /// </summary>
        protected WirelessPollerSettings PollerSettings { get { return base.PollerSettings as WirelessPollerSettings; } }

        #endregion

        #region Fields

        private readonly AsyncCallback onDnsResolved;

        private DateTime lastAsyncCall = DateTime.Now;

        private volatile int asyncCallCount = 0;

        #endregion

        public WirelessSnmpPollerBase()
        {
            // The delegate is created once and reused for every BeginGetHostEntry call.
            onDnsResolved = DnsResolved;
        }

        // if an RDNS timeout is set then starts a new lookup request
        protected void GetRDNS(WLClient client)
        {
            // Lookups are skipped when RDNSTimeout is zero or negative, and for a null client, an
            // empty address or 0.0.0.0.
            if (PollerSettings.RDNSTimeout > 0 && client != null && !string.IsNullOrEmpty(client.IPAddress) && client.IPAddress != "0.0.0.0")
            {
                log.DebugFormat("Starting async rdns request for {0} [{1}]", client.IPAddress, asyncCallCount);
                Interlocked.Increment(ref asyncCallCount);
                lastAsyncCall = DateTime.Now;
                Dns.BeginGetHostEntry(client.IPAddress, onDnsResolved, client);
            }
        }


        // sleep while there is still rdns request running and timeout is not out 
        // we shouldn't wait more then RDNSTimeout since the last rdns request started
        protected void WaitForRDNS()
        {
            // Example: with RDNSTimeout 5 and the last lookup started at time t, the loop checks
            // every 500 ms until t+5 s unless the count reaches zero first.
            while (asyncCallCount > 0 && (DateTime.Now - lastAsyncCall).TotalSeconds < PollerSettings.RDNSTimeout)
            {
                Thread.Sleep(500);
            }
            if (asyncCallCount > 0)
            {
                log.InfoFormat("There is still {0} async rdns requests up and running.", asyncCallCount);
                // Resetting to zero makes any callback that arrives later skip its work in
                // DnsResolved.
                asyncCallCount = 0;
            }
        }

        private void DnsResolved(IAsyncResult ar)
        {
            // Once WaitForRDNS has zeroed the count, late callbacks do nothing, so they neither
            // set RDNS nor push the count below zero.
            if (asyncCallCount > 0)
            {
                try
                {
                    IPHostEntry rEntry = Dns.EndGetHostEntry(ar);
                    WLClient client = (WLClient)ar.AsyncState;

                    if (rEntry != null && client != null)
                    {
                        client.RDNS = rEntry.HostName;
                    }
                }
                catch (Exception e)
                {
                    log.DebugFormat("Error in DnsResolved method. {0}", e);
                }

                finally
                {
                    Interlocked.Decrement(ref asyncCallCount);
                }
            }
        }
    }
}
