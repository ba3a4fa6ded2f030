/*
 * Pairs a counter instance name with its min, max and average statistics.
 */
using System;

namespace ValteMex.VIM.Common
{
    [Serializable]
    public class PerfCounterInstance
    {
        public string InstanceName { get; set; }
        public MinMaxAvgValue Value { get; set; }
    }
}
