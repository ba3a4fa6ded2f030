/*
 * Serializable data contract that holds two raw unsigned counter readings, processor time and
 * timestamp tick frequency.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Cpu
{
    [Serializable]
    [DataContract(Name = "WinRawCountersResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class WinRawCountersResult
    {
        [DataMember]
        public UInt64 PercentProcessorTime { get; set; }

        [DataMember]
        public UInt64 TimestampTicksFrequency { get; set; }

        public override string ToString()
        {
            // With values 500 and 10000000, this gives
            // "PercentProcessorTime:500,TimestampTicksFrequency:10000000".
            var status = string.Format("PercentProcessorTime:{0},TimestampTicksFrequency:{1}", PercentProcessorTime,
                TimestampTicksFrequency);
            return status;
        }
    }
}
