/*
 * Holds three unsigned cycle counters as serializable data members of a CPU poller result, and
 * appends them, each with its label, to the base result's text in ToString.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Cpu
{
    /// <summary>
    /// Class responsible for returning Cpu load based on f5 tmm counters
    /// </summary>
    [Serializable]
	[DataContract(Name = "F5TmmCountersCpuResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	public class F5TmmCountersCpuResult : CpuPollerResultBase
    {
        /// <summary>
        /// All three counters start at zero, so a result that was never filled in reports zero
        /// cycles for each one.
        /// </summary>
        public F5TmmCountersCpuResult()
			: base()
        {
            this.TmTotalCycles = 0;
            this.TmIdleCycles = 0;
            this.TmSleepCycles = 0;
        }

        [DataMember]
        public ulong TmTotalCycles { get; set; }

        [DataMember]
        public ulong TmIdleCycles { get; set; }

        [DataMember]
        public ulong TmSleepCycles { get; set; }

        /// <summary>
        /// Builds the base text followed by comma-separated name:value pairs. For example, counters
        /// 100, 60 and 5 give "&lt;base&gt;,TmTotalCycles:100,TmIdleCycles:60,TmSleepCycles:5".
        /// </summary>
        public override string ToString()
        {
            string ret = string.Format("{0},TmTotalCycles:{1},TmIdleCycles:{2},TmSleepCycles:{3}",
                base.ToString(),
                this.TmTotalCycles,
                this.TmIdleCycles,
                this.TmSleepCycles);

            return ret;
        }
    }
}
