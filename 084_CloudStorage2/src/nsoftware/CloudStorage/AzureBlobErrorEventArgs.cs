/*
 * Passes an error's numeric code and text to a handler; neither can be set outside this assembly.
 */
using System;

namespace nsoftware.CloudStorage {
    public class AzureBlobErrorEventArgs : EventArgs {
        internal String Charset = null;

        internal int _ErrorCode = 0;
        public int ErrorCode {
            get {return _ErrorCode;}
        }

        internal String _Description = null;
        public String Description {
            get {return _Description;}
        }

    }
}
