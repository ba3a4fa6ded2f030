using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// A server program started for a test on 127.0.0.1 and a free port, with its own data folder; stopped (with the
    /// folder removed) on Dispose.
    /// </summary>
    internal sealed class ServedProcess : IDisposable
    {
        private readonly Process process;

        public readonly int Port;
        public readonly string Folder;

        /// <param name="arguments">{0} is the port, {1} the data folder.</param>
        /// <param name="environment">Names and values of environment variables the program gets.</param>
        public ServedProcess(string program, string arguments, params string[] environment)
        {
            Port = FreePort();
            Folder = Path.Combine(Path.GetTempPath(), "cs084-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            ProcessStartInfo start = new ProcessStartInfo(program, string.Format(arguments, Port, Folder))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Folder,
            };
            for (int i = 0; i + 1 < environment.Length; i += 2)
            {
                start.EnvironmentVariables[environment[i]] = environment[i + 1];
            }
            process = Process.Start(start);
            process.OutputDataReceived += delegate { };
            process.ErrorDataReceived += delegate { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            DateTime end = DateTime.UtcNow.AddSeconds(60);
            while (!Accepts(Port))
            {
                if (process.HasExited || DateTime.UtcNow > end)
                {
                    Dispose();
                    throw new InvalidOperationException(program + " did not start on port " + Port);
                }
                Thread.Sleep(200);
            }
        }

        public string Url
        {
            get { return "http://127.0.0.1:" + Port; }
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static bool Accepts(int port)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            try
            {
                if (!process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit(10000);
                }
            }
            catch (InvalidOperationException)
            {
            }
            process.Dispose();
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
