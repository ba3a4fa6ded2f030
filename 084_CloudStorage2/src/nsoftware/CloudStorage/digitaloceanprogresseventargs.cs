/*
 * Reports transfer progress through four read-only values that all start at 0: the direction, the
 * bytes moved so far, the total bytes and the percentage done.
 */
using System;

namespace nsoftware.CloudStorage {
	public class DigitalOceanProgressEventArgs : EventArgs {
		internal string Charset = null;

		public int Direction {
			get {return _Direction;}
		}
		internal int _Direction = 0;

		/// <summary>
		/// BytesTransferred and TotalBytes are 64-bit, so counts past the int range fit.
		/// </summary>
		public Int64 BytesTransferred {
			get {return _BytesTransferred;}
		}
		internal long _BytesTransferred = 0;

		public Int64 TotalBytes {
			get {return _TotalBytes;}
		}
		internal long _TotalBytes = 0;

		public int PercentDone {
			get {return _PercentDone;}
		}
		internal int _PercentDone = 0;


		public DigitalOceanProgressEventArgs() : base() { }
	}

}
