/*
 * Plain data holders for jobs: a class name with its property names and performance queries, and a
 * job's configuration paired with a credential.
 */
using System.Collections.Generic;
using System.Linq;

namespace ValteMex.VIM.EvteTo.Jobs
{
    public class EvteToClassQuery
    {
        public EvteToClassQuery(string className, IEnumerable<string> properties, IEnumerable<EvteToPerformanceQuery> perfQueries)
        {
            ClassName = className;
            // ToList reads each sequence once into a new list, so null arguments throw and later
            // changes to the caller's sequences don't show here.
            Properties = properties.ToList();
            PerformanceQueries = perfQueries.ToList();
        }

        public string ClassName { get; set; }
        public List<string> Properties { get; set; }
        public List<EvteToPerformanceQuery> PerformanceQueries { get; set; }
    }

    public class EvteToJobDescription
    {
        public EvteToJobDetailConfiguration Configuration { get; set; }
        public EvteToCredential Credential { get; set; }
    }
}
