// Stand-in for the vim25 management server: what the polling jobs (052) read beyond the base inventory.
// From the inventory file it adds host hardware, product, network (virtual NICs, port groups, the physical NICs of
// the host's `pnic` elements) and storage adapters, clusters of hosts with their DRS/HA settings, resource pools
// (usage: the quick stats and reservations of the running VMs in them; maximum: their hosts' capacity), VM power,
// tools, devices, allocation and quick stats; the inventory's root attributes `apiType` (VirtualCenter or HostAgent)
// and `versions` (the SOAP interfaces listed at /sdk/vimServiceVersions.xml) say what kind of server it is. The
// performance manager gets the counters the jobs ask for and answers QueryPerfProviderSummary: hosts and VMs
// have real-time statistics every 20 s, the other objects only the historical interval. QueryPerf answers the
// values of an entity's `perf` elements (one attribute a counter, its samples oldest first; `instance` names one).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using VimApi;

namespace Vim25Server
{
    public partial class Inventory
    {
        public string[] ServiceVersions { get; private set; }

        private XmlElement[] _perf;

        private static string Attr(XmlElement e, string name, string fallback)
        {
            return e.HasAttribute(name) ? e.GetAttribute(name) : fallback;
        }

        private static int Int(XmlElement e, string name, int fallback)
        {
            return e.HasAttribute(name) ? int.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture) : fallback;
        }

        private void LoadPolling(XmlDocument doc)
        {
            XmlElement root = doc.DocumentElement;
            ServiceVersions = Attr(root, "versions", "urn:vim25 urn:vim2").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            ServiceContent.about.apiType = Attr(root, "apiType", ServiceContent.about.apiType);
            ServiceContent.about.apiVersion = Attr(root, "apiVersion", ServiceContent.about.apiVersion);
            List<PerfCounterInfo> counters = ((PerfCounterInfo[])_objects["PerfMgr"].Properties["perfCounter"]).ToList();
            string[][] more =
            {
                new[] { "6", "cpu", "usagemhz", "megaHertz" }, new[] { "98", "mem", "consumed", "kiloBytes" },
                new[] { "90", "mem", "overhead", "kiloBytes" }, new[] { "107", "mem", "totalmb", "megaBytes" },
                new[] { "143", "net", "usage", "kiloBytesPerSecond" }, new[] { "148", "net", "received", "kiloBytesPerSecond" },
                new[] { "149", "net", "transmitted", "kiloBytesPerSecond" }
            };
            counters.AddRange(more.Select(c => new PerfCounterInfo { key = int.Parse(c[0]), groupInfo = Element(c[1]), nameInfo = Element(c[2]), unitInfo = Element(c[3]), rollupType = PerfSummaryType.average, statsType = PerfStatsType.rate }));
            _objects["PerfMgr"].Properties["perfCounter"] = counters.ToArray();

            foreach (ManagedObject mo in _objects.Values.Where(o => Entities.Contains(o.Ref.type)))
            {
                mo.Properties["overallStatus"] = ManagedEntityStatus.green;
                mo.Properties["configStatus"] = ManagedEntityStatus.green;
            }
            int n = 0;
            foreach (XmlElement dcNode in root.SelectNodes("datacenter"))
            {
                n++;
                ManagedObject dc = _objects[dcNode.GetAttribute("id")];
                foreach (string folder in new[] { "group-v", "group-h", "group-s" })
                {
                    _objects[folder + n].Properties["parent"] = dc.Ref;
                }
                foreach (XmlElement hostNode in dcNode.SelectNodes("host"))
                {
                    LoadHost(_objects[hostNode.GetAttribute("id")], hostNode, ServiceContent.about);
                }
                ManagedObject hostFolder = _objects["group-h" + n];
                foreach (XmlElement clusterNode in dcNode.SelectNodes("cluster"))
                {
                    LoadCluster(clusterNode, hostFolder);
                }
                foreach (ManagedObjectReference compute in (ManagedObjectReference[])hostFolder.Properties["childEntity"])
                {
                    ManagedObject pool = Add("ResourcePool", "resgroup-" + compute.Value, "Resources");
                    pool.Properties["parent"] = compute;
                    _objects[compute.Value].Properties["resourcePool"] = pool.Ref;
                }
                foreach (XmlElement poolNode in dcNode.SelectNodes("pool"))
                {
                    ManagedObject parent = _objects[poolNode.GetAttribute("parent")];
                    ManagedObject pool = Add("ResourcePool", poolNode.GetAttribute("id"), poolNode.GetAttribute("name"));
                    pool.Properties["parent"] = parent.Ref.type == "ResourcePool" ? parent.Ref : (ManagedObjectReference)parent.Properties["resourcePool"];
                }
                foreach (XmlElement vmNode in dcNode.SelectNodes("vm"))
                {
                    LoadVm(_objects[vmNode.GetAttribute("id")], vmNode, dcNode);
                }
            }
            foreach (ManagedObject pool in _objects.Values.Where(o => o.Ref.type == "ResourcePool").ToList())
            {
                LoadPool(pool);
            }
            _perf = root.SelectNodes("//perf").Cast<XmlElement>().ToArray();
        }

        private void LoadHost(ManagedObject host, XmlElement node, AboutInfo about)
        {
            string ip = Attr(node, "ip", null);
            HostVirtualNic management = new HostVirtualNic
            {
                device = "vmk0",
                key = "key-vim.host.VirtualNic-vmk0",
                portgroup = "Management Network",
                port = "key-vim.host.PortGroup.Port-1",
                spec = new HostVirtualNicSpec
                {
                    mac = Attr(node, "mac", "00:50:56:01:00:01"),
                    ip = new HostIpConfig
                    {
                        ipAddress = ip,
                        subnetMask = "255.255.255.0",
                        ipV6Config = node.HasAttribute("ip6") ? new HostIpConfigIpV6AddressConfiguration { ipV6Address = new[] { new HostIpConfigIpV6Address { ipAddress = node.GetAttribute("ip6"), prefixLength = 64 } } } : null
                    }
                }
            };
            host.Properties["summary"] = Specified(new HostListSummary
            {
                host = host.Ref,
                hardware = new HostHardwareSummary
                {
                    vendor = Attr(node, "vendor", "Stand-in Systems"),
                    model = Attr(node, "model", "SI-1000"),
                    uuid = Guid.NewGuid().ToString(),
                    memorySize = long.Parse(Attr(node, "memory", "68719476736"), CultureInfo.InvariantCulture),
                    cpuModel = Attr(node, "cpu", "Stand-in CPU @ 2.40GHz"),
                    cpuMhz = Int(node, "cpuMhz", 2400),
                    numCpuPkgs = (short)Int(node, "packages", 2),
                    numCpuCores = (short)Int(node, "cores", 16),
                    numCpuThreads = (short)(2 * Int(node, "cores", 16)),
                    numNics = node.SelectNodes("pnic").Count,
                    numHBAs = 2
                },
                config = new HostConfigSummary { name = (string)host.Properties["name"], product = new AboutInfo { name = "stand-in hypervisor", fullName = "stand-in hypervisor " + about.version, version = about.version, build = about.build, apiType = "HostAgent", apiVersion = about.apiVersion } },
                overallStatus = ManagedEntityStatus.green
            });
            host.Properties["runtime"] = Specified(new HostRuntimeInfo { connectionState = (HostSystemConnectionState)Enum.Parse(typeof(HostSystemConnectionState), Attr(node, "state", "connected")), bootTime = DateTime.UtcNow.AddDays(-3) });
            host.Properties["hardware"] = new HostHardwareInfo { systemInfo = new HostSystemInfo { vendor = Attr(node, "vendor", "Stand-in Systems"), model = Attr(node, "model", "SI-1000"), serialNumber = Attr(node, "serial", "SN-" + host.Ref.Value) } };
            host.Properties["config"] = Specified(new HostConfigInfo
            {
                host = host.Ref,
                network = new HostNetworkInfo
                {
                    vnic = new[] { management },
                    pnic = node.SelectNodes("pnic").Cast<XmlElement>().Select(p => new PhysicalNic
                    {
                        key = "key-vim.host.PhysicalNic-" + p.GetAttribute("device"),
                        device = p.GetAttribute("device"),
                        linkSpeed = p.HasAttribute("speed") ? new PhysicalNicLinkInfo { speedMb = Int(p, "speed", 0), duplex = Attr(p, "duplex", "false") == "true" } : null
                    }).ToArray(),
                    portgroup = new[] { new HostPortGroup { key = "key-vim.host.PortGroup-Management Network", port = new[] { new HostPortGroupPort { key = management.port, type = "host" } } } }
                },
                storageDevice = new HostStorageDeviceInfo
                {
                    hostBusAdapter = new HostHostBusAdapter[]
                    {
                        new HostParallelScsiHba { key = "key-vim.host.ScsiHba-vmhba0", device = "vmhba0", model = "Stand-in SCSI", status = "online" },
                        new HostFibreChannelHba { key = "key-vim.host.FibreChannelHba-vmhba1", device = "vmhba1", model = "Stand-in FC", status = "online", portWorldWideName = 1, nodeWorldWideName = 2 }
                    }
                }
            });
        }

        private void LoadCluster(XmlElement node, ManagedObject hostFolder)
        {
            ManagedObject cluster = Add("ClusterComputeResource", node.GetAttribute("id"), node.GetAttribute("name"));
            cluster.Properties["parent"] = hostFolder.Ref;
            cluster.Properties["overallStatus"] = ManagedEntityStatus.green;
            cluster.Properties["configStatus"] = ManagedEntityStatus.green;
            List<ManagedObject> hosts = node.GetAttribute("hosts").Split(' ').Select(id => _objects[id]).ToList();
            List<ManagedObjectReference> children = ((ManagedObjectReference[])hostFolder.Properties["childEntity"]).ToList();
            foreach (ManagedObject host in hosts)
            {
                ManagedObjectReference standalone = (ManagedObjectReference)host.Properties["parent"];
                children.RemoveAll(c => c.Value == standalone.Value);
                _objects.Remove(standalone.Value);
                host.Properties["parent"] = cluster.Ref;
            }
            children.Add(cluster.Ref);
            hostFolder.Properties["childEntity"] = children.ToArray();
            cluster.Properties["host"] = Refs(hosts);
            List<HostHardwareSummary> hardware = hosts.Select(h => ((HostListSummary)h.Properties["summary"]).hardware).ToList();
            cluster.Properties["summary"] = new ClusterComputeResourceSummary
            {
                totalCpu = hardware.Sum(h => h.cpuMhz * h.numCpuCores),
                totalMemory = hardware.Sum(h => h.memorySize),
                numCpuCores = (short)hardware.Sum(h => h.numCpuCores),
                numCpuThreads = (short)hardware.Sum(h => h.numCpuThreads),
                effectiveCpu = Int(node, "effectiveCpu", hardware.Sum(h => h.cpuMhz * h.numCpuCores)),
                effectiveMemory = Int(node, "effectiveMemoryMB", (int)(hardware.Sum(h => h.memorySize) / 1048576)),
                numHosts = hosts.Count,
                numEffectiveHosts = hosts.Count,
                overallStatus = ManagedEntityStatus.green
            };
            cluster.Properties["configuration"] = new ClusterConfigInfo
            {
                drsConfig = new ClusterDrsConfigInfo { enabled = node.HasAttribute("drs"), defaultVmBehavior = (DrsBehavior)Enum.Parse(typeof(DrsBehavior), Attr(node, "drs", "manual")), vmotionRate = 3 },
                dasConfig = new ClusterDasConfigInfo { enabled = Attr(node, "ha", "false") == "true", admissionControlEnabled = Attr(node, "ha", "false") == "true", failoverLevel = 1 }
            };
        }

        private void LoadVm(ManagedObject vm, XmlElement node, XmlElement dcNode)
        {
            VirtualMachineConfigInfo config = (VirtualMachineConfigInfo)vm.Properties["config"];
            VirtualMachineRuntimeInfo runtime = (VirtualMachineRuntimeInfo)vm.Properties["runtime"];
            GuestInfo guest = (GuestInfo)vm.Properties["guest"];
            ManagedObject host = _objects[runtime.host.Value];
            XmlElement poolNode = dcNode.SelectNodes("pool").Cast<XmlElement>().FirstOrDefault(p => p.GetAttribute("vms").Split(' ').Contains(vm.Ref.Value));
            vm.Properties["resourcePool"] = poolNode != null ? _objects[poolNode.GetAttribute("id")].Ref : (ManagedObjectReference)_objects[((ManagedObjectReference)host.Properties["parent"]).Value].Properties["resourcePool"];
            runtime.powerState = (VirtualMachinePowerState)Enum.Parse(typeof(VirtualMachinePowerState), Attr(node, "power", "poweredOn"));
            bool on = runtime.powerState == VirtualMachinePowerState.poweredOn;
            if (on)
            {
                runtime.bootTime = DateTime.UtcNow.AddHours(-Int(node, "uptimeHours", 12));
            }
            XmlElement[] nics = node.SelectNodes("nic").Cast<XmlElement>().ToArray();
            config.hardware.memoryMB = Int(node, "memoryMB", config.hardware.memoryMB);
            config.hardware.numCPU = Int(node, "cpus", config.hardware.numCPU);
            config.hardware.device = nics.Select((c, i) => (VirtualDevice)new VirtualVmxnet3 { addressType = "assigned", macAddress = c.GetAttribute("mac") })
                .Concat(node.SelectNodes("disk").Cast<XmlElement>().Select(d => (VirtualDevice)new VirtualDisk())).ToArray();
            config.cpuAllocation = new ResourceAllocationInfo { shares = new SharesInfo { shares = 1000 * config.hardware.numCPU, level = SharesLevel.normal }, reservation = Int(node, "cpuReservation", 0), limit = Int(node, "cpuLimit", -1) };
            config.memoryAllocation = new ResourceAllocationInfo
            {
                shares = new SharesInfo { shares = 10 * config.hardware.memoryMB, level = SharesLevel.normal },
                reservation = Int(node, "memoryReservation", 0),
                limit = Int(node, "memoryLimit", -1)
            };
            config.datastoreUrl = ((ManagedObjectReference[])vm.Properties["datastore"]).Select(ds => new VirtualMachineConfigInfoDatastoreUrlPair { name = (string)_objects[ds.Value].Properties["name"], url = "/vmfs/volumes/" + ds.Value }).ToArray();
            Specified(runtime);
            Specified(config.cpuAllocation);
            config.cpuAllocation.reservationSpecified = config.cpuAllocation.limitSpecified = true;
            config.memoryAllocation.reservationSpecified = config.memoryAllocation.limitSpecified = true;
            guest.guestState = on ? "running" : "notRunning";
            guest.toolsStatus = on ? VirtualMachineToolsStatus.toolsOk : VirtualMachineToolsStatus.toolsNotRunning;
            guest.toolsVersion = "12325";
            guest.guestFamily = Attr(node, "family", guest.guestFullName != null && guest.guestFullName.Contains("Windows") ? "windowsGuest" : "linuxGuest");
            if (!on)
            {
                guest.ipAddress = null;
                guest.net = null;
            }
            else
            {
                foreach (GuestNicInfo nic in guest.net ?? new GuestNicInfo[0])
                {
                    XmlElement nicNode = nics.First(c => c.GetAttribute("mac") == nic.macAddress);
                    nic.ipConfig = new NetIpConfigInfo
                    {
                        ipAddress = new[] { nicNode.GetAttribute("ip"), Attr(nicNode, "ip6", null) }.Where(a => a != null)
                            .Select(a => new NetIpConfigInfoIpAddress { ipAddress = a, prefixLength = a.Contains(":") ? 64 : 24, state = "preferred" }).ToArray()
                    };
                }
            }
            vm.Properties["summary"] = Specified(new VirtualMachineSummary
            {
                vm = vm.Ref,
                quickStats = new VirtualMachineQuickStats { hostMemoryUsage = on ? Int(node, "hostMemoryMB", 0) : 0, overallCpuUsage = on ? Int(node, "cpuUsageMhz", 0) : 0 },
                config = new VirtualMachineConfigSummary { name = config.name, vmPathName = config.files.vmPathName, memorySizeMB = config.hardware.memoryMB, numCpu = config.hardware.numCPU, numEthernetCards = nics.Length, numVirtualDisks = node.SelectNodes("disk").Count, uuid = config.uuid, guestFullName = config.guestFullName },
                overallStatus = ManagedEntityStatus.green
            });
            ManagedObjectReference pool = (ManagedObjectReference)vm.Properties["resourcePool"];
            ManagedObject poolObject = _objects[pool.Value];
            poolObject.Properties["vm"] = (poolObject.Properties.ContainsKey("vm") ? (ManagedObjectReference[])poolObject.Properties["vm"] : new ManagedObjectReference[0]).Concat(new[] { vm.Ref }).ToArray();
        }

        private void LoadPool(ManagedObject pool)
        {
            pool.Properties["overallStatus"] = ManagedEntityStatus.green;
            pool.Properties["configStatus"] = ManagedEntityStatus.green;
            pool.Properties["resourcePool"] = Refs(_objects.Values.Where(o => o.Ref.type == "ResourcePool" && ((ManagedObjectReference)o.Properties["parent"]).Value == pool.Ref.Value));
            ManagedObject owner = pool;
            while (owner.Ref.type == "ResourcePool")
            {
                owner = _objects[((ManagedObjectReference)owner.Properties["parent"]).Value];
            }
            List<HostHardwareSummary> hardware = ((ManagedObjectReference[])owner.Properties["host"]).Select(h => ((HostListSummary)_objects[h.Value].Properties["summary"]).hardware).ToList();
            List<ManagedObject> vms = _objects.Values.Where(o => o.Ref.type == "VirtualMachine" && Within((ManagedObjectReference)o.Properties["resourcePool"], pool)
                && ((VirtualMachineRuntimeInfo)o.Properties["runtime"]).powerState == VirtualMachinePowerState.poweredOn).ToList();
            List<VirtualMachineConfigInfo> configs = vms.Select(v => (VirtualMachineConfigInfo)v.Properties["config"]).ToList();
            List<VirtualMachineQuickStats> stats = vms.Select(v => ((VirtualMachineSummary)v.Properties["summary"]).quickStats).ToList();
            long cpuReserved = configs.Sum(c => c.cpuAllocation.reservation);
            long memoryReserved = configs.Sum(c => c.memoryAllocation.reservation) * 1048576;
            pool.Properties["runtime"] = new ResourcePoolRuntimeInfo
            {
                cpu = new ResourcePoolResourceUsage { reservationUsed = cpuReserved, reservationUsedForVm = cpuReserved, overallUsage = stats.Sum(q => (long)q.overallCpuUsage), maxUsage = hardware.Sum(h => (long)h.cpuMhz * h.numCpuCores) },
                memory = new ResourcePoolResourceUsage { reservationUsed = memoryReserved, reservationUsedForVm = memoryReserved, overallUsage = stats.Sum(q => q.hostMemoryUsage * 1048576L), maxUsage = hardware.Sum(h => h.memorySize) },
                overallStatus = ManagedEntityStatus.green
            };
            pool.Properties["config"] = Specified(new ResourceConfigSpec
            {
                entity = pool.Ref,
                lastModified = new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc),
                cpuAllocation = new ResourceAllocationInfo { reservation = 0, expandableReservation = true, limit = -1, shares = new SharesInfo { shares = 4000, level = SharesLevel.normal } },
                memoryAllocation = new ResourceAllocationInfo { reservation = 0, expandableReservation = true, limit = -1, shares = new SharesInfo { shares = 163840, level = SharesLevel.normal } }
            });
        }

        private bool Within(ManagedObjectReference pool, ManagedObject within)
        {
            while (pool.type == "ResourcePool" && pool.Value != within.Ref.Value)
            {
                pool = (ManagedObjectReference)_objects[pool.Value].Properties["parent"];
            }
            return pool.Value == within.Ref.Value;
        }

        /// <summary>Marks each optional member that holds a value as given (its xSpecified flag), through the whole object.</summary>
        private static T Specified<T>(T value)
        {
            if (value == null || !(value is DynamicData))
                return value;
            foreach (PropertyInfo flag in value.GetType().GetProperties().Where(p => p.Name.EndsWith("Specified") && p.PropertyType == typeof(bool) && p.CanWrite))
            {
                PropertyInfo member = value.GetType().GetProperty(flag.Name.Substring(0, flag.Name.Length - "Specified".Length));
                if (member != null)
                {
                    object v = member.GetValue(value, null);
                    flag.SetValue(value, v != null && !v.Equals(Activator.CreateInstance(v.GetType())), null);
                }
            }
            foreach (PropertyInfo member in value.GetType().GetProperties().Where(p => typeof(DynamicData).IsAssignableFrom(p.PropertyType) || p.PropertyType.IsArray))
            {
                object v = member.GetIndexParameters().Length == 0 ? member.GetValue(value, null) : null;
                if (v is Array)
                {
                    foreach (object item in (Array)v)
                    {
                        Specified(item);
                    }
                }
                else
                {
                    Specified(v);
                }
            }
            return value;
        }

        public PerfProviderSummary QueryPerfProviderSummary(ManagedObjectReference entity)
        {
            ManagedObject mo = Find(entity);
            bool realTime = mo.Ref.type == "HostSystem" || mo.Ref.type == "VirtualMachine";
            return new PerfProviderSummary { entity = mo.Ref, currentSupported = realTime, summarySupported = true, refreshRate = realTime ? 20 : -1, refreshRateSpecified = true };
        }
    }
}
