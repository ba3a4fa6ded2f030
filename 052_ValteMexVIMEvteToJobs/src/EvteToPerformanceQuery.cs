/*
 * Parses a dotted counter identifier into the group key, name key, rollup type and instance scope
 * used to request server performance counters. ID and Unit stay unset until the poller finds a
 * matching server counter, and equality rests on the three-part Name alone.
 */
using System;

namespace ValteMex.VIM.EvteTo.Jobs
{
    public class EvteToPerformanceQuery
    {
        public EvteToPerformanceQuery(string nameWithSuffix)
        {
            // Exactly four parts are required: "cpu.usage.average.all" gives Name
            // "cpu.usage.average", GroupKey "cpu", NameKey "usage", rollup average and
            // AllInstances true. A rollup name that is not an enum member makes Enum.Parse throw.
            string[] withoutSuffix = nameWithSuffix.Split('.');
            if (withoutSuffix.Length != 4)
            {
                throw new ArgumentException("Invalid EvteTo performance identifier.");
            }
            Name = string.Format("{0}.{1}.{2}", withoutSuffix[0], withoutSuffix[1], withoutSuffix[2]);
            GroupKey = withoutSuffix[0];
            NameKey = withoutSuffix[1];
            RollupType = (VimApi.PerfSummaryType)Enum.Parse(typeof(VimApi.PerfSummaryType), withoutSuffix[2]);
            AllInstances = withoutSuffix[3].Equals("all", StringComparison.InvariantCultureIgnoreCase);
        }

        public int ID { get; set; }
        public string Name { get; set; }
        public string GroupKey { get; set; }
        public string NameKey { get; set; }
        public VimApi.PerfSummaryType RollupType { get; set; }
        public string Unit { get; set; }

        public bool AllInstances { get; set; }

        /// <summary>
        /// Two queries that differ only in their instance suffix compare equal, because only Name
        /// is compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            var qObj = obj as EvteToPerformanceQuery;
            return qObj != null && this.Name == qObj.Name;
        }

        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("[EvteToPerformanceQuery] ID: {0}, Name: {1}, GroupKey: {2}, NameKey: {3}, RollupType: {4}, Unit: {5}", ID, Name, GroupKey, NameKey, RollupType, Unit);
        }
    }
}
