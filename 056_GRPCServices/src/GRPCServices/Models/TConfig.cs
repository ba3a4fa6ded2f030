using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class TConfig
    {
        [DataMember]
        public string AgentType { get; set; }
        [DataMember]
        public string ItemType { get; set; }
        [DataMember]
        public string Key1 { get; set; }
        [DataMember]
        public string Key2 { get; set; }
        [DataMember]
        public List<string> Values { get; set; }
        [DataMember]
        public string ValueType { get; set; }

        public TConfig()
        {
            Values = new List<string>();
        }
    }
}
