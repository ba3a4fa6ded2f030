/*
 * Adds an inventory entry point and WMI-specific duration counting to the WMI poller base. The
 * public DoInventory validates and stores the global settings, node settings and credentials, and
 * then delegates to the abstract overload that subclasses implement.
 */
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Pollers.Node.Results;
using ValteMex.Orion.Core.Pollers.Node.Settings;
using ValteMex.Orion.Core.SharedCredentials.Credentials;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;

namespace ValteMex.Orion.Core.Pollers.Node.WMI
{
    public abstract class NodePollerBase : WmiPollerBase, IInventory
    {
        public NodePollerBase(string pollerType, string resultType)
            : base(pollerType, resultType)
        {
        }

        protected abstract InventoryResultBase DoInventory(InventorySettingsBase inventorySettings);

        public InventoryResultBase DoInventory(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, InventorySettingsBase inventorySettings, SharedCredentials.Credential credentials)
        {
            // The validated values go into inherited properties, so the subclass's DoInventory and
            // any WMI request built from them see these settings.
            Globals = SettingsHelper.ValidateGlobalSettings<WmiGlobalSettings>(globalSettings);
            Settings = SettingsHelper.ValidateSettings<WmiSettings>(nodeSettings);
            Credentials = SettingsHelper.ValidateCredentials<UsernamePasswordCredential>(credentials);

            return DoInventory(inventorySettings);
        }

        protected override void RecordDuration(long elapsedTicks)
        {
            base.RecordDuration(elapsedTicks);
            // The elapsed time is also added to the WMI node poller average-duration counter,
            // after the base has recorded it.
            PollerPerfCounters.Instance.IncreaseAvgWmiNodePollerDuration(elapsedTicks);
        }
    }
}
