/*
 * Hands one block of transferred data to handlers, together with its direction, running byte count
 * and percent done.
 */
using System;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
namespace nsoftware.CloudStorage{
	public class GoogleDriveTransferEventArgs : EventArgs {
		public int Direction {
			get {
				return _Direction;
			}
		}
		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}
		public byte[] TextB {
			get {
				return _TextB;
			}
		}
		/// <summary>
		/// Decodes TextB with Charset on every read, so handlers that need the exact bytes should
		/// read TextB instead.
		/// </summary>
		public string Text {
			get {
				return CloudStorage2.TextDecoder.Decode(TextB, Charset);
			}
		}
		internal string Charset = null;
		internal int _Direction = 0;
		internal long _BytesTransferred = 0;
		internal int _PercentDone = 0;
		internal byte[] _TextB = null;
	}}
