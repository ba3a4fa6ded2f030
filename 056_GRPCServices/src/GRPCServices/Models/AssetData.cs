using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class AssetData
    {
        [DataMember]
        public string fqdn { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string PrimaryIP { get; set; }
        [DataMember]
        public List<CimData> CimData { get; set; }
        [DataMember]
        public List<KeyValuePair> ExtraDetails { get; set; }

        public AssetData()
        {
            CimData = new List<CimData>();
            ExtraDetails = new List<KeyValuePair>();
        }
    }
}
