using System;
using System.IO;
using System.Reflection;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.FileRestore;

namespace Cyleno.Backup.UI
{
    /// <summary>
    /// Starts the log of a UI program and its session with the backup service; disposing ends the
    /// session.
    /// </summary>
    public class CLaunchPreparation : IDisposable
    {
        private readonly CServiceConnectionSpec m_spec;

        public CLaunchPreparation(CServiceConnectionSpec spec)
        {
            m_spec = spec;
        }

        public bool Success { get; private set; }

        /// <summary>
        /// Opens the log named after the program, then writes the message.
        /// </summary>
        public void StartLog(string message)
        {
            Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            LogFactory.InitializeComponentLog(Path.GetFileNameWithoutExtension(entry.Location) + ".log");
            Log.Message(message);
        }

        public void Connect()
        {
            Log.Message("Connecting to backup service [{0}:{1}]...", m_spec.HostName, m_spec.Port);
            SCylenoBackupService.Instance.Connect(m_spec);
        }

        /// <summary>
        /// Checks the connected service; afterwards Success is set.
        /// </summary>
        public void Prepare(bool interactive, bool reconnect)
        {
            Log.Message("Preparing session (interactive [{0}], reconnect [{1}]), server version [{2}].",
                interactive, reconnect, SCylenoBackupService.Instance.Service.GetSrvVersion());
            Success = true;
        }

        public void Dispose()
        {
            SCylenoBackupService.Instance.Disconnect();
        }
    }
}
