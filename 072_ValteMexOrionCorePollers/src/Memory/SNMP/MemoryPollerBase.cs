/*
 * Base class for SNMP memory pollers. The framework's poll entry point stores the settings and
 * hands control to a parameterless DoPoll that each subclass implements. The duration of each poll
 * is also added to a shared performance counter for memory pollers. Inventory first validates and
 * stores the globals, node settings, credentials and inventory settings, then runs the default or
 * overridden probe. SNMP response errors that escape the probe become an inconclusive, unsupported
 * result.
 */
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Orion.Core.Models.Credentials;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
	public abstract class MemoryPollerBase : SnmpPollerBase, IInventory
	{
		/// <summary>
		/// Subclass poll logic. When it runs, PollerSettings holds the settings passed to the
		/// current call.
		/// </summary>
		protected abstract PollerResultBase DoPoll();

        protected PollerSettingsBase PollerSettings { get; set; }

        protected SnmpInventorySettings InventorySettings { get; set; }

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            // The settings are stored before the subclass runs so it can read them. During the
            // default inventory probe this value is null.
            PollerSettings = pollerSettings;

            return DoPoll();
        }

        protected override void RecordDuration(long elapsedTicks)
        {
            base.RecordDuration(elapsedTicks);
            // The base recording is kept, and the same tick count is then added to the
            // process-wide counter for memory pollers.
            PollerPerfCounters.Instance.IncreaseAvgSnmpMemoryPollerDuration(elapsedTicks);
        }

        /// <summary>
        /// The default probe runs a full poll with null settings and treats any outcome other than
        /// Success as not supported. Subclasses can override it with a lighter check, as the Cisco
        /// River poller does.
        /// </summary>
        protected virtual InventoryPollerResult DoInventory()
        {
            try
            {
                var result = DoPoll(null);
                var isPollerSupported = (result.Outcome == ResultState.Success);
                return isPollerSupported ? InventoryPollerResult.SupportedResult : InventoryPollerResult.NotSupportedResult;
            }
            catch (SnmpResponseException exception)
            {
                // Error 31002 means not supported. Other SNMP errors are rethrown and then caught
                // by the public DoInventory below.
                if (exception.ErrorNumber == 31002u)
                {
                    return InventoryPollerResult.NotSupportedResult;
                }
                throw;
            }
        }

		public InventoryResultBase DoInventory(GlobalSettingsBase globalSettings, SettingsBase nodeSettings,
											   InventorySettingsBase inventorySettings, Credential credentials)
		{
			// All four values are validated and stored before the probe runs. A validation failure
			// happens outside the try below, so it is not converted into a result.
			Globals = SettingsHelper.ValidateGlobalSettings<SnmpGlobalSettings>(globalSettings);
            Settings = SettingsHelper.ValidateSettings<SnmpSettings>(nodeSettings);
            Credentials = SettingsHelper.ValidateCredentials<SnmpCredentials>(credentials);
            InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);

            try
            {
                return DoInventory();
            }
            catch (SnmpResponseException exception)
            {
                // Any SNMP response error that reaches this point, including one rethrown by the
                // probe, becomes an unsupported, inconclusive result that carries the error number
                // and message, instead of an exception.
                return new InventoryPollerResult { IsSupported = false, Outcome = ResultState.InconclusiveFailure,
                    Error = new ResultError(exception.ErrorNumber, exception.Message) };
            }
		}
	}
}
