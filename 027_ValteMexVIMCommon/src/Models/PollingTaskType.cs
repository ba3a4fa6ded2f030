/*
 * Data contract describing a polling task type: an ID, a name and description, and three TimeSpan
 * settings for interval, job timeout and API timeout, all serialized.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common.Models
{
    [DataContract(Name = "PollingTaskType",
        Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    [Serializable]
    public class PollingTaskType
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public TimeSpan PollingInterval { get; set; }

        [DataMember]
        public TimeSpan JobTimeout { get; set; }

        [DataMember]
        public TimeSpan APITimeout { get; set; }
    }
}
