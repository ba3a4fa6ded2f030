using System;

namespace nsoftware.async.CloudStorage {
    /// <summary>
    /// Event data sent when a transfer starts. It holds only the direction of the transfer.
    /// </summary>
    public class AmazonGlacierStartTransferEventArgs : EventArgs {	
        internal string Charset = null;


        /// <summary>
        /// Shows if the event refers to an outgoing (value=0) or incoming (value=1) transfer.
        /// </summary>
        public int Direction {
            get { return _Direction; }
        }
        /// <summary>
        /// Defaults to 0 (outgoing) when never set.
        /// </summary>
        internal int _Direction = 0;

        public AmazonGlacierStartTransferEventArgs() : base() { 
        }
    }
}
