using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    /// <summary>
    /// The CIM tables of one asset that the server asks to be sent again in full.
    /// </summary>
    public class AssetResendList
    {
        [DataMember]
        public string PrimaryIP { get; set; }
        [DataMember]
        public List<string> ResendCimList { get; set; }

        public AssetResendList()
        {
            ResendCimList = new List<string>();
        }
    }
}
