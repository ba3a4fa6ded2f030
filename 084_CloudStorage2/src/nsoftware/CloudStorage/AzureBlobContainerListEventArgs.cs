/*
 * Carries one container's name, modification time, ETag and lease data to a listing-event handler,
 * a subset of the blob entry's fields, each set inside the assembly and read through a getter.
 */
using System;

namespace nsoftware.CloudStorage {
    public class AzureBlobContainerListEventArgs : EventArgs {
        internal String Charset = null;

        internal String _Name = null;
        public String Name {
            get {return _Name;}
        }

        internal String _ModifiedTime = null;
        public String ModifiedTime {
            get {return _ModifiedTime;}
        }

        internal String _ETag = null;
        public String ETag {
            get {return _ETag;}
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
