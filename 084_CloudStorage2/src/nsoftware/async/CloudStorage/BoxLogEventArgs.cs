/*
 * Hands one log message, its level and its type to event handlers; each public getter only reads
 * an internal field set by code in the same assembly.
 */
using System;
using System.Collections.Concurrent;
using nsoftware;
using nsoftware.async;

namespace nsoftware.async.CloudStorage {
  /// <summary> 
  /// This event fires once for each log message.
  /// 
  /// </summary>
  public class BoxLogEventArgs : EventArgs{
    public int LogLevel { get { return _LogLevel; } }
    public string Message { get { return _Message; } }
    public string LogType { get { return _LogType; } }

    internal string Charset = null;
    internal int _LogLevel = 0;
    internal string _Message;
    internal string _LogType;
    public BoxLogEventArgs() {}
  }

}
