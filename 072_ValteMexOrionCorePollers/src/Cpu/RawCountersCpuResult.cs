using System;

using System.Runtime.Serialization;

using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Cpu
{
    /// <summary>
    /// CPU result containing the raw counters required for CPU calculation
    /// </summary>
    [Serializable]
    [DataContract(Name = "RawCountersCpuResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class RawCountersCpuResult : CpuPollerResultBase
    {
        /// <summary>
        /// The DataMember attribute sits above the XML doc comment, so these summaries are not
        /// attached to the properties for tooling.
        /// </summary>
        [DataMember]
        /// <summary>
        /// Raw value of the idle time
        /// </summary>
        public double CpuRawIdle { get; set; }

        /// <summary>
        /// The member name keeps the spelling "Interupt". It is part of the data contract, so
        /// renaming it breaks serialization compatibility.
        /// </summary>
        [DataMember]
        /// <summary>
        /// Raw value of the interupt time
        /// </summary>
        public double CpuRawInterupt { get; set; }

        [DataMember]
        /// <summary>
        /// Raw value of the user time
        /// </summary>
        public double CpuRawUser { get; set; }

        [DataMember]
        /// <summary>
        /// Raw value of the system time
        /// </summary>
        public double CpuRawSystem { get; set; }

        [DataMember]
        /// <summary>
        /// Raw value of the kernel time
        /// </summary>
        public double CpuRawKernel { get; set; }

        [DataMember]
        /// <summary>
        /// Raw value of the wait time
        /// </summary>
        public double CpuRawWait { get; set; }

        [DataMember]
        /// <summary>
        /// Raw value of the nice time
        /// </summary>
        public double CpuRawNice { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public RawCountersCpuResult()
            : base()
        {
            // The counters start at zero, so any that the poller does not set serialize as 0
            // rather than as missing.
            this.CpuRawIdle = 0;
            this.CpuRawInterupt = 0;
            this.CpuRawUser = 0;
            this.CpuRawSystem = 0;
            this.CpuRawKernel = 0;
            this.CpuRawWait = 0;
            this.CpuRawNice = 0;
        }

        /// <summary>
        /// return string with all members for logging purposes
        /// </summary>
        public override string ToString()
        {
            string baseString = base.ToString();

            // The output is a comma-separated list of Name:value pairs after the base text, used
            // for logging. The numbers are formatted with the current culture.
            string result =
                string.Format("{0}," +
                                 "CpuRawIdle:{1}," +
                                 "CpuRawInterupt:{2}," +
                                 "CpuRawUser:{3}," +
                                 "CpuRawSystem:{4}," +
                                 "CpuRawKernel:{5}," +
                                 "CpuRawWait:{6}," +
                                 "CpuRawNice:{7}",
                                 baseString,
                                 this.CpuRawIdle,
                                 this.CpuRawInterupt,
                                 this.CpuRawUser,
                                 this.CpuRawSystem,
                                 this.CpuRawKernel,
                                 this.CpuRawWait,
                                 this.CpuRawNice);

            return result;
        }
    }
}
