using System;

namespace nsoftware.async.CloudStorage {
/// <summary>
///  Fired when secure connection progress messages are sent by the server.
/// </summary>
public class LinodeSSLStatusEventArgs : EventArgs
{

	/// <summary>
	/// Charset stays null until the component sets it; it is never read by Message, which returns
	/// the stored string unchanged.
	/// </summary>
	internal string Charset = null;
	internal string _Message= null;
	/// <summary>
	///  The human readable description of the status.
	/// </summary>
	public string Message { get { return _Message; } }
	public LinodeSSLStatusEventArgs() {}

}
}
