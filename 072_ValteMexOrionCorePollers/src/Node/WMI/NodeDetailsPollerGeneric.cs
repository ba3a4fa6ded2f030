/*
 * Maps WMI operating-system and computer-system columns onto a WinNodeDetailsResult through
 * name-keyed actions, and reports node support during inventory. The base class runs these
 * actions. Some actions read values that earlier actions set: BuildType reads Version, and
 * Description reads OSVersion. Those earlier actions must run first on the same result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValteMex.Net.WMI;
using ValteMex.Orion.Common;
using ValteMex.Orion.Core.Pollers.Node.Results;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.WMI
{
	/// <summary>
	/// Poller designed to assemble node details according to collected WMI data from several queries.
	/// </summary>
	public class NodeDetailsPollerGeneric : NodeDetailsPollerBase
	{
		public new static readonly string PollerType = "N.Details.WMI.Generic";

		public NodeDetailsPollerGeneric() : base(PollerType) { }

		protected override Dictionary<string, Action<WinNodeDetailsResult, IDataReader>> DictActAddOperatingSystem()
		{
			return new Dictionary<string, Action<WinNodeDetailsResult, IDataReader>>
			{
				{"Manufacturer", (result, reader) => { result.Vendor = WmiReaderHelper.ReadValue<string>(reader, "Manufacturer"); }},
				{"Caption", (result, reader) => { result.MachineType = WmiReaderHelper.ReadValue<string>(reader, "Caption"); }},
				{"CSName", (result, reader) => { result.SysName = WmiReaderHelper.ReadValue<string>(reader, "CSName"); }},
				{"Version", (result, reader) => { result.Version = new Version(WmiReaderHelper.ReadValue<string>(reader, "Version")); }},
				{"BuildType", (result, reader) => { result.OSVersion = string.Format("{0}.{1} (Build {2} {3})", result.Version.Major, result.Version.Minor, result.Version.Build, WmiReaderHelper.ReadValue<string>(reader, "BuildType")); }}
			};
		}

		protected override Dictionary<string, Action<WinNodeDetailsResult, IDataReader>> DictActAddComputerSystem()
		{
			return new Dictionary<string, Action<WinNodeDetailsResult, IDataReader>>
			{
				{"Description", (result, reader) => { result.Description += " " + WmiReaderHelper.ReadValue<string>(reader, "Description") + " - Software: Windows Version " + result.OSVersion; }},
				{"Domain", (result, reader) => { result.Domain = WmiReaderHelper.ReadValue<string>(reader, "Domain"); }}
			};
		}

		protected override Dictionary<string, Action<WinNodeDetailsResult, IDataReader>> DictActAddNtDomain()
		{
			return null;
		}

		/// <summary>
		/// Marks the node as supported only for Windows 2000 or later, but the outcome is Success
		/// in every case.
		/// </summary>
		protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
		{
			var settings = SettingsHelper.ValidateInventorySettings<WmiInventorySettings>(inventorySettings);
			var isSupported = OSVersionHelper.IsWindows2000OrAbove(settings.WindowsVersion);
			var result = new InventoryPollerResult {IsSupported = isSupported, Outcome = ResultState.Success};

			return result;
		}
	}
}
