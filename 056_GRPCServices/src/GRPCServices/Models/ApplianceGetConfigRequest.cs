using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class ApplianceGetConfigRequest
    {
        [DataMember]
        public Int64 ApplianceId { get; set; }
        [DataMember]
        public List<string> ConfigTypes { get; set; }
        [DataMember]
        public List<TConfig> InputParameters { get; set; }

        public ApplianceGetConfigRequest()
        {
            ConfigTypes = new List<string>();
            InputParameters = new List<TConfig>();
        }
    }
}
