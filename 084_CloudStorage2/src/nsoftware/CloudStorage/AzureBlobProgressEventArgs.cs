using CloudStorage2;
using System;

namespace nsoftware.CloudStorage {
    /// <summary>Arguments associated with the Progress event.</summary>
    /// <remarks>The Progress event fires during a blob transfer operation. This event can be used, for example, to update a progress bar.</remarks>
    public class AzureBlobProgressEventArgs : EventArgs {
        /// <summary>Indicates if the blob transfer is uploading or downloading.</summary>
        public int Direction  { get { return _Direction; } }

        /// <summary>Number of bytes transferred as of this call to the event.</summary>
        /// <remarks>
        /// Indicates the total number of bytes transferred.
        /// </remarks>
        public long BytesTransferred  { get { return _BytesTransferred; } }

        /// <summary>Total number of bytes in the blob.</summary>
        /// <remarks>
        /// Indicates the total number of bytes in the blob processed.
        /// </remarks>
        public long TotalBytes  { get { return _TotalBytes; } }

        /// <summary>Percent bytes transferred as of this call to the event.</summary>
        /// <remarks>
        /// Indicates the percentage of bytes transferred as of this call to the event.
        /// </remarks>
        public int PercentDone  { get { return _PercentDone; } }

        /// <summary>
        /// Charset is unused by the members shown here, since every public value is numeric.
        /// </summary>
        internal string Charset = null;
        internal int _Direction = 0;
        /// <summary>
        /// Both counts are long, so blobs over 2 GB do not overflow them.
        /// </summary>
        internal long _BytesTransferred = 0L;
        internal long _TotalBytes = 0L;
        /// <summary>
        /// PercentDone is stored as given and is not computed from the two byte counts here.
        /// </summary>
        internal int _PercentDone = 0;
    }
}
