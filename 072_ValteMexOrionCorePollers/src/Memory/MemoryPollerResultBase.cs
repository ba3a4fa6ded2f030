using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Memory
{
    /// <summary>
    /// Data storage class, result of memory Poller implementation is of this type
    /// </summary>
    [DataContract(Name = "MemoryPollerResultBase", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	[KnownType(typeof(BasicMemoryResult))]
	[KnownType(typeof(CiscoMemoryResult))]
	[KnownType(typeof(ComputedMemoryResult))]
	[Serializable]
    public class MemoryPollerResultBase : PollerResultBase
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="MemoryPollerResultBase"/> class.
		/// </summary>
        public MemoryPollerResultBase() : base()
		{
        }
	}
}
