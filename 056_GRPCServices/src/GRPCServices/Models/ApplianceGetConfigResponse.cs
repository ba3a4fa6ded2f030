using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class ApplianceGetConfigResponse
    {
        [DataMember]
        public string RequestID { get; set; }
        [DataMember]
        public List<TConfig> Configs { get; set; }

        public ApplianceGetConfigResponse()
        {
            Configs = new List<TConfig>();
        }
    }
}
