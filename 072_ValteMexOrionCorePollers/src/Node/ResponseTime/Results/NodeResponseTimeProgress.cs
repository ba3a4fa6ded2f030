/*
 * Poll result that records which data was polled, when it was observed and a progress counter, all
 * serialized as data members.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Pollers.Node.ResponseTime.Settings;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.ResponseTime.Results
{
	[Serializable]
	[DataContract(Name = "NodeResponseTimeProgress", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	public class NodeResponseTimeProgress : PollerResultBase
	{
		[DataMember]
		public PolledDataFlags PolledData { get; set; }

		[DataMember]
		public DateTime ObservationTime { get; set; }

		[DataMember]
		public long ProgressCounter { get; set; }

		public override string ToString()
		{
			// Appends the three fields to the base class text so log lines show them together.
			return string.Format("{0}, PolledData: {1}, ObservationTime: {2}, ProgressCounter: {3}",
				base.ToString(), PolledData, ObservationTime, ProgressCounter);
		}
	}
}
