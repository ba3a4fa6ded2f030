using System;
using System.IO;

namespace Cyleno.Backup.Common
{
    /// <summary>
    /// Process-wide log. Lines go to the file opened by NewFileLog; before that they go to the
    /// console only.
    /// </summary>
    public static partial class Log
    {
        private static readonly object m_Lock = new object();
        private static string m_FileName;

        /// <summary>
        /// Opens the log file, creating its folder. With bOverwrite the old content is dropped,
        /// otherwise new lines are appended.
        /// </summary>
        public static void NewFileLog(string fileName, bool bOverwrite)
        {
            lock (m_Lock)
            {
                string folder = Path.GetDirectoryName(fileName);
                if (!string.IsNullOrEmpty(folder))
                    Directory.CreateDirectory(folder);
                if (bOverwrite && File.Exists(fileName))
                    File.Delete(fileName);
                m_FileName = fileName;
            }
        }

        public static void Message(string format, params object[] args)
        {
            Write("Info", Format(format, args));
        }

        public static void FormatMessage(string format, params object[] args)
        {
            Write("Info", Format(format, args));
        }

        public static void Exception(Exception ex)
        {
            Write("Error", ex.ToString());
        }

        public static void Exception(Exception ex, string message)
        {
            if (!string.IsNullOrEmpty(message))
                Write("Error", message);
            Write("Error", ex.ToString());
        }

        public static void Error(string format, params object[] args)
        {
            Write("Error", Format(format, args));
        }

        private static string Format(string format, object[] args)
        {
            return args == null || args.Length == 0 ? format : string.Format(format, args);
        }

        private static void Write(string level, string text)
        {
            string line = string.Format("[{0:dd.MM.yyyy HH:mm:ss.fff}] <{1:D2}> {2,-5} {3}",
                DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId, level, text);
            lock (m_Lock)
            {
                if (m_FileName == null)
                    Console.WriteLine(line);
                else
                    File.AppendAllText(m_FileName, line + Environment.NewLine);
            }
        }
    }
}
