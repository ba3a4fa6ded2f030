using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class TaskSubmitWithState
    {
        [DataMember]
        public Int64 ApplianceId { get; set; }
        [DataMember]
        public List<TDataWithState> DataArray { get; set; }

        public TaskSubmitWithState()
        {
            DataArray = new List<TDataWithState>();
        }
    }
}
