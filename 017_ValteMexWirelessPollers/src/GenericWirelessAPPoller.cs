/*
 * Polls a single access point over SNMP by reading one table of per-interface values and turning
 * each row into a WLInterface under a WLAccessPoint root. DoInventory accepts the device when the
 * MAC column that DoPoll also reads returns data. DoPoll starts with a Success result, and any
 * exception while reading or converting rows is logged and turns the outcome into Failure.
 * Interfaces added before the failure stay in the result.
 */
using System;
using System.Collections.Generic;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Wireless.Pollers.Models;

namespace ValteMex.Wireless.Pollers
{
    public class GenericWirelessAPPoller : TechnologySnmpPollerBase
    {
        public const string PollerType = "N.WirelessAP.SNMP.Generic";
        #region overrides

        public override PollerDescription Description
        {
            get { return new PollerDescription { PollerType = PollerType, ResultType = typeof(WirelessPackagePollerResult).Name }; }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            // Placeholder result marked WaitingForCheck; DoPoll builds its own result instead of
            // filling this one.
            return new WirelessPackagePollerResult { Outcome = ResultState.WaitingForCheck };
        }

        protected override PollerResultBase DoPoll()
        {
            WirelessPackagePollerResult result = new WirelessPackagePollerResult { Outcome = ResultState.Success };

            WLAccessPoint wlap = new WLAccessPoint();
            // Root is attached before the try block, so a failure partway through still returns
            // the interfaces collected up to that point.
            result.Root = wlap;

            try
            {
                var table = GetTable<APInterface>();
                foreach (var row in table)
                {
                    // The row key must be a plain integer. A multi-part key such as "1.2" makes
                    // int.Parse throw FormatException, which the catch below turns into a Failure
                    // outcome for the whole poll.
                    int index = int.Parse(row.Key);
                    APInterface val = row.Value;
                    WLInterface wli = new WLInterface
                                          {
                                              Index = index,
                                              MACAddress = val.MACAddress,
                                              SSID = new[] { val.SSID },
                                              InTotalAckFailures = val.InTotalACKFailures,
                                              InTotalFCSErrors = val.InTotalFCSErrors,
                                              OutTotalFailures = val.OutTotalFailures,
                                              BeaconPeriod = val.BeaconPeriod,
                                              WEPEnabled = Parser.TruthValue(val.WEPEnabled)
                                          };
                    // CurrentChannel starts at -1 in APInterface, so it is copied only when a
                    // non-negative value was filled in; otherwise WLInterface keeps its own
                    // default.
                    if (val.CurrentChannel > -1)
                        wli.CurrentChannel = val.CurrentChannel;

                    wlap.Interfaces.Add(wli);
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Poller {0} failed for IP {1}. {2}", PollerType, Settings.TargetIP, ex);
                result.Outcome = ResultState.Failure;
            }

            result.PollingFinished = DateTime.UtcNow;
            return result;
        }

        protected override InventoryPollerResult DoInventory()
        {
            var guids = new List<string> { "1.2.840.10036.1.1.1.1" };
            // Supported when a GET-NEXT on the MAC column finds data, the same column DoPoll maps
            // to MACAddress.
            return CheckGetNextOids(guids) ? InventoryPollerResult.SupportedResult : InventoryPollerResult.NotSupportedResult;
        }
        #endregion

        #region Internal classes

        private class APInterface
        {
            [PropertyOID("1.2.840.10036.1.1.1.1", HexValue = true)]
            public string MACAddress;

            [PropertyOID("1.2.840.10036.1.1.1.9")]
            public string SSID;

            [PropertyOID("1.2.840.10036.2.2.1.9")]
            public UInt32 InTotalACKFailures;

            [PropertyOID("1.2.840.10036.2.2.1.12")]
            public UInt32 InTotalFCSErrors;

            [PropertyOID("1.2.840.10036.2.2.1.3")]
            public UInt32 OutTotalFailures;

            [PropertyOID("1.2.840.10036.1.1.1.7")]
            public int WEPEnabled;

            [PropertyOID("1.2.840.10036.1.1.1.12")]
            public int BeaconPeriod;

            /// <summary>
            /// The value -1 means no channel was read and is checked in DoPoll before copying.
            /// </summary>
            [PropertyOID("1.2.840.10036.4.5.1.1")]
            public int CurrentChannel = -1;
        }

        #endregion
    }
}
