/*
 * Plain holder of one polling job's inputs: node, infrastructure type, polling task, service
 * endpoint and credential ID.
 */
namespace ValteMex.VIM.Common.Models
{
    public class VIMJobDescription
    {
        public int NodeId { get; set; }
        public InfrastructureType InfrastructureType { get; set; }
        public PollingTask PollingTask { get; set; }
        public ServiceURI Service { get; set; }
        public long CredentialID { get; set; }
    }
}
