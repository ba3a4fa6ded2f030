/*
 * Reports a transferred chunk of data along with its direction, the running byte count and the
 * percentage done. The data itself is kept as bytes in TextB.
 */
using System;
using CloudStorage2;

namespace nsoftware.CloudStorage {
	public class DigitalOceanTransferEventArgs : EventArgs {
		internal string Charset = null;

		public int Direction {
			get {return _Direction;}
		}
		internal int _Direction = 0;

		public Int64 BytesTransferred {
			get {return _BytesTransferred;}
		}
		internal long _BytesTransferred = 0;

		public int PercentDone {
			get {return _PercentDone;}
		}
		internal int _PercentDone = 0;

		public byte[] TextB {
			get {return _TextB;}
		}
		internal byte[] _TextB = null;

		/// <summary>
		/// Text decodes TextB with Charset on every read instead of storing a string.
		/// </summary>
		public string Text {
			get {return TextDecoder.DecodeText(TextB, Charset);}
		}

		public DigitalOceanTransferEventArgs() : base() { }
	}

}
