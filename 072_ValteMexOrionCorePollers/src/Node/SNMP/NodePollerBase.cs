/*
 * Abstract base for SNMP node pollers that adds the IInventory entry point and feeds poll
 * durations into a node-specific performance counter. The public DoInventory validates the global,
 * node and credential settings and stores them. Only after that does it call the subclass
 * overload, which depends on Globals, Settings and Credentials already being set.
 */
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Node.SNMP
{
	public abstract class NodePollerBase : SnmpPollerBase, IInventory
	{
		protected abstract InventoryResultBase DoInventory(InventorySettingsBase inventorySettings);

		protected override void RecordDuration(long elapsedTicks)
		{
			base.RecordDuration(elapsedTicks);
			// Records the duration in the base counters first, then in the node poller average.
			PollerPerfCounters.Instance.IncreaseAvgSnmpNodePollerDuration(elapsedTicks);
		}

		public InventoryResultBase DoInventory(GlobalSettingsBase globalSettings, SettingsBase nodeSettings,
			InventorySettingsBase inventorySettings, Credential credentials)
		{
			Globals = SettingsHelper.ValidateGlobalSettings<SnmpGlobalSettings>(globalSettings);
			Settings = SettingsHelper.ValidateSettings<SnmpSettings>(nodeSettings);
			Credentials = SettingsHelper.ValidateCredentials<SnmpCredentials>(credentials);
			return DoInventory(inventorySettings);
		}
	}
}
