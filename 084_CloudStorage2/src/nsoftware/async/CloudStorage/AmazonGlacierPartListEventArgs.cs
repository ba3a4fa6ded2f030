using System;

namespace nsoftware.async.CloudStorage {
    /// <summary>
    /// Event data for one part of a multipart upload. Every property is read-only to handlers;
    /// values are set through the internal fields, and any field never set keeps its default of
    /// null or zero.
    /// </summary>
    public class AmazonGlacierPartListEventArgs : EventArgs {	
        /// <summary>
        /// Charset is kept for decoding text to match the other event types; no member of this
        /// class reads it.
        /// </summary>
        internal string Charset = null;


        /// <summary>
        /// The description of the archive that was specified in the InitUpload request.
        /// </summary>
        public string ArchiveDescription {
            get { return _ArchiveDescription; }
        }
        internal string _ArchiveDescription = null;

        /// <summary>
        /// The UTC time at which the multipart upload was initiated.
        /// </summary>
        public string CreationDate {
            get { return _CreationDate; }
        }
        internal string _CreationDate = null;

        /// <summary>
        /// The ID of the multipart upload.
        /// </summary>
        public string UploadId {
            get { return _UploadId; }
        }
        internal string _UploadId = null;

        /// <summary>
        /// The byte position number of this part in the archive that is being updated.
        /// </summary>
        public long StartPosition {
            // Because StartPosition and Size are both in bytes, the part covers StartPosition up
            // to StartPosition + Size - 1.
            get { return _StartPosition; }
        }
        internal long _StartPosition = 0;

        /// <summary>
        /// The size of the numbered part.
        /// </summary>
        public long Size {
            get { return _Size; }
        }
        internal long _Size = 0;

        /// <summary>
        /// A SHA256 tree hash value of the part being uploaded.
        /// </summary>
        public string SHA256TreeHash {
            get { return _SHA256TreeHash; }
        }
        internal string _SHA256TreeHash = null;

        /// <summary>
        /// The Amazon Resource Name (ARN) for the vault associated with the operation.
        /// </summary>
        public string VaultArn {
            get { return _VaultArn; }
        }
        internal string _VaultArn = null;

        /// <summary>
        /// Creates empty event data, with strings null and numbers zero until the internal fields
        /// are filled.
        /// </summary>
        public AmazonGlacierPartListEventArgs() : base() { 
        }
    }
}
