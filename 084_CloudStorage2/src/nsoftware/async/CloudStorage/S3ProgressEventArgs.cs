/*
 * Read-only event data for transfer progress, giving direction, bytes moved, total bytes and
 * percent done.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class S3ProgressEventArgs : EventArgs {

		public int Direction { get { return _Direction; } }

		public long BytesTransferred { get { return _BytesTransferred; } }

		public long TotalBytes { get { return _TotalBytes; } }

		/// <summary>
		/// PercentDone is read from its own field and is not computed here from BytesTransferred
		/// and TotalBytes.
		/// </summary>
		public int PercentDone { get { return _PercentDone; } }

		internal string Charset = null;

		internal int _Direction = 0;

		internal long _BytesTransferred = 0;

		internal long _TotalBytes = 0;

		internal int _PercentDone = 0;

}

	}
