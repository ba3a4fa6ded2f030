/*
 * Delivers one metadata name/value pair to a handler along with its container, blob and snapshot,
 * so the handler can tell which object the pair describes.
 */
using System;

namespace nsoftware.CloudStorage {
    public class AzureBlobMetadataListEventArgs : EventArgs {
        internal String Charset = null;

        internal String _Container = null;
        public String Container {
            get {return _Container;}
        }

        internal String _Blob = null;
        public String Blob {
            get {return _Blob;}
        }

        internal String _Snapshot = null;
        public String Snapshot {
            get {return _Snapshot;}
        }

        /// <summary>
        /// Name and Value hold the pair itself; the three fields above identify its owner.
        /// </summary>
        internal String _Name = null;
        public String Name {
            get {return _Name;}
        }

        internal String _Value = null;
        public String Value {
            get {return _Value;}
        }

    }
}
