using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Memory
{
	/// <summary>
	/// Memory of a device of the Gen pollers, with the buffer failure counters when the device gives them.
	/// </summary>
	[DataContract(Name = "CiscoMemoryResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	[Serializable]
	public class CiscoMemoryResult : BasicMemoryResult
	{
		[DataMember]
		public CiscoBufferResult Buffers { get; set; }

		public override string ToString()
		{
			return base.ToString() + (Buffers != null ? "," + Buffers : string.Empty);
		}
	}
}
