using System;

namespace nsoftware.CloudStorage {
	/// <summary>
///   The event arguments for the Log event.
/// </summary>
	public class DigitalOceanLogEventArgs : System.EventArgs {

	/// <summary>
	///   The log level for the event.
	/// </summary>
	public int LogLevel {
		get { return _LogLevel; }
	}
	/// <summary>
	/// Defaults to 0 when the component does not set a level.
	/// </summary>
	internal int _LogLevel = 0;

	/// <summary>
	///   The log message.
	/// </summary>
	public string Message {
		get { return _Message; }
	}
	internal string _Message = null;

	/// <summary>
	///   The type of log entry.
	/// </summary>
	public string LogType {
		get { return _LogType; }
	}
	internal string _LogType = null;

	internal string Charset = null;
	/// <summary>
	/// Static, so it is shared by every instance and not reset per event; it is null until assembly
	/// code assigns it.
	/// </summary>
	internal static int[] LogLevelCodes;
	public DigitalOceanLogEventArgs() { }


	}

}//end namespace
