using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class CheckConfig
    {
        [DataMember]
        public string ConfigTypes { get; set; }
        [DataMember]
        public string Signature { get; set; }
        [DataMember]
        public List<TConfig> ComplexValues { get; set; }

        public CheckConfig()
        {
            ComplexValues = new List<TConfig>();
        }
    }
}
