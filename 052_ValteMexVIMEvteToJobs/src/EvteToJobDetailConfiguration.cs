/*
 * Job parameters deserialized from the job description's XML by EvteToJob: node id, infrastructure
 * type, a polling task carrying the API timeout, a service URI format, and modules to ignore.
 */
using System.Collections.Generic;

using ValteMex.JobEngine.Serialization;
using ValteMex.VIM.Common.Models;

namespace ValteMex.VIM.EvteTo.Jobs
{
    public class EvteToJobDetailConfiguration
    {
        public int NodeId { get; set; }
        public InfrastructureType InfrastructureType { get; set; }
        public PollingTask PollingTask { get; set; }
        public ServiceURI Service { get; set; }
        public List<string> ManagedEntities { get; set; }
        public bool UseManagedEntities { get; set; }
        public List<string> IgnoredModules { get; set; }
    }
}
