/*
 * Wraps a log4net ILog with a second, numeric LogLevel threshold, message cleanup and extra trace
 * channels. A static constructor reads logger-to-appender pairs from GRPCClientLog4net.config,
 * then creates one shared instance per LoggerType for GetLogger. Each instance resolves its
 * appender name from that map, walking up dotted logger names, and keeps the matching
 * RollingFileAppender. Trace calls swap that appender's layout to the trace pattern for one write
 * and then swap it back. The single-message and fixed-argument Fatal to Info overloads pass values
 * through GetFormatedMsg, which replaces the delimiter with spaces. GlobalTrace and
 * RemoteControlGlobalTrace also write to shared named loggers, prefixed with the caller's method
 * name.
 */
using System;
using log4net;
using log4net.Layout;
using log4net.Appender;
using System.Diagnostics;
using System.Reflection;
using log4net.Config;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Text;
using dradaria.agent.framework;

namespace GRPCLogger
{
    public class GRPCClientLogger : IAgentLog
    {
        /// <summary>
        /// GetFormatedMsg splits messages on this marker and joins the pieces with single spaces.
        /// </summary>
        private const string Delimiter = "|||||";

        public enum LoggerType
        {
            GRPCClient,
            GRPCClientService
        }

        /// <summary>
        /// Maps each LoggerType to the log4net logger name used to build its shared instance.
        /// </summary>
        private static Dictionary<LoggerType, string> _LoggerTypeToName;
        /// <summary>
        /// Holds one instance per LoggerType, built once by the static constructor and returned by
        /// GetLogger.
        /// </summary>
        protected static Dictionary<LoggerType, GRPCClientLogger> _Loggers;
        private static bool _LoggerToAppenderInitialized;
        /// <summary>
        /// Maps logger names to appender names from the config file. It stays empty when the file
        /// is missing.
        /// </summary>
        private static Dictionary<string, string> _LoggerToAppender = null;
        private ILog _log;
        private ILog _globalLog;
        private ILog _remoteControlGlobalTrace;
        private ILayout _regularLayout;
        private ILayout _traceLayout;
        private string _appender = string.Empty;
        /// <summary>
        /// The file appender whose layout Trace swaps. It stays null when no RollingFileAppender
        /// has the resolved name, and then Trace writes with the appender's current layout.
        /// </summary>
        private RollingFileAppender _rollingAppender = null;
        /// <summary>
        /// A threshold from 0 to 5 applied on top of log4net's own levels: 5 Debug, 4 Info, 3 Warn,
        /// 2 Error, 1 Fatal.
        /// </summary>
        private int m_logLevel = 5;
        /// <summary>
        /// Builds the appender map first, then the named loggers. If a LoggerType value had no
        /// entry in _LoggerTypeToName, the lookup in the loop would throw and the type would fail
        /// to initialise.
        /// </summary>
        static GRPCClientLogger()
        {
            _LoggerToAppenderInitialized = false;
            ConstructAppenderMap();
            _LoggerTypeToName = new Dictionary<LoggerType, string>();
            _LoggerTypeToName.Add(LoggerType.GRPCClient, "GRPCClient");
            _LoggerTypeToName.Add(LoggerType.GRPCClientService, "GRPCClientService");
            _Loggers = new Dictionary<LoggerType, GRPCClientLogger>();
            foreach (LoggerType type in Enum.GetValues(typeof(LoggerType)))
                _Loggers.Add(type, new GRPCClientLogger(LogManager.GetLogger(_LoggerTypeToName[type])));
        }

        /// <summary>
        /// Needs a log4net hierarchy logger, because _log.Logger is cast to that type to read its
        /// name. Null layouts fall back to the default patterns, where the trace pattern shows the
        /// &lt;&lt;*&gt;&gt; marker in place of the level.
        /// </summary>
        public GRPCClientLogger(ILog log, ILayout regularLayout = null, ILayout traceLayout = null)
        {
            _log = log;
            log4net.Repository.Hierarchy.Logger logger = (log4net.Repository.Hierarchy.Logger)_log.Logger;
            _appender = GetAppender(logger.Name);
            _regularLayout = (regularLayout == null) ? new PatternLayout("[%thread] %d %-5p %c %m%n") : regularLayout;
            _traceLayout = (traceLayout == null) ? new PatternLayout("[%thread] %d <<*>> %c %m%n") : traceLayout;
            _globalLog = LogManager.GetLogger("GlobalTrace");
            _remoteControlGlobalTrace = LogManager.GetLogger("RemoteControlGlobalTrace");
            // Finds the repository appender whose name matches the resolved name, and keeps it
            // only if it is a RollingFileAppender. Errors here are swallowed, leaving
            // _rollingAppender null.
            try
            {
                log4net.Appender.IAppender[] appenders = LogManager.GetRepository().GetAppenders();
                foreach (log4net.Appender.IAppender p in appenders)
                {
                    if (p.Name == _appender)
                    {
                        if (p is RollingFileAppender)
                            _rollingAppender = (RollingFileAppender)p;
                    }
                }
            }
            catch (Exception)
            { }
        }

        public ILog Log { get { return _log; } set { _log = value; } }

        /// <summary>
        /// Throws KeyNotFoundException only for a value outside the LoggerType enum, since the
        /// static constructor fills every defined one.
        /// </summary>
        public static GRPCClientLogger GetLogger(LoggerType loggerType) { return _Loggers[loggerType]; }

        public void SetRegularLayout(ILayout layout) { _regularLayout = layout; }

        public void SetTraceLayout(ILayout layout) { _traceLayout = layout; }

        /// <summary>
        /// Both checks must pass. With LogLevel 3, Warn, Error and Fatal can be written, but Info
        /// and Debug are suppressed even when log4net enables them. LogLevel 0 suppresses all five
        /// levels.
        /// </summary>
        public virtual bool IsDebugEnabled { get { return _log.IsDebugEnabled && LogLevel >= 5; } }

        public virtual bool IsInfoEnabled { get { return _log.IsInfoEnabled && LogLevel >= 4; } }

        public virtual bool IsWarnEnabled { get { return _log.IsWarnEnabled && LogLevel >= 3; } }

        public virtual bool IsErrorEnabled { get { return _log.IsErrorEnabled && LogLevel >= 2; } }

        public virtual bool IsFatalEnabled { get { return _log.IsFatalEnabled && LogLevel >= 1; } }

        public ILog ILog { get { return _log; } }

        public int LogLevel
        {
            get
            {
                try
                {
                    return m_logLevel;
                }
                catch
                {
                    return 5;
                }
            }
            set
            {
                m_logLevel = value;
            }
        }

        public void Fatal(object message)
        {
            if (IsFatalEnabled)
                _log.Fatal(GetFormatedMsg(message));
        }
        public void Fatal(object message, Exception exception)
        {
            if (IsFatalEnabled)
                _log.Fatal(GetFormatedMsg(message), exception);
        }
        /// <summary>
        /// The single argument is cleaned by GetFormatedMsg before formatting. The params overloads
        /// below pass their arguments through unchanged.
        /// </summary>
        public void FatalFormat(string format, object arg0)
        {
            if (IsFatalEnabled)
                _log.FatalFormat(format, GetFormatedMsg(arg0));
        }
        public void FatalFormat(string format, params object[] args)
        {
            if (IsFatalEnabled)
                _log.FatalFormat(format, args);
        }
        public void FatalFormat(IFormatProvider provider, string format, params object[] args)
        {
            if (IsFatalEnabled)
                _log.FatalFormat(provider, format, args);
        }
        public void FatalFormat(string format, object arg0, object arg1)
        {
            if (IsFatalEnabled)
                _log.FatalFormat(format, GetFormatedMsg(arg0), GetFormatedMsg(arg1));
        }
        public void FatalFormat(string format, object arg0, object arg1, object arg2)
        {
            if (IsFatalEnabled)
                _log.FatalFormat(format, GetFormatedMsg(arg0), GetFormatedMsg(arg1), GetFormatedMsg(arg2));
        }

        public void Error(object message)
        {
            if (IsErrorEnabled)
                _log.Error(GetFormatedMsg(message));
        }
        public void Error(object message, Exception exception)
        {
            if (IsErrorEnabled)
                _log.Error(GetFormatedMsg(message), exception);
        }
        public void ErrorFormat(string format, object arg0)
        {
            if (IsErrorEnabled)
                _log.ErrorFormat(format, GetFormatedMsg(arg0));
        }
        public void ErrorFormat(string format, params object[] args)
        {
            if (IsErrorEnabled)
                _log.ErrorFormat(format, args);
        }
        public void ErrorFormat(IFormatProvider provider, string format, params object[] args)
        {
            if (IsErrorEnabled)
                _log.ErrorFormat(provider, format, args);
        }
        public void ErrorFormat(string format, object arg0, object arg1)
        {
            if (IsErrorEnabled)
                _log.ErrorFormat(format, GetFormatedMsg(arg0), GetFormatedMsg(arg1));
        }
        public void ErrorFormat(string format, object arg0, object arg1, object arg2)
        {
            if (IsErrorEnabled)
                _log.ErrorFormat(format, GetFormatedMsg(arg0), GetFormatedMsg(arg1), GetFormatedMsg(arg2));
        }

        public void Warn(object message)
        {
            if (IsWarnEnabled)
                _log.Warn(GetFormatedMsg(message));
        }
        public void Warn(object message, Exception exception)
        {
            if (IsWarnEnabled)
                _log.Warn(GetFormatedMsg(message), exception);
        }
        public void WarnFormat(string format, object arg0)
        {
            if (IsWarnEnabled)
                _log.WarnFormat(format, GetFormatedMsg(arg0));
        }
        public void WarnFormat(string format, params object[] args)
        {
            if (IsWarnEnabled)
                _log.WarnFormat(format, args);
        }
        public void WarnFormat(IFormatProvider provider, string format, params object[] args)
        {
            if (IsWarnEnabled)
                _log.WarnFormat(provider, format, args);
        }
        public void WarnFormat(string format, object arg0, object arg1)
        {
            if (IsWarnEnabled)
                _log.WarnFormat(format, GetFormatedMsg(arg0), GetFormatedMsg(arg1));
        }
        public void WarnFormat(string format, object arg0, object arg1, object arg2)
        {
            if (IsWarnEnabled)
                _log.WarnFormat(format, GetFormatedMsg(arg0), GetFormatedMsg(arg1), GetFormatedMsg(arg2));
        }

        public void Info(object message)
        {
            if (IsInfoEnabled)
                _log.Info(GetFormatedMsg(message));
        }
        public void Info(object message, Exception exception)
        {
            if (IsInfoEnabled)
                _log.Info(GetFormatedMsg(message), exception);
        }
        public void InfoFormat(string format, object arg0)
        {
            if (IsInfoEnabled)
                _log.InfoFormat(format, GetFormatedMsg(arg0));
        }
        public void InfoFormat(string format, params object[] args)
        {
            if (IsInfoEnabled)
                _log.InfoFormat(format, args);
        }
        public void InfoFormat(IFormatProvider provider, string format, params object[] args)
        {
            if (IsInfoEnabled)
                _log.InfoFormat(provider, format, args);
        }
        public void InfoFormat(string format, object arg0, object arg1)
        {
            if (IsInfoEnabled)
                _log.InfoFormat(format, GetFormatedMsg(arg0), GetFormatedMsg(arg1));
        }
        public void InfoFormat(string format, object arg0, object arg1, object arg2)
        {
            if (IsInfoEnabled)
                _log.InfoFormat(format, GetFormatedMsg(arg0), GetFormatedMsg(arg1), GetFormatedMsg(arg2));
        }

        /// <summary>
        /// The Debug family does not use GetFormatedMsg, so delimiters in messages and arguments
        /// are written as given.
        /// </summary>
        public void Debug(object message)
        {
            if (IsDebugEnabled)
                _log.Debug(message);
        }
        public void Debug(object message, Exception exception)
        {
            if (IsDebugEnabled)
                _log.Debug(message, exception);
        }
        public void DebugFormat(string format, object arg0)
        {
            if (IsDebugEnabled)
                _log.DebugFormat(format, arg0);
        }
        public void DebugFormat(string format, params object[] args)
        {
            if (IsDebugEnabled)
                _log.DebugFormat(format, args);
        }
        public void DebugFormat(IFormatProvider provider, string format, params object[] args)
        {
            if (IsDebugEnabled)
                _log.DebugFormat(provider, format, args);
        }
        public void DebugFormat(string format, object arg0, object arg1)
        {
            if (IsDebugEnabled)
                _log.DebugFormat(format, arg0, arg1);
        }
        public void DebugFormat(string format, object arg0, object arg1, object arg2)
        {
            if (IsDebugEnabled)
                _log.DebugFormat(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Writes at Debug level on the same logger, but through the trace layout. It is not gated
        /// by LogLevel, only by log4net's own Debug check. The layout is restored to the regular
        /// pattern right after the write.
        /// </summary>
        public void Trace(object message)
        {
            SetTraceLayout();
            _log.Debug(message);
            ResetTraceLayout();
        }
        public void Trace(object message, Exception exception)
        {
            SetTraceLayout();
            _log.Debug(message, exception);
            ResetTraceLayout();
        }
        public void TraceFormat(string format, object arg0)
        {
            SetTraceLayout();
            _log.DebugFormat(format, arg0);
            ResetTraceLayout();
        }
        public void TraceFormat(string format, params object[] args)
        {
            SetTraceLayout();
            _log.DebugFormat(format, args);
            ResetTraceLayout();
        }
        public void TraceFormat(IFormatProvider provider, string format, params object[] args)
        {
            SetTraceLayout();
            _log.DebugFormat(provider, format, args);
            ResetTraceLayout();
        }
        public void TraceFormat(string format, object arg0, object arg1)
        {
            SetTraceLayout();
            _log.DebugFormat(format, arg0, arg1);
            ResetTraceLayout();
        }
        public void TraceFormat(string format, object arg0, object arg1, object arg2)
        {
            SetTraceLayout();
            _log.DebugFormat(format, arg0, arg1, arg2);
            ResetTraceLayout();
        }

        /// <summary>
        /// Writes to this logger via Trace, then to the shared GlobalTrace logger with the calling
        /// method's type and name in front.
        /// </summary>
        public void GlobalTrace(object message)
        {
            Trace(message);
            _globalLog.Debug(GetCallingMethod() + message);
        }
        public void GlobalTrace(object message, Exception exception)
        {
            Trace(message, exception);
            _globalLog.Debug(GetCallingMethod() + message, exception);
        }
        public void GlobalTraceFormat(string format, object arg0)
        {
            TraceFormat(format, arg0);
            // The caller prefix becomes part of the format string, so its text goes through
            // log4net's formatting together with the format.
            _globalLog.DebugFormat(GetCallingMethod() + format, arg0);
        }
        public void GlobalTraceFormat(string format, params object[] args)
        {
            TraceFormat(format, args);
            _globalLog.DebugFormat(GetCallingMethod() + format, args);
        }
        public void GlobalTraceFormat(IFormatProvider provider, string format, params object[] args)
        {
            TraceFormat(provider, format, args);
            _globalLog.DebugFormat(provider, GetCallingMethod() + format, args);
        }
        public void GlobalTraceFormat(string format, object arg0, object arg1)
        {
            TraceFormat(format, arg0, arg1);
            _globalLog.DebugFormat(GetCallingMethod() + format, arg0, arg1);
        }
        public void GlobalTraceFormat(string format, object arg0, object arg1, object arg2)
        {
            TraceFormat(format, arg0, arg1, arg2);
            _globalLog.DebugFormat(GetCallingMethod() + format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Writes only to the shared RemoteControlGlobalTrace logger, at Info level, with the
        /// caller prefix. Nothing goes to this instance's own log.
        /// </summary>
        public void RemoteControlGlobalTrace(object message)
        {
            _remoteControlGlobalTrace.Info(GetCallingMethod() + message);
        }
        public void RemoteControlGlobalTrace(object message, Exception exception)
        {
            _remoteControlGlobalTrace.Info(GetCallingMethod() + message, exception);
        }
        public void RemoteControlGlobalTraceFormat(string format, object arg0)
        {
            _remoteControlGlobalTrace.InfoFormat(GetCallingMethod() + format, arg0);
        }
        public void RemoteControlGlobalTraceFormat(string format, params object[] args)
        {
            _remoteControlGlobalTrace.InfoFormat(GetCallingMethod() + format, args);
        }
        public void RemoteControlGlobalTraceFormat(IFormatProvider provider, string format, params object[] args)
        {
            _remoteControlGlobalTrace.InfoFormat(provider, GetCallingMethod() + format, args);
        }
        public void RemoteControlGlobalTraceFormat(string format, object arg0, object arg1)
        {
            _remoteControlGlobalTrace.InfoFormat(GetCallingMethod() + format, arg0, arg1);
        }
        public void RemoteControlGlobalTraceFormat(string format, object arg0, object arg1, object arg2)
        {
            _remoteControlGlobalTrace.InfoFormat(GetCallingMethod() + format, arg0, arg1, arg2);
        }


        /// <summary>
        /// Returns null for a null message. Otherwise it splits the text on the delimiter, drops
        /// empty pieces and joins the rest with spaces. For example, "a|||||b|||||" becomes "a b",
        /// and a message with no delimiter comes back unchanged apart from trimming.
        /// </summary>
        private object GetFormatedMsg(object LogMsg)
        {
            string NewFormatedLogs = null;
            if (LogMsg == null) return NewFormatedLogs;
            try
            {
                string strLogMsg = LogMsg.ToString();
                StringBuilder sbLogMsg = new StringBuilder();
                if (!String.IsNullOrEmpty(strLogMsg))
                {
                    var ArrlogMsg = strLogMsg.Split(new string[] { Delimiter }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var msg in ArrlogMsg)
                    {
                        sbLogMsg.Append(msg + " ");
                    }
                }
                NewFormatedLogs = sbLogMsg.ToString().Trim();
            }
            catch (Exception)
            {
                return NewFormatedLogs;
            }
            return NewFormatedLogs;
        }

        /// <summary>
        /// Frame 0 is this method, and frame 1 is the GlobalTrace or RemoteControlGlobalTrace
        /// overload that called it. Frame 2 is therefore that overload's caller. For this reason
        /// the method must be called directly from those overloads, and not through another helper.
        /// </summary>
        private string GetCallingMethod()
        {
            StackFrame frame = new StackFrame(2);
            MethodBase method = frame.GetMethod();
            return method.ReflectedType.FullName + "." + method.Name + "() ";
        }

        /// <summary>
        /// Runs once per process. The flag is set before the file check, so a missing config leaves
        /// the map empty and it is never re-read.
        /// </summary>
        private static void ConstructAppenderMap()
        {
            if (_LoggerToAppenderInitialized) return;
            _LoggerToAppenderInitialized = true;

            _LoggerToAppender = new Dictionary<string, string>();
            DirectoryInfo exeDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // The file name is appended straight onto the base directory's full path string.
            string config = Path.Combine(new string[] { exeDir.FullName + "GRPCClientLog4net.config" });
            if (!File.Exists(config)) return;

            string Name = string.Empty;
            string Ref = string.Empty;

            XmlTextReader reader = new XmlTextReader(config);
            reader.XmlResolver = null;
            // Pairs each logger element's name attribute with the ref of an appender-ref inside
            // it. If a logger has several appender-refs, the last one wins. A repeated logger name
            // makes Dictionary.Add throw.
            while (reader.Read())
            {
                XmlNodeType nt = reader.NodeType;
                if (nt == XmlNodeType.Element)
                {
                    if (reader.Name.ToString() == "logger")
                        Name = reader.GetAttribute("name");
                    if (reader.Name.ToString() == "appender-ref")
                        Ref = reader.GetAttribute("ref");
                }
                else if (nt == XmlNodeType.EndElement)
                {
                    // The pair is stored only when the logger's end tag is read and both values
                    // are non-empty. Clearing them afterwards keeps one logger's values from
                    // leaking into the next.
                    if (reader.Name.ToString() == "logger")
                    {
                        if (!string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(Ref))
                            _LoggerToAppender.Add(Name, Ref);
                        Name = string.Empty;
                        Ref = string.Empty;
                    }
                }
            }
            reader.Close();
        }

        /// <summary>
        /// Tries the full name first, then each shorter dotted prefix. For "a.b.c" it looks up
        /// "a.b.c", then "a.b", then "a". A single-segment name that is not in the map yields
        /// "RollingFile".
        /// </summary>
        private string GetAppender(string name)
        {
            ConstructAppenderMap();
            try
            {
                return _LoggerToAppender[name];
            }
            catch (System.Exception)
            {
                string[] pieces = name.Split(new char[] { '.' });
                StringBuilder sb = new StringBuilder();
                // Rebuilds the name without its last segment. For "a.b.c" the pieces are a, b and
                // c, and the loop keeps the first two, giving "a.b".
                for (int i = 0; i < pieces.Length - 1; ++i)
                {
                    if (i == 0)
                        sb.Append(pieces[i]);
                    else
                        sb.Append(string.Format(".{0}", pieces[i]));
                }
                return string.IsNullOrEmpty(sb.ToString()) ? "RollingFile" : GetAppender(sb.ToString());
            }
        }

        private void SetTraceLayout()
        {
            if (_rollingAppender != null)
                _rollingAppender.Layout = _traceLayout;
        }

        private void ResetTraceLayout() { if (_rollingAppender != null) _rollingAppender.Layout = _regularLayout; }
    }
}
