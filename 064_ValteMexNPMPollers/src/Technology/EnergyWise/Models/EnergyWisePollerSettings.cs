/*
 * Holds the settings for an EnergyWise poll: a dictionary from int to int and a rediscovery flag,
 * serializable both as a data contract and through Serializable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;


namespace ValteMex.NPM.Pollers.Technology.EnergyWise.Models
{
	[Serializable]
	[DataContract(Name = "EnergyWisePollerSettings", Namespace = SettingsHelper.SettingsNamespace)]
	public class EnergyWisePollerSettings : PollerSettingsBase
	{
		/// <summary>
		/// The parameterless constructor supplies an empty dictionary and sets RediscoveryPoll to
		/// true. DataContractSerializer does not run constructors, so after that kind of
		/// deserialization these values come only from the payload.
		/// </summary>
		public EnergyWisePollerSettings(): this(new Dictionary<int, int>(), true)
		{
		}
		public EnergyWisePollerSettings(Dictionary<int, int> interfaces, bool rediscoveryPoll)
		{
			// The caller's dictionary is stored by reference, so later changes the caller makes to
			// it show up here.
			Interfaces = interfaces;
			RediscoveryPoll = rediscoveryPoll;
		}

		[DataMember]
		public Dictionary<int, int> Interfaces { get; set; }

		[DataMember]
		public bool RediscoveryPoll { get; set; }
	}
}
