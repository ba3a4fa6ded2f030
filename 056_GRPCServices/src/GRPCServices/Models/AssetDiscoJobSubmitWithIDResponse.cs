using GRPCServices.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class AssetDiscoJobSubmitWithIDResponse
    {
        [DataMember]
        public string RequestID { get; set; }
        [DataMember]
        public bool InvalidJob { get; set; }
        [DataMember]
        public ConnectionErrorCodes ErrorCode { get; set; }
        [DataMember]
        public List<AssetResendList> AssetResendList { get; set; }

        public AssetDiscoJobSubmitWithIDResponse()
        {
            AssetResendList = new List<AssetResendList>();
        }
    }
}
