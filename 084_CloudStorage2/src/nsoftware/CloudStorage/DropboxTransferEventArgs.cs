/*
 * Carries one chunk of transferred data to handlers, together with its direction, running byte
 * count and percent done; every value is read-only to handlers.
 */
using System;
using CloudStorage2;

namespace nsoftware.CloudStorage {
	#pragma warning disable CS1591
	/// <summary>Fired while data is being transferred.</summary>
	public class DropboxTransferEventArgs : EventArgs
	{
		public int Direction
		{
			get { return _Direction; }
		}
		internal int _Direction = 0;

		public long BytesTransferred
		{
			get { return _BytesTransferred; }
		}
		internal long _BytesTransferred = 0;

		public int PercentDone
		{
			get { return _PercentDone; }
		}
		internal int _PercentDone = 0;

		public byte[] TextB
		{
			get { return _TextB; }
		}
		internal byte[] _TextB = null;

		public string Text
		{
			// TextB is decoded with Charset on each read, and both TextB and Charset default to
			// null.
			get { return TextDecoder.DecodeText(TextB, Charset); }
		}
		internal string Charset = null;

		public DropboxTransferEventArgs() {
		}
	}
	#pragma warning restore CS1591
}
