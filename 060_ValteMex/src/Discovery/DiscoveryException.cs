/*
 * Declares a serializable discovery exception with the usual four constructors. It also declares
 * an enum of reasons a device's discovery can fail: it is unreachable, it has no valid
 * credentials, or its device type is ignored.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.Discovery
{
    [Serializable]
    public class DiscoveryException : Exception
    {
        public DiscoveryException()
        {
        }

        public DiscoveryException(string message)
            : base(message)
        {
        }

        public DiscoveryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// This serialization constructor lets a [Serializable] exception be rebuilt from
        /// serialized data.
        /// </summary>
        protected DiscoveryException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    public enum FailureReason
    {
        NotReachable,
        NoValidCredentials,
        DeviceTypeIgnored
    }
}
