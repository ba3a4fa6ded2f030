/*
 * Gives a handler a direction code, byte count and percentage, plus raw text bytes and a decoded
 * string view of those same bytes.
 */
using System;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
  public class SharePointTransferEventArgs : System.EventArgs{
    internal String Charset = null;
    internal Int32 _Direction = 0;
    internal Int64 _BytesTransferred = 0;
    internal Int32 _PercentDone = 0;
    internal Byte[] _TextB = null;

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

		public Int32 PercentDone {
			get {
        return this._PercentDone;
			}
		}

		public Byte[] TextB {
			get {
        return this._TextB;
			}
		}
		/// <summary>
		/// Decodes TextB with Charset on each read, so Text and TextB are always drawn from the
		/// same field.
		/// </summary>
		public String Text {
			get {
        return TextEncoding.DecodeText(this.TextB, this.Charset);
			}
		}

  }
}
