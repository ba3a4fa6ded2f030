/*
 * Hands one status message to a handler, read-only outside this assembly.
 */
using System;

namespace nsoftware.CloudStorage {
    public class AzureBlobSSLStatusEventArgs : EventArgs {
        internal String Charset = null;

        internal String _Message = null;
        public String Message {
            get {return _Message;}
        }

    }
}
