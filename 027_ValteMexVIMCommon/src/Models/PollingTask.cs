/*
 * Holds one polling task's schedule, timeouts and last result for a node, with optional host,
 * vCenter and job IDs, serialized as a data contract.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ValteMex.VIM.Common.Enums;

namespace ValteMex.VIM.Common.Models
{
	[Serializable]
	[DataContract(Name = "PollingTask", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
	public class PollingTask
	{
		[DataMember]
		public int NodeID { get; set; }

		[DataMember]
		public int PollingTaskTypeID { get; set; }

		[DataMember]
		public Guid? PollingJobID { get; set; }

		[DataMember]
		public int? HostID { get; set; }

		[DataMember]
		public int? VCenterID { get; set; }

		[DataMember]
		public int PollingIntervalSec { get; set; }

		/// <summary>
		/// TimeSpan view over PollingIntervalSec. Only the seconds field is a DataMember, and
		/// XmlIgnore keeps XmlSerializer from writing this duplicate.
		/// </summary>
		[XmlIgnore]
		public TimeSpan PollingInterval
		{
			get { return TimeSpan.FromSeconds(PollingIntervalSec); }
			// The int cast drops fractional seconds, so TimeSpan.FromSeconds(90.7) stores 90 and
			// reads back as 90 seconds.
			set { PollingIntervalSec = (int)value.TotalSeconds; }
		}

		[DataMember]
		public int JobTimeoutSec { get; set; }

		[XmlIgnore]
		public TimeSpan JobTimeout
		{
			// Same truncating seconds conversion as PollingInterval.
			get { return TimeSpan.FromSeconds(JobTimeoutSec); }
			set { JobTimeoutSec = (int)value.TotalSeconds; }
		}

		[DataMember]
		public int APITimeoutSec { get; set; }

		[XmlIgnore]
		public TimeSpan APITimeout
		{
			// Same truncating seconds conversion as PollingInterval.
			get { return TimeSpan.FromSeconds(APITimeoutSec); }
			set { APITimeoutSec = (int)value.TotalSeconds; }
		}

		[DataMember]
		public DateTime? LastPoll { get; set; }

		[DataMember]
		public PollStatus? LastPollStatus { get; set; }

		[DataMember]
		public string LastPollStatusMessage { get; set; }
	}
}
