using System;
using System.Collections.Generic;

namespace ValteMex.VIM.Common
{
    using ValteMex.VIM.Common.EvteToAPI;

    /// <summary>
    /// Performance Counter Instance Collection
    /// </summary>
    [Serializable]
    public class PerfCounterInstanceCollection : List<PerfCounterInstance>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PerfCounterInstanceCollection"/> class.
        /// </summary>
        public PerfCounterInstanceCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PerfCounterInstanceCollection"/> class.
        /// </summary>
        /// <param name="perfCounterInstanceList">
        /// The collection of performance counter instance
        /// </param>
        public PerfCounterInstanceCollection(IEnumerable<PerfCounterInstance> perfCounterInstanceList)
        {
            // A null sequence throws ArgumentNullException from AddRange.
            this.AddRange(perfCounterInstanceList);
        }

        /// <summary>
        /// Each value is cast to PerfCounterInstance, so an element that cannot be converted throws
        /// and the collection stays half filled.
        /// </summary>
        public PerfCounterInstanceCollection(EvteToPerformanceCounterValueCollection evtetoPerformanceCounterValueCollection)
        {
            foreach (EvteToPerformanceCounterValue entityMetricBase in evtetoPerformanceCounterValueCollection)
            {
                this.Add((PerfCounterInstance)entityMetricBase);
            }
        }
    }
}
