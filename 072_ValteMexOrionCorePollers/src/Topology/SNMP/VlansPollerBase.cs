/*
 * Collects VLAN IDs over SNMP: a derived poller supplies the inventory OIDs and fills a list
 * through DoPollInternal, and DoPoll filters and trims that list into a NodeVlansResult.
 * DoInventory decides support with one GET-NEXT over all inventory OIDs. PollerSettings is set at
 * the start of each poll, and the VLAN list is an instance field that each poll empties and
 * refills before building the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Core.Pollers.Topology.Settings;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
	public abstract class VlansPollerBase : TopologyPollerBase
	{
		#region fields

		private readonly string pollerType;
		private readonly List<VlanItem> _vlans;

		#endregion

		#region properties

		/// <summary>
		/// DoInventory sends all of these in one GET-NEXT and compares the i-th returned OID with
		/// the i-th entry, so the order of the array matters.
		/// </summary>
		protected abstract string[] VlanInventoryOIDs { get;}

		protected VlanPollerSettings PollerSettings {get; private set; }

		/// <summary>
		/// A new description is built on each read, carrying the poller type given to the
		/// constructor.
		/// </summary>
		public override PollerDescription Description => new PollerDescription
		{
			PollerType = pollerType,
			ResultType = typeof(NodeVlansResult).Name
		};

		/// <summary>
		/// Implementations only append raw items; DoPoll later drops invalid IDs and, unless
		/// CollectAll is set, keeps just the first valid item.
		/// </summary>
		protected abstract void DoPollInternal(List<VlanItem> resultList);

		protected SnmpInventorySettings InventorySettings { get; set; }

		#endregion

		#region constructors

		protected VlansPollerBase(string pollerType)
		{
			if (string.IsNullOrEmpty(pollerType))
			{
				throw new ArgumentNullException("pollerType");
			}

			this.pollerType = pollerType;
			// The list lives in the instance and is cleared at the start of each poll.
			this._vlans =new List<VlanItem>();
		}
		#endregion

		protected override PollerResultBase CreateResultInstance()
		{
			return new NodeVlansResult();
		}

		protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
		{
			// Null poller settings fall back to a default VlanPollerSettings, whose CollectAll
			// value then decides how many VLANs are kept.
			this.PollerSettings = pollerSettings != null
				? SettingsHelper.ValidatePollerSettings<VlanPollerSettings>(pollerSettings)
				: new VlanPollerSettings();

			NodeVlansResult result = new NodeVlansResult()
			// No results for this poller, set default no result due to error
			{
				Outcome = ResultState.Failed,
			};

			// reducing max reply count speeds total poller execution 
			// (because querying on next port return single item, when Bridge doesn't have a port with internal number .1)
			this.Globals.MaxReplies = 5;

			// call inner poller's data retrieval method
			this._vlans.Clear();
			// Globals.MaxReplies is lowered before this call so the derived queries run with the
			// smaller reply count.
			this.DoPollInternal(this._vlans);

			// re-format resulting array
			result.Vlans = _vlans
				.Where(p => IsValidVlanID(p.VlanID))
				.Take(this.PollerSettings.CollectAll ? this._vlans.Count : 1)
				.ToArray();

			// Vlans is already filtered and trimmed here: raw IDs 1, 1003, 20 give [1] when
			// CollectAll is false and [1, 20] when it is true.
			if (result.Vlans.Length > 0)
			{
				result.Outcome = ResultState.Success;
			}
			else
			{
				// The Failed outcome set at creation is kept, and this error is added.
				result.Error = new ResultError(4000, "No VLAN IDs were collected from device");
			}
			return result;
		}

		#region 

		protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
		{
			this.InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);

			try
			{
				var coids = this.GetNextOids(this.VlanInventoryOIDs.Select(SnmpHelper.CorrectMissingDotInOID).ToList());
				// Supported when one OID came back per request and each starts with its requested
				// prefix; GET-NEXT on a missing object returns a later OID, which fails the prefix
				// test.
				if (coids.Count == VlanInventoryOIDs.Length && 
					!coids.Where((t,
					i) => !t.OID.StartsWith(VlanInventoryOIDs[i])).Any())
				{
					return InventoryPollerResult.SupportedResult;
				}

				return InventoryPollerResult.NotSupportedResult;
			}
			catch (SnmpResponseException e)
			{
				// NoSuchObject counts as not supported; other SNMP errors propagate to the public
				// DoInventory, which turns them into a Failed result.
				if (e.ErrorNumber == SnmpPollerBase.V2_EXCEPTION_NOSUCHOBJECT)
				{
					return InventoryPollerResult.NotSupportedResult;
				}
				throw;
			}
		}
	#endregion

		#region helpers

		public static bool IsValidVlanID(int vlanID)
		{
			// Accepts positive IDs except 1002 through 1005: 1, 1001 and 1006 pass; 0, -5 and 1003
			// fail.
			return vlanID > 0 && (vlanID < 1002 || vlanID > 1005);
		}

		#endregion
	}
}
