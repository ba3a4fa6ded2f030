/*
 * Reply to a session hello: the session ID plus a request ID.
 */
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class SessionHelloResponse
    {
        [DataMember]
        public string SessionID;
        [DataMember]
        public string RequestID;
    }
}
