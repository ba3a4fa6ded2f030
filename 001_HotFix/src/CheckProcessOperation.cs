/*
 * Blocks a hotfix during its backup step while a process matching a given name and executable path
 * is running. The constructor attaches the check to the backup step and attaches NOP to install,
 * commit and rollback. If a match is found, the host is asked through a progress event to show a
 * message. A Retry answer rescans; any other answer sends a Cancel event and ends the check.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;


namespace HotFix
{
    class CheckProcessOperation: HotFixOperation
    {
        private const string MessageRetryCancel = "Hotfix cannot be installed, because some processes are active. Please finish all restore processes, stop and disable all jobs, close the user interface, and try again. If you still get this message, restart the server and wait for a few minutes before trying again.";

        private String m_procName;
        private String m_procPath;

        public CheckProcessOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, String processName, String processPath)
        {
            WriteLine = logFunc;
            status = progEventFunc;
            m_procName = processName;
            m_procPath = processPath;

            BackupOperation += CheckProcess;
            InstallOperation += NOP;
            CommitOperation += NOP;
            RollbackOperation += NOP;
        }

        /// <summary>
        /// Keeps looping only while a match remains and the user answers Retry.
        /// </summary>
        private void CheckProcess()
        {
            bool conflict = CheckProcessExistence(m_procName, m_procPath);
            while(conflict)
            {
               DialogResult result = ShowMessage();
               
               if (DialogResult.Retry == result)
               {
                   conflict = CheckProcessExistence(m_procName, m_procPath);
               }
               else
               {
                   // Ends the loop without throwing, so the cancel reaches the host only through
                   // the Cancel progress event.
                   conflict = false;
                   status(new ProgressEvent(ProgressEvent.ProgressEventFlags.Cancel));
               }
            }
        }

        private DialogResult ShowMessage()
        {
            // Cancel is the default, so a handler that leaves ReturnValue unset, or sets a
            // non-DialogResult value, makes the check cancel.
            DialogResult result = DialogResult.Cancel;

            ProgressEvent pevent = new ProgressEvent(0, 0, MessageRetryCancel, ProgressEvent.ProgressEventFlags.Message);
            pevent.MBCustomButtons = MessageBoxButtons.OK;
            pevent.MBCustomIcon = MessageBoxIcon.Exclamation;

            // The handler is expected to show the message and store the user's answer in
            // ReturnValue before returning.
            status(pevent);

            if (pevent.ReturnValue is DialogResult)
            {
                result = (DialogResult)pevent.ReturnValue;
            }

            return result;
        }

        private bool CheckProcessExistence(string processName, string processPath)
        {
            bool conflict = false;

            foreach (var p in Process.GetProcesses())
            {
                // A process that has exited since the list was taken holds nothing (Mono reads
                // the name only now, and throws for it).
                string name;
                try
                {
                    name = p.ProcessName;
                }
                catch (InvalidOperationException)
                {
                    continue;
                }
                // The name is matched case-insensitively first, so module paths are read only for
                // processes with that name.
                if (String.Compare(name, processName, true) == 0)
                {
                    // The first module is taken as the executable, and its path is compared
                    // case-insensitively.
                    String modulePath = p.Modules[0].FileName;
                    if (String.Compare(modulePath, processPath, true) == 0)
                    {
                        WriteLine(
                            String.Format("Process '{0}' has been found. Exe path: {1}", p.ProcessName, processPath));
                        conflict = true;
                        // One match is enough to report a conflict, so the scan stops there.
                        break;
                    }
                }
            }

            return conflict;
        }
    }
}
