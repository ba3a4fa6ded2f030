// Stand-in for the Windows service control manager's database. A service is a key under
// HKLM\SYSTEM\CurrentControlSet\Services in Mono's registry (ImagePath, Type, Start, DisplayName,
// ObjectName); the process that hosts a running service (ServiceBase.Run) keeps its process id and
// state in <temp>/ServiceControl/<name>.state while it runs.
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    internal static class ServiceTable
    {
        internal const string ServicesKey = @"SYSTEM\CurrentControlSet\Services";

        // Mono's registry keeps key names in lower case only, so the name as installed is kept
        // in this value as well.
        internal const string NameValue = "ServiceName";

        private static string StateFolder
        {
            get { return Path.Combine(Path.GetTempPath(), "ServiceControl"); }
        }

        internal static RegistryKey OpenService(string name, bool writable)
        {
            return Registry.LocalMachine.OpenSubKey(ServicesKey + "\\" + name, writable);
        }

        /// <summary>
        /// The installed Win32 services (own or shared process) by their installed names.
        /// </summary>
        internal static string[] Names()
        {
            var names = new System.Collections.Generic.List<string>();
            using (RegistryKey services = Registry.LocalMachine.OpenSubKey(ServicesKey))
            {
                if (services == null)
                    return names.ToArray();
                foreach (string keyName in services.GetSubKeyNames())
                {
                    using (RegistryKey key = services.OpenSubKey(keyName))
                    {
                        if (key != null && (Convert.ToInt32(key.GetValue("Type", 0)) & 0x30) != 0)
                            names.Add((string)key.GetValue(NameValue, keyName));
                    }
                }
            }
            return names.ToArray();
        }

        private static string StateFile(string name)
        {
            return Path.Combine(StateFolder, name.ToLowerInvariant() + ".state");
        }

        internal static void WriteState(string name, int processId, ServiceControllerStatus status)
        {
            Directory.CreateDirectory(StateFolder);
            string file = StateFile(name);
            File.WriteAllText(file + ".tmp", processId + " " + status);
            Mono.Unix.Native.Stdlib.rename(file + ".tmp", file);
        }

        /// <summary>
        /// Marks a just launched service StartPending unless its host has written its state already.
        /// </summary>
        internal static void WriteLaunched(string name, int processId)
        {
            string file = StateFile(name);
            File.WriteAllText(file + ".new", processId + " " + ServiceControllerStatus.StartPending);
            Mono.Unix.Native.Syscall.link(file + ".new", file);
            File.Delete(file + ".new");
        }

        internal static void ClearState(string name)
        {
            if (File.Exists(StateFile(name)))
                File.Delete(StateFile(name));
        }

        /// <summary>
        /// The state its host last wrote, or Stopped when no live process hosts the service.
        /// </summary>
        internal static ServiceControllerStatus ReadState(string name, out int processId)
        {
            processId = 0;
            string[] state;
            try
            {
                state = File.ReadAllText(StateFile(name)).Split(' ');
            }
            catch (IOException)
            {
                return ServiceControllerStatus.Stopped;
            }
            processId = int.Parse(state[0]);
            try
            {
                using (Process process = Process.GetProcessById(processId))
                {
                    if (!process.HasExited)
                        return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), state[1]);
                }
            }
            catch (ArgumentException)
            {
            }
            processId = 0;
            return ServiceControllerStatus.Stopped;
        }

        /// <summary>
        /// Starts the service's image: a quoted or plain path followed by its arguments. A .exe runs
        /// under mono, from its folder; its output goes to <temp>/ServiceControl/<name>.out. The
        /// image is not a child of the caller, as a service is not a child of whoever starts it.
        /// </summary>
        internal static int Launch(string name, string imagePath)
        {
            string path = imagePath.Trim();
            string arguments = string.Empty;
            if (path.StartsWith("\""))
            {
                int end = path.IndexOf('"', 1);
                arguments = path.Substring(end + 1).Trim();
                path = path.Substring(1, end - 1);
            }
            else if (path.IndexOf(' ') > 0 && !File.Exists(path))
            {
                arguments = path.Substring(path.IndexOf(' ') + 1);
                path = path.Substring(0, path.IndexOf(' '));
            }
            string command = path.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)
                ? "mono \\\"" + path + "\\\""
                : "\\\"" + path + "\\\"";
            Directory.CreateDirectory(StateFolder);
            string output = Path.Combine(StateFolder, name.ToLowerInvariant() + ".out");
            ProcessStartInfo start = new ProcessStartInfo("/bin/sh",
                "-c \"" + command + " " + arguments.Replace("\"", "\\\"") + " </dev/null >>\\\"" + output + "\\\" 2>&1 & echo $!\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.WorkingDirectory = Path.GetDirectoryName(path);
            using (Process process = Process.Start(start))
            {
                int id = int.Parse(process.StandardOutput.ReadLine());
                process.WaitForExit();
                return id;
            }
        }
    }
}
