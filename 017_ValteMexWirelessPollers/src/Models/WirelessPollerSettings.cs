/*
 * Holds the wireless poll options, whether rogues are polled and an RDNS timeout, as data contract
 * members.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Wireless.Pollers.Models
{
	[Serializable]
	[DataContract(Name="WirelessPollerSettings", Namespace="http://schemas.valtemex.com/2008/Wireless")]
	public class WirelessPollerSettings : PollerSettingsBase
	{
		[DataMember]
		public bool PollRogues { get; set; }

		[DataMember]
		public int RDNSTimeout { get; set; }

		/// <summary>
		/// Defaults to polling rogues with an RDNSTimeout of 0.
		/// </summary>
		public WirelessPollerSettings()
			: this(true, 0)
		{
		}

		public WirelessPollerSettings(bool pollRogues, int rdnsTimeout)
		{
			PollRogues = pollRogues;
			RDNSTimeout = rdnsTimeout;
		}
	}
}
