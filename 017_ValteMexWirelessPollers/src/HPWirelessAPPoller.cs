/*
 * Polls a standalone wireless access point over SNMP and returns it as a single WLAccessPoint root
 * holding its radio interfaces and their clients. DoPoll first collects the SSID profiles with
 * OperState 1, keyed by the first index part. It then builds one interface per radio row, keyed by
 * the row index, and matches profiles and client rows to that key. The access point counts as
 * available when any radio is. Any exception is logged and marks the result as Error while keeping
 * what was already collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ValteMex.Logging;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Wireless.Pollers.Models;


namespace ValteMex.Wireless.Pollers
{
    public class HPWirelessAPPoller : WirelessSnmpPollerBase
    {
        /// <summary>
        /// Identifier reported by Description and written into the error log when polling fails.
        /// </summary>
        public const string PollerType = "N.WirelessAP.SNMP.HP";

        /// <summary>
        /// Channels outside 1..14 leave CurrentChannel unset on the interface: for example, a
        /// reported 0 or 36 is not copied.
        /// </summary>
        private const int MINIMUM_CHANNEL_NUMBER = 1;
        private const int MAXIMUM_CHANNEL_NUMBER = 14;

        private enum OperStatus
        {
            up = 1,
            down = 2
        };
        /// <summary>
        /// Radio type codes without an entry here leave the interface's RadioType unset.
        /// </summary>
        private static readonly Dictionary<int, string> RadioType =
        new Dictionary<int, string>
        {
            {1, "802.11a"},
            {2, "802.11b"},
            {3, "802.11g"},
            {4, "802.11b/g"},
            {5, "802.11aTurbo"},
            {6, "802.11n"},
        };

        public override PollerDescription Description
        {
            /* 1.3.6.1.4.1.8744.5   -- wlan
			* 1.3.6.1.4.1.8744.5.4.* -- Mobility Establishment MIB
			* 1.3.6.1.4.1.8744.5.11.1.1.1.1 -- wlanVapTable
			*/
        get { return new PollerDescription()
            {
                PollerType = PollerType,
                ResultType = typeof (WirelessPackagePollerResult).Name
            }; }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            // Starts at Unknown, while DoPoll starts its own result at Success and lowers it to
            // Error only on an exception.
            return new WirelessPackagePollerResult()
            {
                Outcome = ResultState.Unknown
            };
        }

        protected override PollerResultBase DoPoll()
        {
            WirelessPackagePollerResult result =
            new WirelessPackagePollerResult
            {
                Outcome = ResultState.Success
            };
            // Although the variable is named controller, it holds the access point root, and
            // radios are added directly to it.
            WLAccessPoint controller = new WLAccessPoint();
            result.Root = controller;

            try
            {
                // Each profile with OperState 1 is paired with the first part of its index: for
                // example, index 2.7 gives key "2". A list is used so that one radio can collect
                // several SSIDs.
                List<KeyValuePair<string, string>> activeSSIDs = GetTable<Profiles>()
                .Where(kvp => kvp.Value.OperState == 1)
                .Select(kvp => new KeyValuePair<string, string>(Parser.SubOID(kvp.Key, 0, 1), kvp.Value.SSID)).ToList();
                Dictionary<string, WLInterface> knownInterfaces = new Dictionary<string, WLInterface>();

                foreach (var i in GetTable<APInterface>())
                {
                    // Index parses the whole row key, so a non-integer key throws and the outer
                    // catch marks the poll as Error. SSID gathers every active profile whose key
                    // equals this row key, and AutoChannel is true only for value 1.
                    WLInterface inter = new WLInterface
                    {
                        AutoChannel = i.Value.AutoChannel == 1,
                        MACAddress = i.Value.MACAddress,
                        Index = Int32.Parse(i.Key),
                        SSID = activeSSIDs.Where(kvp => kvp.Key == i.Key).Select(kvp => kvp.Value).ToArray(),
                        Available = i.Value.OperStatus == OperStatus.up,
                        InTotalAckFailures = i.Value.InTotalACKFailures,
                        InTotalFCSErrors = i.Value.InTotalFCSErrors,
                        OutTotalFailures = i.Value.OutTotalFailures
                    };
                    //if channel number is valid number
                    if ((i.Value.CurrentChannel >= MINIMUM_CHANNEL_NUMBER) && (i.Value.CurrentChannel <= MAXIMUM_CHANNEL_NUMBER))
                    {
                        inter.CurrentChannel = i.Value.CurrentChannel;
                    }
                    //if radio type is supported
                    if (RadioType.ContainsKey(i.Value.RadioType))
                    {
                        inter.RadioType = RadioType[i.Value.RadioType];
                    }

                    controller.Interfaces.Add(inter);
                    knownInterfaces[i.Key] = inter;
                }
                // False when no radio rows were read at all.
                controller.Available = controller.Interfaces.Any(i => i.Available);

                foreach (var c in GetTable<Client>())
                {
                    // A client row is tied to a radio by its first index part. Rows for radios
                    // that were not found are dropped.
                    string staID = Parser.SubOID(c.Key, 0, 1);
                    if (knownInterfaces.ContainsKey(staID))
                    {
                        // The hex-read MAC address serves as both RowID and MACAddress, and the
                        // data rates are stored as their decimal text.
                        WLClient client = new WLClient
                        {
                            RowID = c.Value.MACAddress,
                            Name = c.Value.Name,
                            IPAddress = c.Value.IPAddress,
                            MACAddress = c.Value.MACAddress,
                            SignalStrength = c.Value.SignalStrength,
                            SSID = c.Value.SSID,
                            InTotalBytes = c.Value.InTotalBytes,
                            OutTotalBytes = c.Value.OutTotalBytes,
                            InTotalPackets = c.Value.InTotalPackets,
                            OutTotalPackets = c.Value.OutTotalPackets,
                            InDataRate = c.Value.InDataRate.ToString(),
                            OutDataRate = c.Value.OutDataRate.ToString()
                        };
                        // GetRDNS is called for each client, and WaitForRDNS is called once after
                        // both tables have been read.
                        GetRDNS(client);
                        knownInterfaces[staID].Clients.Add(client);
                    }
                }
                // This call sits inside the try, so it is skipped whenever an earlier step throws.
                WaitForRDNS();
            }
            catch (Exception ex)
            {
                // The tree keeps whatever was filled before the failure. PollingFinished is set
                // after this block on both paths.
                log.ErrorFormat("Poller {0} failed for IP {1}. {2}", PollerType, Settings.TargetIP, ex);
                result.Outcome = ResultState.Error;
            }

            result.PollingFinished = DateTime.UtcNow;
            return result;
        }

        protected override InventoryPollerResult DoInventory()
        {
            List<string> getnextOids = new List<string>();
            getnextOids.Add("1.3.6.1.4.1.8744.5.11.1.1.1.1.2");
            // Support is decided only by CheckGetNextOids on the profile SSID column, the same
            // column DoPoll reads in Profiles.
            return CheckGetNextOids(getnextOids)?
            InventoryPollerResult.SupportedResult : InventoryPollerResult.NotSupportedResult;
        }
        
        /// <summary>
        /// Columns come from several tables under the same radio index, and DoPoll uses that index
        /// as the interface key.
        /// </summary>
        private class APInterface
        {
            [PropertyOID("1.3.6.1.4.1.8744.5.4.3.4.1.1")]
            public Int32 CurrentChannel;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.3.1.1.5")]
            public Int32 RadioType;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.2.1.1.1", HexValue = true)]
            public string MACAddress;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.3.3.1.2")]
            public OperStatus OperStatus;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.3.1.1.9")]
            public Int32 AutoChannel;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.2.2.1.9")]
            public UInt32 InTotalACKFailures;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.2.2.1.12")]
            public UInt32 InTotalFCSErrors;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.2.2.1.3")]
            public UInt32 OutTotalFailures;
        }

        /// <summary>
        /// Indexed so that the first index part names the radio. DoPoll keeps only profiles whose
        /// OperState is 1.
        /// </summary>
        private class Profiles
        {
            [PropertyOID("1.3.6.1.4.1.8744.5.11.1.1.1.1.15")]
            public Int32 OperState;
            [PropertyOID("1.3.6.1.4.1.8744.5.11.1.1.1.1.2")]
            public string SSID;
        }

        /// <summary>
        /// The first index part names the radio the client is on. MACAddress is read as hex and is
        /// also used as the client's RowID.
        /// </summary>
        private class Client
        {
            [PropertyOID("1.3.6.1.4.1.8744.5.4.1.5.1.26")]
            public string Name;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.1.5.1.2", HexValue = true)]
            public string MACAddress;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.1.5.1.25")]
            public string SSID;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.1.5.1.27")]
            public string IPAddress;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.1.5.1.4")]
            public Int32 SignalStrength;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.1.5.1.20")]
            public Int32 InDataRate;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.1.5.1.19")]
            public Int32 OutDataRate;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.1.5.1.23")]
            public UInt64 InTotalBytes;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.1.5.1.24")]
            public UInt64 OutTotalBytes;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.1.5.1.21")]
            public UInt64 InTotalPackets;
            [PropertyOID("1.3.6.1.4.1.8744.5.4.1.5.1.22")]
            public UInt64 OutTotalPackets;
        }
    }
}
