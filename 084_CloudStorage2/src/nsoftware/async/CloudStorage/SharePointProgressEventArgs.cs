/*
 * Exposes transfer progress counters and a direction code to a handler as read-only values; only
 * code in the same assembly can fill the fields.
 */
using System;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
  public class SharePointProgressEventArgs : System.EventArgs{
    internal String Charset = null;
    internal Int32 _Direction = 0;
    internal Int64 _BytesTransferred = 0;
    internal Int64 _TotalBytes = 0;
    internal Int32 _PercentDone = 0;

		public Int32 Direction {
			get {
        return this._Direction;
			}
		}

		public Int64 BytesTransferred {
			get {
        return this._BytesTransferred;
			}
		}

		public Int64 TotalBytes {
			get {
        return this._TotalBytes;
			}
		}

		/// <summary>
		/// Returned as stored; it is not computed here from BytesTransferred and TotalBytes.
		/// </summary>
		public Int32 PercentDone {
			get {
        return this._PercentDone;
			}
		}

  }
}
