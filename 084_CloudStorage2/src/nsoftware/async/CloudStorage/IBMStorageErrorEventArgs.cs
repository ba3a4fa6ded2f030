/*
 * Event data for an error, exposing a code and a description as read-only properties that are
 * filled through internal fields.
 */
using System;
using nsoftware.CloudStorage;

namespace nsoftware.@async.CloudStorage {
    public class IBMStorageErrorEventArgs : EventArgs { 
            internal string Charset = null;

    			internal int _ErrorCode = 0;
			public int ErrorCode {
				get { 
				    return _ErrorCode; 
				}
			}

    			internal string _Description = null;
			public string Description {
				get { 
				    return _Description; 
				}
			}
        }
}
