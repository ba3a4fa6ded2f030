// Stand-in for WMI (see Repository.cs): the methods of a virtualization host whose classes name them with
// handler="..." in the repository (<method name="CreateSnapshot" handler="CreateSnapshot"/>). They act on the
// repository's instances and on the real files they name: virtual disks are read (VHDX through the disk library's
// stand-in, VHD through the served package), change tracking keeps a hash of every 1 MiB of a disk's content per
// reference point in "<disk>.rct", a machine's configuration file is XML (<VirtualMachine ElementName=...
// VirtualSystemIdentifier=... Version=...><Disk Path=.../></VirtualMachine>), a shadow copy is a link to its volume
// (a view, not a frozen copy) in the folder ShadowCopies beside the repository file. Calls that Hyper-V runs as jobs
// answer 4096 with a finished Msvm_ConcreteJob whose Errors GetErrorEx hands back.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace System.Management
{
    internal static partial class HyperV
    {
        private const long RctBlock = 1024 * 1024;
        private const string Realized = "Microsoft:Hyper-V:System:Realized";
        private const string Planned = "Microsoft:Hyper-V:System:Planned";

        [DllImport("libc", SetLastError = true)]
        private static extern int symlink(string target, string link);

        [DllImport("libc", SetLastError = true)]
        private static extern int unlink(string path);

        internal static ManagementBaseObject Invoke(string handler, ManagementScope scope, WmiClass cls, WmiInstance target, ManagementBaseObject inParams)
        {
            var h = new Call { Scope = scope, Ns = cls.Namespace, Class = cls, Target = target, In = inParams, Out = new ManagementBaseObject() };
            h.Out["ReturnValue"] = 0u;
            switch (handler)
            {
                case "Delete": h.Remove(target); break;
                case "ShadowCopy": h.CreateShadowCopy(); break;
                case "GetErrorEx": h.Out["Errors"] = target.Values.ContainsKey("Errors") ? target.Values["Errors"] : null; break;
                case "GetVirtualHardDiskSettingData": h.DiskSettings(); break;
                case "GetVirtualDiskChanges": h.DiskChanges(); break;
                case "CreateSnapshot": h.CreateSnapshot(); break;
                case "DestroySnapshot": h.Remove(h.Ref("AffectedSnapshot")); h.Job(null); break;
                case "ClearSnapshotState": h.Job(null); break;
                case "ConvertToReferencePoint": h.ConvertToReferencePoint(); break;
                case "ImportSystemDefinition": h.Import(); break;
                case "ValidatePlannedSystem": h.Validate(); break;
                case "RealizePlannedSystem": h.Realize(); break;
                case "DestroySystem": h.DestroySystem(); break;
                case "ModifySystemSettings": h.Modify(new[] { (string)inParams["SystemSettings"] }); h.Job(null); break;
                case "ModifyResourceSettings": h.Modify((string[])inParams["ResourceSettings"]); h.Job(null); break;
                case "RemoveResourceSettings": foreach (string p in (string[])inParams["ResourceSettings"]) h.Remove(h.Ns.Find(p)); h.Job(null); break;
                default:
                    if (!h.HostMethod(handler))
                        throw new ManagementException(ManagementStatus.InvalidMethod, "No host method " + handler);
                    break;
            }
            h.Ns.Repository.Save();
            return h.Out;
        }

        // A shadow copy's link goes away with its instance.
        internal static void Deleted(WmiInstance instance)
        {
            if (instance.Class.Name.Equals("Win32_ShadowCopy", StringComparison.OrdinalIgnoreCase) && instance.Values.ContainsKey("DeviceObject"))
                unlink((string)instance.Values["DeviceObject"]);
            if (instance.Class.Name.Equals("Win32_Share", StringComparison.OrdinalIgnoreCase))
                Unshare(instance);
        }

        private partial class Call
        {
            internal ManagementScope Scope;
            internal WmiNamespace Ns;
            internal WmiClass Class;
            internal WmiInstance Target;
            internal ManagementBaseObject In;
            internal ManagementBaseObject Out;

            private string PathOf(WmiInstance i)
            {
                return @"\\" + Ns.Repository.Server + @"\" + Ns.Name + ":" + i.RelativePath;
            }

            internal WmiInstance Ref(string parameter)
            {
                object v = In[parameter];
                string path = v is ManagementObject ? ((ManagementObject)v).Path.Path : (string)v;
                WmiInstance found = path == null ? null : Ns.Find(path);
                if (found == null)
                    throw new ManagementException(ManagementStatus.NotFound, parameter + " not found: " + path);
                return found;
            }

            private WmiInstance Add(string className, Dictionary<string, object> values)
            {
                return Ns.Add(Ns.GetClass(className), values);
            }

            private WmiInstance Associate(string className, string leftRole, WmiInstance left, string rightRole, WmiInstance right)
            {
                return Add(className, new Dictionary<string, object> { { leftRole, left.RelativePath }, { rightRole, right.RelativePath } });
            }

            internal void Remove(WmiInstance instance)
            {
                if (instance == null)
                    return;
                string self = Repository.NormalPath(instance.RelativePath);
                foreach (WmiInstance association in Ns.Instances.Where(i => i.Class.Types.ContainsValue("ref")
                    && i.Class.Types.Where(t => t.Value == "ref").Any(t => i.Values.ContainsKey(t.Key) && i.Values[t.Key] != null && Repository.NormalPath((string)i.Values[t.Key]) == self)).ToList())
                    Drop(association);
                Drop(instance);
            }

            private void Drop(WmiInstance instance)
            {
                Ns.Instances.Remove(instance);
                if (instance.Element != null && instance.Element.ParentNode != null)
                    instance.Element.ParentNode.RemoveChild(instance.Element);
                Deleted(instance);
            }

            private IEnumerable<WmiInstance> Related(WmiInstance instance, string className)
            {
                return ManagementObject.Related(Scope, instance, className, null).Select(o => o.instance).ToList();
            }

            // Answers 4096 with a finished job; with errors (embedded Msvm_Error texts) the job has failed.
            internal void Job(List<string> errors)
            {
                bool failed = errors != null && errors.Count > 0;
                WmiInstance job = Add("Msvm_ConcreteJob", new Dictionary<string, object>
                {
                    { "InstanceID", Guid.NewGuid().ToString().ToUpperInvariant() }, { "JobState", failed ? 10 : 7 }, { "ErrorCode", failed ? 32768 : 0 },
                    { "PercentComplete", 100 }, { "Errors", failed ? errors.ToArray() : null },
                });
                Out["Job"] = PathOf(job);
                Out["ReturnValue"] = 4096u;
            }

            private static string Error(string source, string message, string id)
            {
                var o = new ManagementBaseObject { className = "Msvm_Error" };
                o["ErrorSource"] = source;
                o["Message"] = message;
                o["MessageID"] = id;
                return o.GetText(TextFormat.CimDtd20);
            }

            internal void CreateShadowCopy()
            {
                string volume = (string)In["Volume"];
                if (!Directory.Exists(volume))
                {
                    Out["ReturnValue"] = 3u;
                    return;
                }
                string repository = Environment.GetEnvironmentVariable("WMI_REPOSITORY");
                string folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(string.IsNullOrEmpty(repository) ? Path.GetTempFileName() : repository)), "ShadowCopies");
                Directory.CreateDirectory(folder);
                string id = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
                string device = Path.Combine(folder, id.Trim('{', '}'));
                if (symlink(Path.GetFullPath(volume), device) != 0)
                {
                    Out["ReturnValue"] = 8u;
                    return;
                }
                Add("Win32_ShadowCopy", new Dictionary<string, object>
                {
                    { "ID", id }, { "DeviceObject", device }, { "VolumeName", @"\\?\Volume{" + NameGuid(Path.GetFullPath(volume)) + @"}\" },
                    { "ClientAccessible", true }, { "InstallDate", DateTime.Now.ToString("yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture) + "+000" },
                });
                Out["ShadowID"] = id;
            }

            private static string NameGuid(string name)
            {
                return new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(name))).ToString();
            }

            internal void DiskSettings()
            {
                string path = (string)In["Path"];
                if (!File.Exists(path))
                {
                    Out["ReturnValue"] = 32768u;
                    return;
                }
                var o = new ManagementBaseObject { className = "Msvm_VirtualHardDiskSettingData" };
                bool vhdx = path.EndsWith("x", StringComparison.OrdinalIgnoreCase);
                using (DiscUtils.VirtualDisk disk = Open(path))
                {
                    var x = disk as DiscUtils.Vhdx.Disk;
                    o["Path"] = path;
                    o["VirtualDiskId"] = (x != null ? x.DiskId : VhdId(path)).ToString("B").ToUpperInvariant();
                    o["MaxInternalSize"] = (ulong)disk.Capacity;
                    o["BlockSize"] = x != null ? (uint)x.BlockSize : 2u * 1024 * 1024;
                    o["LogicalSectorSize"] = x != null ? (uint)x.LogicalSectorSize : 512u;
                    o["Type"] = disk.DiskTypeInfo.Variant == "fixed" ? (ushort)2 : disk.DiskTypeInfo.Variant == "differencing" ? (ushort)4 : (ushort)3;
                    o["Format"] = vhdx ? (ushort)3 : (ushort)2;
                    o["ParentPath"] = "";
                }
                Out["SettingData"] = o.GetText(TextFormat.CimDtd20);
            }

            private static DiscUtils.VirtualDisk Open(string path)
            {
                if (path.EndsWith(".vhd", StringComparison.OrdinalIgnoreCase))
                    return new DiscUtils.Vhd.Disk(path, FileAccess.Read);
                return new DiscUtils.Vhdx.Disk(path, FileAccess.Read);
            }

            // A VHD's unique id is in its footer, the last 512 bytes of the file.
            private static Guid VhdId(string path)
            {
                using (var f = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var footer = new byte[512];
                    f.Position = f.Length - 512;
                    f.Read(footer, 0, 512);
                    var id = new byte[16];
                    Array.Copy(footer, 68, id, 0, 16);
                    return new Guid(id);
                }
            }

            private static List<string> Hashes(string path)
            {
                var hashes = new List<string>();
                using (DiscUtils.VirtualDisk disk = Open(path))
                using (MD5 md5 = MD5.Create())
                {
                    Stream content = disk.Content;
                    var buffer = new byte[RctBlock];
                    for (long at = 0; at < disk.Capacity; at += RctBlock)
                    {
                        int n = (int)Math.Min(RctBlock, disk.Capacity - at);
                        content.Position = at;
                        int done = 0;
                        while (done < n)
                        {
                            int r = content.Read(buffer, done, n - done);
                            if (r <= 0)
                                break;
                            done += r;
                        }
                        hashes.Add(BitConverter.ToString(md5.ComputeHash(buffer, 0, n)).Replace("-", ""));
                    }
                }
                return hashes;
            }

            internal void DiskChanges()
            {
                string path = (string)In["Path"];
                string limit = (string)In["LimitId"];
                ulong offset = System.Convert.ToUInt64(In["ByteOffset"]), length = System.Convert.ToUInt64(In["ByteLength"]);
                string rct = path + ".rct";
                string line = File.Exists(rct) ? File.ReadAllLines(rct).FirstOrDefault(l => l.StartsWith(limit + "\t", StringComparison.Ordinal)) : null;
                if (line == null)
                {
                    Out["ReturnValue"] = 32768u;
                    return;
                }
                string[] then = line.Substring(limit.Length + 1).Split(',');
                List<string> now = Hashes(path);
                var offsets = new List<ulong>();
                var lengths = new List<ulong>();
                ulong capacity = (ulong)now.Count * RctBlock;
                for (int b = 0; b < now.Count; b++)
                {
                    ulong start = (ulong)b * RctBlock, end = start + RctBlock;
                    if (start >= offset + length || end <= offset || (b < then.Length && then[b] == now[b]))
                        continue;
                    start = Math.Max(start, offset);
                    end = Math.Min(end, offset + length);
                    if (offsets.Count > 0 && offsets[offsets.Count - 1] + lengths[lengths.Count - 1] == start)
                        lengths[lengths.Count - 1] += end - start;
                    else
                    {
                        offsets.Add(start);
                        lengths.Add(end - start);
                    }
                }
                using (DiscUtils.VirtualDisk disk = Open(path))
                    capacity = (ulong)disk.Capacity;
                if (lengths.Count > 0 && offsets[offsets.Count - 1] + lengths[lengths.Count - 1] > capacity)
                    lengths[lengths.Count - 1] = capacity - offsets[offsets.Count - 1];
                Out["ChangedByteOffsets"] = offsets.ToArray();
                Out["ChangedByteLengths"] = lengths.ToArray();
                Out["ProcessedByteLength"] = Math.Min(length, capacity > offset ? capacity - offset : 0);
            }

            private WmiInstance Settings(WmiInstance system)
            {
                return Related(system, "Msvm_VirtualSystemSettingData").FirstOrDefault();
            }

            private List<WmiInstance> Disks(WmiInstance settings)
            {
                return Related(settings, "Msvm_StorageAllocationSettingData").ToList();
            }

            internal void CreateSnapshot()
            {
                WmiInstance vm = Ref("AffectedSystem");
                WmiInstance snapshot = Add("Msvm_VirtualSystemSettingData", new Dictionary<string, object>
                {
                    { "InstanceID", "Microsoft:" + Guid.NewGuid().ToString().ToUpperInvariant() }, { "VirtualSystemIdentifier", vm.Values["Name"] },
                    { "ElementName", vm.Values["ElementName"] + " - Backup - " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture) },
                    { "VirtualSystemType", System.Convert.ToUInt16(In["SnapshotType"]) == 32768 ? "Microsoft:Hyper-V:Snapshot:Recovery" : "Microsoft:Hyper-V:Snapshot:Realized" },
                    { "CreationTime", DateTime.Now.ToString("yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture) + "+000" },
                });
                Job(null);
                Out["ResultingSnapshot"] = PathOf(snapshot);
            }

            // Every disk of the machine gets a change tracking id with the hashes of its content now.
            internal void ConvertToReferencePoint()
            {
                WmiInstance snapshot = Ref("AffectedSnapshot");
                string vmId = (string)snapshot.Values["VirtualSystemIdentifier"];
                WmiInstance settings = Ns.InstancesOf("Msvm_VirtualSystemSettingData")
                    .First(i => (string)i.Values["VirtualSystemIdentifier"] == vmId && (string)i.Values["VirtualSystemType"] == Realized);
                var rctIds = new List<string>();
                var diskIds = new List<string>();
                foreach (WmiInstance disk in Disks(settings))
                {
                    string path = ((string[])disk.Values["HostResource"])[0];
                    string rctId = "rctX:" + Guid.NewGuid() + ":0";
                    File.AppendAllText(path + ".rct", rctId + "\t" + string.Join(",", Hashes(path)) + "\n");
                    In["Path"] = path;
                    DiskSettings();
                    var doc = new XmlDocument();
                    doc.LoadXml((string)Out["SettingData"]);
                    diskIds.Add(doc.SelectSingleNode("//PROPERTY[@NAME='VirtualDiskId']/VALUE").InnerText);
                    rctIds.Add(rctId);
                }
                WmiInstance point = Add("Msvm_VirtualSystemReferencePoint", new Dictionary<string, object>
                {
                    { "InstanceId", "Microsoft:" + vmId + "\\" + Guid.NewGuid().ToString().ToUpperInvariant() }, { "VirtualSystemIdentifier", vmId },
                    { "ResilientChangeTrackingIdentifiers", rctIds.ToArray() }, { "VirtualDiskIdentifiers", diskIds.ToArray() },
                });
                Remove(snapshot);
                Out = new ManagementBaseObject();
                Job(null);
                Out["ResultingReferencePoint"] = PathOf(point);
            }

            internal void Import()
            {
                string file = (string)In["SystemDefinitionFile"];
                var doc = new XmlDocument();
                doc.Load(file);
                XmlElement vm = doc.DocumentElement;
                string id = System.Convert.ToBoolean(In["GenerateNewSystemIdentifier"]) ? Guid.NewGuid().ToString().ToUpperInvariant() : vm.GetAttribute("VirtualSystemIdentifier");
                if (Ns.InstancesOf("Msvm_ComputerSystem").Concat(Ns.InstancesOf("Msvm_PlannedComputerSystem")).Any(i => string.Equals((string)i.Values["Name"], id, StringComparison.OrdinalIgnoreCase)))
                {
                    Job(new List<string> { Error(file, "The virtual machine identifier already exists on the host: " + id, "32773") });
                    return;
                }
                WmiInstance system = Add("Msvm_PlannedComputerSystem", new Dictionary<string, object>
                {
                    { "CreationClassName", "Msvm_PlannedComputerSystem" }, { "Name", id }, { "ElementName", vm.GetAttribute("ElementName") }, { "EnabledState", 3 },
                });
                string root = Path.GetDirectoryName(file.Replace('\\', '/'));
                WmiInstance settings = Add("Msvm_VirtualSystemSettingData", new Dictionary<string, object>
                {
                    { "InstanceID", "Microsoft:" + id }, { "VirtualSystemIdentifier", id }, { "ElementName", vm.GetAttribute("ElementName") },
                    { "VirtualSystemType", Planned }, { "Version", vm.GetAttribute("Version") }, { "ConfigurationID", id },
                    { "ConfigurationDataRoot", root }, { "ConfigurationFile", "Virtual Machines\\" + id + ".vmcx" },
                    { "SnapshotDataRoot", (string)In["SnapshotFolder"] ?? root }, { "SwapFileDataRoot", root },
                });
                Associate("Msvm_SettingsDefineState", "ManagedElement", system, "SettingData", settings);
                int n = 0;
                foreach (XmlElement d in vm.SelectNodes("Disk"))
                {
                    WmiInstance disk = Add("Msvm_StorageAllocationSettingData", new Dictionary<string, object>
                    {
                        { "InstanceID", "Microsoft:" + id + "\\D" + n++ }, { "ResourceType", 31 }, { "ResourceSubType", "Microsoft:Hyper-V:Virtual Hard Disk" },
                        { "HostResource", new[] { d.GetAttribute("Path") } },
                    });
                    Associate("Msvm_VirtualSystemSettingDataComponent", "GroupComponent", settings, "PartComponent", disk);
                }
                Job(null);
                Out["ImportedSystem"] = PathOf(system);
            }

            private WmiInstance SystemOf(string parameter)
            {
                WmiInstance found = Ref(parameter);
                if (found.Class.Name == "Msvm_VirtualSystemSettingData")
                    found = Ns.InstancesOf("Msvm_PlannedComputerSystem").Concat(Ns.InstancesOf("Msvm_ComputerSystem"))
                        .First(i => (string)i.Values["Name"] == (string)found.Values["VirtualSystemIdentifier"]);
                return found;
            }

            internal void Validate()
            {
                WmiInstance system = SystemOf("PlannedSystem");
                var errors = new List<string>();
                foreach (WmiInstance disk in Disks(Settings(system)))
                {
                    string path = ((string[])disk.Values["HostResource"])[0];
                    if (!File.Exists(path))
                        errors.Add(Error(PathOf(disk), "The virtual hard disk was not found: " + path, "40010"));
                }
                Job(errors);
            }

            // The planned machine becomes a machine of the host (turned off), and its configuration file is written.
            internal void Realize()
            {
                WmiInstance planned = SystemOf("PlannedSystem");
                WmiInstance settings = Settings(planned);
                string id = (string)planned.Values["Name"];
                WmiInstance system = Add("Msvm_ComputerSystem", new Dictionary<string, object>
                {
                    { "CreationClassName", "Msvm_ComputerSystem" }, { "Name", id }, { "ElementName", settings.Values["ElementName"] }, { "EnabledState", 3 },
                });
                foreach (WmiInstance link in Ns.Instances.Where(i => i.Class.Name == "Msvm_SettingsDefineState" && Repository.NormalPath((string)i.Values["SettingData"]) == Repository.NormalPath(settings.RelativePath)).ToList())
                    link.Set("ManagedElement", system.RelativePath);
                settings.Set("VirtualSystemType", Realized);
                Drop(planned);
                string config = settings.Values["ConfigurationDataRoot"] + "/" + ((string)settings.Values["ConfigurationFile"]).Replace('\\', '/');
                Directory.CreateDirectory(Path.GetDirectoryName(config));
                var doc = new XmlDocument();
                XmlElement vm = doc.CreateElement("VirtualMachine");
                doc.AppendChild(vm);
                vm.SetAttribute("ElementName", (string)settings.Values["ElementName"]);
                vm.SetAttribute("VirtualSystemIdentifier", id);
                vm.SetAttribute("Version", (string)settings.Values["Version"]);
                foreach (WmiInstance disk in Disks(settings))
                    ((XmlElement)vm.AppendChild(doc.CreateElement("Disk"))).SetAttribute("Path", ((string[])disk.Values["HostResource"])[0]);
                doc.Save(config);
                File.WriteAllBytes(Path.ChangeExtension(config, ".VMRS"), new byte[0]);
                Job(null);
                Out["ResultingSystem"] = PathOf(system);
            }

            internal void DestroySystem()
            {
                WmiInstance system = SystemOf("AffectedSystem");
                string id = (string)system.Values["Name"];
                foreach (WmiInstance settings in Ns.InstancesOf("Msvm_VirtualSystemSettingData").Where(i => (string)i.Values["VirtualSystemIdentifier"] == id).ToList())
                {
                    foreach (WmiInstance disk in Disks(settings))
                        Remove(disk);
                    Remove(settings);
                }
                Remove(system);
                Job(null);
            }

            // Embedded instances (GetText) change the instances with the same key.
            internal void Modify(string[] texts)
            {
                foreach (string text in texts)
                {
                    var doc = new XmlDocument();
                    doc.LoadXml(text);
                    WmiClass c = Ns.GetClass(doc.DocumentElement.GetAttribute("CLASSNAME"));
                    var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    foreach (XmlElement p in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
                    {
                        if (p.Name == "PROPERTY.ARRAY")
                            values[p.GetAttribute("NAME")] = p.SelectNodes("VALUE.ARRAY/VALUE").Cast<XmlNode>().Select(v => v.InnerText).ToArray();
                        else
                            values[p.GetAttribute("NAME")] = p.SelectSingleNode("VALUE") != null ? p.SelectSingleNode("VALUE").InnerText : null;
                    }
                    var key = new WmiInstance { Class = c, Values = values };
                    WmiInstance instance = Ns.Find(key.RelativePath);
                    if (instance == null)
                        throw new ManagementException(ManagementStatus.NotFound, "Not found: " + key.RelativePath);
                    foreach (var v in values.Where(v => !c.Keys.Contains(v.Key, StringComparer.OrdinalIgnoreCase)))
                        instance.Set(v.Key, v.Value);
                }
            }
        }
    }
}
