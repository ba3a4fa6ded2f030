/*
 * Base for WMI CPU pollers that also answer inventory requests. The public DoInventory validates
 * the global settings, node settings and username/password credential into the WmiPollerBase
 * properties. It then hands only the inventory settings to the subclass's protected overload,
 * which runs with those properties already set. RecordDuration performs the base recording first
 * and then adds the same elapsed ticks to the average WMI CPU poller duration counter.
 */
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Orion.Core.SharedCredentials.Credentials;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;

namespace ValteMex.Orion.Core.Pollers.Cpu.WMI
{
    public abstract class CpuPollerBase : WmiPollerBase, IInventory
    {
        public CpuPollerBase(string pollerType, string resultType) : base(pollerType, resultType)
        {
        }

        protected abstract InventoryResultBase DoInventory(InventorySettingsBase inventorySettings);

        public InventoryResultBase DoInventory(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, InventorySettingsBase inventorySettings, Credential credentials)
        {
            base.Globals = SettingsHelper.ValidateGlobalSettings<WmiGlobalSettings>(globalSettings);
            base.Settings = SettingsHelper.ValidateSettings<WmiSettings>(nodeSettings);
            base.Credentials = SettingsHelper.ValidateCredentials<UsernamePasswordCredential>(credentials);

            return DoInventory(inventorySettings);
        }

        protected override void RecordDuration(long elapsedTicks)
        {
            base.RecordDuration(elapsedTicks);
            PollerPerfCounters.Instance.IncreaseAvgWmiCpuPollerDuration(elapsedTicks);
        }
    }
}
