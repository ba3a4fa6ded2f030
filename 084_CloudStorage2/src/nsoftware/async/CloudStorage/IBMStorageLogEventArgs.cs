/*
 * Event data for a log entry, where level, message and type are read-only to consumers and are set
 * through internal fields.
 */
using System;
using nsoftware.CloudStorage;

namespace nsoftware.@async.CloudStorage {
    public class IBMStorageLogEventArgs : EventArgs { 
            internal string Charset = null;

    			/// <summary>
    			/// Stays zero, and the string properties stay null, until assigned internally.
    			/// </summary>
    			internal int _LogLevel = 0;
			public int LogLevel {
				get { 
				    return _LogLevel; 
				}
			}

    			internal string _Message = null;
			public string Message {
				get { 
				    return _Message; 
				}
			}

    			internal string _LogType = null;
			public string LogType {
				get { 
				    return _LogType; 
				}
			}
        }
}
