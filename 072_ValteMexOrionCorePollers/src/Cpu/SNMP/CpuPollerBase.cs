/*
 * Base class for SNMP CPU pollers. It adds settings validation and a default supported-or-not
 * inventory check on top of the SNMP poller base. A poll validates the incoming settings into
 * PollerSettings and then runs the subclass's parameterless DoPoll. The public inventory entry
 * validates the globals, node settings, credentials and inventory settings into shared properties
 * before it calls the overridable DoInventory, so those values are in place when that check polls.
 * Any SNMP response error that escapes the inner check becomes a failed, not-supported result.
 */
using ValteMex.Orion.Core.Pollers.Cpu.Settings;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Net.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public abstract class CpuPollerBase : SnmpPollerBase, IInventory
    {
        protected abstract PollerResultBase DoPoll();
        protected CpuPollerSetting PollerSettings { get; set; }

        protected SnmpInventorySettings InventorySettings { get; set; }

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            PollerSettings = SettingsHelper.ValidatePollerSettings<CpuPollerSetting>(pollerSettings);
            return DoPoll();
        }

        protected virtual InventoryPollerResult DoInventory()
        {
            try
            {
                // Goes through the settings overload with default CPU settings, so PollerSettings
                // is assigned before the subclass poll reads it.
                var result = DoPoll(new CpuPollerSetting());
                var supported = result.Outcome== ResultState.Success;

                return supported ? InventoryPollerResult.SupportedResult : InventoryPollerResult.NotSupportedResult;
            }
            catch (SnmpResponseException ex)
            {
                if (ex.ErrorNumber == 31002) // NoSuchName
                    return InventoryPollerResult.NotSupportedResult;

                // Any other SNMP error leaves this method. The public DoInventory catches it and
                // returns a failed result carrying that error's number and message.
                throw;
            }
        }

        protected override void RecordDuration(long elapsedTicks)
        {
            base.RecordDuration(elapsedTicks);
            PollerPerfCounters.Instance.IncreaseAvgSnmpCpuPollerDuration(elapsedTicks);
        }

        public InventoryResultBase DoInventory(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, InventorySettingsBase inventorySettings, Credential credentials)
        {
            Globals = SettingsHelper.ValidateGlobalSettings<SnmpGlobalSettings>(globalSettings);
            Settings = SettingsHelper.ValidateSettings<SnmpSettings>(nodeSettings);
            Credentials = SettingsHelper.ValidateCredentials<SnmpCredentials>(credentials);
            InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);

            try
            {
                return DoInventory();
            }
            catch (SnmpResponseException ex)
            {
                return new InventoryPollerResult
                {
                    IsSupported = false,
                    Outcome = ResultState.Failed,
                    Error = new ResultError(ex.ErrorNumber, ex.Message)
                };
            }
        }
    }
}
