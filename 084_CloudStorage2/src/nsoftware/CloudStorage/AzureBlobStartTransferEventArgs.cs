using CloudStorage2;
using System;

namespace nsoftware.CloudStorage {
    /// <summary>Arguments associated with the StartTransfer event.</summary>
    /// <remarks>The StartTransfer event fires when the component begins a blob transfer.</remarks>
    public class AzureBlobStartTransferEventArgs : EventArgs {
        /// <summary>Indicates whether the blob is uploading or downloading.</summary>
        public int Direction  { get { return _Direction; } }

        /// <summary>
        /// Only Direction is public; Charset is not read by any member shown here.
        /// </summary>
        internal string Charset = null;
        internal int _Direction = 0;
    }
}
