using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Memory
{
    /// <summary>
    /// Basic result data for memory poller
    /// </summary>
	[DataContract(Name = "BasicMemoryResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	[Serializable]
	public class BasicMemoryResult : MemoryPollerResultBase
	{
        /// <summary>
        /// Gets or sets the total memory in bytes.
        /// </summary>
        /// <value>
        /// The total memory in bytes.
        /// </value>
		[DataMember]
		public double TotalMemory { get; set; }

		/// <summary>
		/// A computed value for how much memory is being used is still needed
		/// in the job classes. We are phasing them out. See PollTypeJobResult
		/// </summary>
		/// <value></value>
		[DataMember]
		public double UsedMemory { get; set; }

		/// <summary>
		/// Creates a default instance of <see cref="BasicMemoryResult"/>
		/// </summary>
		public BasicMemoryResult() : base()
		{
			// A value of -2 marks a result whose memory was never filled in, and it stays distinct
			// from a genuine zero.
			TotalMemory = -2;
			UsedMemory = -2;
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this <see cref="BasicMemoryResult"/>
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this <see cref="BasicMemoryResult"/>
		/// </returns>
		public override string ToString()
		{
			// Only the two memory fields appear here; the base result's text is not included.
			return String.Format("TotalMemory:{0},UsedMemory:{1}", this.TotalMemory, this.UsedMemory);
		}
	}
}
