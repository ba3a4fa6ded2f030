using System;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class ApplianceCheckConfigRequest
    {
        [DataMember]
        public Int64 ApplianceId { get; set; }
        [DataMember]
        public Int64 SessionId { get; set; }
    }
}
