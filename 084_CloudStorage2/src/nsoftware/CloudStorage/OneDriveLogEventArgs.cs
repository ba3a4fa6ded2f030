/*
 * Passes one log entry to handlers as a read-only level, message and type. These are filled
 * through internal fields by code in the same assembly.
 */
using System;

namespace nsoftware.CloudStorage {
  public class OneDriveLogEventArgs : EventArgs {

    internal string Charset = null;

    internal int _LogLevel = 0;
    public int LogLevel {
      get { return _LogLevel; }
    }

    internal string _Message = null;
    public string Message {
      get { return _Message; }
    }

    internal string _LogType = null;
    public string LogType {
      get { return _LogType; }
    }

    public OneDriveLogEventArgs() { }
  }
}
