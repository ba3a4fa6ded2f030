/*
 * Carries a fault's type, message and stack trace across a data-contract boundary. The private
 * fields are the serialized members, and the read-only properties expose them after
 * deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common
{
    /// <summary>
    /// A contract for serialization/deserialization purposes of virtualization faults
    /// </summary>
    [DataContract(Name = "VirtualizationFaultContract", Namespace = ServiceNamespace.Virtualization)]
    public class VirtualizationFaultContract
    {
        /// <summary>
        /// All three members share Order = 1, so the serializer writes them alphabetically by name:
        /// FaultType, Message, StackTrace.
        /// </summary>
        [DataMember(Name = "Message", EmitDefaultValue = true, Order = 1)]
        private string _message;

        [DataMember(Name = "FaultType", EmitDefaultValue = true, Order = 1)]
        private VirtualizationFaultType _faultType;

        [DataMember(Name = "StackTrace", EmitDefaultValue = true, Order = 1)]
        private string _stackTrace;

        public string Message
        {
            get
            {
                return _message;
            }
        }

        public VirtualizationFaultType FaultType
        {
            get
            {
                return _faultType;
            }
        }

        public string StackTrace
        {
            get
            {
                return _stackTrace;
            }
        }

        /// <summary>
        /// The base version always records Unknown. SetExceptionInfo is private, so an override
        /// cannot call it to choose another type, and a null exception throws when Message is read.
        /// </summary>
        public virtual void SetFaultDetails(Exception ex)
        {
            SetExceptionInfo(VirtualizationFaultType.Unknown, ex);
        }

        private void SetExceptionInfo(VirtualizationFaultType faultType, Exception ex)
        {
            _faultType = faultType;
            _message = ex.Message;
            _stackTrace = ex.StackTrace;
        }
    }
}
