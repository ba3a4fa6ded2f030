/*
 * Data contract for a finished scheduled job's state, result, output bytes, error and flags, with
 * XML conversion through ContractSerializer in both directions.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Common;


namespace ValteMex.VIM.Common.Models
{
	[DataContract(Name = "VimFinishedJobInfo", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
	[Serializable]
	public class VimFinishedJobInfo
	{
		[DataMember]
		public string State { get; set; }

		[DataMember]
		public Guid ScheduledJobId { get; set; }

		[DataMember]
		public DateTime LastExecution { get; set; }

		/// <summary>
		/// ResultState and ResultContent are plain integers with no mapping in this class.
		/// </summary>
		[DataMember]
		public int ResultState { get; set; }

		[DataMember]
		public byte[] Output { get; set; }

		[DataMember]
		public string Error { get; set; }

		[DataMember]
		public string Progress { get; set; }

		[DataMember]
		public int ResultContent { get; set; }

		[DataMember]
		public bool IsReadOnly { get; set; }

		[DataMember]
		public bool IsComplete { get; set; }

		[DataMember]
		public bool WasFailed { get; set; }

		/// <summary>
		/// FromXmlString reads the same contract type back from such a string.
		/// </summary>
		public string ToXmlString()
		{
			return ContractSerializer.ToXmlString(this);
		}

		public static VimFinishedJobInfo FromXmlString(string xml)
		{
			return ContractSerializer.FromXmlString<VimFinishedJobInfo>(xml);
		}

	}
}
