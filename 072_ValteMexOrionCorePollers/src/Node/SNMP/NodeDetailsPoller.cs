/*
 * Generic SNMP node details poller. It reads six system-group scalars in one TryGetOids call and
 * routes each returned value to a result field by its OID. It fails with error 31002 when the
 * device returns no sysObjectID. If the settings ask for it, it then walks the interface
 * physical-address column to collect MAC addresses. Inventory reports every node as supported
 * without contacting it.
 */
using System.Collections.Generic;
using System.Linq;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Common;
using ValteMex.Orion.Core.Pollers.Node.Results;
using ValteMex.Orion.Core.Pollers.Node.Settings;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Node.SNMP
{
	public class NodeDetailsPoller : NodePollerBase
	{
		public const string PollerType = "N.Details.SNMP.Generic";

		private static PollerDescription _description = new PollerDescription()
		{
			PollerType = PollerType,
			ResultType = typeof(NodeDetailsResult).Name
		};

		public override PollerDescription Description
		{
			get { return _description; }
		}

		private InventoryPollerSettings InventorySettings { get; set; }
		private NodeDetailsPollerSettings PollerSettings { get; set; }

		protected override PollerResultBase CreateResultInstance()
		{
			return new NodeDetailsResult();
		}

		protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
		{
			// Must run first, because the CollectMAC check below reads this property.
			PollerSettings = SettingsHelper.ValidatePollerSettings<NodeDetailsPollerSettings>(pollerSettings);

			if (log.IsDebugEnabled)
				log.DebugFormat("Job for {0} starting.", Settings.TargetIP);

			var result = new NodeDetailsResult();
			// TryGetOids may return only some of these OIDs, so each field is filled only when its
			// value came back.
			var subset = TryGetOids(new List<string>
			{
				"1.3.6.1.2.1.1.2.0", // SysObjectID (Vendor OID)
				"1.3.6.1.2.1.1.1.0", // Description
				"1.3.6.1.2.1.1.5.0", // SysName
				"1.3.6.1.2.1.1.6.0", // Location
				"1.3.6.1.2.1.1.4.0", // Contact
				"1.3.6.1.2.1.1.7.0", // SysServices
			});
			bool hasVendorOid = false;
			foreach (var snmpResult in subset)
			{
				if (snmpResult.OID.StartsWith("1.3.6.1.2.1.1.2.0"))
				{
					hasVendorOid = true;
					result.VendorOID = snmpResult.Value;
				}
				else if (snmpResult.OID.StartsWith("1.3.6.1.2.1.1.1.0"))
				{
					result.Description = SecureString(snmpResult.Value);
				}
				else if (snmpResult.OID.StartsWith("1.3.6.1.2.1.1.5.0"))
				{
					result.SysName = SecureString(snmpResult.Value);
				}
				else if (snmpResult.OID.StartsWith("1.3.6.1.2.1.1.6.0"))
				{
					result.Location = SecureString(snmpResult.Value);
				}
				else if (snmpResult.OID.StartsWith("1.3.6.1.2.1.1.4.0"))
				{
					result.Contact = SecureString(snmpResult.Value);
				}
				else if (snmpResult.OID.StartsWith("1.3.6.1.2.1.1.7.0"))
				{
					int localSysServices;
					// A value that does not parse leaves SysServices at its default.
					if (int.TryParse(snmpResult.Value, out localSysServices)) result.SysServices = localSysServices;
				}
			}
			// sysObjectID is the one required value; without it the remaining fields are discarded
			// and the poll fails with retry.
			if (!hasVendorOid)
			{
				if (log.IsDebugEnabled)
					log.DebugFormat("Job for {0} failed, missing SysObjectID in device MIB.", Settings.TargetIP);
				result.Outcome = ResultState.FailedWithRetry;
				result.Error = new ResultError(31002, "Missing SysObjectID in device MIB");
				return result;
			}
			if (PollerSettings.CollectMAC)
			{
				try
				{
					// Read interfaces MAC addresses
					var subTree = GetSubTree("1.3.6.1.2.1.2.2.1.6");
					// Values that MacAddressesHelper cannot parse yield null or empty strings and
					// are filtered out.
					result.MAC = subTree.Select(n => MacAddressesHelper.TryParse(n.HexValue))
						.Where(n => !string.IsNullOrEmpty(n)).ToArray();
				}
				catch (SnmpResponseException e)
				{
					// An SNMP failure here is logged only at debug level, and the poll still ends
					// as successful with no MAC list.
					log.Debug(string.Format("Job for {0} failed to poll MAC addresses", Settings.TargetIP), e);
				}
			}
			else
			{
				if (log.IsDebugEnabled)
					log.DebugFormat("Job for {0} skipping MAC addresses poll", Settings.TargetIP);
			}

			result.Outcome = ResultState.Successful;

			if (log.IsDebugEnabled)
				log.DebugFormat("Job for {0} finished.", Settings.TargetIP);

			return result;
		}

		protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
		{
			// Always supported, with no SNMP request made.
			return new InventoryPollerResult()
			{
				IsSupported = true,
				Outcome = ResultState.Successful,
			};
		}
	}
}
