// Stand-in for the vim25 management server: the managed objects it serves, loaded from an inventory file,
// with their properties held as VimApi data objects so that a change (a field set, a VM renamed) is seen by
// the next read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using VimApi;

namespace Vim25Server
{
    public class ManagedObject
    {
        public ManagedObjectReference Ref;
        public readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

        public ManagedObject(string type, string id)
        {
            Ref = new ManagedObjectReference { type = type, Value = id };
        }
    }

    public partial class Inventory
    {
        private readonly Dictionary<string, ManagedObject> _objects = new Dictionary<string, ManagedObject>();
        private readonly Dictionary<string, List<KeyValuePair<string, long>>> _files = new Dictionary<string, List<KeyValuePair<string, long>>>();
        private readonly List<CustomFieldDef> _fields = new List<CustomFieldDef>();
        private int _nextTask = 1;

        public ServiceContent ServiceContent { get; private set; }

        public ManagedObject this[string id]
        {
            get { return _objects[id]; }
        }

        private ManagedObject Add(string type, string id, string name = null)
        {
            ManagedObject mo = new ManagedObject(type, id);
            if (name != null)
            {
                mo.Properties["name"] = name;
            }
            _objects[id] = mo;
            return mo;
        }

        private static ManagedObjectReference[] Refs(IEnumerable<ManagedObject> objects)
        {
            return objects.Select(o => o.Ref).ToArray();
        }

        public static Inventory Load(string file)
        {
            Inventory inv = new Inventory();
            XmlDocument doc = new XmlDocument();
            doc.Load(file);

            ManagedObject root = inv.Add("Folder", "group-d1", "Datacenters");
            inv.ServiceContent = new ServiceContent
            {
                rootFolder = root.Ref,
                propertyCollector = inv.Add("PropertyCollector", "propertyCollector").Ref,
                sessionManager = inv.Add("SessionManager", "SessionManager").Ref,
                customFieldsManager = inv.Add("CustomFieldsManager", "CustomFieldsManager").Ref,
                searchIndex = inv.Add("SearchIndex", "SearchIndex").Ref,
                perfManager = inv.Add("PerformanceManager", "PerfMgr").Ref,
                licenseManager = inv.Add("LicenseManager", "LicenseManager").Ref,
                authorizationManager = inv.Add("AuthorizationManager", "AuthorizationManager").Ref,
                about = new AboutInfo
                {
                    name = "vim25 stand-in",
                    fullName = "vim25 stand-in server 7.0.2",
                    vendor = "stand-in",
                    version = "7.0.2",
                    build = "1",
                    osType = "linux-x64",
                    productLineId = "vpx",
                    apiType = "VirtualCenter",
                    apiVersion = "7.0.2.0",
                    instanceUuid = "00000000-0000-0000-0000-000000000001"
                }
            };
            inv._objects["CustomFieldsManager"].Properties["field"] = new CustomFieldDef[0];
            ManagedObject perf = inv._objects["PerfMgr"];
            perf.Properties["perfCounter"] = new[]
            {
                new PerfCounterInfo { key = 2, nameInfo = Element("usage"), groupInfo = Element("cpu"), unitInfo = Element("percent"), rollupType = PerfSummaryType.average, statsType = PerfStatsType.rate },
                new PerfCounterInfo { key = 24, nameInfo = Element("usage"), groupInfo = Element("mem"), unitInfo = Element("percent"), rollupType = PerfSummaryType.average, statsType = PerfStatsType.absolute }
            };
            perf.Properties["historicalInterval"] = new[] { new PerfInterval { key = 1, samplingPeriod = 300, name = "Past day", length = 86400, enabled = true } };

            List<ManagedObject> datacenters = new List<ManagedObject>();
            int n = 0;
            foreach (XmlElement dcNode in doc.DocumentElement.SelectNodes("datacenter"))
            {
                n++;
                ManagedObject dc = inv.Add("Datacenter", dcNode.GetAttribute("id"), dcNode.GetAttribute("name"));
                dc.Properties["parent"] = root.Ref;
                ManagedObject vmFolder = inv.Add("Folder", "group-v" + n, "vm");
                ManagedObject hostFolder = inv.Add("Folder", "group-h" + n, "host");
                ManagedObject dsFolder = inv.Add("Folder", "group-s" + n, "datastore");
                dc.Properties["vmFolder"] = vmFolder.Ref;
                dc.Properties["hostFolder"] = hostFolder.Ref;
                dc.Properties["datastoreFolder"] = dsFolder.Ref;
                datacenters.Add(dc);

                List<ManagedObject> datastores = new List<ManagedObject>();
                foreach (XmlElement dsNode in dcNode.SelectNodes("datastore"))
                {
                    string name = dsNode.GetAttribute("name");
                    ManagedObject ds = inv.Add("Datastore", dsNode.GetAttribute("id"), name);
                    ManagedObject browser = inv.Add("HostDatastoreBrowser", "datastoreBrowser-" + ds.Ref.Value);
                    ds.Properties["browser"] = browser.Ref;
                    List<KeyValuePair<string, long>> files = dsNode.SelectNodes("file").Cast<XmlElement>()
                        .Select(f => new KeyValuePair<string, long>(f.GetAttribute("path"), long.Parse(f.GetAttribute("size")))).ToList();
                    inv._files[name] = files;
                    ds.Properties["summary"] = new DatastoreSummary { datastore = ds.Ref, name = name, url = "ds:///" + name + "/", capacity = 1L << 40, freeSpace = (1L << 40) - files.Sum(f => f.Value), accessible = true, type = "VMFS" };
                    datastores.Add(ds);
                }
                dsFolder.Properties["childEntity"] = Refs(datastores);
                dc.Properties["datastore"] = Refs(datastores);

                List<ManagedObject> hosts = new List<ManagedObject>();
                List<ManagedObject> computes = new List<ManagedObject>();
                foreach (XmlElement hostNode in dcNode.SelectNodes("host"))
                {
                    ManagedObject host = inv.Add("HostSystem", hostNode.GetAttribute("id"), hostNode.GetAttribute("name"));
                    ManagedObject compute = inv.Add("ComputeResource", "domain-" + host.Ref.Value, hostNode.GetAttribute("name"));
                    compute.Properties["host"] = new[] { host.Ref };
                    compute.Properties["parent"] = hostFolder.Ref;
                    host.Properties["parent"] = compute.Ref;
                    host.Properties["datastore"] = Refs(datastores);
                    hosts.Add(host);
                    computes.Add(compute);
                }
                hostFolder.Properties["childEntity"] = Refs(computes);

                List<ManagedObject> vms = new List<ManagedObject>();
                foreach (XmlElement vmNode in dcNode.SelectNodes("vm"))
                {
                    string name = vmNode.GetAttribute("name");
                    ManagedObject vm = inv.Add("VirtualMachine", vmNode.GetAttribute("id"), name);
                    ManagedObject ds = inv._objects[vmNode.GetAttribute("datastore")];
                    string folder = "[" + ds.Properties["name"] + "] " + vmNode.GetAttribute("folder");
                    vm.Properties["parent"] = vmFolder.Ref;
                    vm.Properties["datastore"] = new[] { ds.Ref };
                    vm.Properties["config"] = new VirtualMachineConfigInfo
                    {
                        name = name,
                        uuid = vmNode.GetAttribute("uuid"),
                        guestFullName = vmNode.GetAttribute("guest"),
                        template = vmNode.GetAttribute("template") == "true",
                        files = new VirtualMachineFileInfo { vmPathName = folder + "/" + name + ".vmx", snapshotDirectory = folder + "/", suspendDirectory = folder + "/", logDirectory = folder + "/" },
                        hardware = new VirtualHardware { numCPU = 2, memoryMB = 4096, device = new VirtualDevice[0] }
                    };
                    vm.Properties["runtime"] = new VirtualMachineRuntimeInfo { host = inv._objects[vmNode.GetAttribute("host")].Ref, powerState = VirtualMachinePowerState.poweredOn };
                    vm.Properties["guest"] = new GuestInfo
                    {
                        guestFullName = vmNode.GetAttribute("guest"),
                        hostName = vmNode.HasAttribute("hostname") ? vmNode.GetAttribute("hostname") : name,
                        ipAddress = vmNode.SelectNodes("nic").Cast<XmlElement>().Select(c => c.GetAttribute("ip")).FirstOrDefault(),
                        disk = vmNode.SelectNodes("disk").Cast<XmlElement>().Select(d => new GuestDiskInfo
                        {
                            diskPath = d.GetAttribute("path"),
                            capacity = long.Parse(d.GetAttribute("capacity")),
                            freeSpace = long.Parse(d.GetAttribute("free"))
                        }).ToArray(),
                        net = vmNode.SelectNodes("nic").Cast<XmlElement>().Select(c => new GuestNicInfo
                        {
                            network = c.GetAttribute("network"),
                            macAddress = c.GetAttribute("mac"),
                            ipAddress = new[] { c.GetAttribute("ip") },
                            connected = true
                        }).ToArray()
                    };
                    vm.Properties["customValue"] = new CustomFieldValue[0];
                    ManagedObject env = inv.Add("EnvironmentBrowser", "envbrowser-" + vm.Ref.Value);
                    env.Properties["datastoreBrowser"] = ds.Properties["browser"];
                    vm.Properties["environmentBrowser"] = env.Ref;
                    XmlNodeList snapshots = vmNode.SelectNodes("snapshot");
                    if (snapshots.Count > 0)
                    {
                        VirtualMachineSnapshotTree[] trees = snapshots.Cast<XmlElement>().Select((s, i) => new VirtualMachineSnapshotTree
                        {
                            snapshot = inv.Add("VirtualMachineSnapshot", "snapshot-" + vm.Ref.Value + "-" + (i + 1)).Ref,
                            vm = vm.Ref,
                            name = s.GetAttribute("name")
                        }).ToArray();
                        vm.Properties["snapshot"] = new VirtualMachineSnapshotInfo { currentSnapshot = trees.Last().snapshot, rootSnapshotList = trees };
                    }
                    vms.Add(vm);
                }
                vmFolder.Properties["childEntity"] = Refs(vms);
                foreach (ManagedObject host in hosts)
                {
                    host.Properties["vm"] = Refs(vms.Where(v => ((VirtualMachineRuntimeInfo)v.Properties["runtime"]).host.Value == host.Ref.Value));
                }
            }
            root.Properties["childEntity"] = Refs(datacenters);
            inv.LoadPolling(doc);
            inv.LoadHealth(doc);
            return inv;
        }

        private static ElementDescription Element(string key)
        {
            return new ElementDescription { key = key, label = key, summary = key };
        }

        public ObjectContent[] Retrieve(PropertyFilterSpec[] specSet)
        {
            // A task that nobody polls has run a second after it was queued.
            foreach (string id in _work.Keys.ToArray())
            {
                TaskInfo info = (TaskInfo)_objects[id].Properties["info"];
                if (DateTime.UtcNow - info.queueTime > TimeSpan.FromSeconds(1))
                {
                    info.state = TaskInfoState.running;
                    Complete(_objects[id]);
                }
            }
            List<ObjectContent> result = new List<ObjectContent>();
            foreach (PropertyFilterSpec spec in specSet)
            {
                List<ManagedObject> found = new List<ManagedObject>();
                foreach (ObjectSpec objectSpec in spec.objectSet ?? new ObjectSpec[0])
                {
                    ManagedObject start = Find(objectSpec.obj);
                    if (!objectSpec.skip)
                    {
                        Collect(found, start);
                    }
                    Dictionary<string, TraversalSpec> named = new Dictionary<string, TraversalSpec>();
                    NameSpecs(objectSpec.selectSet, named);
                    Traverse(start, objectSpec.selectSet, named, found, new HashSet<string>());
                }
                foreach (ManagedObject mo in found)
                {
                    ObjectContent content = Content(mo, spec.propSet ?? new PropertySpec[0]);
                    if (content != null && !result.Any(r => r.obj.Value == mo.Ref.Value))
                    {
                        result.Add(content);
                    }
                }
            }
            return result.ToArray();
        }

        private static void Collect(List<ManagedObject> found, ManagedObject mo)
        {
            if (!found.Contains(mo))
            {
                found.Add(mo);
            }
        }

        private static void NameSpecs(SelectionSpec[] specs, Dictionary<string, TraversalSpec> named)
        {
            foreach (TraversalSpec ts in (specs ?? new SelectionSpec[0]).OfType<TraversalSpec>())
            {
                if (!string.IsNullOrEmpty(ts.name) && !named.ContainsKey(ts.name))
                {
                    named[ts.name] = ts;
                    NameSpecs(ts.selectSet, named);
                }
            }
        }

        private void Traverse(ManagedObject mo, SelectionSpec[] specs, Dictionary<string, TraversalSpec> named, List<ManagedObject> found, HashSet<string> visited)
        {
            foreach (SelectionSpec sel in specs ?? new SelectionSpec[0])
            {
                TraversalSpec ts = sel as TraversalSpec;
                if (ts == null && sel.name != null)
                {
                    named.TryGetValue(sel.name, out ts);
                }
                if (ts == null || !IsA(mo, ts.type))
                {
                    continue;
                }
                string step = mo.Ref.Value + "/" + ts.type + "/" + ts.path;
                if (!visited.Add(step))
                {
                    continue;
                }
                object value;
                if (!mo.Properties.TryGetValue(ts.path, out value) || value == null)
                {
                    continue;
                }
                ManagedObjectReference[] next = value as ManagedObjectReference[] ?? new[] { (ManagedObjectReference)value };
                foreach (ManagedObjectReference r in next)
                {
                    ManagedObject child = _objects[r.Value];
                    if (!ts.skip)
                    {
                        Collect(found, child);
                    }
                    Traverse(child, ts.selectSet, named, found, visited);
                }
            }
        }

        private static readonly string[] Entities = { "Folder", "Datacenter", "ComputeResource", "ClusterComputeResource", "ResourcePool", "HostSystem", "VirtualMachine", "Datastore" };

        private static bool IsA(ManagedObject mo, string type)
        {
            return type == mo.Ref.type || type == "ManagedEntity" && Entities.Contains(mo.Ref.type) || type == "ComputeResource" && mo.Ref.type == "ClusterComputeResource";
        }

        private ObjectContent Content(ManagedObject mo, PropertySpec[] propSet)
        {
            PropertySpec[] specs = propSet.Where(p => IsA(mo, p.type)).ToArray();
            if (specs.Length == 0)
            {
                return null;
            }
            if (mo.Ref.type == "Task")
            {
                Complete(mo);
            }
            List<DynamicProperty> props = new List<DynamicProperty>();
            foreach (PropertySpec spec in specs)
            {
                IEnumerable<string> paths = spec.all || spec.pathSet == null || spec.pathSet.Length == 0 ? mo.Properties.Keys.ToArray() : spec.pathSet;
                foreach (string path in paths)
                {
                    object value = Read(mo, path);
                    if (value != null && !props.Any(p => p.name == path))
                    {
                        props.Add(new DynamicProperty { name = path, val = value });
                    }
                }
            }
            return new ObjectContent { obj = mo.Ref, propSet = props.OrderBy(p => p.name, StringComparer.Ordinal).ToArray() };
        }

        private static object Read(ManagedObject mo, string path)
        {
            string[] parts = path.Split('.');
            object value;
            if (!mo.Properties.TryGetValue(parts[0], out value))
            {
                return null;
            }
            for (int i = 1; i < parts.Length && value != null; i++)
            {
                MemberInfo member = value.GetType().GetMember(parts[i]).FirstOrDefault();
                PropertyInfo specified = value.GetType().GetProperty(parts[i] + "Specified");
                if (specified != null && !(bool)specified.GetValue(value, null))
                {
                    return null;
                }
                value = member is PropertyInfo ? ((PropertyInfo)member).GetValue(value, null) : member is FieldInfo ? ((FieldInfo)member).GetValue(value) : null;
            }
            return value;
        }

        private ManagedObject Find(ManagedObjectReference r)
        {
            ManagedObject mo;
            if (r == null || !_objects.TryGetValue(r.Value, out mo))
            {
                throw new ArgumentException("The object " + (r == null ? "(null)" : r.Value) + " has already been deleted or has not been completely created");
            }
            return mo;
        }

        public ManagedObjectReference FindByUuid(string uuid)
        {
            ManagedObject vm = _objects.Values.FirstOrDefault(o => o.Ref.type == "VirtualMachine" && string.Equals(((VirtualMachineConfigInfo)o.Properties["config"]).uuid, uuid, StringComparison.OrdinalIgnoreCase));
            return vm == null ? null : vm.Ref;
        }

        public ManagedObjectReference FindByGuest(Func<GuestInfo, bool> match)
        {
            ManagedObject vm = _objects.Values.FirstOrDefault(o => o.Ref.type == "VirtualMachine" && match((GuestInfo)o.Properties["guest"]));
            return vm == null ? null : vm.Ref;
        }

        public CustomFieldDef AddCustomFieldDef(string name, string moType)
        {
            if (_fields.Any(f => f.name == name && f.managedObjectType == moType))
            {
                throw new ArgumentException("A field named " + name + " already exists");
            }
            CustomFieldDef def = new CustomFieldDef { key = 100 + _fields.Count, name = name, type = "string", managedObjectType = moType };
            _fields.Add(def);
            _objects["CustomFieldsManager"].Properties["field"] = _fields.ToArray();
            return def;
        }

        public void SetField(ManagedObjectReference entity, int key, string value)
        {
            ManagedObject mo = Find(entity);
            if (!_fields.Any(f => f.key == key))
            {
                throw new ArgumentException("No custom field with key " + key);
            }
            List<CustomFieldValue> values = ((CustomFieldValue[])(mo.Properties.ContainsKey("customValue") ? mo.Properties["customValue"] : new CustomFieldValue[0])).Where(v => v.key != key).ToList();
            values.Add(new CustomFieldStringValue { key = key, value = value });
            mo.Properties["customValue"] = values.OrderBy(v => v.key).ToArray();
        }

        private ManagedObject NewTask(string name, ManagedObject entity, Func<object> work)
        {
            ManagedObject task = Add("Task", "task-" + _nextTask++);
            task.Properties["info"] = new TaskInfo
            {
                key = task.Ref.Value,
                task = task.Ref,
                name = name,
                descriptionId = entity.Ref.type + "." + name,
                entity = entity.Ref,
                entityName = (string)entity.Properties["name"],
                state = TaskInfoState.queued,
                queueTime = DateTime.UtcNow,
                startTime = DateTime.UtcNow,
                startTimeSpecified = true
            };
            _work[task.Ref.Value] = work;
            return task;
        }

        private readonly Dictionary<string, Func<object>> _work = new Dictionary<string, Func<object>>();

        private void Complete(ManagedObject task)
        {
            Func<object> work;
            if (!_work.TryGetValue(task.Ref.Value, out work))
            {
                return;
            }
            TaskInfo info = (TaskInfo)task.Properties["info"];
            if (info.state == TaskInfoState.queued)
            {
                info.state = TaskInfoState.running;
                return;
            }
            _work.Remove(task.Ref.Value);
            try
            {
                info.result = work();
                info.state = TaskInfoState.success;
            }
            catch (Exception e)
            {
                info.state = TaskInfoState.error;
                info.error = new LocalizedMethodFault { fault = new InvalidArgument(), localizedMessage = e.Message };
            }
            info.progress = 100;
            info.completeTime = DateTime.UtcNow;
            info.completeTimeSpecified = true;
        }

        private readonly Dictionary<string, string> _disabled = new Dictionary<string, string>();

        public void DisableMethods(ManagedObjectReference[] entities, DisabledMethodRequest[] methods, string sourceId)
        {
            foreach (ManagedObjectReference entity in entities)
            {
                foreach (DisabledMethodRequest method in methods)
                {
                    _disabled[Find(entity).Ref.Value + "/" + method.method] = sourceId;
                }
            }
        }

        public void EnableMethods(ManagedObjectReference[] entities, string[] methods, string sourceId)
        {
            foreach (ManagedObjectReference entity in entities)
            {
                foreach (string method in methods)
                {
                    string key = Find(entity).Ref.Value + "/" + method;
                    if (_disabled.ContainsKey(key) && _disabled[key] == sourceId)
                    {
                        _disabled.Remove(key);
                    }
                }
            }
        }

        private void CheckEnabled(ManagedObject mo, string method)
        {
            string source;
            if (_disabled.TryGetValue(mo.Ref.Value + "/" + method, out source))
            {
                throw new InvalidOperationException("The method " + method + " is disabled by '" + source + "'.");
            }
        }

        public ManagedObjectReference ReconfigVM(ManagedObjectReference vmRef, VirtualMachineConfigSpec spec)
        {
            ManagedObject vm = Find(vmRef);
            CheckEnabled(vm, "ReconfigVM_Task");
            return NewTask("ReconfigVM_Task", vm, () =>
            {
                VirtualMachineConfigInfo config = (VirtualMachineConfigInfo)vm.Properties["config"];
                if (!string.IsNullOrEmpty(spec.name))
                {
                    config.name = spec.name;
                    vm.Properties["name"] = spec.name;
                }
                if (spec.annotation != null)
                {
                    config.annotation = spec.annotation;
                }
                return null;
            }).Ref;
        }

        public ManagedObjectReference SearchDatastore(ManagedObjectReference browserRef, string datastorePath, HostDatastoreBrowserSearchSpec spec)
        {
            ManagedObject browser = Find(browserRef);
            ManagedObject ds = _objects.Values.First(o => o.Ref.type == "Datastore" && ((ManagedObjectReference)o.Properties["browser"]).Value == browser.Ref.Value);
            return NewTask("SearchDatastore_Task", ds, () =>
            {
                string name = (string)ds.Properties["name"];
                string prefix = "[" + name + "]";
                if (!datastorePath.StartsWith(prefix))
                {
                    throw new ArgumentException("Invalid datastore path '" + datastorePath + "'.");
                }
                string folder = datastorePath.Substring(prefix.Length).Trim().TrimEnd('/');
                string[] patterns = spec == null || spec.matchPattern == null || spec.matchPattern.Length == 0 ? new[] { "*" } : spec.matchPattern;
                FileInfo[] files = _files[name]
                    .Where(f => f.Key.StartsWith(folder + "/") && f.Key.IndexOf('/', folder.Length + 1) < 0)
                    .Where(f => patterns.Any(p => Matches(f.Key.Substring(folder.Length + 1), p)))
                    .Select(f => new FileInfo { path = f.Key.Substring(folder.Length + 1), fileSize = f.Value, fileSizeSpecified = true })
                    .ToArray();
                return new HostDatastoreBrowserSearchResults { datastore = ds.Ref, folderPath = datastorePath, file = files };
            }).Ref;
        }

        private static bool Matches(string name, string pattern)
        {
            string regex = "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(name, regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        public PerfEntityMetricBase[] QueryPerf(PerfQuerySpec[] specs)
        {
            List<PerfEntityMetricBase> result = new List<PerfEntityMetricBase>();
            Dictionary<int, string> names = ((PerfCounterInfo[])_objects["PerfMgr"].Properties["perfCounter"]).ToDictionary(c => c.key, c => c.groupInfo.key + "." + c.nameInfo.key);
            foreach (PerfQuerySpec spec in specs)
            {
                ManagedObject mo = Find(spec.entity);
                int samples = spec.maxSampleSpecified && spec.maxSample > 0 ? spec.maxSample : 1;
                int interval = spec.intervalIdSpecified ? spec.intervalId : 20;
                List<PerfMetricIntSeries> series = new List<PerfMetricIntSeries>();
                foreach (PerfMetricId m in spec.metricId ?? new PerfMetricId[0])
                {
                    string name;
                    if (!names.TryGetValue(m.counterId, out name))
                    {
                        continue;
                    }
                    foreach (XmlElement perf in _perf.Where(p => ((XmlElement)p.ParentNode).GetAttribute("id") == mo.Ref.Value && p.HasAttribute(name)
                        && (m.instance == "*" || p.GetAttribute("instance") == (m.instance ?? ""))))
                    {
                        long[] values = perf.GetAttribute(name).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(long.Parse).ToArray();
                        series.Add(new PerfMetricIntSeries { id = new PerfMetricId { counterId = m.counterId, instance = perf.GetAttribute("instance") }, value = values.Skip(Math.Max(0, values.Length - samples)).ToArray() });
                    }
                }
                if (series.Count == 0)
                {
                    continue;
                }
                // Series of one answer share its sample times: a shorter one is filled with -1 (no value) at the front.
                int count = series.Max(v => v.value.Length);
                series.ForEach(v => v.value = Enumerable.Repeat(-1L, count - v.value.Length).Concat(v.value).ToArray());
                DateTime now = DateTime.UtcNow;
                result.Add(new PerfEntityMetric
                {
                    entity = mo.Ref,
                    sampleInfo = Enumerable.Range(0, count).Select(i => new PerfSampleInfo { timestamp = now.AddSeconds(-interval * (count - 1 - i)), interval = interval }).ToArray(),
                    value = series.ToArray<PerfMetricSeries>()
                });
            }
            return result.ToArray();
        }
    }
}
