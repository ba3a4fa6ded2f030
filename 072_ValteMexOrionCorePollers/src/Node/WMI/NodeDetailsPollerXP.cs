/*
 * Supplies the WMI-to-result mappings for node details on Windows XP and later. Each of three
 * overrides returns a dictionary from a WMI property name to an action, and each action reads that
 * property from an IDataReader and writes it into a WinNodeDetailsResult. Some actions read fields
 * that other actions set: OSVersion is built from Version, and Description is built from
 * OSVersion. Results are only complete when the operating-system mappings run, in entry order,
 * before the computer-system ones. Inventory decides support from the node's Windows version.
 */
using System.Collections.Generic;
using System.Data;
using System.Management;
using ValteMex.Logging;
using ValteMex.Net.WMI;
using ValteMex.Orion.Common;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Core.Pollers.Node.Results;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.WMI
{
	public class NodeDetailsPollerXP : NodeDetailsPollerBase
	{
		public static readonly string PollerType = "N.Details.WMI.XP";

		public NodeDetailsPollerXP()
			: base(PollerType)
		{ }

		#region MethodOverrides

		protected override Dictionary <string, System.Action <WinNodeDetailsResult, IDataReader>> DictActAddOperatingSystem()
		{
			// The BuildType action formats OSVersion from result.Version, so the Version entry
			// must already have run on the same result. For example, Version "6.1.7601" and
			// BuildType "Free" give "6.1 (Build 7601 Free)". new System.Version throws on a null
			// or malformed string.
			var dictOsQueryMappings = new Dictionary <string, System.Action <WinNodeDetailsResult, IDataReader>>
										{
											{ "Manufacturer", (result, reader) => result.Vendor = reader.ReadValue <string>( "Manufacturer" ) },
											{ "Caption", (result, reader) => result.MachineType = reader.ReadValue <string>( "Caption" ) },
											{ "CSName", (result, reader) => result.SysName = reader.ReadValue <string>( "CSName" ) },
											{ "Version", (result, reader) => result.Version = new System.Version(reader.ReadValue<string>("Version"))},
											{ "BuildType", (result, reader) => result.OSVersion = string.Format("{0}.{1} (Build {2} {3})", result.Version.Major, result.Version.Minor, result.Version.Build, reader.ReadValue<string>("BuildType"))}
										};
			return dictOsQueryMappings;
		}

		protected override Dictionary<string, System.Action<WinNodeDetailsResult, IDataReader>> DictActAddNtDomain()
		{
			var dictNtDomainQueryMappings = new Dictionary<string, System.Action<WinNodeDetailsResult, IDataReader>>
											{
												{ "ClientSiteName", (result, reader) => result.Location = reader.ReadValue<string>( "ClientSiteName" )}
											};
			return dictNtDomainQueryMappings;
		}

		protected override Dictionary <string, System.Action <WinNodeDetailsResult, IDataReader>> DictActAddComputerSystem()
		{
			// Description is appended to, not assigned. A null Description becomes " X - Software:
			// Windows Version " followed by OSVersion, with a leading space. An unset OSVersion
			// leaves the version text empty.
			var dictCompSysQueryMappings = new Dictionary <string, System.Action <WinNodeDetailsResult, IDataReader>>
											{
												{ "Description", (result, reader) => result.Description += (" " + reader.ReadValue<string>("Description") + " - Software: Windows Version " + result.OSVersion + "")},
												{ "Domain", (result, reader) => result.Domain = reader.ReadValue<string>( "Domain" )}
											};
			return dictCompSysQueryMappings;
		}

		protected override InventoryResultBase DoInventory( InventorySettingsBase inventorySettings )
		{
			var settings = SettingsHelper.ValidateInventorySettings<WmiInventorySettings>( inventorySettings );

			// XP in ype attribute name
			bool isSupported = OSVersionHelper.IsWindowsXPOrAbove( settings.WindowsVersion );

			// Outcome is Success whether or not the version check passes; only IsSupported carries
			// the answer.
			return new InventoryPollerResult
			{
				IsSupported = isSupported,
				Outcome = ResultState.Success
			};
		}

		#endregion
	}
}
