using System;
using System.Linq;
using System.Xml.Serialization;
using ValteMex.Orion.Pollers.Framework;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Cpu
{
    /// <summary>
    /// Provides a base class for Cpu poller results. Any class can inherit from
    /// this class
    /// </summary>
    [Serializable]
    [DataContract(Name = "CpuPollerResultBase", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	[KnownType(typeof(MultiCoreCpuLoadResult))]
	[KnownType(typeof(RawCountersCpuResult))]
	public class CpuPollerResultBase : PollerResultBase
    { }
}
