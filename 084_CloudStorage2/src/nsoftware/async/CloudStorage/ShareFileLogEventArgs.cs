using System;
using nsoftware.async.CloudStorage;

namespace nsoftware.async.CloudStorage {
/// <summary>
/// One log entry per event call.
/// </summary>
public class ShareFileLogEventArgs : EventArgs {

	//
	// LogLevel
	//An integer indicating the log level of the entry.
	public int LogLevel {
	    get {
			return _LogLevel;
	}
	}

	internal int _LogLevel = 0;
	//
	// Message
	public string Message {
	    get {
			return _Message;
	}
	}

	internal string _Message = null;
	//
	// LogType
	public string LogType {
	    get {
			return _LogType;
	}
	}

	internal string _LogType = null;

internal string Charset = null;

}

}
