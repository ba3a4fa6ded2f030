/*
 * Exposes a device's EnergyWise data as typed properties over a string-keyed property store
 * inherited from EWModelBase. Each getter reads under a key from the nested Property class, and
 * each setter writes under the same key. Getters for value types pass a default: 0 for counts and
 * importance, 0d for energy figures, and true for Enable. DefinedProperties lists the keys the
 * model declares.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValteMex.Orion.Pollers.Framework.Models;

namespace ValteMex.NPM.Pollers.Technology.EnergyWise.Models
{
	[Serializable]
	public class EWDevice : EWModelBase
	{
		/// <summary>
		/// Property names and stored keys differ; here the value is stored under
		/// "EnergyWiseIOSVersion". Changing a Property constant therefore changes which stored
		/// value is read and written.
		/// </summary>
		public string Version
		{
			get { return GetPropertyValue<string>(Property.Version); }
			set { SetPropertyValue(Property.Version, value); }
		}

		// 1 - low 10 - critical
		public int MaximumImportance
		{
			// The default of 0 falls outside the 1 to 10 scale noted above.
			get { return GetPropertyValue(Property.MaximumImportance, 0); }
			set { SetPropertyValue(Property.MaximumImportance, value); }
		}

		// A name of the entity which has a maximal importance
		public string MaximumImportanceID
		{
			get { return GetPropertyValue<string>(Property.MaximumImportanceID); }
			set { SetPropertyValue(Property.MaximumImportanceID, value); }
		}

		public string DeviceID
		{
			get { return GetPropertyValue<string>(Property.DeviceID); }
			set { SetPropertyValue(Property.DeviceID, value); }
		}

		public string DomainName
		{
			get { return GetPropertyValue<string>(Property.DomainName); }
			set { SetPropertyValue(Property.DomainName, value); }
		}

		public bool Enable
		{
			// Unlike the other flags and counts, Enable defaults to true.
			get { return GetPropertyValue(Property.Enable, true); }
			set { SetPropertyValue(Property.Enable, value); }
		}

		public int NeighborCount
		{
			get { return GetPropertyValue(Property.NeighborCount, 0); }
			set { SetPropertyValue(Property.NeighborCount, value); }
		}

		/// <summary>
		/// 0 or NULL value = does not support Energywise
		/// </summary>
		public double EnergyUsageWatts
		{
			// Because the default is 0d, a missing value reads the same as the unsupported case
			// described above.
			get { return GetPropertyValue(Property.EnergyUsageWatts, 0d); }
			set { SetPropertyValue(Property.EnergyUsageWatts, value); }
		}

		public double EnergySaving
		{
			get { return GetPropertyValue(Property.EnergySaving, 0d); }
			set { SetPropertyValue(Property.EnergySaving, value); }
		}

		public double MaximumEnergyUsageWatts
		{
			get { return GetPropertyValue(Property.MaximumEnergyUsageWatts, 0d); }
			set { SetPropertyValue(Property.MaximumEnergyUsageWatts, value); }
		}

		/// <summary>
		/// Yields the ten keys used by the typed accessors, plus "Available", which has no constant
		/// or accessor in this class.
		/// </summary>
		protected override IEnumerable<string> DefinedProperties
		{
			get
			{
				yield return "Available";
				yield return Property.DeviceID;
				yield return Property.NeighborCount;
				yield return Property.DomainName;
				yield return Property.Enable;
				yield return Property.Version;
				yield return Property.MaximumImportance;
				yield return Property.MaximumImportanceID;
				yield return Property.EnergyUsageWatts;
				yield return Property.EnergySaving;
				yield return Property.MaximumEnergyUsageWatts;
			}
		}

		/// <summary>
		/// Lists the stored key names. The three energy figures share the "Device_" prefix.
		/// </summary>
		public static class Property
		{
			public const string DeviceID = "EnergyWiseID";
			public const string NeighborCount = "NumberOfNeighbors";
			public const string DomainName = "DomainName";
			public const string Enable = "IsEWEnabled";
			public const string Version = "EnergyWiseIOSVersion";
			public const string MaximumImportance = "MaximumImportance";
			public const string MaximumImportanceID = "MaximumImportanceEntityName";
			public const string EnergyUsageWatts = "Device_CurrentEnergyUsageWatts";
			public const string EnergySaving = "Device_CurrentEnergySaving";
			public const string MaximumEnergyUsageWatts = "Device_MaximumEnergyUsageWatts";
		}
	}
}
