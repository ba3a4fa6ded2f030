using System;
using System.Collections;
using System.Collections.Generic;

namespace dradaria.agent.framework
{
    /// <summary>
    /// One task handed to a module: its ids, the module that runs it and its parameters. The
    /// agent keeps the request of a task between runs, so values a module writes into the
    /// parameter table reach its next run.
    /// </summary>
    public partial class DTORequest
    {
        private Hashtable taskParameters = new Hashtable();

        private Dictionary<string, ThresholdParams> thresholdParams = new Dictionary<string, ThresholdParams>();

        public int TaskID { get; set; }

        public int ServiceID { get; set; }

        /// <summary>
        /// When this run of the task was due (UTC).
        /// </summary>
        public DateTime NextUTCScanTime { get; set; }

        public string ImplementationClass { get; private set; }

        public string ModuleFile { get; private set; }

        public Hashtable getTaskParameter()
        {
            return taskParameters;
        }

        public void SetTaskParameters(Hashtable parameters)
        {
            taskParameters = parameters;
        }

        /// <summary>
        /// The scan details the server watches for the task, by name.
        /// </summary>
        public Dictionary<string, ThresholdParams> getThresholdParamList()
        {
            return thresholdParams;
        }

        public void setThresholdParamList(Dictionary<string, ThresholdParams> thresholds)
        {
            thresholdParams = thresholds;
        }

        private bool firstScan = true;

        /// <summary>
        /// Whether the task has not run yet (its module then parses the parameters it keeps for later runs).
        /// </summary>
        public bool isFirstScan()
        {
            return firstScan;
        }

        public void setFirstScan(bool first)
        {
            firstScan = first;
        }

        public void setImplementationClass(string className, string moduleFile)
        {
            ImplementationClass = className;
            ModuleFile = moduleFile;
        }
    }
}
