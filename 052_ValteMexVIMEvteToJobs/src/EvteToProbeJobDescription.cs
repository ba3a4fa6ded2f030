/*
 * Carries the inputs of a probe job: a timeout, flags for trying a login and editing nodes, and
 * the nodes and service endpoints to probe.
 */
using System.Collections.Generic;

using ValteMex.VIM.Common.Models;
using ValteMex.Orion.Core.Common.Models;

namespace ValteMex.VIM.EvteTo.Jobs
{
    public class EvteToProbeJobDescription
    {
        public EvteToProbeJobDescription()
        {
        }

        public int Timeout { get; set; }
        public bool TryLogin { get; set; }
        public bool EditNodes { get; set; }
        public List<NodeDescription> Nodes { get; set; }
        public List<VIM.Common.Models.ServiceURI> Services { get; set; }
    }
}
