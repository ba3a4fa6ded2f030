using System;

namespace nsoftware.CloudStorage {

    /// <summary>
    /// This is the log handler.
    /// </summary>
    public class AmazonS3LogEventArgs : EventArgs {
        /// <summary>
        /// Verbosity level of the log message. (0, 1, 2, or 3)
        /// <para>Higher numbers indicate higher levels of nested function calls, which typically means more specificity in the logs.</para>
        /// </summary>
        public int LogLevel { get { return _LogLevel; } }
        /// <summary>
        /// Defaults to 0 when unset; the documented range is 0 to 3, but nothing here checks or
        /// clamps the value.
        /// </summary>
        internal int _LogLevel = 0;
            
        /// <summary>
        /// The log message.
        /// <para>This is the data of the log file.</para>
        /// </summary>
        public String Message { get { return _Message; } }
        /// <summary>
        /// Internal backing field: handlers only read Message, while code inside this assembly sets
        /// it before raising the event.
        /// </summary>
        internal String _Message = null;
            
        /// <summary>
        /// The type of LogEvent to be fired.
        /// </summary>
        public String LogType { get { return _LogType; } }
        /// <summary>
        /// Null unless the component assigns a type, so handlers comparing LogType should allow for
        /// null.
        /// </summary>
        internal String _LogType = null;
            

        /// <summary>Character encoding.</summary>
        internal String Charset = null;

        /// <summary>Creates a new AmazonS3LogEventArgs.</summary>
        public AmazonS3LogEventArgs() : base() { }
    
    }
}
