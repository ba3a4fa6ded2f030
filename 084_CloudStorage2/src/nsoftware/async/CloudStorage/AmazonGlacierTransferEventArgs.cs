using System;

namespace nsoftware.async.CloudStorage {
    /// <summary>
    /// Event data for a block of transferred bytes and the progress so far.
    /// </summary>
    public class AmazonGlacierTransferEventArgs : EventArgs {	
        internal string Charset = null;


        /// <summary>
        /// Shows if the event refers to an outgoing (value=0) or incoming (value=1) bytes.
        /// </summary>
        public int Direction {
            get { return _Direction; }
        }
        internal int _Direction = 0;

        /// <summary>
        /// Indicates the number of bytes transferred so far (through the current event).
        /// </summary>
        public long BytesTransferred {
            get { return _BytesTransferred; }
        }
        internal long _BytesTransferred = 0;

        /// <summary>
        /// Indicates the percent of the file that has been transferred.
        /// </summary>
        public int PercentDone {
            get { return _PercentDone; }
        }
        internal int _PercentDone = 0;

        /// <summary>
        /// The bytes transferred.
        /// </summary>
        public byte[] TextB {
            get { return _TextB; }
        }
        /// <summary>
        /// The raw bytes of this block. Text decodes them on every read, so reading TextB avoids
        /// repeated decoding of binary data.
        /// </summary>
        internal byte[] _TextB = null;
        public string Text {
            // The result depends on Charset, and binary archive data may not decode into readable
            // text.
            get { return CloudStorage2.TextEncoding.DecodeText(TextB, Charset); }
        }

        public AmazonGlacierTransferEventArgs() : base() { 
        }
    }
}
