using System;

namespace Daldevel.Rdp
{
    internal class VirtualClipboard
    {
        public VirtualClipboard()
        {
        }
    }

    /// <summary>
    /// Event arguments for clipboard failures
    /// </summary>
    public class ClipboardFailureEventArgs : EventArgs
    {
        /// <summary>
        /// The reason of the failure event
        /// </summary>
        public enum FailureReason
        {
            /// <summary>
            /// General virtual channel wrongfulness
            /// </summary>
            ChannelError,
            /// <summary>
            /// No data in the clipboard
            /// </summary>
            NoData,
            /// <summary>
            /// The type of the given data was not convertible to the required format
            /// </summary>
            NoConversion,
            /// <summary>
            /// The format conversion failed.
            /// </summary>
            ConversionFailed,
            /// <summary>
            /// During the query of the remote session, the data response failed.
            /// </summary>
            ResponseFailed,
            /// <summary>
            /// No response has been emmited for the query, and the timeout timer expired
            /// </summary>
            Timeout,
            /// <summary>
            /// Reason of failure has no mapping
            /// </summary>
            Unknown
        }

        /// <summary>
        /// Both values are set only by the constructor and exposed read-only, so handlers cannot
        /// change what a failure reports.
        /// </summary>
        private ClipboardOperation operation;
        private FailureReason reason;

        /// <summary>
        /// The operation which caused the failure (Copy / Paste)
        /// </summary>
        public ClipboardOperation Operation
        {
            get { return operation; }
        }

        /// <summary>
        /// The reason of the failure
        /// </summary>
        public FailureReason Reason
        {
            get { return reason; }
        }

        /// <summary>
        /// Event arguments that describe a clipboard failure.
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="reason"></param>
        public ClipboardFailureEventArgs(ClipboardOperation operation, FailureReason reason)
        {
            // The reason is stored as given; any enum value, including Unknown, is accepted
            // without mapping.
            this.operation = operation;
            this.reason = reason;
        }
    }
}
