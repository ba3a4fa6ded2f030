/*
 * Reports transfer progress: bytes moved so far, total bytes and percent done, with Direction as
 * an integer code.
 */
using System;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
namespace nsoftware.CloudStorage{
	public class GoogleDriveProgressEventArgs : EventArgs {
		public int Direction {
			get {
				return _Direction;
			}
		}
		/// <summary>
		/// Byte counts are long, so counts above the int range fit.
		/// </summary>
		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}
		public long TotalBytes {
			get {
				return _TotalBytes;
			}
		}
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}
		internal string Charset = null;
		internal int _Direction = 0;
		internal long _BytesTransferred = 0;
		internal long _TotalBytes = 0;
		internal int _PercentDone = 0;
	}}
