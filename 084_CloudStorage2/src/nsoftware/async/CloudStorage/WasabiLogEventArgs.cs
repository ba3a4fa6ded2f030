/*
 * Carries a log entry's level, message text and type to event handlers; the public properties only
 * read internal fields that code in the same assembly fills.
 */
using System;
using nsoftware;

namespace nsoftware.async.CloudStorage{

public class WasabiLogEventArgs : System.EventArgs {
    public int LogLevel {
        get {
            return _LogLevel;
        }
    }
    
    public string Message {
        get {
            return _Message;
        }
    }
    
    public string LogType {
        get {
            return _LogType;
        }
    }
    
    internal string Charset = null;
    /// <summary>
    /// Defaults to 0 when never assigned.
    /// </summary>
    internal int _LogLevel = 0;
    internal string _Message = null;
    internal string _LogType = null;
    
    public WasabiLogEventArgs(){}
    
}

}
