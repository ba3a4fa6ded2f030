using System;
using System.IO;

namespace HFWizard
{
    /// <summary>
    /// The wizard's log file, shared by every logger: a logger made with a file name makes it the
    /// log of all; one made with "" writes to the current one. Each line is stamped with the time
    /// and the logger's prefix.
    /// </summary>
    public class LoggerClass
    {
        private static readonly object s_lock = new object();
        private static string s_strLogFile = Path.Combine(Path.GetTempPath(), Properties.Settings.Default.LogFileName + ".log");
        private readonly string m_strPrefix;

        public LoggerClass(string strLogFile, string strPrefix)
        {
            if (!string.IsNullOrEmpty(strLogFile))
            {
                s_strLogFile = strLogFile;
            }
            m_strPrefix = strPrefix;
        }

        public void WriteLine(string str)
        {
            lock (s_lock)
            {
                File.AppendAllText(s_strLogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}{3}", DateTime.Now, m_strPrefix, str, Environment.NewLine));
            }
        }
    }
}
