// Stand-in for PowerShell (see Automation.cs): the commands of a virtualization host that the hypervisor tools send in
// their scripts, run on the host of the WMI stand-in (stubs/Wmi) on this machine: sessions by computer name,
// Get-SmbShare / Remove-SmbShare on its Win32_Share instances, and the command lines `cmd /c "vssadmin delete shadows
// /shadow={id} /quiet"` (deletes that Win32_ShadowCopy) and `cmd /c "RD /S /Q path"` (removes the folder if it is there).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management.Automation
{
    internal static class HostCommands
    {
        internal static PSObject Session(Dictionary<string, object> p)
        {
            var session = new PSObject(null);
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

        internal static bool Invoke(Script.Scope s, string name, Dictionary<string, object> p, List<object> positional, List<object> input, List<object> output)
        {
            switch (name.ToLowerInvariant())
            {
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
            return false;
        }
    }
}
