/*
 * Holds a single message as event data, readable publicly but settable only within the assembly.
 */
using System;

namespace nsoftware.@async.CloudStorage {
    public class DigitalOceanSSLStatusEventArgs : EventArgs {
        public string Message {
            get {
                return _Message;
            }
        }

        internal string Charset = null;

        internal string _Message = null;

public DigitalOceanSSLStatusEventArgs() {}
    }
}
