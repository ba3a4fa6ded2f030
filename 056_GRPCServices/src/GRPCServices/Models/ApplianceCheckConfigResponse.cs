using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class ApplianceCheckConfigResponse
    {
        [DataMember]
        public string RequestID { get; set; }
        [DataMember]
        public List<CheckConfig> CheckConfigs { get; set; }

        public ApplianceCheckConfigResponse()
        {
            CheckConfigs = new List<CheckConfig>();
        }
    }
}
