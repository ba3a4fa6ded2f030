/*
 * Reads per-processor raw CPU time counters over WMI and reports whether a node can be polled this
 * way. DoPoll queries every non-total processor instance, copies each row's counters into its own
 * entry of a multi-CPU result, and marks the result successful. DoInventory only checks the node's
 * Windows version.
 */
using System;
using System.ComponentModel;
using System.Management;

using ValteMex.Net.WMI;
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Logging;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;
using ValteMex.Orion.Common;


namespace ValteMex.Orion.Core.Pollers.Cpu.WMI
{
	[DesignerCategory("Code")]
	public class WmiRawCounterCpuPoller : CpuPollerBase
	{
		public const string PollerType = "N.Cpu.WMI.WindowsRaw";

		public WmiRawCounterCpuPoller() : base(PollerType, typeof(MultiCpuWinRawCountersResult).Name)
		{
		}

		protected override PollerResultBase CreateResultInstance()
		{
			return new MultiCpuWinRawCountersResult();
		}

		protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
		{
			MultiCpuWinRawCountersResult result = new MultiCpuWinRawCountersResult();

			SelectQuery query = WmiQueryBuilder.GetSelectQuery("Win32_PerfRawData_PerfOS_Processor", "PercentProcessorTime", "TimeStamp_Sys100NS"); 
			// Drops any instance whose name contains Total, so the aggregate row is not added
			// alongside the individual processors.
			WmiQueryBuilder.AddCondition(query, "NOT NAME LIKE \"%Total%\"");

			WmiRequest req = CreateWmiRequest(query);

			using (var reader = Manager.Query(req))
			{
				while (reader.Read())
				{
					WinRawCountersResult info = new WinRawCountersResult();

					info.PercentProcessorTime = reader.ReadValue<UInt64>("PercentProcessorTime");
					// The 100-nanosecond system timestamp is stored in TimestampTicksFrequency.
					// Raw counters are cumulative, so a load figure needs these values compared
					// across polls.
					info.TimestampTicksFrequency = reader.ReadValue<UInt64>("TimeStamp_Sys100NS");

					result.CpuLoad.Add(info);
				}
			}

			result.Outcome = ResultState.Success;
			return result;
		}


		protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
		{
			WmiInventorySettings settings = SettingsHelper.ValidateInventorySettings<WmiInventorySettings>(inventorySettings);

			bool isSupported = OSVersionHelper.IsWindowsXPOrAbove(settings.WindowsVersion);

			return new InventoryPollerResult
			{
				IsSupported = isSupported,
				Outcome = ResultState.Success
			};
		}
	}
}
