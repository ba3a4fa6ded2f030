/*
 * Holds what an appliance sends when opening a session as public fields: version strings,
 * operating system details, appliance ID, time zone and a request ID.
 */
using System;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class SessionHelloRequest
    {
        [DataMember]
        public string Version;

        [DataMember]
        public string ApplianceVersion;

        [DataMember]
        public string AgentOSID;

        [DataMember]
        public string AgentOS;

        [DataMember]
        public Int64 ApplianceID;

        [DataMember]
        public string TimeZoneID;

        [DataMember]
        public string RequestID;

    }
}
