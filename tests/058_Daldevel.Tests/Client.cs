using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Daldevel.Tests
{
    /// <summary>
    /// Runs the client (058_Daldevel.exe) with its own settings folder on a script of typed
    /// commands, and gives back what it wrote.
    /// </summary>
    public sealed class Client : IDisposable
    {
        public Client()
        {
            Folder = TempFolder("058-client-");
        }

        public string Folder { get; }

        public string Settings => Path.Combine(Folder, "settings");

        /// <summary>More arguments of the client (-gravatar URL ...).</summary>
        public string Arguments { get; set; }

        /// <summary>The sign-in authority handed to the client (-authority).</summary>
        public string Authority { get; set; }

        public int ExitCode { get; private set; }

        /// <summary>The client's keychain folder (the macOS stand-in's MACFRAMEWORKS_KEYCHAIN), inside the client's folder.</summary>
        public string Keychain => Path.Combine(Folder, "keychain");

        /// <summary>The password service of the password-manager library's stand-in (PASSWORDMANAGERACCESS_LASTPASS_URL).</summary>
        public string PasswordService { get; set; }

        /// <summary>The folder of the other programs the client's AppleScript reaches (MACFRAMEWORKS_APPLICATIONS).</summary>
        public string Applications { get; set; }

        /// <summary>A folder of system commands for the client, put first on its PATH.</summary>
        public string Programs { get; set; }

        public string Run(params string[] commands)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "058_Daldevel.exe");
            var arguments = string.Format("\"{0}\" -settings \"{1}\"{2} {3}", exe, Settings, Authority == null ? string.Empty : " -authority " + Authority, Arguments);
            var start = new ProcessStartInfo("mono", arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Folder,
            };
            start.EnvironmentVariables["MACFRAMEWORKS_KEYCHAIN"] = Keychain;
            start.EnvironmentVariables["PASSWORDMANAGERACCESS_LASTPASS_URL"] = PasswordService ?? string.Empty;
            start.EnvironmentVariables["MACFRAMEWORKS_APPLICATIONS"] = Applications ?? string.Empty;
            if (Programs != null)
            {
                start.EnvironmentVariables["PATH"] = Programs + Path.PathSeparator + start.EnvironmentVariables["PATH"];
            }
            using (var process = Process.Start(start))
            {
                var error = new StringBuilder();
                process.ErrorDataReceived += (sender, e) => error.AppendLine(e.Data);
                process.BeginErrorReadLine();
                process.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
                process.StandardInput.Close();
                var output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                    throw new TimeoutException("The client did not finish: " + output.Result);
                }

                process.WaitForExit();
                ExitCode = process.ExitCode;
                return output.Result + (string.IsNullOrWhiteSpace(error.ToString()) ? string.Empty : error.ToString());
            }
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }

        public static string TempFolder(string prefix)
        {
            var folder = Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
