/*
 * Polls one ORiNOCO access point over SNMP and builds a WLAccessPoint, WLInterface and WLClient
 * tree for a WirelessPackagePollerResult. DoPoll reads the interface table first and indexes each
 * interface by its row key. It then reads the client table and hangs each client under the
 * interface whose index equals the client's InterfaceID. DoInventory accepts a device only if its
 * sysObjectID prefix matches and a GetNext probe succeeds.
 */
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Wireless.Pollers.Models;
using System;
using System.Collections.Generic;

namespace ValteMex.Wireless.Pollers
{
	public class ORiNOCOWirelessAPPoller : WirelessSnmpPollerBase
	{
		public const string PollerType = "N.WirelessAP.SNMP.ORiNOCO";
		
		public override PollerDescription Description
		{
			get
			{
				// A new description is built on every read, and the result type is named by its
				// short class name.
				return new PollerDescription()
				{
					PollerType = PollerType,
					ResultType = typeof (WirelessPackagePollerResult).Name
				};
			}
		}

		/// <summary>
		/// Row shape of the interface table, with each field mapped to the column OID in its
		/// attribute; the row key becomes the interface index.
		/// </summary>
		private class APInterface
		{
			[PropertyOID("1.3.6.1.4.1.11898.2.1.2.1.1.1.2")]
			public string SSID;

			[PropertyOID("1.3.6.1.4.1.11898.2.1.2.1.1.1.6")]
			public int CurrentChannel;

			[PropertyOID("1.3.6.1.4.1.11898.2.1.2.1.1.1.22")]
			public int RadioType;

			[PropertyOID("1.3.6.1.4.1.11898.2.1.2.1.1.1.13", HexValue = true)]
			public string MACAddress;

            [PropertyOID("1.3.6.1.4.1.11898.2.1.2.1.1.1.17")]
            public int AutoChannel;
		}

		/// <summary>
		/// Row shape of the client table; InterfaceID links a client to an APInterface row key, and
		/// DoPoll sums the four packet columns in pairs.
		/// </summary>
		private class Client
		{
			[PropertyOID("1.3.6.1.4.1.11898.2.1.33.1.1.2", HexValue = true)]
			public string MACAddress;

			[PropertyOID("1.3.6.1.4.1.11898.2.1.33.1.1.3")]
			public string IPAddress;

			[PropertyOID("1.3.6.1.4.1.11898.2.1.33.1.1.4")]
			public int InterfaceID;

			[PropertyOID("1.3.6.1.4.1.11898.2.1.33.1.1.5")]
			public string Name;

			[PropertyOID("1.3.6.1.4.1.11898.2.1.33.1.1.20")]
			public int SignalStrength;

			[PropertyOID("1.3.6.1.4.1.11898.2.1.33.1.1.12")]
			public UInt64 InTotalBytes;

			[PropertyOID("1.3.6.1.4.1.11898.2.1.33.1.1.16")]
			public UInt64 OutTotalBytes;

            [PropertyOID("1.3.6.1.4.1.11898.2.1.33.1.1.13")]
            public UInt64 InTotalUcastPackets;

            [PropertyOID("1.3.6.1.4.1.11898.2.1.33.1.1.14")]
            public UInt64 InTotalNUcastPackets;

            [PropertyOID("1.3.6.1.4.1.11898.2.1.33.1.1.17")]
            public UInt64 OutTotalUcastPackets;

            [PropertyOID("1.3.6.1.4.1.11898.2.1.33.1.1.18")]
            public UInt64 OutTotalNUcastPackets;
		}

		/// <summary>
		/// Turns the numeric radio type column into a label; a code that is not listed leaves the
		/// interface RadioType unset.
		/// </summary>
		private static readonly Dictionary<int, string> RadioType = new Dictionary<int, string>
		                                                    	{
		                                                    		{1, "802.11b"},
		                                                    		{2, "802.11g"},
		                                                    		{3, "802.11bg"},
		                                                    		{4, "802.11a"},
		                                                    		{5, "802.11g"}
		                                                    	};

		/// <summary>
		/// Starting result with an Unknown outcome, unlike the Success that DoPoll sets at its
		/// start.
		/// </summary>
		protected override PollerResultBase CreateResultInstance()
		{
            return new WirelessPackagePollerResult()
            {
			    Outcome = ResultState.Unknown
            };
		}

		protected override PollerResultBase DoPoll()
		{
			var result = new WirelessPackagePollerResult {Outcome = ResultState.Success};

			var accessPoint = new WLAccessPoint();
			// The root is attached before polling starts, so a failed poll still returns the
			// interfaces and clients built up to the failure.
			result.Root = accessPoint;
			try
			{
				var interfaceMap = new Dictionary<int, WLInterface>();
				foreach (var item in GetTable<APInterface>())
				{
					// Row keys must be numeric; a non-numeric key makes Int32.Parse throw, and the
					// catch below turns that into a Fail outcome.
					int ifaceIndex = Int32.Parse(item.Key);
					var iface = new WLInterface
					{
						Index = ifaceIndex,
						AutoChannel = Parser.TruthValue(item.Value.AutoChannel),
						MACAddress = item.Value.MACAddress,
						SSID = new string[] { item.Value.SSID },
						CurrentChannel = item.Value.CurrentChannel,
					};

					if (RadioType.ContainsKey(item.Value.RadioType))
					{
						iface.RadioType = RadioType[item.Value.RadioType];
					}

					accessPoint.Interfaces.Add(iface);
					// A repeated index replaces the earlier map entry, but both interfaces stay in
					// the list.
					interfaceMap[ifaceIndex] = iface;
				}

				foreach (var item in GetTable<Client>())
				{
					int ifaceId = item.Value.InterfaceID;
					// A client whose InterfaceID matches no interface row is dropped without a log
					// entry.
					if (interfaceMap.ContainsKey(ifaceId))
					{
						// RowID is the MAC address; packet totals add unicast and non-unicast
						// counters, so 100 unicast plus 5 non-unicast received gives
						// InTotalPackets 105.
						var client = new WLClient
						{
							RowID = item.Value.MACAddress,
							Name = item.Value.Name,
							IPAddress = item.Value.IPAddress,
							MACAddress = item.Value.MACAddress,
							SignalStrength = item.Value.SignalStrength,
							InTotalBytes = item.Value.InTotalBytes,
							OutTotalBytes = item.Value.OutTotalBytes,
                            InTotalPackets = item.Value.InTotalUcastPackets + item.Value.InTotalNUcastPackets,
                            OutTotalPackets = item.Value.OutTotalUcastPackets + item.Value.OutTotalNUcastPackets
						};

                        GetRDNS(client);
						interfaceMap[ifaceId].Clients.Add(client);
					}
				}

                // Called once, after GetRDNS has run for every client that was kept.
                WaitForRDNS();
			}
			catch (Exception ex)
			{
				// Any exception ends polling and sets Outcome to Fail; the partial tree stays in
				// the result.
				log.ErrorFormat("Poller {0} failed for IP {1}. {2}", PollerType, Settings.TargetIP, ex);
				result.Outcome = ResultState.Fail;
			}

			// Stamped in UTC on both the success and the failure path.
			result.PollingFinished = DateTime.UtcNow;
			return result;
		}


		/// <summary>
		/// test of inventory type OIDs
		/// </summary>
		/// <returns></returns>
		protected override InventoryPollerResult DoInventory()
		{
			var soids = new List<string>();

			// all ORiNOCO APs have this OID
			if (InventorySettings.SysObjectID.StartsWith("1.3.6.1.4.1.11898."))
			{
				// SNMP object for interface SSID
				soids.Add("1.3.6.1.4.1.11898.2.1.2.1.1.1.2");

				// A matching prefix is not enough; the GetNext on the SSID column must also
				// succeed.
				return this.CheckGetNextOids(soids) ?
					InventoryPollerResult.SupportedResult :
					InventoryPollerResult.NotSupportedResult;
			}

			return InventoryPollerResult.NotSupportedResult;
		}
	}
}
