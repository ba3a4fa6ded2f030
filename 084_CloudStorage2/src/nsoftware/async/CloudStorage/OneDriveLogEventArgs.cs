/*
 * Gives a handler one log entry's level, message and type as read-only values that code inside the
 * assembly fills in.
 */
using System;
using nsoftware.async;
namespace nsoftware.@async.CloudStorage {
public class OneDriveLogEventArgs : System.EventArgs {
  internal string Charset = null;

  /* LogLevel */
  internal int _LogLevel = 0;

  /// <summary>
  /// LogLevel is a plain int and stays 0 unless it is assigned.
  /// </summary>
  public int LogLevel {
    get {
      return _LogLevel;
    }
  }

  /* Message */
  internal string _Message = null;

  public string Message {
    get {
      return _Message;
    }
  }

  /* LogType */
  internal string _LogType = null;

  public string LogType {
    get {
      return _LogType;
    }
  }

}
}
