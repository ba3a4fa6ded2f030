/*
 * Event data for a log entry: a numeric level, message text and log type, read-only to subscribers
 * but set within the assembly.
 */
using System;

namespace nsoftware.CloudStorage {
public class BackblazeB2LogEventArgs : EventArgs  {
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

}

}
