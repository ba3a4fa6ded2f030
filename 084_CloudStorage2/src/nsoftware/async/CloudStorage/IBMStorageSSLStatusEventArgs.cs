/*
 * Event data holding one SSL status message, readable by consumers and set through an internal
 * field.
 */
using System;
using nsoftware.CloudStorage;

namespace nsoftware.@async.CloudStorage {
    public class IBMStorageSSLStatusEventArgs : EventArgs { 
            internal string Charset = null;

    			internal string _Message = null;
			public string Message {
				get { 
				    return _Message; 
				}
			}
        }
}
