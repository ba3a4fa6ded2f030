// Stand-in for PowerShell (see Automation.cs): the commands of a virtualization host that the hypervisor tools send in
// their scripts, run on the host of the WMI stand-in (stubs/Wmi) on this machine: sessions by computer name (each keeps
// its variables between Invoke-Command calls; Remove-PSSession drops the planned machines its Compare-VM left),
// Get-SmbShare / Remove-SmbShare on its Win32_Share instances, Get-ChildItem (wildcards, -Include, -Recurse, -File),
// `NET USE path [password /User:name | /delete]` (a path of a share, see MailStore.LocalPath, that must exist), and the
// command lines `cmd /c "vssadmin delete shadows /shadow={id} /quiet"` (deletes that Win32_ShadowCopy) and
// `cmd /c "RD /S /Q path"` (removes the folder if it is there). Item and job commands: ItemCommands.cs; the
// virtual machine commands: VmCommands.cs.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management.Automation
{
    /// <summary>A session to the host: its variables and the planned machines that its Compare-VM made.</summary>
    internal sealed class HostSession
    {
        internal readonly Dictionary<string, object> Vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        internal readonly List<string> Planned = new List<string>();
    }

    internal static class HostCommands
    {
        internal static PSObject Session(Dictionary<string, object> p)
        {
            var session = new PSObject(new HostSession());
            session.Add("Name", p.ContainsKey("Name") ? Script.Text(p["Name"]) : "Session1");
            session.Add("ComputerName", Script.Text(p["ComputerName"]));
            session.Add("State", "Opened");
            session.Add("Availability", "Available");
            return session;
        }

        private static ManagementScope Cimv2()
        {
            return new ManagementScope(@"\\.\root\cimv2");
        }

        private static IEnumerable<ManagementObject> Instances(string className)
        {
            return new ManagementObjectSearcher(Cimv2(), new ObjectQuery("SELECT * FROM " + className)).Get().Cast<ManagementObject>().ToList();
        }

        internal static void Close(Dictionary<string, object> p, List<object> positional)
        {
            foreach (HostSession session in Script.Items(p.ContainsKey("Session") ? p["Session"] : positional.FirstOrDefault()).Select(Script.Base).OfType<HostSession>())
                VmCommands.Discard(session);
        }

        /// <summary>A property that the object has (not PowerShell's Count and Length of every object), else null.</summary>
        internal static object Property(object item, string name)
        {
            var ps = item as PSObject;
            if (ps != null && ps.Properties[name] != null)
                return ps.Properties[name].Value;
            object target = Script.Base(item);
            Reflection.PropertyInfo property = target == null ? null : target.GetType().GetProperty(name, Reflection.BindingFlags.Public | Reflection.BindingFlags.Instance | Reflection.BindingFlags.IgnoreCase);
            return property == null ? null : property.GetValue(target);
        }

        private static bool Like(string name, string pattern)
        {
            return Regex.IsMatch(name, "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
        }

        internal static List<FileSystemInfo> ChildItems(Script.Scope s, string path, Dictionary<string, object> p)
        {
            string local = MailStore.LocalPath(path).TrimEnd('/');
            string filter = Path.GetFileName(local);
            if (filter.IndexOfAny(new[] { '*', '?' }) >= 0)
                local = Path.GetDirectoryName(local);
            else
                filter = null;
            var items = new List<FileSystemInfo>();
            if (File.Exists(local))
                items.Add(new FileInfo(local));
            else if (Directory.Exists(local))
                items.AddRange(new DirectoryInfo(local).GetFileSystemInfos("*", p.ContainsKey("Recurse") ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly));
            else
            {
                bool stop = p.ContainsKey("ErrorAction") && Script.Text(p["ErrorAction"]).Equals("Stop", StringComparison.OrdinalIgnoreCase);
                Script.Error(s, new ErrorRecord(new ItemNotFoundException("Cannot find path '" + path + "' because it does not exist."), "PathNotFound", ErrorCategory.ObjectNotFound, path) { Activity = "Get-ChildItem" }, stop);
            }
            var include = p.ContainsKey("Include") ? Script.Items(p["Include"]).Select(Script.Text).ToList() : null;
            return items.Where(i => (filter == null || Like(i.Name, filter)) && (include == null || include.Any(pattern => Like(i.Name, pattern)))
                && (!p.ContainsKey("File") || i is FileInfo) && (!p.ContainsKey("Directory") || i is DirectoryInfo)).OrderBy(i => i.FullName, StringComparer.Ordinal).ToList();
        }

        internal static bool Invoke(Script.Scope s, string name, Dictionary<string, object> p, List<object> positional, List<object> input, List<object> output)
        {
            switch (name.ToLowerInvariant())
            {
                case "net":
                case "net.exe":
                    {
                        // NET USE path [password /User:name] | NET USE path /delete: the share's folder must be there.
                        List<string> words = positional.Select(Script.Text).ToList();
                        string path = words.ElementAtOrDefault(1) ?? "";
                        if (!string.Equals(words.FirstOrDefault(), "USE", StringComparison.OrdinalIgnoreCase) || !Directory.Exists(MailStore.LocalPath(path)))
                        {
                            Script.Error(s, new ErrorRecord(new RuntimeException("System error 53 has occurred. The network path was not found."), "NativeCommandError", ErrorCategory.NotSpecified, path) { Activity = name }, false);
                            return true;
                        }
                        output.Add("The command completed successfully.");
                        return true;
                    }
                case "get-smbshare":
                    {
                        string wanted = p.ContainsKey("Name") ? Script.Text(p["Name"]) : null;
                        foreach (ManagementObject share in Instances("Win32_Share").Where(i => wanted == null || string.Equals((string)i["Name"], wanted, StringComparison.OrdinalIgnoreCase)))
                        {
                            var o = new PSObject(null);
                            o.Add("Name", share["Name"]);
                            o.Add("Path", share["Path"]);
                            output.Add(o);
                        }
                        return true;
                    }
                case "remove-smbshare":
                    {
                        var names = (input ?? new List<object>()).Select(i => Script.Text(i is PSObject && ((PSObject)i).Properties["Name"] != null ? ((PSObject)i).Properties["Name"].Value : i)).ToList();
                        if (p.ContainsKey("Name"))
                            names.Add(Script.Text(p["Name"]));
                        foreach (ManagementObject share in Instances("Win32_Share").Where(i => names.Contains((string)i["Name"], StringComparer.OrdinalIgnoreCase)))
                            share.InvokeMethod("Delete", null, null);
                        return true;
                    }
                case "cmd":
                case "cmd.exe":
                    {
                        string line = string.Join(" ", positional.Select(Script.Text).SkipWhile(a => a.Equals("/c", StringComparison.OrdinalIgnoreCase)));
                        Match shadow = Regex.Match(line, @"^vssadmin\s+delete\s+shadows\s+/shadow=""?(\{[^}]+\})""?", RegexOptions.IgnoreCase);
                        Match rd = Regex.Match(line, @"^RD\s+/S\s+/Q\s+(.+?)\s*$", RegexOptions.IgnoreCase);
                        if (shadow.Success)
                        {
                            foreach (ManagementObject copy in Instances("Win32_ShadowCopy").Where(i => string.Equals((string)i["ID"], shadow.Groups[1].Value, StringComparison.OrdinalIgnoreCase)))
                                copy.Delete();
                        }
                        else if (rd.Success)
                        {
                            string folder = rd.Groups[1].Value.Trim('"');
                            if (Directory.Exists(folder))
                                Directory.Delete(folder, true);
                        }
                        else
                            throw new NotSupportedException("Command line not available here: " + line);
                        return true;
                    }
            }
            return ItemCommands.Invoke(s, name, p, positional, input, output) || VmCommands.Invoke(s, name, p, positional, input, output);
        }
    }
}
