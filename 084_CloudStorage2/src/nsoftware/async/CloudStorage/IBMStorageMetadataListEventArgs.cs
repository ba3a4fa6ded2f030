/*
 * Event data carrying one name and value pair from a metadata listing, exposed read-only and set
 * through internal fields.
 */
using System;
using nsoftware.CloudStorage;

namespace nsoftware.@async.CloudStorage {
    public class IBMStorageMetadataListEventArgs : EventArgs { 
            internal string Charset = null;

    			internal string _Name = null;
			public string Name {
				get { 
				    return _Name; 
				}
			}

    			internal string _Value = null;
			public string Value {
				get { 
				    return _Value; 
				}
			}
        }
}
