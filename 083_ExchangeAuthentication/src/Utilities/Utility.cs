using System;
using System.Collections.Generic;
using System.IO;

namespace ExchangeAuthentication.Utilities
{
    /// <summary>
    /// Shared state of the permission grants: the host sets ini and logPath before the managers
    /// run.
    /// </summary>
    public static class Utility
    {
        public static int maxAttempts = 3;
        public static IniFile ini;
        public static string logPath;

        /// <summary>
        /// Display names of the three resources that GetAPIPermissions asks for, keyed by their
        /// application id.
        /// </summary>
        public static Dictionary<string, string> requiredResourcesMap = new Dictionary<string, string>()
        {
            { "00000002-0000-0ff1-ce00-000000000000", "Mail" },
            { "00000003-0000-0ff1-ce00-000000000000", "Documents" },
            { "00000003-0000-0000-c000-000000000000", "Graph" }
        };

        public static void log(string message)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + message;
            if (string.IsNullOrEmpty(logPath))
                Console.WriteLine(line);
            else
                File.AppendAllText(logPath, line + Environment.NewLine);
        }

        /// <summary>
        /// The messages of the exception and all its inner exceptions, one per line.
        /// </summary>
        public static string GetCompleteExceptionMessage(Exception e)
        {
            string message = e.Message;
            for (Exception inner = e.InnerException; inner != null; inner = inner.InnerException)
                message += Environment.NewLine + inner.Message;
            return message;
        }
    }
}
