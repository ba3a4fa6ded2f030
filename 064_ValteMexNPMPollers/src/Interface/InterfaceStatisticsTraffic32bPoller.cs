/*
 * Reads six 32-bit traffic counters for one interface, chosen by the interface index in the
 * settings, with a single SNMP request against the IF-MIB interface table. The counters are
 * returned as named properties on a statistics result marked as not 64-bit. A failed request
 * yields a Failed result with no counters. Otherwise each returned value is stored under the
 * property for its column.
 */
using System;
using System.Collections.Generic;
using ValteMex.Net.SNMP;
using ValteMex.NPM.Common;
using ValteMex.NPM.Common.Enums;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.NPM.Pollers.Interface
{
    /// <summary>
    /// Poller for polling statistic byte counters via SNMP v1. Returns 32bit integers for in/out bytes. Counter64 is set to false
    /// </summary>
    public class InterfaceStatisticsTraffic32bPoller : SnmpPollerBase
    {
        /// <summary>
        /// Shared by every instance; its PollerType is the string other code uses to select this
        /// poller.
        /// </summary>
        private static PollerDescription description = new PollerDescription()
                                                            {
                                                                PollerType = "I.StatisticsTraffic32.SNMP.IfTable",
                                                                ResultType = typeof (NPMPollerResult).Name
                                                            };

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            // The cast throws InvalidCastException if any other settings type is passed in.
            var npmSettings = (NPMPollerSetting)pollerSettings;

            var npmPollerResult = new NPMPollerStatisticsResult()
                                      {
                                          Outcome = ResultState.Success,
                                          Index = npmSettings.InterfaceIndex,
                                          Counter64 = false
                                      };
            var ifIndex = npmSettings.InterfaceIndex.ToString();

            // Columns 10, 11, 12, 16, 17 and 18 of the interface table, each suffixed with the
            // interface index to address a single row.
            var keys = new List<string> { "1.3.6.1.2.1.2.2.1.10." + ifIndex,
                                          "1.3.6.1.2.1.2.2.1.11." + ifIndex,
                                          "1.3.6.1.2.1.2.2.1.12." + ifIndex,
                                          "1.3.6.1.2.1.2.2.1.16." + ifIndex,
                                          "1.3.6.1.2.1.2.2.1.17." + ifIndex,
                                          "1.3.6.1.2.1.2.2.1.18." + ifIndex
                                        };

            List<COID> coids;

            try
            {
                coids = TryGetOids(keys);
            }
            catch (Exception e)
            {
                log.DebugFormat("TryGetOids failed for {0} poller and index {1}. {2}", description.PollerType, ifIndex, e);
                // On this path PollingFinished is left unset and no counter properties are added.
                npmPollerResult.Outcome = ResultState.Failed;
                return npmPollerResult;
            }

            // Stamped in UTC, and only after the request has succeeded.
            npmPollerResult.PollingFinished = DateTime.UtcNow;

            // A column missing from the response leaves its property unset while the outcome stays
            // Success.
            foreach (var coid in coids)
            {
                if (coid.OID.StartsWith("1.3.6.1.2.1.2.2.1.10."))
                {
                    npmPollerResult.SetProperty("InTotalBytes", (ulong)coid.NumberValue);
                }
                else if (coid.OID.StartsWith("1.3.6.1.2.1.2.2.1.11."))
                {
                    npmPollerResult.SetProperty("InUniCastPackets", (ulong)coid.NumberValue);
                }
                else if (coid.OID.StartsWith("1.3.6.1.2.1.2.2.1.12."))
                {
                    npmPollerResult.SetProperty("InMultiCastPackets", (ulong)coid.NumberValue);
                }
                else if (coid.OID.StartsWith("1.3.6.1.2.1.2.2.1.16."))
                {
                    npmPollerResult.SetProperty("OutTotalBytes", (ulong)coid.NumberValue);
                }
                else if (coid.OID.StartsWith("1.3.6.1.2.1.2.2.1.17."))
                {
                    npmPollerResult.SetProperty("OutUniCastPackets", (ulong)coid.NumberValue);
                }
                else if (coid.OID.StartsWith("1.3.6.1.2.1.2.2.1.18."))
                {
                    npmPollerResult.SetProperty("OutMultiCastPackets", (ulong)coid.NumberValue);
                }
            }

            return npmPollerResult;
        }

        public override PollerDescription Description
        {
            get { return description; }
        }

        /// <summary>
        /// Supplies the framework's blank result, which is a plain NPMPollerResult rather than the
        /// statistics type that DoPoll builds.
        /// </summary>
        protected override PollerResultBase CreateResultInstance()
        {
            return new NPMPollerResult();   
        }
    }
}
