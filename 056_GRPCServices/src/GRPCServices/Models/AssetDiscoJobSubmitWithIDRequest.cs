using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class AssetDiscoJobSubmitWithIDRequest
    {
        [DataMember]
        public Int64 ApplianceId { get; set; }
        [DataMember]
        public Int64 JobId { get; set; }
        [DataMember]
        public bool JobComplete { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
        [DataMember]
        public List<AssetData> AssetData { get; set; }

        public AssetDiscoJobSubmitWithIDRequest()
        {
            AssetData = new List<AssetData>();
        }
    }
}
