using System;
using log4net;
using log4net.Core;

namespace dradaria.agent.framework
{
    /// <summary>
    /// The agent's logger over log4net. The two optional names (a task id and a module name)
    /// are put in front of every message that is written.
    /// </summary>
    public class AgentLog
    {
        private readonly ILog _log;
        private readonly string _prefix;

        public AgentLog(ILog log)
            : this(log, null, null)
        {
        }

        public AgentLog(ILog log, string taskId, string moduleName)
        {
            _log = log;
            _prefix = (taskId == null ? "" : "[" + taskId + "] ") + (moduleName == null ? "" : "[" + moduleName + "] ");
        }

        public ILog ILog
        {
            get { return _log; }
        }

        public bool IsDebugEnabled { get { return _log.IsDebugEnabled; } }
        public bool IsInfoEnabled { get { return _log.IsInfoEnabled; } }
        public bool IsWarnEnabled { get { return _log.IsWarnEnabled; } }
        public bool IsErrorEnabled { get { return _log.IsErrorEnabled; } }

        private object Text(object message)
        {
            return _prefix.Length == 0 ? message : _prefix + message;
        }

        public void Debug(object message) { _log.Debug(Text(message)); }
        public void Debug(object message, Exception ex) { _log.Debug(Text(message), ex); }
        public void Info(object message) { _log.Info(Text(message)); }
        public void Warn(object message) { _log.Warn(Text(message)); }
        public void Warn(object message, Exception ex) { _log.Warn(Text(message), ex); }
        public void Error(object message) { _log.Error(Text(message)); }
        public void Error(object message, Exception ex) { _log.Error(Text(message), ex); }

        public void DebugFormat(string format, params object[] args) { if (_log.IsDebugEnabled) _log.Debug(Text(string.Format(format, args))); }
        public void InfoFormat(string format, params object[] args) { if (_log.IsInfoEnabled) _log.Info(Text(string.Format(format, args))); }
        public void WarnFormat(string format, params object[] args) { if (_log.IsWarnEnabled) _log.Warn(Text(string.Format(format, args))); }
        public void ErrorFormat(string format, params object[] args) { if (_log.IsErrorEnabled) _log.Error(Text(string.Format(format, args))); }

        public void TraceFormat(string format, params object[] args)
        {
            if (_log.Logger.IsEnabledFor(Level.Trace))
            {
                _log.Logger.Log(typeof(AgentLog), Level.Trace, Text(string.Format(format, args)), null);
            }
        }
    }
}
