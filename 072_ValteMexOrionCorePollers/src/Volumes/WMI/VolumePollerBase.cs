/*
 * Base for WMI volume pollers that sends the generic DoPoll to a typed overload and answers
 * inventory from the Windows version alone. An optional VolumeGroupingStateData supplies a shared
 * WMI connection to derived pollers through GetSharedConnection. Each recorded duration also feeds
 * a WMI volume performance counter.
 */
using ValteMex.Net.WMI;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
	public abstract partial class VolumePollerBase : WmiPollerBase, IInventory
	{
		/// <summary>
		/// The DoPoll override below casts its settings to WmiVolumePollerSetting and calls this.
		/// </summary>
		protected abstract PollerResultBase DoPoll(WmiVolumePollerSetting pollerSettings);

		protected VolumeGroupingStateData GroupingStateData { get; set; }

		public VolumePollerBase(string pollerType, string resultType)
			: base(pollerType, resultType)
		{
		}

		public WmiConnection GetSharedConnection()
		{
			// Returns null when no grouping state was set.
			return this.GroupingStateData != null ? this.GroupingStateData.GetSharedConnection() : null;
		}

		public InventoryResultBase DoInventory(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, InventorySettingsBase inventorySettings, ValteMex.Orion.Core.SharedCredentials.Credential credentials)
		{
			// Globals, Settings and Credentials are validated and stored on the instance before
			// inventory, requiring WMI settings and username/password credentials.
			this.Globals = SettingsHelper.ValidateGlobalSettings<WmiGlobalSettings>(globalSettings);
			this.Settings = SettingsHelper.ValidateSettings<WmiSettings>(nodeSettings);
			this.Credentials = SettingsHelper.ValidateCredentials<ValteMex.Orion.Core.SharedCredentials.Credentials.UsernamePasswordCredential>(credentials);

			return this.DoInventoryInternal(inventorySettings);
		}

		protected InventoryResultBase DoInventoryInternal(InventorySettingsBase inventorySettings)
		{
			var wmiInventorySettings = SettingsHelper.ValidateInventorySettings<WmiInventorySettings>(inventorySettings);

			// Support depends only on the Windows version in the inventory settings; no WMI query
			// is made, and the outcome is Success even when unsupported.
			bool isSupported = ValteMex.Orion.Common.OSVersionHelper.IsWindows2000OrAbove(wmiInventorySettings.WindowsVersion);

			var result = new InventoryPollerResult()
			{
				IsSupported = isSupported,
				Outcome = ResultState.Success,
			};

			return result;
		}

		protected override void RecordDuration(long elapsedTicks)
		{
			// Base recording runs first, then the same ticks go to the WMI volume poller average
			// counter.
			base.RecordDuration(elapsedTicks);
			PollerPerfCounters.Instance.IncreaseAvgWmiVolumePollerDuration(elapsedTicks);
		}

		protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
		{
			WmiVolumePollerSetting setting = (WmiVolumePollerSetting)pollerSettings;
			return this.DoPoll(setting);
		}
	}
}
