/*
 * Holds per-interface poller settings, marked both Serializable and as a data contract: the
 * interface index to poll and whether 64-bit counters may be used.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.NPM.Pollers
{
	[Serializable]
	[DataContract(Name = "NPMPollerSetting", Namespace = SettingsHelper.SettingsNamespace)]
	public class NPMPollerSetting : PollerSettingsBase
	{
		[DataMember]
		public int InterfaceIndex { get; set; }

		[DataMember]
		public bool Allow64BitCounters { get; set; }

	}
}
