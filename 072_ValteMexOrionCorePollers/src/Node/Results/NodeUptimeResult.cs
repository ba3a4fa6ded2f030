/*
 * Poll result that carries a device's system uptime and the time stamp associated with it, as a
 * serializable data contract.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.Results
{
    [Serializable]
    [DataContract(Name = "NodeUptimeResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class NodeUptimeResult : PollerResultBase
    {
        [DataMember]
        public double SysUptime { get; set; }

        [DataMember]
        public DateTime TimeStamp { get; set; }

        public NodeUptimeResult()
        {
            // A new result reads -1 and DateTime.MinValue, so an unfilled result differs from a
            // real uptime of zero.
            SysUptime = -1; // default value
            TimeStamp = DateTime.MinValue;
        }
    }
}
