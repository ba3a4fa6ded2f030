// Stand-in for WMI (see HyperV.cs): the file shares and commands of a host whose classes name these handlers.
// Win32_Share.Create (handler="Share") shares a folder under a name and makes the share's network path reach it:
// \\host\name is, as Mono maps paths (MONO_IOMAP=all), the path /host/name, which becomes a link to the folder
// (a host named "tmp" keeps its shares' links in /tmp); answers 22 for a name that is taken and 24 for a folder that
// is not there. Deleting the share removes its link and its security setting. Win32_LogicalShareSecuritySetting
// (one per share) GetSecurityDescriptor / SetSecurityDescriptor (handlers "GetShareSecurity", "SetShareSecurity") read
// and write the share's access entries, kept as "type|flags|mask|domain|name" in its Access property.
// Win32_Process.Create (handler="Command") runs the command line `cmd.exe /c md "folder"` on the host, which makes the
// folder, and answers 9 (not found) to any other. Msvm_ImageManagementService.CreateVirtualHardDisk (handler of that
// name) makes the disk that its VirtualDiskSettingData describes (Path, MaxInternalSize, Type 2 fixed or 3 dynamic,
// Format 2 VHD or 3 VHDX; a VHDX is made dynamic only), failing the job when the file is there.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace System.Management
{
    internal static partial class HyperV
    {
        [DllImport("libc", SetLastError = true)]
        private static extern int readlink(string path, byte[] buffer, int size);

        private static string LinkOf(WmiInstance share)
        {
            return "/" + share.Class.Namespace.Repository.Server + "/" + share.Values["Name"];
        }

        private static string LinkTarget(string link)
        {
            var buffer = new byte[4096];
            int n = readlink(link, buffer, buffer.Length);
            return n < 0 ? null : Encoding.UTF8.GetString(buffer, 0, n);
        }

        // The link that the share made, and its security setting, go with it.
        private static void Unshare(WmiInstance share)
        {
            string link = LinkOf(share), path = share.Values.ContainsKey("Path") ? (string)share.Values["Path"] : null;
            if (path != null && LinkTarget(link) == Path.GetFullPath(path.Replace('\\', '/')))
                unlink(link);
            WmiNamespace ns = share.Class.Namespace;
            foreach (WmiInstance setting in ns.Instances.Where(i => i.Class.Name == "Win32_LogicalShareSecuritySetting" && Equals(i.Values["Name"], share.Values["Name"])).ToList())
            {
                ns.Instances.Remove(setting);
                if (setting.Element != null && setting.Element.ParentNode != null)
                    setting.Element.ParentNode.RemoveChild(setting.Element);
            }
        }

        private partial class Call
        {
            internal bool HostMethod(string handler)
            {
                switch (handler)
                {
                    case "Share": CreateShare(); return true;
                    case "GetShareSecurity": GetShareSecurity(); return true;
                    case "SetShareSecurity": SetShareSecurity(); return true;
                    case "Command": Command(); return true;
                    case "CreateVirtualHardDisk": CreateDisk(); return true;
                }
                return false;
            }

            private void CreateShare()
            {
                string name = (string)In["Name"], path = (string)In["Path"];
                if (Ns.InstancesOf("Win32_Share").Any(i => string.Equals((string)i.Values["Name"], name, StringComparison.OrdinalIgnoreCase)))
                {
                    Out["ReturnValue"] = 22u;
                    return;
                }
                string folder = Path.GetFullPath((path ?? "").Replace('\\', '/'));
                if (!Directory.Exists(folder))
                {
                    Out["ReturnValue"] = 24u;
                    return;
                }
                string link = "/" + Ns.Repository.Server + "/" + name;
                Directory.CreateDirectory(Path.GetDirectoryName(link));
                if (symlink(folder, link) != 0)
                {
                    Out["ReturnValue"] = 8u;
                    return;
                }
                Add("Win32_Share", new Dictionary<string, object>
                {
                    { "Name", name }, { "Path", path }, { "Type", In["Type"] ?? 0u }, { "Description", In["Description"] }, { "MaximumAllowed", In["MaximumAllowed"] },
                });
                if (Ns.Classes.ContainsKey("Win32_LogicalShareSecuritySetting"))
                    Add("Win32_LogicalShareSecuritySetting", new Dictionary<string, object> { { "Name", name }, { "Access", new string[0] } });
            }

            private void GetShareSecurity()
            {
                var entries = new List<ManagementBaseObject>();
                foreach (string entry in (string[])Target.Values["Access"] ?? new string[0])
                {
                    string[] f = entry.Split('|');
                    var trustee = new ManagementBaseObject { className = "Win32_Trustee" };
                    trustee["Domain"] = f[3];
                    trustee["Name"] = f[4];
                    var ace = new ManagementBaseObject { className = "Win32_ACE" };
                    ace["AceType"] = uint.Parse(f[0]);
                    ace["AceFlags"] = uint.Parse(f[1]);
                    ace["AccessMask"] = uint.Parse(f[2]);
                    ace["Trustee"] = trustee;
                    entries.Add(ace);
                }
                var descriptor = new ManagementBaseObject { className = "Win32_SecurityDescriptor" };
                descriptor["DACL"] = entries.ToArray();
                Out["Descriptor"] = descriptor;
            }

            private void SetShareSecurity()
            {
                var descriptor = (ManagementBaseObject)In["Descriptor"];
                var dacl = (ManagementBaseObject[])descriptor["DACL"] ?? new ManagementBaseObject[0];
                Target.Set("Access", dacl.Select(ace =>
                {
                    var trustee = (ManagementBaseObject)ace["Trustee"];
                    return string.Join("|", ace["AceType"], ace["AceFlags"], ace["AccessMask"], trustee["Domain"], trustee["Name"]);
                }).ToArray());
            }

            private void CreateDisk()
            {
                var doc = new XmlDocument();
                doc.LoadXml((string)In["VirtualDiskSettingData"]);
                Func<string, string> value = name => doc.SelectSingleNode("/INSTANCE/PROPERTY[@NAME='" + name + "']/VALUE")?.InnerText;
                string path = value("Path");
                long size = long.Parse(value("MaxInternalSize"));
                bool vhdx = value("Format") == "3", fixedDisk = value("Type") == "2";
                if (File.Exists(path) || (vhdx && fixedDisk))
                {
                    Job(new List<string> { Error(path, File.Exists(path) ? "The file exists: " + path : "A fixed VHDX disk is not made here: " + path, "32768") });
                    return;
                }
                using (var stream = new FileStream(path, FileMode.CreateNew, FileAccess.ReadWrite))
                {
                    if (vhdx)
                        DiscUtils.Vhdx.Disk.InitializeDynamic(stream, DiscUtils.Streams.Ownership.None, size).Dispose();
                    else if (fixedDisk)
                        DiscUtils.Vhd.Disk.InitializeFixed(stream, DiscUtils.Streams.Ownership.None, size).Dispose();
                    else
                        DiscUtils.Vhd.Disk.InitializeDynamic(stream, DiscUtils.Streams.Ownership.None, size).Dispose();
                }
                Job(null);
            }

            private void Command()
            {
                Match md = Regex.Match((string)In["CommandLine"] ?? "", @"^\s*cmd(\.exe)?\s+/c\s+md\s+""?([^""]+?)""?\s*$", RegexOptions.IgnoreCase);
                if (!md.Success)
                {
                    Out["ReturnValue"] = 9u;
                    return;
                }
                Directory.CreateDirectory(md.Groups[2].Value.Replace('\\', '/'));
            }
        }
    }
}
