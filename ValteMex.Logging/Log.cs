using System;
using System.Configuration;
using System.Diagnostics;

namespace ValteMex.Logging
{
    /// <summary>
    /// Log of the calling class. Lines go to standard error; the level comes from the appSettings key
    /// "ValteMex.Logging.Level" (Trace, Verbose, Debug, Info, Warn, Error; Info when not set).
    /// </summary>
    public class Log
    {
        private enum Level { Trace, Verbose, Debug, Info, Warn, Error }

        private static readonly Level threshold = ReadLevel();
        private readonly string name;

        public Log()
        {
            var frame = new StackFrame(1, false).GetMethod();
            name = frame != null && frame.DeclaringType != null ? frame.DeclaringType.FullName : "Log";
        }

        public Log(Type type)
        {
            name = type.FullName;
        }

        public Log(string name)
        {
            this.name = name;
        }

        private static Level ReadLevel()
        {
            Level level;
            var text = ConfigurationManager.AppSettings["ValteMex.Logging.Level"];
            return Enum.TryParse(text, true, out level) ? level : Level.Info;
        }

        public bool IsTraceEnabled { get { return threshold <= Level.Trace; } }
        public bool IsVerboseEnabled { get { return threshold <= Level.Verbose; } }
        public bool IsDebugEnabled { get { return threshold <= Level.Debug; } }
        public bool IsInfoEnabled { get { return threshold <= Level.Info; } }
        public bool IsWarnEnabled { get { return threshold <= Level.Warn; } }
        public bool IsErrorEnabled { get { return threshold <= Level.Error; } }

        private void Write(Level level, object message, Exception ex)
        {
            if (level < threshold)
                return;
            Console.Error.WriteLine("{0:HH:mm:ss.fff} {1,-7} {2} - {3}{4}", DateTime.Now, level.ToString().ToUpperInvariant(), name, message,
                ex == null ? string.Empty : Environment.NewLine + ex);
        }

        public void Trace(object message) { Write(Level.Trace, message, null); }
        public void Trace(object message, Exception ex) { Write(Level.Trace, message, ex); }
        public void TraceFormat(string format, params object[] args) { Write(Level.Trace, string.Format(format, args), null); }
        public void Verbose(object message) { Write(Level.Verbose, message, null); }
        public void VerboseFormat(string format, params object[] args) { Write(Level.Verbose, string.Format(format, args), null); }
        public void Debug(object message) { Write(Level.Debug, message, null); }
        public void Debug(object message, Exception ex) { Write(Level.Debug, message, ex); }
        public void DebugFormat(string format, params object[] args) { Write(Level.Debug, string.Format(format, args), null); }
        public void Info(object message) { Write(Level.Info, message, null); }
        public void Info(object message, Exception ex) { Write(Level.Info, message, ex); }
        public void InfoFormat(string format, params object[] args) { Write(Level.Info, string.Format(format, args), null); }
        public void Warn(object message) { Write(Level.Warn, message, null); }
        public void Warn(object message, Exception ex) { Write(Level.Warn, message, ex); }
        public void WarnFormat(string format, params object[] args) { Write(Level.Warn, string.Format(format, args), null); }
        public void Error(object message) { Write(Level.Error, message, null); }
        public void Error(object message, Exception ex) { Write(Level.Error, message, ex); }
        public void ErrorFormat(string format, params object[] args) { Write(Level.Error, string.Format(format, args), null); }

        /// <summary>Logs the start and, on Dispose, the end and duration of a block.</summary>
        public IDisposable Block(string blockName)
        {
            return new LogBlock(this, blockName);
        }

        private sealed class LogBlock : IDisposable
        {
            private readonly Log log;
            private readonly string blockName;
            private readonly Stopwatch watch = Stopwatch.StartNew();

            public LogBlock(Log log, string blockName)
            {
                this.log = log;
                this.blockName = blockName;
                log.Write(Level.Debug, "Entering " + blockName, null);
            }

            public void Dispose()
            {
                log.Write(Level.Debug, string.Format("Leaving {0} ({1} ms)", blockName, watch.ElapsedMilliseconds), null);
            }
        }
    }
}
