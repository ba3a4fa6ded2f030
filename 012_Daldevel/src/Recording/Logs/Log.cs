/*
 * Static, file-backed logger used through Debug, Error and Info. It writes nothing until both
 * SetLogLevel and SetOutputFilename have been called, since the level starts at Off and the
 * filename at null.
 */
using System;
using System.IO;

namespace Daldevel.Recording.Logs
{
    internal class Log
    {
        /// <summary>
        /// Single shared instance, created on first use by the Logger property.
        /// </summary>
        private static Log logger;

        private readonly object logLock;

        private string filename;

        private LogType logLevel;

        private Log()
        {
            logLock = new object();
            this.logLevel = LogType.Off;
        }
    

        private static Log Logger
        {
            get
            {
                if (logger == null)
                {
                    logger = new Log();
                }

                return logger;
            }
        }

        public static void Debug(string message)
        {
            Logger.LogMessage(LogType.Debug, DateTime.Now, message);
        }

        public static void Error(string message)
        {
            Logger.LogMessage(LogType.Error, DateTime.Now, message);
        }

        public static void Info(string message)
        {
            Logger.LogMessage(LogType.Info, DateTime.Now, message);
        }

        public static void SetLogLevel(LogType type)
        {
            Logger.logLevel = type;
        }

        public static void SetOutputFilename(string filename)
        {
            Logger.filename = filename;
        }

        private void LogMessage(LogType type, DateTime timestamp, string message)
        {
            // A message passes when its value is not above the level. With level Debug (2), Error
            // (1) and Debug pass but Info (4) is dropped; at Off (0) everything is dropped.
            if (type > logLevel)
            {
                return;
            }

            if (string.IsNullOrEmpty(filename))
            {
                return;
            }

            string messageToLog = $"[{type}][{timestamp}] {message}";
            // The lock keeps appends from concurrent callers from interleaving, and any write
            // failure goes to the console instead of reaching the caller.
            lock (logLock)
            {
                try
                {
                    string directoryPath = Path.GetDirectoryName(filename);
                    
                    if (!string.IsNullOrEmpty(directoryPath) && !Directory.Exists(directoryPath))
                    {
                        Directory.CreateDirectory(directoryPath);
                    }
                    
                    File.AppendAllLines(filename, new[] {messageToLog});
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Failed to write log to file {0}. Reason: {1}", filename, ex.Message);
                }
            }
        }
    }
}
