/*
 * Holds seven host CPU counters as unsigned 64-bit values on top of the shared CPU poller result,
 * and can be carried by binary or data-contract serialization. The constructor sets every counter
 * to zero. ToString adds each counter, with its label, after the base text.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Cpu
{
    /// <summary>
    /// The data-contract name and namespace fix the XML element identity, so changing either breaks
    /// exchange with any reader that expects the current names.
    /// </summary>
    [Serializable]
    [DataContract(Name = "F5HostCountersCpuResult", Namespace="http://schemas.valtemex.com/2008/Orion")]
    public class F5HostCountersCpuResult:CpuPollerResultBase
    {
        [DataMember]
        public ulong SysGlobalHostCpuUser { get; set; }
        [DataMember]
        public ulong SysGlobalHostCpuNice { get; set; }
        [DataMember]
        public ulong SysGlobalHostCpuSystem { get; set; }
        [DataMember]
        public ulong SysGlobalHostCpuIdle { get; set; }
        [DataMember]
        public ulong SysGlobalHostCpuIrq { get; set; }
        [DataMember]
        public ulong SysGlobalHostCpuSoftirq { get; set; }
        [DataMember]
        public ulong SysGlobalHostCpuIowait { get; set; }

        /// <summary>
        /// The zeroes match the default for ulong. DataContractSerializer does not run
        /// constructors, so deserialized instances get their zeroes from field defaults, not from
        /// here.
        /// </summary>
        public F5HostCountersCpuResult()
        {
            SysGlobalHostCpuUser = 0;
            SysGlobalHostCpuNice = 0;
            SysGlobalHostCpuSystem = 0;
            SysGlobalHostCpuIdle = 0;
            SysGlobalHostCpuIrq = 0;
            SysGlobalHostCpuSoftirq = 0;
            SysGlobalHostCpuIowait = 0;
        }

        public override string ToString()
        {
            // Each label sits next to its format index. With base text B and counters
            // 5,0,2,90,0,1,2 the output is
            // "B,User:5,Nice:0,System:2,Idle:90,Irq:0,Softirq:1,Iowait:2".
            return string.Format("{0},User:{1},Nice:{2},System:{3},Idle:{4},Irq:{5},Softirq:{6},Iowait:{7}",
                base.ToString(),
                this.SysGlobalHostCpuUser,
                this.SysGlobalHostCpuNice,
                this.SysGlobalHostCpuSystem,
                this.SysGlobalHostCpuIdle,
                this.SysGlobalHostCpuIrq,
                this.SysGlobalHostCpuSoftirq,
                this.SysGlobalHostCpuIowait);
        }
    }
}
