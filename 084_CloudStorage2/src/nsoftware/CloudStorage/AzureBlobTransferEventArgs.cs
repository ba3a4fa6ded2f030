using CloudStorage2;
using System;

namespace nsoftware.CloudStorage {
    /// <summary>Arguments associated with the Transfer event.</summary>
    /// <remarks>The Transfer event is fired a number of times during a download or upload of a binary blob. The transfer event passes to the client the number of bytes transferred up until this point, the Direction of the transfer and the transferred text.</remarks>
    public class AzureBlobTransferEventArgs : EventArgs {
        /// <summary>Indicates whether the blob is uploading or downloading.</summary>
        public int Direction  { get { return _Direction; } }

        /// <summary>Returns the number of bytes transferred.</summary>
        public long BytesTransferred  { get { return _BytesTransferred; } }

        /// <summary>Returns the percent of bytes transferred in a transfer.</summary>
        public int PercentDone  { get { return _PercentDone; } }

        /// <summary>The text in the block.</summary>
        public byte[] TextB  { get { return _TextB; } }
        /// <summary>The text in the block.</summary>
        public String Text  { get { return TextDecoder.BytesToString(this.TextB, this.Charset);  } }

        /// <summary>
        /// Text decodes TextB with this charset on each access; handlers wanting the exact bytes
        /// should read TextB.
        /// </summary>
        internal string Charset = null;
        internal int _Direction = 0;
        internal long _BytesTransferred = 0L;
        internal int _PercentDone = 0;
        /// <summary>
        /// Stays null until the component sets it.
        /// </summary>
        internal byte[] _TextB = null;
    }
}
