using System;
using System.Linq;


namespace ValteMex.Orion.Discovery.Framework
{
    /// <summary>
    /// Contains settings node specific for the discovery process.
    /// </summary>
    public class DiscoveryProcessSettings
    {
        /// <summary>
        /// Hops skipped between discovery monitor and poller.
        /// </summary>
        public int HopCount { get; set; }

        /// <summary>
        /// How many independent threads to create for discovering.
        /// </summary>
        public int MinWorkerProcessCount { get; set; }

        /// <summary>
        /// Maximum amount of worker processes to launch.
        /// </summary>
        /// <remarks>
        /// 	<para>
        /// Please note that this setting is not in any way related
        /// to the number of engine's thread set in the DB.
        /// </para>
        /// </remarks>
        public int MaxWorkerProcessCount { get; set; }

        private TimeSpan maxSingleNodeInventoryTime;

        public TimeSpan MaxSingleNodeInventoryTime
        {
            get { return maxSingleNodeInventoryTime; }
            set { maxSingleNodeInventoryTime = value; }
        }

        private TimeSpan maxSingleNodeDetectionTime;

        public TimeSpan MaxSingleNodeDetectionTime
        {
            get { return maxSingleNodeDetectionTime; }
            set { maxSingleNodeDetectionTime = value; }
        }

        /// <summary>
        /// Maximum number of threads when eveluating nodes in detection phase.
        /// </summary>
        public int MaxThreadsInDetectionPhase { get; set; }

        /// <summary>
        /// Maximum number of threads when eveluating nodes in inventory phase.
        /// </summary>
        public int MaxThreadsInInventoryPhase { get; set; }

        /// <summary>
        /// Flag indicates that old behavior should be used, where a node will not be discovered
        /// if it responds to ICMP request from another address. False your default value. 
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [skip nodes when icmp returned from another address]; otherwise, <c>false</c>.
        /// </value>
        public bool SkipNodesWhenIcmpReturnedFromAnotherAddress { get; set; }

        /// <summary>
        /// Lists every public instance property by reflection, so new properties appear without
        /// changes here.
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;
            var propsToPrint = GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            // Aggregate with no seed throws on an empty sequence, so the length check guards it.
            if (propsToPrint.Length > 0)
                result = propsToPrint.Select(prop => string.Format("{0} = {1}", prop.Name, prop.GetValue(this, null))).Aggregate((a, b) => string.Format("{0}; {1}", a, b));
            // Doubled braces print as literal braces, e.g. "Name { HopCount = 0; ... }".
            return string.Format("{0} {{ {1} }}", GetType().FullName, result);
        }
    }
}
