// Stand-in for WMI (see Repository.cs): the registry provider StdRegProv in root\default of every host, answered from
// this machine's registry as Mono keeps it (HKLM under /etc/mono/registry as root, HKCU under ~/.mono/registry,
// MONO_REGISTRY_PATH moves it). Methods: EnumKey, GetStringValue, GetExpandedStringValue, GetDWORDValue,
// GetQWORDValue, GetMultiStringValue, SetStringValue, SetDWORDValue, SetMultiStringValue, CreateKey, DeleteKey;
// ReturnValue 0, or 2 (ERROR_FILE_NOT_FOUND) for a key or value that is not there.
// Win32_Process.Create on this machine: the command line's program is started (a .exe under mono) and its process
// id answered, ReturnValue 9 when the program is not there. A Windows path "C:\..." of the command line is a path
// below the folder that the host's "systemDrive" attribute names (<host name="." systemDrive="/srv/c">).
// Also the property types of the repository's classes as CimType (PropertyData.Type).
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Microsoft.Win32;

namespace System.Management
{
    public enum CimType
    {
        None = 0, SInt16 = 2, SInt32 = 3, Real32 = 4, Real64 = 5, String = 8, Boolean = 11, Object = 13, SInt8 = 16, UInt8 = 17,
        UInt16 = 18, UInt32 = 19, SInt64 = 20, UInt64 = 21, DateTime = 101, Reference = 102, Char16 = 103,
    }

    internal static class Providers
    {
        private static readonly string[] Methods =
        {
            "EnumKey", "GetStringValue", "GetExpandedStringValue", "GetDWORDValue", "GetQWORDValue", "GetMultiStringValue",
            "SetStringValue", "SetDWORDValue", "SetMultiStringValue", "CreateKey", "DeleteKey",
        };

        internal static void Add(Repository r)
        {
            WmiNamespace ns;
            if (!r.Namespaces.TryGetValue(@"root\default", out ns))
                r.Namespaces[@"root\default"] = ns = new WmiNamespace { Name = @"root\default", Repository = r };
            if (ns.Classes.ContainsKey("StdRegProv"))
                return;
            var c = new WmiClass { Name = "StdRegProv", Namespace = ns };
            var doc = new XmlDocument();
            foreach (string m in Methods)
            {
                XmlElement e = doc.CreateElement("method");
                e.SetAttribute("name", m);
                e.SetAttribute("handler", "StdRegProv");
                c.Methods[m] = e;
            }
            ns.Classes[c.Name] = c;
        }

        internal static void AddCreate(Repository r, XmlElement host)
        {
            WmiNamespace ns;
            WmiClass process;
            if (!r.Namespaces.TryGetValue(@"root\cimv2", out ns) || !ns.Classes.TryGetValue("Win32_Process", out process) || process.Methods.ContainsKey("Create"))
                return;
            XmlElement e = new XmlDocument().CreateElement("method");
            e.SetAttribute("name", "Create");
            e.SetAttribute("handler", "Win32_Process");
            e.SetAttribute("systemDrive", host == null ? "" : host.GetAttribute("systemDrive"));
            process.Methods["Create"] = e;
        }

        internal static ManagementBaseObject Create(XmlElement method, ManagementBaseObject inParams)
        {
            var outParams = new ManagementBaseObject();
            string line = ((string)inParams["CommandLine"] ?? "").Trim();
            string program, arguments = "";
            if (line.StartsWith("\""))
            {
                int end = line.IndexOf('"', 1);
                program = line.Substring(1, end - 1);
                arguments = line.Substring(end + 1).Trim();
            }
            else
            {
                int space = line.IndexOf(' ');
                program = space < 0 ? line : line.Substring(0, space);
                arguments = space < 0 ? "" : line.Substring(space + 1);
            }
            if (program.Length > 2 && program[1] == ':' && method.GetAttribute("systemDrive") != "")
                program = IO.Path.Combine(method.GetAttribute("systemDrive"), program.Substring(2).Replace('\\', '/').TrimStart('/'));
            if (!IO.File.Exists(program))
            {
                outParams["ReturnValue"] = 9u;
                return outParams;
            }
            bool managed = program.EndsWith(".exe", StringComparison.OrdinalIgnoreCase);
            var start = new Diagnostics.ProcessStartInfo(managed ? "mono" : program, managed ? "\"" + program + "\" " + arguments : arguments) { UseShellExecute = false };
            if (inParams["CurrentDirectory"] != null)
                start.WorkingDirectory = (string)inParams["CurrentDirectory"];
            using (Diagnostics.Process p = Diagnostics.Process.Start(start))
                outParams["ProcessId"] = (uint)p.Id;
            outParams["ReturnValue"] = 0u;
            return outParams;
        }

        internal static CimType TypeOf(ManagementBaseObject owner, string property)
        {
            string t = owner.instance != null && owner.instance.Class.Types.ContainsKey(property) ? owner.instance.Class.Types[property] : null;
            if (t == null)
                t = Repository.CimType(owner[property]);
            switch (t.TrimEnd('[', ']'))
            {
                case "boolean": return CimType.Boolean;
                case "uint8": return CimType.UInt8;
                case "sint8": return CimType.SInt8;
                case "uint16": return CimType.UInt16;
                case "sint16": return CimType.SInt16;
                case "uint32": return CimType.UInt32;
                case "sint32": return CimType.SInt32;
                case "uint64": return CimType.UInt64;
                case "sint64": return CimType.SInt64;
                case "real32": return CimType.Real32;
                case "real64": return CimType.Real64;
                case "datetime": return CimType.DateTime;
                case "ref": return CimType.Reference;
                default: return CimType.String;
            }
        }

        private static RegistryKey Hive(object hDefKey)
        {
            switch (Convert.ToUInt32(hDefKey ?? 0x80000002u))
            {
                case 0x80000000: return Registry.ClassesRoot;
                case 0x80000001: return Registry.CurrentUser;
                case 0x80000003: return Registry.Users;
                case 0x80000005: return Registry.CurrentConfig;
                default: return Registry.LocalMachine;
            }
        }

        internal static ManagementBaseObject Invoke(string method, ManagementBaseObject inParams)
        {
            var outParams = new ManagementBaseObject();
            RegistryKey hive = Hive(inParams["hDefKey"]);
            string subKey = ((string)inParams["sSubKeyName"] ?? "").Trim('\\');
            string name = (string)inParams["sValueName"];
            bool write = method.StartsWith("Set") || method == "CreateKey";
            if (method == "DeleteKey")
            {
                hive.DeleteSubKeyTree(subKey, false);
                outParams["ReturnValue"] = 0u;
                return outParams;
            }
            using (RegistryKey key = write ? hive.CreateSubKey(subKey) : hive.OpenSubKey(subKey))
            {
                object value = key == null || method == "EnumKey" || write ? null : key.GetValue(name ?? "", null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                outParams["ReturnValue"] = key == null || (value == null && method.StartsWith("Get")) ? 2u : 0u;
                if (key == null)
                    return outParams;
                switch (method)
                {
                    case "EnumKey":
                        outParams["sNames"] = key.GetSubKeyNames();
                        break;
                    case "GetStringValue":
                    case "GetExpandedStringValue":
                        outParams["sValue"] = value is string ? (string)value : null;
                        break;
                    case "GetDWORDValue":
                        if (value is int)
                            outParams["uValue"] = unchecked((uint)(int)value);
                        break;
                    case "GetQWORDValue":
                        if (value is long)
                            outParams["uValue"] = unchecked((ulong)(long)value);
                        break;
                    case "GetMultiStringValue":
                        outParams["sValue"] = value as string[];
                        break;
                    case "SetStringValue":
                        key.SetValue(name ?? "", (string)inParams["sValue"] ?? "");
                        break;
                    case "SetDWORDValue":
                        key.SetValue(name ?? "", unchecked((int)Convert.ToUInt32(inParams["uValue"])), RegistryValueKind.DWord);
                        break;
                    case "SetMultiStringValue":
                        key.SetValue(name ?? "", ((string[])inParams["sValue"] ?? new string[0]).Select(s => s ?? "").ToArray(), RegistryValueKind.MultiString);
                        break;
                }
            }
            return outParams;
        }
    }
}
