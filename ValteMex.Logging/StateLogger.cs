using System;

namespace ValteMex.Logging
{
    /// <summary>Log of a job's state changes (phases, iterations), named "StateLogger".</summary>
    public static class StateLogger
    {
        private static readonly Log log = new Log("StateLogger");

        public static bool IsDebugEnabled { get { return log.IsDebugEnabled; } }

        public static void Debug(object message) { log.Debug(message); }
        public static void DebugFormat(string format, params object[] args) { log.DebugFormat(format, args); }
        public static void Info(object message) { log.Info(message); }
        public static void InfoFormat(string format, params object[] args) { log.InfoFormat(format, args); }
        public static void Warn(object message) { log.Warn(message); }
        public static void Error(object message, Exception ex) { log.Error(message, ex); }
    }
}
