using System;

namespace nsoftware.async.CloudStorage {
/// <summary>
///  Fired repeatedly during a transfer, to report on progress.
/// </summary>
public class LinodeTransferEventArgs : EventArgs
{
	internal string Charset = null;
	internal int _Direction= 0;
	internal long _BytesTransferred= 0;
	internal int _PercentDone= 0;
	/// <summary>
	/// TextB holds the raw transferred bytes and stays null until assigned; Text decodes them on
	/// each read.
	/// </summary>
	internal byte[] _TextB= null;
	/// <summary>
	///  The direction (0-upload, 1-download).
	/// </summary>
	public int Direction { get { return _Direction; } }

	/// <summary>
	///  How many bytes were transferred.
	/// </summary>
	public long BytesTransferred { get { return _BytesTransferred; } }

	/// <summary>
	///  What percent of the transfer was completed.
	/// </summary>
	public int PercentDone { get { return _PercentDone; } }

	public byte[] TextB { get { return _TextB; } }
	/// <summary>
	/// Text re-decodes TextB with Charset on every access, so cache the result when reading it
	/// repeatedly.
	/// </summary>
	public string Text { get { return CloudStorage2.TextEncoding.DecodeText(TextB, Charset); } }
	public LinodeTransferEventArgs() {}

}
}
