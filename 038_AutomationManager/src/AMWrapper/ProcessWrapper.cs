/*
 * Starts a process from the given start info and blocks until it exits; if the timeout passes
 * first, it kills the process and throws TimeoutException.
 */
using System;
using System.Diagnostics;

namespace AutomationManager.AMWrapper
{
    public class ProcessWrapper : IProcessWrapper
    {
        public void StartAndWait(ProcessStartInfo processStartInfo, TimeSpan timeout)
        {
            using (var process = new Process())
            {
                process.StartInfo = processStartInfo;
                process.Start();
                // The timeout is passed as whole milliseconds, so 30 seconds becomes a 30000 ms
                // wait; a false result means the process was still running.
                bool exited = process.WaitForExit((int)timeout.TotalMilliseconds);
                if (!exited)
                {
                    process.Kill();
                    throw new TimeoutException();
                }
            }
        }
    }
}
