// Stand-in for the vim25 management server: what the EvteTo object model (046) and the agent's EvteTo module (028)
// read beyond the base inventory. An inventory whose root has `productLineId` (e.g. embeddedHost: the server answers
// as a host, so the client also opens the hosts' CIM) gets, from its host elements: the hardware uuid (`uuid`), the
// CPU power policy and technology, maintenance mode, numeric sensors (`sensor`), memory module status (`memory`), the
// SCSI LUNs (`lun`, served as the host property storageDeviceInfo) and the CIM instances of the host's CIM server
// (`cim`, on the host's `cimPort`); from its VM elements the tools status (`tools`) and the connection state
// (`connection`, e.g. orphaned); the licence manager's licences (`license`) and the counters of
// CPU ready time, disk, active and ballooned memory, power and dropped packets. `securePort` is the port of the
// TLS endpoint in front of /sdk (see TlsEndpoints.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using VimApi;

namespace Vim25Server
{
    public partial class Inventory
    {
        public int SecurePort { get; private set; }

        /// <summary>The hosts whose CIM server listens on a port, by port.</summary>
        public readonly Dictionary<int, string> CimHosts = new Dictionary<int, string>();

        private readonly Dictionary<string, List<XmlElement>> _cim = new Dictionary<string, List<XmlElement>>();

        /// <summary>The CIM instances (`cim` elements: class and properties) of a host.</summary>
        public List<XmlElement> CimInstances(string hostId)
        {
            return _cim.ContainsKey(hostId) ? _cim[hostId] : new List<XmlElement>();
        }

        private void LoadHealth(XmlDocument doc)
        {
            XmlElement root = doc.DocumentElement;
            if (!root.HasAttribute("productLineId"))
            {
                return;
            }
            ServiceContent.about.productLineId = root.GetAttribute("productLineId");
            SecurePort = Int(root, "securePort", 0);
            string[][] more =
            {
                new[] { "cpu", "ready", "millisecond" }, new[] { "disk", "read", "kiloBytesPerSecond" }, new[] { "disk", "write", "kiloBytesPerSecond" },
                new[] { "mem", "active", "kiloBytes" }, new[] { "mem", "vmmemctl", "kiloBytes" }, new[] { "power", "power", "watt" },
                new[] { "net", "droppedRx", "number" }, new[] { "net", "droppedTx", "number" }
            };
            _objects["PerfMgr"].Properties["perfCounter"] = ((PerfCounterInfo[])_objects["PerfMgr"].Properties["perfCounter"])
                .Concat(more.Select((c, i) => new PerfCounterInfo { key = 900 + i, groupInfo = Element(c[0]), nameInfo = Element(c[1]), unitInfo = Element(c[2]), rollupType = PerfSummaryType.average, statsType = PerfStatsType.rate })).ToArray();
            _objects["LicenseManager"].Properties["licenses"] = root.SelectNodes("license").Cast<XmlElement>().Select(l => new LicenseManagerLicenseInfo
            {
                licenseKey = l.GetAttribute("key"),
                editionKey = l.GetAttribute("edition"),
                name = l.GetAttribute("name"),
                total = Int(l, "total", 0),
                used = Int(l, "used", 0)
            }).ToArray();

            foreach (XmlElement node in root.SelectNodes("datacenter/host"))
            {
                ManagedObject host = _objects[node.GetAttribute("id")];
                HostHardwareInfo hardware = (HostHardwareInfo)host.Properties["hardware"];
                hardware.systemInfo.uuid = Attr(node, "uuid", hardware.systemInfo.uuid);
                ((HostListSummary)host.Properties["summary"]).hardware.uuid = hardware.systemInfo.uuid;
                hardware.cpuPowerManagementInfo = new HostCpuPowerManagementInfo { currentPolicy = Attr(node, "powerPolicy", "Balanced"), hardwareSupport = Attr(node, "powerTechnology", "ACPI P-states") };
                HostRuntimeInfo runtime = (HostRuntimeInfo)host.Properties["runtime"];
                runtime.inMaintenanceMode = Attr(node, "maintenance", "false") == "true";
                runtime.healthSystemRuntime = new HealthSystemRuntime
                {
                    systemHealthInfo = new HostSystemHealthInfo
                    {
                        numericSensorInfo = node.SelectNodes("sensor").Cast<XmlElement>().Select(s => new HostNumericSensorInfo
                        {
                            name = s.GetAttribute("name"),
                            sensorType = s.GetAttribute("type"),
                            currentReading = long.Parse(s.GetAttribute("reading")),
                            unitModifier = Int(s, "modifier", 0),
                            baseUnits = s.GetAttribute("units"),
                            healthState = Color(s.GetAttribute("health"))
                        }).ToArray()
                    },
                    hardwareStatusInfo = new HostHardwareStatusInfo
                    {
                        memoryStatusInfo = node.SelectNodes("memory").Cast<XmlElement>().Select(m => new HostHardwareElementInfo { name = m.GetAttribute("name"), status = Color(m.GetAttribute("status")) }).ToArray()
                    }
                };
                host.Properties["storageDeviceInfo"] = new HostStorageDeviceInfo
                {
                    scsiLun = node.SelectNodes("lun").Cast<XmlElement>().Select(l => Lun(l)).ToArray()
                };
                if (node.HasAttribute("cimPort"))
                {
                    CimHosts[Int(node, "cimPort", 0)] = host.Ref.Value;
                }
                _cim[host.Ref.Value] = node.SelectNodes("cim").Cast<XmlElement>().ToList();
            }

            foreach (XmlElement node in root.SelectNodes("datacenter/vm"))
            {
                ManagedObject vm = _objects[node.GetAttribute("id")];
                VirtualMachineConfigInfo config = (VirtualMachineConfigInfo)vm.Properties["config"];
                VirtualMachineRuntimeInfo runtime = (VirtualMachineRuntimeInfo)vm.Properties["runtime"];
                GuestInfo guest = (GuestInfo)vm.Properties["guest"];
                guest.toolsVersionStatus = Attr(node, "tools", "guestToolsCurrent");
                guest.toolsRunningStatus = runtime.powerState == VirtualMachinePowerState.poweredOn && guest.toolsVersionStatus != "guestToolsNotInstalled" ? "guestToolsRunning" : "guestToolsNotRunning";
                runtime.connectionState = (VirtualMachineConnectionState)Enum.Parse(typeof(VirtualMachineConnectionState), Attr(node, "connection", "connected"));
                config.instanceUuid = Attr(node, "instanceUuid", "50" + config.uuid.Substring(2));
                foreach (VirtualDisk disk in config.hardware.device.OfType<VirtualDisk>())
                {
                    disk.shares = new SharesInfo { shares = 1000, level = SharesLevel.normal };
                }
            }
        }

        private static ElementDescription Color(string label)
        {
            return new ElementDescription { key = label.ToLowerInvariant(), label = label, summary = label };
        }

        private static ScsiLun Lun(XmlElement node)
        {
            ScsiLun lun = node.HasAttribute("blocks")
                ? new HostScsiDisk { capacity = new HostDiskDimensionsLba { block = long.Parse(node.GetAttribute("blocks")), blockSize = Int(node, "blockSize", 512) } }
                : new ScsiLun();
            lun.key = "key-vim.host.ScsiLun-" + node.GetAttribute("name");
            lun.uuid = node.GetAttribute("name");
            lun.canonicalName = node.GetAttribute("name");
            lun.displayName = Attr(node, "display", node.GetAttribute("name"));
            lun.deviceName = "/vmfs/devices/disks/" + node.GetAttribute("name");
            lun.deviceType = Attr(node, "type", "disk");
            lun.lunType = lun.deviceType;
            lun.vendor = Attr(node, "vendor", "Stand-in");
            lun.model = Attr(node, "model", "SI-Disk");
            lun.serialNumber = Attr(node, "serial", "unavailable");
            lun.operationalState = new[] { Attr(node, "state", "ok") };
            return lun;
        }

        public ManagedObjectReference FindHostByUuid(string uuid)
        {
            ManagedObject host = _objects.Values.FirstOrDefault(o => o.Ref.type == "HostSystem" && o.Properties.ContainsKey("hardware")
                && string.Equals(((HostHardwareInfo)o.Properties["hardware"]).systemInfo.uuid, uuid, StringComparison.OrdinalIgnoreCase));
            return host == null ? null : host.Ref;
        }
    }
}
