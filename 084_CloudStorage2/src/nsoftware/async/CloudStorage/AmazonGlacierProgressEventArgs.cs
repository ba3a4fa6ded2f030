using System;

namespace nsoftware.async.CloudStorage {
    /// <summary>
    /// Event data for transfer progress. A handler can read these values but cannot change them.
    /// </summary>
    public class AmazonGlacierProgressEventArgs : EventArgs {	
        internal string Charset = null;


        /// <summary>
        /// Shows if the event refers to an outgoing (value=0) or incoming (value=1) transfer.
        /// </summary>
        public int Direction {
            get { return _Direction; }
        }
        /// <summary>
        /// With no assignment this stays 0, so an event whose direction was never set looks like an
        /// outgoing transfer.
        /// </summary>
        internal int _Direction = 0;

        /// <summary>
        /// Indicates the number of bytes transferred so far (through the current event).
        /// </summary>
        public long BytesTransferred {
            get { return _BytesTransferred; }
        }
        internal long _BytesTransferred = 0;

        /// <summary>
        /// Indicates the total number of bytes in the transfer. If the size of the transfer is unknown, TotalBytes will be 0.
        /// </summary>
        public long TotalBytes {
            get { return _TotalBytes; }
        }
        /// <summary>
        /// A TotalBytes of 0 means the size is unknown, so never divide BytesTransferred by it
        /// without a check.
        /// </summary>
        internal long _TotalBytes = 0;

        /// <summary>
        /// Indicates the percent of the transfer that has been transferred.
        /// </summary>
        public int PercentDone {
            get { return _PercentDone; }
        }
        internal int _PercentDone = 0;

        public AmazonGlacierProgressEventArgs() : base() { 
        }
    }
}
