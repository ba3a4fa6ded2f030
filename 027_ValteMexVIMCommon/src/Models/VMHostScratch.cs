using System;
using System.Runtime.Serialization;

using ValteMex.Orion.Core.Common.Models;

namespace ValteMex.VIM.Common.Models
{
	/// <summary>
	/// Represents a Virtual Machine Host scratch value.
	/// </summary>
	[Serializable]
	[DataContract(Name = "VMHostScratch", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
	public class VMHostScratch : IGetIdentifier<int>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="VMHostScratch"/> class.
		/// </summary>
		public VMHostScratch() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="VMHostScratch"/> class.
		/// </summary>
		/// <param name="hostId">The host ID</param>
		/// <param name="sampleTime">The sample time</param>
		public VMHostScratch(int hostId, DateTime sampleTime)
		{
			HostID = hostId;
			SampleTime = sampleTime;
		}

		/// <summary>
		/// Gets or sets the host ID.
		/// </summary>
		/// <value>The host ID.</value>
		[DataMember]
		public int HostID { get; set; }

		/// <summary>
		/// Gets or sets the sample time.
		/// </summary>
		/// <value>The sample time.</value>
		[DataMember]
		public DateTime SampleTime { get; set; }

		/// <summary>
		/// Gets or sets the inbound incoming.
		/// </summary>
		/// <value>The inbound incoming.</value>
		[DataMember]
		public float? IfinOctetsTotal { get; set; }

		/// <summary>
		/// Gets or sets the outbound outgoing.
		/// </summary>
		/// <value>The outbound outgoing.</value>
		[DataMember]
		public float? IfoutOctetsTotal { get; set; }

		/// <summary>
		/// Implementation of the IGetIdentifier interface, a direct
		/// property alias to the HostID property.
		/// </summary>
		/// <value>The identifier.</value>
		public int ID
		{
			get { return this.HostID; }
		}
	}
}
