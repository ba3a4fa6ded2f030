/*
 * Builds the layer-2 topology inventory for an SNMP node. It runs the VLAN, bridge, CDP, LLDP, STP
 * and port-map sub-inventories in a fixed order and gathers the poller types they report into one
 * result. When the VLAN inventory succeeds, a VLAN poll supplies the VLAN IDs. These IDs fill the
 * settings passed to the bridge and port-map inventories, and later to the port poll that fills
 * the VLAN port map. The VLAN and port pollers are created lazily and kept on the instance, so
 * later calls reuse them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Logging;
using ValteMex.Orion.Core.Models.DiscoveredObjects;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Core.Pollers.Topology.Settings;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
	public class Layer2TopologyInventory : SnmpInventoryBase
	{
		/// <summary>
		/// Assigned at the start of each DoInventory call from the validated settings.
		/// </summary>
		public Layer2TopologyInventorySettings InventorySettings { get; set; }

		/// <summary>
		/// Each sub-inventory is created once per instance and reused on every DoInventory call;
		/// being internal, other code in the assembly can replace them.
		/// </summary>
		internal IInventory layer2Inventory = new Layer2SnmpInventory();

		internal IInventory vlansInventory = new VlanSnmpInventory();
		internal IInventory portsMapInventory = new PortsSnmpInventory();

		internal IInventory cdpInventory = new CdpSnmpInventory();
		internal IInventory lldpInventory = new LldpSnmpInventory();
		internal IInventory stpInventory = new StpSnmpInventory();

		/// <summary>
		/// Created from the first poller type reported the first time it is needed, then kept even
		/// if later inventories report a different type.
		/// </summary>
		internal IPoller vlanPoller;
		internal IPoller portPoller;

		protected override InventoryResultBase CreateResultInstance()
		{
			return new Layer2TopologyInventoryResult();
		}

		protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
		{
			InventorySettings = SettingsHelper.ValidateInventorySettings<Layer2TopologyInventorySettings>(inventorySettings);
			var result = new Layer2TopologyInventoryResult { Outcome = ResultState.Success };
			// Holds the error from the last failing bridge, CDP, LLDP or STP inventory whose code
			// is not ignored; later failures overwrite earlier ones.
			ResultError bridgeError = null;
			// Starts with no VLAN IDs, so the bridge and port-map inventories still get valid
			// settings when VLAN collection fails or is skipped.
			var vlanInventorySettings = new VlanIDsInventorySettings
			{
				SysObjectID = InventorySettings.SysObjectID,
				VlanIDs = new int[] { },
				SupportsIndexing = VlanIDsInventorySettings.IndexingSupportOptions.NotDetected,
			};

			var vlans = vlansInventory.DoInventory(Globals, Settings, InventorySettings, Credentials) as InventoryPollersResult;
			if (vlans != null && vlans.Outcome == ResultState.Success && vlans.PollerTypes.Count > 0)
			{
				result.PollerTypes.AddRange(vlans.PollerTypes);

				try
				{
					if (vlanPoller == null)
					{
						vlanPoller = PollerFactory.GetInstance().CreatePoller(vlans.PollerTypes[0]);
					}

					var vlanPollerSettings = new VlanPollerSettings
					{
						CollectAll = true,
						InventoryPoll = true
					};

					var vlanPollResult = vlanPoller.DoPoll(Globals, Settings, vlanPollerSettings, Credentials) as NodeVlansResult;
					if (vlanPollResult != null && vlanPollResult.Outcome == ResultState.Success && vlanPollResult.Vlans != null && vlanPollResult.Vlans.Length > 0)
					{
						var vlanIDs = vlanPollResult.Vlans.Select(n => n.VlanID).ToArray();

						// Shuffles the IDs in place before storing them in the settings, while the
						// VlanItems below keep the order the poll returned.
						ShuffleVlanIDs(vlanIDs);
						vlanInventorySettings.VlanIDs = vlanIDs;

						result.Vlans.VlanItems = (from p in vlanPollResult.Vlans
												  select new VLANItem
												  {
													  Id = p.VlanID,
													  Name = p.VlanName,
												  }).ToList();
					}
				}
				catch (Exception ex)
				{
					// A failed VLAN poll is only logged; the VLAN ID list stays empty and the
					// remaining inventories still run.
					log.Error("Failed to collect list of VLANs available on device", ex);
				}
			}

			var layer2 = layer2Inventory.DoInventory(Globals, Settings, vlanInventorySettings, Credentials) as InventoryPollersResult;
			if (layer2 != null)
			{
				if (layer2.Outcome == ResultState.Success)
				{
					result.PollerTypes.AddRange(layer2.PollerTypes);
				}
				else if (layer2.Error != null && layer2.Error.ErrorCode != 31002u && layer2.Error.ErrorCode != 0u)
				{
					bridgeError = layer2.Error;
				}
			}

			var cdp = cdpInventory.DoInventory(Globals, Settings, InventorySettings, Credentials) as InventoryPollersResult;
			if (cdp != null)
			{
				if (cdp.Outcome == ResultState.Success)
				{
					result.PollerTypes.AddRange(cdp.PollerTypes);
				}
				else if (cdp.Error != null && cdp.Error.ErrorCode != 31002u && cdp.Error.ErrorCode != 0u)
				{
					bridgeError = cdp.Error;
				}
			}

			var lldp = lldpInventory.DoInventory(Globals, Settings, InventorySettings, Credentials) as InventoryPollersResult;
			if (lldp != null)
			{
				if (lldp.Outcome == ResultState.Success)
				{
					result.PollerTypes.AddRange(lldp.PollerTypes);
				}
				else if (lldp.Error != null && lldp.Error.ErrorCode != 31002u && lldp.Error.ErrorCode != 0u)
				{
					bridgeError = lldp.Error;
				}
			}

			var stp = stpInventory.DoInventory(Globals, Settings, InventorySettings, Credentials) as InventoryPollersResult;
			if (stp != null)
			{
				if (stp.Outcome == ResultState.Success)
				{
					result.PollerTypes.AddRange(stp.PollerTypes);
				}
				else if (stp.Error != null && stp.Error.ErrorCode != 31002u && stp.Error.ErrorCode != 0u)
				{
					bridgeError = stp.Error;
				}
			}

			// Fails the whole inventory only if an error was recorded and the bridge, CDP and LLDP
			// results are all non-null with no poller types. A null result from any of those
			// three, or poller types from STP alone, keeps the outcome unchanged.
			if (bridgeError != null && layer2 != null && layer2.PollerTypes.Count == 0 && cdp != null && cdp.PollerTypes.Count == 0 && lldp != null && lldp.PollerTypes.Count == 0)
			{
				result.Outcome = ResultState.Error;
				result.Error = bridgeError;
				return result;
			}

			// Receives the same settings as the bridge inventory, including any shuffled VLAN IDs.
			var ports = portsMapInventory.DoInventory(Globals, Settings, vlanInventorySettings, Credentials) as InventoryPollersResult;
			if (ports != null && ports.Outcome == ResultState.Success && ports.PollerTypes.Count > 0)
			{
				result.PollerTypes.AddRange(ports.PollerTypes);

				// The port poll is skipped for one-shot inventories and when no VLANs were
				// collected.
				if (!InventorySettings.IsOneShotInventory && result.Vlans.VlanItems.Count > 0)
				{
					try
					{
						if (portPoller == null)
						{
							portPoller = PollerFactory.GetInstance().CreatePoller(ports.PollerTypes[0]);
						}

						var portPollerSettings = new VlanIDsPollerSettings
						{
							VlanIDs = vlanInventorySettings.VlanIDs
						};

						var portsPollResult = portPoller.DoPoll(Globals, Settings, portPollerSettings, Credentials) as NodePortsMapResult;
						if (portsPollResult != null && portsPollResult.Outcome == ResultState.Success && portsPollResult.Map != null && portsPollResult.Map.Length > 0)
						{
							// Entries without a VLAN ID are dropped from the port map.
							result.Vlans.PortMapItems = (from p in portsPollResult.Map
														 where p.VlanID.HasValue
														 select new PortMapItem
														 {
															 VlanId = p.VlanID.Value,
															 InterfaceIndex = p.IfIndex,
															 PortType = p.PortType,
														 }).ToList();
						}
					}
					catch (Exception ex)
					{
						log.Error("Failed to collect list of VLANs available on device", ex);
					}
				}
			}
			else
			{
				// If every collected type is a VLAN poller, those types are removed and the
				// outcome is taken from the ports result. All is true for an empty list, so with
				// no types the outcome still follows the ports result.
				if (result.PollerTypes.All(p => p.Contains("Topology_Vlans")))
				{
					result.PollerTypes.RemoveAll(p => p.Contains("Topology_Vlans"));
					result.Outcome = ports == null ? result.Outcome : ports.Outcome;
				}
			}

			return result;
		}

		/// <summary>
		/// Moves the first VLAN 1 found to index 0 and then swaps each later entry with a random
		/// position from 1 up. Index 0 never moves. For example, [5,1,7,9] becomes [1,5,7,9] before
		/// positions 1 to 3 are mixed. Arrays shorter than two entries are left unchanged.
		/// </summary>
		internal static void ShuffleVlanIDs(int[] vlanIDs)
		{
			if (vlanIDs.Length < 2)
			{
				return;
			}

			var rnd = new Random();

			if (vlanIDs[0] != 1)
			{
				for (int i = 0; i < vlanIDs.Length; i++)
				{
					if (vlanIDs[i] == 1)
					{
						vlanIDs[i] = vlanIDs[0];
						vlanIDs[0] = 1;
						break;
					}
				}
			}

			for (int i = 1; i < vlanIDs.Length; i++)
			{
				int temp = vlanIDs[i];
				int rndIndex = rnd.Next(1, vlanIDs.Length);

				vlanIDs[i] = vlanIDs[rndIndex];
				vlanIDs[rndIndex] = temp;
			}
		}
	}


}
