using System;
using System.Management;
using System.Threading;

namespace dradaria.agent.framework.wmi.common
{
    /// <summary>
    /// Processes on the connection's host through WMI (Win32_Process in root\cimv2).
    /// </summary>
    public class ProcessCommand
    {
        private readonly WMIConnection connection;

        public ProcessCommand(WMIConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Starts the command line (in the folder, when one is given); the new process's id, 0 when the host
        /// did not start it.
        /// </summary>
        public uint CreateProcess(string commandLine, string currentDirectory, bool hidden)
        {
            using (ManagementClass process = new ManagementClass(connection.NewScope(@"root\cimv2"), new ManagementPath("Win32_Process"), null))
            {
                ManagementBaseObject inParams = process.GetMethodParameters("Create");
                inParams["CommandLine"] = commandLine;
                if (currentDirectory != null)
                {
                    inParams["CurrentDirectory"] = currentDirectory;
                }
                ManagementBaseObject outParams = process.InvokeMethod("Create", inParams, null);
                return Convert.ToUInt32(outParams["ReturnValue"]) == 0 ? Convert.ToUInt32(outParams["ProcessId"]) : 0;
            }
        }

        /// <summary>
        /// Waits until the process has ended, at most the timeout in minutes; whether it ended.
        /// </summary>
        public bool WaitProcessIDCompleted(string processId, int timeout)
        {
            DateTime end = DateTime.Now.AddMinutes(timeout);
            WQLCommand query = new WQLCommand(connection);
            while (true)
            {
                if (query.ExecuteWQL("SELECT ProcessId FROM Win32_Process WHERE ProcessId = " + processId).Count == 0)
                {
                    return true;
                }
                if (DateTime.Now > end)
                {
                    return false;
                }
                Thread.Sleep(1000);
            }
        }
    }
}
