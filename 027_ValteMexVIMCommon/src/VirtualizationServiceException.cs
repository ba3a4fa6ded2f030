/*
 * Exception type for virtualization service errors, built on SWException with the standard set of
 * constructors.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Common;

namespace ValteMex.VIM.Common
{
    public class VirtualizationServiceException :
        SWException
    {
        /// <summary>
        /// The parameterless form supplies a fixed default message.
        /// </summary>
        public VirtualizationServiceException ()
            : base ("An error occured in the Virtualization Service Engine")
        {
        }

        public VirtualizationServiceException (string message)
            : base (message)
        {
        }

        public VirtualizationServiceException (string message, Exception innerException)
            : base (message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data.
        /// </summary>
        protected VirtualizationServiceException (SerializationInfo info, StreamingContext context)
            : base (info, context)
        {
        }
    }
}
