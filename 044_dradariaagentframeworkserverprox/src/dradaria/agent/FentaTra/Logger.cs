/*
 * Appends one line per call to a fixed log file, prefixed with the managed thread id and a local
 * timestamp with milliseconds. The file is opened and closed on every call.
 */
using dradaria.agent.framework.logger;
using System;
using System.IO;

using System.Threading;

namespace dradaria.agent.FentaTra
{
    public class Logger:ILogger
    {
        private string _logPath;
        public Logger(string logPath)
        {
            _logPath = logPath;
        }
        public void Log(string format, params object[] args)
        {
                using (StreamWriter streamWriter = new StreamWriter(_logPath, true))
                {
                    // string.Format runs only when arguments are given, so a message with literal
                    // braces and no arguments is written as is.
                    string text = (args != null && args.Length > 0) ? string.Format(format, args) : format;
                    streamWriter.WriteLine("[{0}] {1} {2}", Thread.CurrentThread.ManagedThreadId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff"), text);
                }

        }
    }

}
