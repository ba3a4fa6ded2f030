using System;
using System.Collections.Generic;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;

namespace dradaria.agent.framework
{
    /// <summary>
    /// The agent's logger over log4net. Trace lines are written with the trace layout on the
    /// appenders the logger writes through, which then get the regular layout back (or keep their
    /// own when none is set).
    /// </summary>
    public class AgentLog : IAgentLog
    {
        private readonly ILog _log;
        private ILayout _regularLayout;
        private ILayout _traceLayout;

        public AgentLog(ILog log)
            : this(log, null, null)
        {
        }

        public AgentLog(ILog log, ILayout regularLayout, ILayout traceLayout)
        {
            _log = log;
            _regularLayout = regularLayout;
            _traceLayout = traceLayout;
        }

        public void SetRegularLayout(ILayout layout) { _regularLayout = layout; }

        public void SetTraceLayout(ILayout layout) { _traceLayout = layout; }

        public ILog ILog
        {
            get { return _log; }
        }

        public bool IsDebugEnabled { get { return _log.IsDebugEnabled; } }
        public bool IsInfoEnabled { get { return _log.IsInfoEnabled; } }
        public bool IsWarnEnabled { get { return _log.IsWarnEnabled; } }
        public bool IsErrorEnabled { get { return _log.IsErrorEnabled; } }

        public void Debug(object message) { _log.Debug(message); }
        public void Debug(object message, Exception ex) { _log.Debug(message, ex); }
        public void Info(object message) { _log.Info(message); }
        public void Warn(object message) { _log.Warn(message); }
        public void Warn(object message, Exception ex) { _log.Warn(message, ex); }
        public void Error(object message) { _log.Error(message); }
        public void Error(object message, Exception ex) { _log.Error(message, ex); }

        public void DebugFormat(string format, params object[] args) { if (_log.IsDebugEnabled) _log.Debug(string.Format(format, args)); }
        public void InfoFormat(string format, params object[] args) { if (_log.IsInfoEnabled) _log.Info(string.Format(format, args)); }
        public void WarnFormat(string format, params object[] args) { if (_log.IsWarnEnabled) _log.Warn(string.Format(format, args)); }
        public void ErrorFormat(string format, params object[] args) { if (_log.IsErrorEnabled) _log.Error(string.Format(format, args)); }

        public void Trace(object message)
        {
            if (_log.Logger.IsEnabledFor(Level.Trace))
            {
                WithTraceLayout(() => _log.Logger.Log(typeof(AgentLog), Level.Trace, message, null));
            }
        }

        public void TraceFormat(string format, params object[] args)
        {
            if (_log.Logger.IsEnabledFor(Level.Trace))
            {
                WithTraceLayout(() => _log.Logger.Log(typeof(AgentLog), Level.Trace, string.Format(format, args), null));
            }
        }

        private void WithTraceLayout(Action write)
        {
            if (_traceLayout == null)
            {
                write();
                return;
            }
            List<AppenderSkeleton> appenders = new List<AppenderSkeleton>();
            for (log4net.Repository.Hierarchy.Logger logger = _log.Logger as log4net.Repository.Hierarchy.Logger; logger != null; logger = logger.Parent)
            {
                foreach (IAppender appender in logger.Appenders)
                {
                    if (appender is AppenderSkeleton)
                        appenders.Add((AppenderSkeleton)appender);
                }
                if (!logger.Additivity)
                    break;
            }
            lock (typeof(AgentLog))
            {
                ILayout[] own = appenders.ConvertAll(a => a.Layout).ToArray();
                appenders.ForEach(a => a.Layout = _traceLayout);
                write();
                for (int i = 0; i < own.Length; i++)
                    appenders[i].Layout = _regularLayout ?? own[i];
            }
        }
    }
}
