/*
 * Detects which technology pollers a device supports. It validates the settings as
 * TechnologySnmpInventorySettings, then runs DetectSupportedPollers over one EnergyWise detector
 * and then over three Fibre Channel detectors. The supported poller types from both groups are
 * joined into one result marked Done.
 */
using System;
using System.Collections.Generic;
using ValteMex.Logging;
using ValteMex.NPM.Pollers.Technology.EnergyWise;
using ValteMex.NPM.Pollers.Technology.FibreChannel;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.NPM.Pollers.Technology
{
	public class TechnologySnmpInventory : SnmpInventoryBase
	{
		/// <summary>
		/// These detector lists are instance fields and internal, so code elsewhere in the assembly
		/// can read or replace them before the inventory runs.
		/// </summary>
		internal List<TechnologySnmpPollerBase> DetectEnergyWisePollers = new List<TechnologySnmpPollerBase>
		{
			new CiscoEnergyWisePoller(),
		};

		internal List<TechnologySnmpPollerBase> DetectFibreChannelPollers = new List<TechnologySnmpPollerBase>
		{
			new FibreChannelCiscoMDSPoller(),
			new FibreChannelAlliancePoller(),
			new FibreChannelManagementPoller(),
		};

		protected override InventoryResultBase CreateResultInstance()
		{
			return new InventoryPollersResult();
		}

		protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
		{
			var settings = inventorySettings.ValidateInventorySettings<TechnologySnmpInventorySettings>();

			log.InfoFormat("Starting NPM Technology Inventory for {0} ({1}, \"{2}\", \"{3}\")",
				Settings.TargetIP, settings.SysObjectID, settings.SysName, settings.SysDescription);

			var result = new InventoryPollersResult
			{
				Outcome = ResultState.Done
			};

			// EnergyWise poller types come first in the result, followed by the Fibre Channel
			// ones.
			result.PollerTypes.AddRange(DetectSupportedPollers(DetectEnergyWisePollers, settings, false).PollerTypes);
			result.PollerTypes.AddRange(DetectSupportedPollers(DetectFibreChannelPollers, settings, false).PollerTypes);

			// Checking IsInfoEnabled avoids building the joined string when info logging is off.
			if (log.IsInfoEnabled)
			{
				log.InfoFormat("NPM Technology Inventory for {0} finished. {1} technologies found : {2}",
					Settings.TargetIP, result.PollerTypes.Count, string.Join(", ", result.PollerTypes.ToArray()));
			}

			return result;
		}
	}
}
