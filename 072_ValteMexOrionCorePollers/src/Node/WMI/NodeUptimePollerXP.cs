/*
 * Polls a Windows node's uptime over WMI by selecting SystemUpTime from
 * Win32_PerfFormattedData_PerfOS_System. It reports inventory support for Windows XP and later.
 * The protected constructor lets a subclass reuse the same poll under its own poller type.
 */
using System;
using System.Management;
using ValteMex.Net.WMI;
using ValteMex.Orion.Core.Pollers.Node.Results;
using System.Data;
using ValteMex.Orion.Common;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.WMI
{
	public class NodeUptimePollerXP : NodePollerBase
	{
		public static readonly string PollerType = "N.Uptime.WMI.XP";

		public NodeUptimePollerXP()
			: base(PollerType, typeof(NodeUptimeResult).Name)
		{ }

		protected NodeUptimePollerXP( string pollerType )
			: base( pollerType, typeof(NodeUptimeResult).Name )
		{ }

		protected override PollerResultBase CreateResultInstance()
		{
			return new NodeUptimeResult();
		}

		protected override PollerResultBase DoPoll( PollerSettingsBase pollerSettings )
		{
			var pollResult = (NodeUptimeResult) CreateResultInstance();
			var selectQuery = WmiQueryBuilder.GetSelectQuery( "Win32_PerfFormattedData_PerfOS_System", new string[] { "SystemUpTime" } );

			var wmiRequest = CreateWmiRequest( selectQuery );
			// Both using blocks dispose the reader and then the connection on either return path.
			using (WmiConnection wmiConnection = Manager.OpenConnection(wmiRequest))
			{
				using ( IDataReader allocationReaderCTR = Manager.Query( wmiRequest, wmiConnection ) )
				{
					// Only the first row is read. No row, or a null SystemUpTime, yields a Failed
					// result with TimeStamp and SysUptime left unset.
					if ( allocationReaderCTR.Read( ) &&
						allocationReaderCTR[ "SystemUpTime" ] != null )
					{
						pollResult.TimeStamp = DateTime.UtcNow;
						pollResult.SysUptime = allocationReaderCTR.ReadValue<ulong>( "SystemUpTime" );

						pollResult.Outcome = ResultState.Success;
						return pollResult;
					}
					else
					{
						NodeUptimePollerXP.log.DebugFormat( "NodeUptimePollerBase.DoPoll() Ignoring null results." );
						pollResult.Outcome = ResultState.Failed;
						return pollResult;
					}
				}
			}
		}

		protected override InventoryResultBase DoInventory( InventorySettingsBase inventorySettings )
		{
			var settings = SettingsHelper.ValidateInventorySettings<WmiInventorySettings>( inventorySettings );

			// XP in ype attribute name
			bool isSupported = OSVersionHelper.IsWindowsXPOrAbove( settings.WindowsVersion);

			// Outcome is Success even when the version check fails; IsSupported alone carries the
			// answer.
			return new InventoryPollerResult
			{
				IsSupported = isSupported,
				Outcome = ResultState.Success
			};
		}
	}
}
