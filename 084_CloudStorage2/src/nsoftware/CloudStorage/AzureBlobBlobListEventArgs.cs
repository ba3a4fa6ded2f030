/*
 * Carries one blob's details to a handler of a blob-listing event. Every value sits in an internal
 * field that only code inside this assembly can set, and each public getter returns that field as
 * it is, so handlers can read the values but not change them.
 */
using System;

namespace nsoftware.CloudStorage {
    public class AzureBlobBlobListEventArgs : EventArgs {
        /// <summary>
        /// Kept internal with no public getter, so handlers never see it.
        /// </summary>
        internal String Charset = null;

        internal String _Name = null;
        public String Name {
            get {return _Name;}
        }

        internal String _Container = null;
        public String Container {
            get {return _Container;}
        }

        /// <summary>
        /// A numeric code that stays 0 unless the assembly sets it; its values are not mapped to
        /// names here.
        /// </summary>
        internal int _BlobType = 0;
        public int BlobType {
            get {return _BlobType;}
        }

        internal String _Snapshot = null;
        public String Snapshot {
            get {return _Snapshot;}
        }

        internal long _ContentLength = 0;
        public long ContentLength {
            get {return _ContentLength;}
        }

        internal String _ContentType = null;
        public String ContentType {
            get {return _ContentType;}
        }

        /// <summary>
        /// Both timestamps are kept as strings, so callers must parse them themselves.
        /// </summary>
        internal String _CreatedTime = null;
        public String CreatedTime {
            get {return _CreatedTime;}
        }

        internal String _ModifiedTime = null;
        public String ModifiedTime {
            get {return _ModifiedTime;}
        }

        internal String _ETag = null;
        public String ETag {
            get {return _ETag;}
        }

        internal bool _SoftDeleted = false;
        public bool SoftDeleted {
            get {return _SoftDeleted;}
        }

        internal bool _IsLeased = false;
        public bool IsLeased {
            get {return _IsLeased;}
        }

        internal int _LeaseState = 0;
        public int LeaseState {
            get {return _LeaseState;}
        }

    }
}
