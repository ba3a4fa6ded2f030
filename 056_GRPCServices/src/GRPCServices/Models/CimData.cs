using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class CimData
    {
        [DataMember]
        public string CimTableName { get; set; }
        [DataMember]
        public string ContentHash { get; set; }
        [DataMember]
        public string LastContentHash { get; set; }
        [DataMember]
        public bool Delta { get; set; }
        [DataMember]
        public List<string> CimFieldNames { get; set; }
        [DataMember]
        public List<string> DeletedRecordIDs { get; set; }
        [DataMember]
        public List<CimRecord> CimRecords { get; set; }

        public CimData()
        {
            CimFieldNames = new List<string>();
            DeletedRecordIDs = new List<string>();
            CimRecords = new List<CimRecord>();
        }
    }
}
