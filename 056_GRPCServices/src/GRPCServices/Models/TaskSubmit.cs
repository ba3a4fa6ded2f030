using System;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class TaskSubmit
    {
        [DataMember]
        public Int64 ApplianceId { get; set; }
        [DataMember]
        public string RequestId { get; set; }
    }
}
