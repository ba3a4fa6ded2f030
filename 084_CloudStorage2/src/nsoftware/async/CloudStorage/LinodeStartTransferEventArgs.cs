using System;

namespace nsoftware.async.CloudStorage {
/// <summary>
///  Fires when a complete object begins transferring.
/// </summary>
public class LinodeStartTransferEventArgs : EventArgs
{
	/// <summary>
	/// Charset is kept for parity with the other event arguments; Direction does not depend on it.
	/// </summary>
	internal string Charset = null;
	internal int _Direction= 0;
	/// <summary>
	///  The transfer direction (0-put,1-get).
	/// </summary>
	public int Direction { get { return _Direction; } }
	public LinodeStartTransferEventArgs() {}

}
}
