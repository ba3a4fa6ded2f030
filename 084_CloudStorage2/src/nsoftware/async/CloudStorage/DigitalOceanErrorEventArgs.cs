/*
 * Carries an error code and description as event data through read-only properties over internal
 * fields that only same-assembly code can set.
 */
using System;

namespace nsoftware.@async.CloudStorage {
    public class DigitalOceanErrorEventArgs : EventArgs {
        public int ErrorCode {
            get {
                return _ErrorCode;
            }
        }

        public string Description {
            get {
                return _Description;
            }
        }

        internal string Charset = null;

        internal int _ErrorCode = (int)0;
        internal string _Description = null;

public DigitalOceanErrorEventArgs() {}
    }
}
