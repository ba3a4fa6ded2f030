using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Memory
{
    /// <summary>
    /// Basic result data for memory poller
    /// </summary>
	[DataContract(Name = "ComputedMemoryResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	[Serializable]
	public class ComputedMemoryResult : BasicMemoryResult
	{
        /// <summary>
        /// Gets or sets the memory utilization.
        /// </summary>
        /// <value>
        /// The memory utilization.
        /// </value>
		[DataMember]
		public double MemoryUtilization { get; set; }
	}
}
