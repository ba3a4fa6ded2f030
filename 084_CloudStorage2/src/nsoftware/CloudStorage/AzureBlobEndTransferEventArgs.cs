using CloudStorage2;
using System;

namespace nsoftware.CloudStorage {
    /// <summary>Arguments associated with the EndTransfer event.</summary>
    /// <remarks>The EndTransfer event fires when the component ends a blob transfer.</remarks>
    public class AzureBlobEndTransferEventArgs : EventArgs {
        /// <summary>Indicates whether the blob is uploading or downloading.</summary>
        public int Direction  { get { return _Direction; } }

        /// <summary>
        /// Only Direction is public; Charset stays internal and no member shown here reads it.
        /// </summary>
        internal string Charset = null;
        internal int _Direction = 0;
    }
}
