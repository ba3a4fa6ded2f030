// Stand-in for PowerShell (see Automation.cs): the virtual machine commands of a virtualization host, played on the
// host of the WMI stand-in (stubs/Wmi, root\virtualization\v2 of this machine) through its management services:
// Compare-VM -Path <configuration file> [-Copy] [-GenerateNewID] [-VhdDestinationPath <folder>] imports the
// configuration as a planned machine (ImportSystemDefinition). A disk is taken from beside the configuration
// (<export>\Virtual Hard Disks\<file name>), else from the path the configuration names. With -Copy the machine's
// files are to go to the host's default folders (Msvm_VirtualSystemManagementServiceSettingData:
// DefaultExternalDataRoot, DefaultVirtualHardDiskPath, or -VhdDestinationPath). ValidatePlannedSystem's errors are the
// report's incompatibilities (Message, MessageId, Source: a disk's settings with its Path). Compare-VM <report> checks
// the planned machine again. Import-VM -CompatibilityReport <report> [-AsJob] copies the disks (a file's holes stay
// holes), points the machine at the copies, validates and realizes it; a copy that is there already fails it.
// New-VHD -Path -SizeBytes [-Dynamic|-Fixed] makes a disk through the image management service (CreateVirtualHardDisk).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace System.Management.Automation
{
    /// <summary>What a compatibility report stands for: the planned machine and the copies of its disks.</summary>
    internal sealed class PlannedImport
    {
        internal string Planned;
        internal string Path;
        internal string Destination;
        internal string DiskSource;
        internal string DiskDestination;
        internal readonly List<Tuple<string, string>> Copies = new List<Tuple<string, string>>();
    }

    internal static class VmCommands
    {
        private static ManagementScope Host()
        {
            return new ManagementScope(@"\\.\root\virtualization\v2");
        }

        private static ManagementObject First(ManagementScope scope, string query)
        {
            foreach (ManagementObject o in new ManagementObjectSearcher(scope, new ObjectQuery(query)).Get())
                return o;
            return null;
        }

        /// <summary>Runs a method of a host service; a failed job's errors (embedded Msvm_Error texts) are added to errors.</summary>
        private static ManagementBaseObject Call(ManagementScope scope, string service, string method, Dictionary<string, object> parameters, List<string> errors)
        {
            ManagementObject target = First(scope, "SELECT * FROM " + service);
            ManagementBaseObject inParams = target.GetMethodParameters(method);
            foreach (var p in parameters)
                inParams[p.Key] = p.Value;
            ManagementBaseObject outParams = target.InvokeMethod(method, inParams, null);
            uint result = (uint)outParams["ReturnValue"];
            if (result == 4096u)
            {
                var job = new ManagementObject(scope, new ManagementPath((string)outParams["Job"]), null);
                job.Get();
                if (Convert.ToUInt16(job["JobState"]) != 7)
                    errors.AddRange((string[])job.InvokeMethod("GetErrorEx", null, null)["Errors"] ?? new string[0]);
            }
            else if (result != 0u)
                errors.Add("<INSTANCE CLASSNAME=\"Msvm_Error\"><PROPERTY NAME=\"Message\"><VALUE>" + method + " failed with " + result + "</VALUE></PROPERTY></INSTANCE>");
            return outParams;
        }

        private static string Field(string error, string name)
        {
            var doc = new XmlDocument();
            doc.LoadXml(error);
            XmlNode value = doc.SelectSingleNode("/INSTANCE/PROPERTY[@NAME='" + name + "']/VALUE");
            return value == null ? null : value.InnerText;
        }

        private static string FileName(string path)
        {
            return path.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1);
        }

        private static ManagementObject Settings(ManagementScope scope, string system)
        {
            return new ManagementObject(scope, new ManagementPath(system), null).GetRelated("Msvm_VirtualSystemSettingData").Cast<ManagementObject>().First();
        }

        private static List<ManagementObject> Disks(ManagementObject settings)
        {
            return settings.GetRelated("Msvm_StorageAllocationSettingData").Cast<ManagementObject>().ToList();
        }

        private static void SetDisk(ManagementScope scope, ManagementObject disk, string path, List<string> errors)
        {
            disk["HostResource"] = new[] { path };
            Call(scope, "Msvm_VirtualSystemManagementService", "ModifyResourceSettings", new Dictionary<string, object> { { "ResourceSettings", new[] { disk.GetText(TextFormat.WmiDtd20) } } }, errors);
        }

        private static ScriptThrow Failure(string message, string id, ErrorCategory category, object target, string command)
        {
            return new ScriptThrow(new ErrorRecord(new RuntimeException(message), id, category, target) { Activity = command });
        }

        /// <summary>The report of a planned import: the machine, its folders and what stands in its way.</summary>
        private static PSObject Report(ManagementScope scope, PlannedImport plan)
        {
            var errors = new List<string>();
            Call(scope, "Msvm_VirtualSystemManagementService", "ValidatePlannedSystem", new Dictionary<string, object> { { "PlannedSystem", plan.Planned } }, errors);
            var system = new ManagementObject(scope, new ManagementPath(plan.Planned), null);
            system.Get();
            var vm = new PSObject(null);
            vm.Add("Name", system["ElementName"]);
            vm.Add("Id", new Guid((string)system["Name"]));
            var incompatibilities = new List<object>();
            foreach (string error in errors)
            {
                var incompatibility = new PSObject(null);
                incompatibility.Add("Message", Field(error, "Message"));
                incompatibility.Add("MessageId", long.Parse(Field(error, "MessageID") ?? "0"));
                string source = Field(error, "ErrorSource");
                if (source != null && source.Contains("Msvm_StorageAllocationSettingData"))
                {
                    var disk = new ManagementObject(scope, new ManagementPath(source), null);
                    disk.Get();
                    var settings = new PSObject(null);
                    settings.Add("Path", ((string[])disk["HostResource"])[0]);
                    incompatibility.Add("Source", settings);
                }
                else
                    incompatibility.Add("Source", source);
                incompatibilities.Add(incompatibility);
            }
            var report = new PSObject(plan);
            report.Add("VM", vm);
            report.Add("OperationType", "ImportVirtualMachine");
            report.Add("Destination", plan.Destination);
            report.Add("Path", plan.Path);
            report.Add("SnapshotPath", plan.Destination);
            report.Add("VhdDestinationPath", plan.DiskDestination);
            report.Add("VhdSourcePath", plan.DiskSource);
            report.Add("Incompatibilities", incompatibilities.ToArray());
            return report;
        }

        private static PlannedImport Compare(Script.Scope s, Dictionary<string, object> p)
        {
            ManagementScope scope = Host();
            string path = Script.Text(ItemCommands.Named(p, "Path"));
            string file = MailStore.LocalPath(path);
            if (!File.Exists(file))
                throw Failure("The virtual machine configuration '" + path + "' was not found.", "ObjectNotFound", ErrorCategory.ObjectNotFound, path, "Compare-VM");
            bool copy = p.ContainsKey("Copy");
            ManagementObject host = First(scope, "SELECT * FROM Msvm_VirtualSystemManagementServiceSettingData");
            if (copy && host == null)
                throw Failure("The host names no default folders for virtual machines.", "ObjectNotFound", ErrorCategory.ObjectNotFound, path, "Compare-VM");
            var errors = new List<string>();
            ManagementBaseObject imported = Call(scope, "Msvm_VirtualSystemManagementService", "ImportSystemDefinition", new Dictionary<string, object>
            {
                { "SystemDefinitionFile", file }, { "SnapshotFolder", null }, { "GenerateNewSystemIdentifier", p.ContainsKey("GenerateNewID") },
            }, errors);
            if (errors.Count > 0)
                throw Failure(Field(errors[0], "Message"), "ImportFailed", ErrorCategory.InvalidOperation, path, "Compare-VM");
            var plan = new PlannedImport { Planned = (string)imported["ImportedSystem"], Path = path };
            if (s.Session != null)
                s.Session.Planned.Add(plan.Planned);
            ManagementObject settings = Settings(scope, plan.Planned);
            plan.Destination = (string)settings["ConfigurationDataRoot"];
            plan.DiskSource = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(file)), "Virtual Hard Disks");
            if (copy)
            {
                plan.Destination = (string)host["DefaultExternalDataRoot"];
                plan.DiskDestination = ItemCommands.Named(p, "VhdDestinationPath") != null ? MailStore.LocalPath(Script.Text(ItemCommands.Named(p, "VhdDestinationPath"))) : (string)host["DefaultVirtualHardDiskPath"];
                settings["ConfigurationDataRoot"] = settings["SnapshotDataRoot"] = settings["SwapFileDataRoot"] = plan.Destination;
                Call(scope, "Msvm_VirtualSystemManagementService", "ModifySystemSettings", new Dictionary<string, object> { { "SystemSettings", settings.GetText(TextFormat.WmiDtd20) } }, errors);
            }
            foreach (ManagementObject disk in Disks(settings))
            {
                string recorded = ((string[])disk["HostResource"])[0];
                string beside = Path.Combine(plan.DiskSource, FileName(recorded));
                string source = File.Exists(beside) ? beside : recorded;
                if (copy)
                    plan.Copies.Add(Tuple.Create(source, Path.Combine(plan.DiskDestination, FileName(recorded))));
                SetDisk(scope, disk, source, errors);
            }
            return plan;
        }

        // Copies a file block by block; blocks of zeros are left as holes.
        private static void CopyKeepingHoles(string source, string destination)
        {
            using (var from = new FileStream(source, FileMode.Open, FileAccess.Read))
            using (var to = new FileStream(destination, FileMode.CreateNew, FileAccess.Write))
            {
                var buffer = new byte[1024 * 1024];
                int n;
                while ((n = from.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (Array.FindIndex(buffer, 0, n, b => b != 0) >= 0)
                        to.Write(buffer, 0, n);
                    else
                        to.Seek(n, SeekOrigin.Current);
                }
                to.SetLength(from.Length);
            }
        }

        private static PSObject Import(PlannedImport plan, HostSession session)
        {
            ManagementScope scope = Host();
            var errors = new List<string>();
            PSObject report = Report(scope, plan);
            object[] incompatibilities = (object[])report.Properties["Incompatibilities"].Value;
            if (incompatibilities.Length > 0)
                throw Failure("The virtual machine cannot be imported: " + string.Join(" ", incompatibilities.Select(i => Script.Text(Script.GetMember(i, "Message")))), "ImportIncompatible", ErrorCategory.InvalidOperation, plan.Path, "Import-VM");
            ManagementObject settings = Settings(scope, plan.Planned);
            foreach (ManagementObject disk in Disks(settings))
            {
                Tuple<string, string> copy = plan.Copies.FirstOrDefault(c => c.Item1 == ((string[])disk["HostResource"])[0]);
                if (copy == null)
                    continue;
                if (File.Exists(copy.Item2))
                    throw Failure("The file '" + copy.Item2 + "' exists already.", "ImportFailed", ErrorCategory.ResourceExists, copy.Item2, "Import-VM");
                Directory.CreateDirectory(Path.GetDirectoryName(copy.Item2));
                CopyKeepingHoles(copy.Item1, copy.Item2);
                SetDisk(scope, disk, copy.Item2, errors);
            }
            Call(scope, "Msvm_VirtualSystemManagementService", "ValidatePlannedSystem", new Dictionary<string, object> { { "PlannedSystem", plan.Planned } }, errors);
            ManagementBaseObject realized = errors.Count > 0 ? null
                : Call(scope, "Msvm_VirtualSystemManagementService", "RealizePlannedSystem", new Dictionary<string, object> { { "PlannedSystem", plan.Planned } }, errors);
            if (errors.Count > 0)
                throw Failure(string.Join(" ", errors.Select(e => Field(e, "Message"))), "ImportFailed", ErrorCategory.InvalidOperation, plan.Path, "Import-VM");
            if (session != null)
                session.Planned.Remove(plan.Planned);
            return (PSObject)report.Properties["VM"].Value;
        }

        /// <summary>Removes the planned machines that a session's Compare-VM left and that were not imported.</summary>
        internal static void Discard(HostSession session)
        {
            foreach (string planned in session.Planned)
            {
                try
                {
                    Call(Host(), "Msvm_VirtualSystemManagementService", "DestroySystem", new Dictionary<string, object> { { "AffectedSystem", planned } }, new List<string>());
                }
                catch (ManagementException)
                {
                }
            }
            session.Planned.Clear();
        }

        internal static bool Invoke(Script.Scope s, string name, Dictionary<string, object> p, List<object> positional, List<object> input, List<object> output)
        {
            bool stop = p.ContainsKey("ErrorAction") && Script.Text(p["ErrorAction"]).Equals("Stop", StringComparison.OrdinalIgnoreCase);
            try
            {
                switch (name.ToLowerInvariant())
                {
                    case "compare-vm":
                        {
                            var plan = Script.Base(ItemCommands.Named(p, "CompatibilityReport") ?? positional.FirstOrDefault()) as PlannedImport;
                            output.Add(Report(Host(), plan ?? Compare(s, p)));
                            return true;
                        }
                    case "new-vhd":
                        {
                            ManagementScope scope = Host();
                            string path = MailStore.LocalPath(Script.Text(ItemCommands.Named(p, "Path")));
                            long size = (long)Script.Convert(ItemCommands.Named(p, "SizeBytes"), typeof(long));
                            ManagementObject settings = new ManagementClass(scope, new ManagementPath("Msvm_VirtualHardDiskSettingData"), null).CreateInstance();
                            settings["Path"] = path;
                            settings["MaxInternalSize"] = (ulong)size;
                            settings["Type"] = (ushort)(p.ContainsKey("Fixed") ? 2 : 3);
                            settings["Format"] = (ushort)(path.EndsWith(".vhdx", StringComparison.OrdinalIgnoreCase) ? 3 : 2);
                            var errors = new List<string>();
                            Call(scope, "Msvm_ImageManagementService", "CreateVirtualHardDisk", new Dictionary<string, object> { { "VirtualDiskSettingData", settings.GetText(TextFormat.WmiDtd20) } }, errors);
                            if (errors.Count > 0)
                                throw Failure(Field(errors[0], "Message"), "CreateVirtualHardDiskFailed", ErrorCategory.InvalidOperation, path, "New-VHD");
                            var disk = new PSObject(null);
                            disk.Add("Path", path);
                            disk.Add("Size", size);
                            disk.Add("VhdType", p.ContainsKey("Fixed") ? "Fixed" : "Dynamic");
                            output.Add(disk);
                            return true;
                        }
                    case "import-vm":
                        {
                            var plan = (PlannedImport)Script.Base(ItemCommands.Named(p, "CompatibilityReport") ?? positional.FirstOrDefault());
                            HostSession session = s.Session;
                            if (p.ContainsKey("AsJob"))
                                output.Add(new ScriptJob(null, job =>
                                {
                                    PSObject vm = Import(plan, session);
                                    lock (job.Output)
                                        job.Output.Add(vm);
                                }));
                            else
                                output.Add(Import(plan, session));
                            return true;
                        }
                }
            }
            catch (ScriptThrow t)
            {
                Script.Error(s, t.Record, stop);
                return true;
            }
            catch (ManagementException e)
            {
                Script.Error(s, new ErrorRecord(e, "HostError", ErrorCategory.InvalidOperation, name) { Activity = name }, stop);
                return true;
            }
            return false;
        }
    }
}
