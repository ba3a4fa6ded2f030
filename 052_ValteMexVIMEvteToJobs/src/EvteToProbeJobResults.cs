/*
 * Holds probe output: the nodes that answered and the nodes that failed. Both lists are created
 * empty, so callers can add to them without null checks.
 */
using System.Collections.Generic;

namespace ValteMex.VIM.EvteTo.Jobs
{
    public class EvteToProbeJobResults : VimJobResults
    {
        public EvteToProbeJobResults()
        {
            EvteToNodes = new List<EvteToNodeInfo>();
            UnsuccessfulNodes = new List<UnsuccessfulProbeInfo>();
        }

        public bool EditNodes { get; set; }
        public List<EvteToNodeInfo> EvteToNodes;
        public List<UnsuccessfulProbeInfo> UnsuccessfulNodes;
    }
}
