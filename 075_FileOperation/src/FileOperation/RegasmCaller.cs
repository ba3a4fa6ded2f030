/*
 * Runs the .NET Framework 4 regasm.exe as a child process to register or unregister an assembly,
 * and reports success as a boolean. RegisterAssembly and UnregisterAssembly only build the
 * argument string. ExecuteRegAsm picks the executable through GetRegasmPath, logs the command
 * line, waits for the process to finish and treats exit code 0 as success.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace FileOperation
{
    internal class RegasmCaller
    {
        private static class Constants
        {
            // These paths are not guaranteed to be correct, but generally work
            internal const string FrameworkDirectory = @"Microsoft.NET\Framework\v4.0.30319\";
            internal const string Framework64Directory = @"Microsoft.NET\Framework64\v4.0.30319\";

            internal const string RegasmExecutable = "regasm.exe";

            // Valid switches for Regasm.
            internal const string SimpleCommand = @"""{0}""";
            internal const string CodebaseCommand = @"""{0}"" /codebase";
            internal const string UnregisterCommand = @"""{0}"" /u";
        }
        public static bool RegisterAssembly(HotFix.LoggerFunc logger, string targetAssembly, bool isCodebase, bool processAs32Bit)
        {
            var regasmArguments = string.Format((isCodebase) ? Constants.CodebaseCommand : Constants.SimpleCommand, targetAssembly);
            return ExecuteRegAsm(logger, regasmArguments, processAs32Bit);
        }

        public static bool UnregisterAssembly(HotFix.LoggerFunc logger, string targetAssembly, bool processAs32Bit)
        {
            var regasmArguments = string.Format(Constants.UnregisterCommand, targetAssembly);
            return ExecuteRegAsm(logger, regasmArguments, processAs32Bit);
        }

        private static bool ExecuteRegAsm(HotFix.LoggerFunc logger, string regasmArguments, bool processAs32Bit)
        {
            try
            {
                using (var regasmProcess = new Process())
                {
                    // The bitness flag only changes the directory on a 64-bit OS; see
                    // GetRegasmPath.
                    regasmProcess.StartInfo.FileName = Path.Combine(GetRegasmPath(processAs32Bit), Constants.RegasmExecutable);
                    regasmProcess.StartInfo.Arguments = regasmArguments;

                    logger(string.Format("Executing {0} {1}", regasmProcess.StartInfo.FileName, regasmProcess.StartInfo.Arguments));

                    regasmProcess.StartInfo.UseShellExecute = false;
                    regasmProcess.StartInfo.RedirectStandardOutput = false;
                    regasmProcess.StartInfo.CreateNoWindow = true;

                    // WaitForExit has no timeout, so the caller blocks until regasm ends; output
                    // is not redirected, so nothing has to be read while waiting.
                    regasmProcess.Start();
                    regasmProcess.WaitForExit();

                    logger("Regasm returned " + regasmProcess.ExitCode);
                    return regasmProcess.ExitCode == 0;
                }
            }
            catch (Exception)
            {
                // Any exception, such as regasm.exe missing at the computed path, yields false
                // without reaching the logger.
                return false;
            }
        }
       
        private static string GetRegasmPath(bool processAs32Bit)
        {
            // On a 64-bit OS, processAs32Bit true picks Framework and false picks Framework64
            // under the Windows folder; on a 32-bit OS the flag is ignored and Framework is used.
            // Example: 64-bit OS, false, Windows in C:\Windows gives
            // C:\Windows\Microsoft.NET\Framework64\v4.0.30319\.
            var dotNetDir = (Environment.Is64BitOperatingSystem) ?
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), (processAs32Bit) ? Constants.FrameworkDirectory : Constants.Framework64Directory)
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), Constants.FrameworkDirectory);
            return dotNetDir;
        }
    }
}
