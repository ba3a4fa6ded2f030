using System;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class TDataWithState
    {
        [DataMember]
        public Int64 TaskId { get; set; }
        [DataMember]
        public string TaskState { get; set; }
    }
}
