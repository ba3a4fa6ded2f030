using System;
using System.Diagnostics;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// Runs a program and waits for it (a timeout below 0 waits without limit). Under Mono a
    /// .NET program is started through the mono runtime.
    /// </summary>
    public class ProcessLauncher
    {
        public class ProcessExecutionResult
        {
            public int ExitCode { get; set; }
        }

        public ProcessExecutionResult LaunchProcess(string exe, string args, int timeout, AgentLog logger)
        {
            ProcessStartInfo info = new ProcessStartInfo(exe, args);
            if (Type.GetType("Mono.Runtime") != null && exe.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
            {
                info = new ProcessStartInfo("mono", "\"" + exe + "\"" + args);
            }
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                if (!process.WaitForExit(timeout < 0 ? -1 : timeout))
                {
                    logger.WarnFormat("ProcessLauncher: {0} did not end in {1} ms", exe, timeout);
                    return null;
                }
                logger.InfoFormat("ProcessLauncher: {0} ended with {1}", exe, process.ExitCode);
                return new ProcessExecutionResult { ExitCode = process.ExitCode };
            }
        }
    }
}
