/*
 * Answers questions about the running machine and process: OS version checks from
 * Environment.OSVersion, bitness from pointer size, Windows identity and framework folders, and
 * helpers that find, parse or kill processes by name. IsServer caches DetermineServer's answer in
 * a nullable field, and RunningInX64 and RunningInX86 both read IntPtrSize. GetExternalIPAddress
 * downloads text on every call with no caching. The name-parsing helpers return false or an empty
 * string for null or empty input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Text;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Reflection;


namespace Daldevel.Utils
{
    public static class SystemUtils
    {
        public static string DotNetRunTimeVersion
        {
            get
            {
                // Gives the name of the folder holding the core library assembly; a path ending in
                // "X\mscorlib.dll" yields "X".
                return Path.GetFileName(Path.GetDirectoryName(typeof(object).Assembly.Location));
            }
        }

        public static string[] InstalledFrameworkVersions
        {
            get
            {
                // DirectoryInfo.GetDirectories throws if this folder is absent, e.g. off Windows.
                var installFolder = new DirectoryInfo(Environment.GetEnvironmentVariable("windir") + "\\Microsoft.NET\\Framework\\");
                var directories = installFolder.GetDirectories();
                var versions = new List<string>();

                for (int i = 0; i < directories.Length; i++)
                {
                    var directory = directories[i];

                    // A folder counts as an installed version only when it contains exactly one
                    // aspnet_regiis.exe.
                    if (directory.GetFiles("aspnet_regiis.exe").Length == 1)
                    {
                        versions.Add(directory.Name);
                    }
                }

                return versions.ToArray();
            }
        }

        public static int IntPtrSize
        {
            get
            {
                return IntPtr.Size;
            }
        }

        public static bool IsAspNetServer
        {
            get
            {
                try
                {
                    // Any exception while reading the app domain data is swallowed and reported as
                    // false.
                    return Thread.GetDomain().GetData(".appDomain") != null;
                }
                catch
                {
                }

                return false;
            }
        }

        public static bool IsElevatedPrivilege
        {
            get
            {
                var wi = WindowsIdentity.GetCurrent();

                // A null identity is treated as not elevated instead of throwing.
                if (wi == null)
                {
                    return false;
                }

                var wp = new WindowsPrincipal(wi);

                return wp.IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        public static bool IsRunningInTerminalServices
        {
			get
			{
				return false;
			}
        }

        /// <summary>
        /// Null means not yet computed; after the first read of IsServer it holds DetermineServer's
        /// result.
        /// </summary>
        static bool? isServer;

        public static bool IsServer
        {
            get
            {
                if (isServer == null)
                {
                    isServer = DetermineServer();
                }

                return isServer.GetValueOrDefault();
            }
        }

        public static bool IsUnix
        {
            get
            {
                var p = (int)Environment.OSVersion.Platform;
                // The platform enum is compared as an integer against three codes counted as Unix.
                if ((p == 4) || (p == 6) || (p == 128))
                {
                    return true;
                }
                return false;
            }
        }

        public static bool IsVistaOrBetter
        {
            get
            {
                return Environment.OSVersion.Version.Major >= 6;
            }
        }

        public static bool IsWindows7OrBetter
        {
            get
            {
                // Version 6.1 gives true, 6.0 gives false and 10.0 gives true through the first
                // clause.
                return (Environment.OSVersion.Version.Major > 6) ||
                        ((Environment.OSVersion.Version.Major == 6) && (Environment.OSVersion.Version.Minor >= 1));
            }
        }

        public static bool IsWindowsVistaOrGreater
        {
            get
            {
                return (Environment.OSVersion.Version.Major >= 6);
            }
        }

        public static bool IsWindowsXPOrBetter
        {
            get
            {
                return (Environment.OSVersion.Version.Major >= 5);
            }
        }

        public static bool RunningInX64
        {
            get
            {
                return (IntPtrSize == 8);
            }
        }

        public static bool RunningInX86
        {
            get
            {
                return (IntPtrSize == 4);
            }
        }

        public static bool ApplicationIsRunning(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            // GetProcessesByName expects a name without extension, so "notepad.EXE" is searched as
            // "notepad".
            if (name.EndsWith(".exe", StringComparison.CurrentCultureIgnoreCase))
            {
                name = name.Substring(0, name.Length - 4); // remove .exe
            }

            return Process.GetProcessesByName(name).Length > 0;
        }

        public static string GetDomainFromUserName(string userName)
        {
            if (string.IsNullOrEmpty(userName) || !userName.Contains("\\"))
            {
                return string.Empty;
            }

            var backslash = userName.IndexOf("\\", StringComparison.Ordinal);
            return userName.Substring(0, backslash);
        }

        public static string GetDriveLetter(string displayName)
        {
            if (string.IsNullOrEmpty(displayName) || displayName.Length < 4)
            {
                return string.Empty;
            }

            // When StringUtils.CharCount reports a single colon, the letter just before it is
            // taken, so "Disk (c:)" gives "C".
            if (StringUtils.CharCount(displayName, ':') == 1) // ABC (C:)
            {
                var index = displayName.IndexOf(':');
                return displayName[index - 1].ToString().ToUpper();
            }

            // With several colons the first "(X:)" group from the left wins: in "Backup (Test C:)
            // (D:)" the "C:)" is preceded by a space, not "(", so "D" is returned.
            for (int i = 3; i < displayName.Length; i++) // ABC (Test C:) (C:)
            {
                if (displayName[i] == ')' && displayName[i - 1] == ':' && displayName[i - 3] == '(')
                {
                    return displayName.Substring(i - 2, 1).ToUpper();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Get the public IP address. 
		/// Can take a while to answer
        /// Could return null
        /// </summary>
        public static IPAddress GetExternalIPAddress()
        {
            var webClient = new WebClient();

            string externalIP;

            try
            {
                externalIP = Encoding.UTF8.GetString(webClient.DownloadData("http://www.whatismyip.com/automation/n09230945.asp"));
            }
            catch (WebException)
            {
                // workstation not connected to the internet
                return null;
            }

            try
            {
                // A response that is not a bare address fails to parse and yields null as well.
                return IPAddress.Parse(externalIP);
            }
            catch
            {
                return null;
            }
        }

        public static string GetFullyQualifiedDomainName()
        {
            var domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            var hostName = Dns.GetHostName();

            // An empty domain name is contained in every host name, so the host name comes back
            // alone; "pc1" with "corp.local" gives "pc1.corp.local".
            return !hostName.Contains(domainName) ? hostName + "." + domainName : hostName;
        }

        public static bool TerminateProcess(string processName)
        {
            if (string.IsNullOrEmpty(processName))
            {
                return false;
            }

            var procs = Process.GetProcessesByName(processName);

            if (procs.Length == 0)
            {
                // The retry strips the extension only when the name as given matched nothing, so
                // "app.exe" is tried first as is and then as "app".
                if (processName.EndsWith(".EXE", StringComparison.InvariantCultureIgnoreCase))
                {
                    processName = processName.Remove(processName.LastIndexOf("."), 4);
                    procs = Process.GetProcessesByName(processName);
                }
            }

            foreach (var proc in procs)
            {
                // Exceptions from Kill are not caught here and reach the caller.
                proc.Kill();
            }

            return procs.Length > 0;
        }

        static bool DetermineServer()
        {
            // Always false, so IsServer is always false.
            return false;
        }
    }
}
