using System;

namespace nsoftware.CloudStorage {
	/// <summary>
///   The event arguments for the SSLStatus event.
/// </summary>
	public class DigitalOceanSSLStatusEventArgs : System.EventArgs {

	/// <summary>
	///   The status message.
	/// </summary>
	public string Message {
		get { return _Message; }
	}
	/// <summary>
	/// Null until set by the component; callers only read it.
	/// </summary>
	internal string _Message = null;

	internal string Charset = null;

	public DigitalOceanSSLStatusEventArgs() { }


	}

}//end namespace
