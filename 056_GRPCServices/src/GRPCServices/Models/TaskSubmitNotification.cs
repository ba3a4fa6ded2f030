/*
 * Reports the outcome of a task submission for one appliance: the IDs of tasks found invalid or
 * malformed, plus a connection error code.
 */
using GRPCServices.Common;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class TaskSubmitNotification
    {
        [DataMember]
        public Int64 ApplianceId { get; set; }
        [DataMember]
        public List<Int64> InvalidTasks { get; set; }
        [DataMember]
        public List<Int64> MalformedTasks { get; set; }
        [DataMember]
        public ConnectionErrorCodes ErrorCode { get; set; }

        /// <summary>
        /// Both ID lists start empty, so a notification with no bad tasks has two empty lists
        /// rather than nulls.
        /// </summary>
        public TaskSubmitNotification()
        {
            InvalidTasks = new List<Int64>();
            MalformedTasks = new List<Int64>();
        }
    }

}
