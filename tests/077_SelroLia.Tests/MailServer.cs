using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace SelroLia.Tests
{
    /// <summary>
    /// A copy of the three-mailbox store of the mail server stand-in in a temporary folder, and the programs started
    /// on it as their callers start them.
    /// </summary>
    public class MailServer : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "MailServer-" + Guid.NewGuid().ToString("N"));
        public readonly string Store;

        public MailServer()
        {
            Directory.CreateDirectory(Folder);
            Store = Path.Combine(Folder, "store.xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mailstore.xml"), Store);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        /// <summary>The caller's /source: upper-case hex MD5 of server name + "-" + command.</summary>
        public static string Source(string server, string command)
        {
            return BitConverter.ToString(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(server + "-" + command))).Replace("-", "");
        }

        /// <summary>Runs a program with its arguments (Mono splits them as a shell does, so '\' is doubled); answers its standard output.</summary>
        public string Start(string program, string arguments)
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, program) + "\" " + arguments.Replace("\\", "\\\\"))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            start.EnvironmentVariables["MAIL_STORE"] = Store;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(start))
            {
                string output = p.StandardOutput.ReadToEnd();
                if (!p.WaitForExit(120000))
                {
                    p.Kill();
                    throw new TimeoutException(program + " " + arguments);
                }
                return output;
            }
        }

        /// <summary>Runs one command of a backup program; answers its status file's text ("" when none).</summary>
        public string Command(string program, string command, string arguments, string password = "secret", string source = null)
        {
            string status = Path.Combine(Folder, command + ".ini");
            File.Delete(status);
            Start(program, string.Format("/source:{0} /command:{1} /servername:ex01 /domainname:corp.local /user:admin /password:{2} /statusfilename:{3} {4}",
                source ?? Source("ex01", command), command, password, status, arguments));
            return File.Exists(status) ? File.ReadAllText(status) : "";
        }

        public static string Value(string ini, string section, string key)
        {
            Match m = Regex.Match(ini, @"^\[" + Regex.Escape(section) + @"\]\r?\n((?:[^\[].*\r?\n?)*)", RegexOptions.Multiline);
            Match v = Regex.Match(m.Groups[1].Value, "^" + Regex.Escape(key) + @"=(.*?)\r?$", RegexOptions.Multiline);
            return v.Success ? v.Groups[1].Value : null;
        }

        /// <summary>A destination folder as the share path the backup programs are given (\\tmp\... is /tmp/...).</summary>
        public string Share(string name)
        {
            string path = Path.Combine(Folder, name);
            Directory.CreateDirectory(path);
            return "\\" + path.Replace('/', '\\');
        }
    }
}
