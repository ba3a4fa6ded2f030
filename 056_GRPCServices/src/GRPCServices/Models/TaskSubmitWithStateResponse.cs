using System;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class TaskSubmitWithStateResponse
    {
        [DataMember]
        public string MessageId { get; set; }
        [DataMember]
        public Int64 ApplianceId { get; set; }
    }
}
