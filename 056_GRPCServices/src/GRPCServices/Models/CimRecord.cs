using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class CimRecord
    {
        [DataMember]
        public string RecordID { get; set; }
        [DataMember]
        public string ContentHash { get; set; }
        [DataMember]
        public List<string> CimValueFields { get; set; }

        public CimRecord()
        {
            CimValueFields = new List<string>();
        }
    }
}
