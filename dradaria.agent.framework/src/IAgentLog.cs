using System;

namespace dradaria.agent.framework
{
    /// <summary>
    /// The agent's logger as the modules and the gRPC client take it.
    /// </summary>
    public interface IAgentLog
    {
        bool IsDebugEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsErrorEnabled { get; }

        void Debug(object message);
        void Info(object message);
        void Warn(object message);
        void Warn(object message, Exception exception);
        void Error(object message);
        void Error(object message, Exception exception);
        void Trace(object message);

        void DebugFormat(string format, params object[] args);
        void InfoFormat(string format, params object[] args);
        void WarnFormat(string format, params object[] args);
        void ErrorFormat(string format, params object[] args);
        void TraceFormat(string format, params object[] args);
    }
}
