/*
 * Base for SNMP pollers of a node's IP addresses. A poll enters through
 * DoPoll(PollerSettingsBase), which validates and stores IPAddressesPollerSettings before the
 * subclass's parameterless DoPoll runs. Inventory runs that same poll with null settings and
 * treats a Success outcome as support. ObjectSubType, Caption and IpAddress read the stored
 * settings, falling back to an empty string when the settings or the value are null.
 */
using ValteMex.Orion.Common;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Core.Pollers.Node.IPAddresses.Settings;
using ValteMex.Orion.Core.Pollers.Node.Results;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Core.SharedCredentials;

namespace ValteMex.Orion.Core.Pollers.Node.IPAddresses
{
	public abstract class IPAddressesPollerBase : SnmpPollerBase, IInventory
	{
		#region Properties

		public IPAddressesHelper Helper { get { return _helper; } set { _helper = value; } }

		protected IPAddressesPollerSettings PollerSettings { get; set; }

		protected InventorySettingsBase InventorySettings { get; set; }

		public string ObjectSubType
		{
			get
			{
				if (PollerSettings != null && PollerSettings.ObjectSubType != null)
					return PollerSettings.ObjectSubType;
				else
					return string.Empty;
			}
		}

		public string Caption
		{
			get
			{
				if (PollerSettings != null && PollerSettings.Caption != null)
					return PollerSettings.Caption;
				else
					return string.Empty;
			}
		}

		public string IpAddress
		{
			get
			{
				if (PollerSettings != null && PollerSettings.IpAddress != null)
					return PollerSettings.IpAddress;
				else
					return string.Empty;
			}
        }

		#endregion

		protected override PollerResultBase CreateResultInstance()
		{
			return new IPAddressesResults();
		}

        /// <summary>
        /// Subclasses do the SNMP work here; when reached through DoPoll(PollerSettingsBase),
        /// PollerSettings has already been set.
        /// </summary>
        protected abstract PollerResultBase DoPoll();

		protected virtual InventoryPollerResult DoInventory()
		{
			try
			{
				// Inventory reuses the poll itself: null settings go through the same validation
				// path as a real poll. Only a Success outcome counts as support, and any other
				// outcome, such as Unreachable, yields NotSupported.
				var pollResult = DoPoll(null);
				bool isSupported = pollResult.Outcome == ResultState.Success;
				return isSupported ? InventoryPollerResult.SupportedResult : InventoryPollerResult.NotSupportedResult;
			}
			catch (SnmpResponseException snmpException)
			{
				// none supported OID -> inventory will finish normally with not supported result
				if (snmpException.ErrorNumber == 31002)
				{
					// Error 31002 becomes a normal not-supported answer; every other SNMP error is
					// rethrown to the caller.
					return InventoryPollerResult.NotSupportedResult;
				}
				throw;
			}           
		}

		/// <summary>
		/// Entry point from IInventory. It validates and stores globals, node settings, SNMP
		/// credentials and inventory settings before probing, so the probe poll runs with them in
		/// place.
		/// </summary>
		public InventoryResultBase DoInventory(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, InventorySettingsBase inventorySettings, Credential credentials)
		{
			Globals = SettingsHelper.ValidateGlobalSettings<SnmpGlobalSettings>(globalSettings);
			Settings = SettingsHelper.ValidateSettings<SnmpSettings>(nodeSettings);
            Credentials = SettingsHelper.ValidateCredentials<SnmpCredentials>(credentials);
			InventorySettings = SettingsHelper.ValidateInventorySettings<InventorySettingsBase>(inventorySettings);

			try
			{
				return DoInventory();
			}
			catch (SnmpResponseException ex)
			{
				// SNMP errors rethrown by the inner DoInventory, meaning any error other than
				// 31002, end here as an unreachable, unsupported result. That result carries the
				// error number and message instead of an exception. Non-SNMP exceptions still
				// propagate.
				return new InventoryPollerResult
				{
					IsSupported = false,
					Outcome = ResultState.Unreachable,
					Error = new ResultError(ex.ErrorNumber, ex.Message)
				};
			}
		}

		protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
		{
			// The settings are stored on the instance, so the properties above reflect the most
			// recent poll.
			PollerSettings = SettingsHelper.ValidatePollerSettings<IPAddressesPollerSettings>(pollerSettings);
			return DoPoll();
		}

		/// <summary>
		/// Created once per poller instance; the Helper setter can replace it.
		/// </summary>
		IPAddressesHelper _helper = new IPAddressesHelper();

	}
}
