using System.Diagnostics;

namespace dradaria.agent.framework.util
{
    public class ProcessReturnInfo
    {
        public int ExitCode { get; set; }
        public bool CompletedInTime { get; set; }
        public string StandartOutput { get; set; }
    }

    public static class ProcessUtil
    {
        /// <summary>
        /// Runs the program hidden and waits up to timeoutMs for it; one that does not end in time is
        /// killed and reported with exit code -1.
        /// </summary>
        public static ProcessReturnInfo ExecuteProcess(string fileName, string arguments, int timeoutMs)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(fileName, arguments);
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardOutput = true;
            using (Process process = Process.Start(startInfo))
            {
                System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
                ProcessReturnInfo info = new ProcessReturnInfo();
                info.CompletedInTime = process.WaitForExit(timeoutMs);
                if (!info.CompletedInTime)
                {
                    process.Kill();
                    info.ExitCode = -1;
                }
                else
                {
                    info.ExitCode = process.ExitCode;
                }
                info.StandartOutput = output.Wait(1000) ? output.Result : string.Empty;
                return info;
            }
        }
    }
}
