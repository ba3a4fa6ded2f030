/*
 * Turns one polling buffer of raw service objects into the serializable result models for a job: a
 * vCenter model plus lists of data centers, clusters, resource pools, hosts and virtual machines.
 * The full constructor groups the buffer's objects by class name and fills the private VellaTro
 * entity lists. Only after every list is filled does it map each entity to its model, because the
 * mapping methods look up related entities across those shared lists. Hosts are placed in a data
 * center or cluster, virtual machines are linked to their host and resource pool, and clusters are
 * linked to a data center, all by matching object IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using ValteMex.Logging;
using ValteMex.VIM.Common;
using ValteMex.VIM.Common.Helpers;
using ValteMex.VIM.Common.Models;
using ValteMex.VIM.EvteTo.Util;
using ValteMex.VIM.EvteTo.Util.EvteToEntities;
using ValteMex.VIM.Contract;
using VimApi;
using ValteMex.VIM.Common.EvteToAPI;

namespace ValteMex.VIM.EvteTo.Jobs
{
    public class EvteToJobResults : VimJobResults
    {
        /// <summary>
        /// Static, so every instance writes through the same logger.
        /// </summary>
        private static readonly Log log = new Log();

        /// <summary>
        /// Read once from configuration when the type is first used; the empty-string default is
        /// used when the setting is absent, and the value is passed to address selection in
        /// MapHostProperties.
        /// </summary>
        protected static readonly string IgnoredIpAddrRegex = ConfigSettingHelper.GetString("IgnoredIpAddrRegex", String.Empty);

        public int NodeId { get; set; }
        public InfrastructureType InfrastructureType { get; set; }
        public DateTime RetrieveTime { get; set; }

        public VCenter VCenter;
        public List<DataCenter> DataCenters;
        public List<Cluster> Clusters;
        public List<ResourcePool> ResourcePools;
        public List<Host> HostSystems;
        public List<VirtualMachine> VirtualMachines;

        public List<string> ManagedEntities { get; set; }
        public bool UseManagedEntities { get; set; }
        public EvteToJobState JobState { get; set; }
        public string JobErrorMessage { get; set; }

        public List<EvtetoPollingExtensionResult> ExtensionResults;
        public PollingTask PollingTask { get; set; }

        /// <summary>
        /// XmlSerializer cannot serialize Dictionary types, so this grouping is kept out of the
        /// serialized result and only exists on instances built from a buffer.
        /// </summary>
        [XmlIgnore]
        internal Dictionary<string, List<EvteToObject>> ClassObjects { get; set; }


        /// <summary>
        /// Gives the lone host only when exactly one host was polled; with zero or several hosts it
        /// returns null. XmlIgnore keeps this derived, get-only view out of the serialized output.
        /// </summary>
        [XmlIgnore]
        public Host HostSystem
        {
            get { return (HostSystems != null) && (HostSystems.Count == 1) ? HostSystems[0] : null; }
        }

        /// <summary>
        /// Entity lists start empty, so a result built without a buffer maps to empty model lists.
        /// The full constructor fills them, and the Map and Find methods read them to resolve
        /// cross-references by object ID.
        /// </summary>
        private VellaTroServiceInstanceInfo ServiceInstanceInfo = new VellaTroServiceInstanceInfo();
        private List<VellaTroDatacenter> VellaTroDataCenters = new List<VellaTroDatacenter>();
        private List<VellaTroCluster> VellaTroClusters = new List<VellaTroCluster>();
        private List<VellaTroResourcePool> VellaTroResourcePools = new List<VellaTroResourcePool>();
        private List<VellaTroFolder> VellaTroFolders = new List<VellaTroFolder>();
        private List<VellaTroComputeResource> VellaTroComputeResources = new List<VellaTroComputeResource>();
        private List<VellaTroHostSystem> VellaTroHostSystems = new List<VellaTroHostSystem>();
        private List<VellaTroVirtualMachine> VellaTroVirtualMachines = new List<VellaTroVirtualMachine>();

        #region Constructors

        /// <summary>
        /// Gives every public model list an empty instance so serialization and callers never see
        /// null lists from this constructor.
        /// </summary>
        public EvteToJobResults()
        {
            DataCenters = new List<DataCenter>();
            Clusters = new List<Cluster>();
            ResourcePools = new List<ResourcePool>();
            HostSystems = new List<Host>();
            VirtualMachines = new List<VirtualMachine>();
            ExtensionResults = new List<EvtetoPollingExtensionResult>();
            PollingTask = null;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the model lists are already empty when
        /// the identity fields are set.
        /// </summary>
        public EvteToJobResults(int nodeId, InfrastructureType infrastructureType, PollingTask pollingTask)
            : this()
        {
            this.NodeId = nodeId;
            this.InfrastructureType = infrastructureType;
            this.PollingTask = pollingTask;
        }

        /// <summary>
        /// Passes null for the extension results, so the chained constructor ends by setting
        /// ExtensionResults to null, replacing the empty list from the default constructor.
        /// </summary>
        public EvteToJobResults(int nodeId, InfrastructureType infrastructureType, EvteToJobBuffer buffer,
                                VellaTroServiceInstanceInfo instanceInfo, PollingTask pollingTask)
            : this(nodeId, infrastructureType, buffer, instanceInfo, null, pollingTask)
        {
        }

        /// <summary>
        /// The buffer must be non-null, since its fields are read right away.
        /// </summary>
        public EvteToJobResults(int nodeId, InfrastructureType infrastructureType, EvteToJobBuffer buffer,
                                VellaTroServiceInstanceInfo instanceInfo, List<EvtetoPollingExtensionResult> extensionResults,
                                PollingTask pollingTask)
            : this(nodeId, infrastructureType, pollingTask)
        {
            this.RetrieveTime = buffer.RetrieveTime;
            this.ManagedEntities = buffer.ManagedEntities;
            this.UseManagedEntities = buffer.UseManagedEntities;

            // Group objects by their type.
            var classObjects = new Dictionary<string, List<EvteToObject>>();

            // Builds one list per class name in buffer order; for example objects of class
            // HostSystem, VirtualMachine, HostSystem give two keys, with the two hosts kept in
            // their original order under HostSystem.
            foreach (var o in buffer.Objects)
            {
                if (!classObjects.ContainsKey(o.ClassName))
                    classObjects[o.ClassName] = new List<EvteToObject>();

                classObjects[o.ClassName].Add(o);
            }

            this.ClassObjects = classObjects;
            this.ServiceInstanceInfo = instanceInfo;

            // Create entities from service objects, enrich them with custom data and later generate models from these entities. 
            EvteToResultHelper.ProceedVellaTroObject("Datacenter", classObjects, VellaTroDataCenters);
            // Folders and compute resources get entities but no models of their own; they are
            // filled here because FindDataCenterForCluster and FindHostParent walk through them.
            EvteToResultHelper.ProceedVellaTroObject("ClusterComputeResource", classObjects, VellaTroClusters);
            EvteToResultHelper.ProceedVellaTroObject("ResourcePool", classObjects, VellaTroResourcePools);
            EvteToResultHelper.ProceedVellaTroObject("Folder", classObjects, VellaTroFolders);
            EvteToResultHelper.ProceedVellaTroObject("ComputeResource", classObjects, VellaTroComputeResources);
            EvteToResultHelper.ProceedVellaTroObject("HostSystem", classObjects, VellaTroHostSystems);
            EvteToResultHelper.ProceedVellaTroObject("VirtualMachine", classObjects, VellaTroVirtualMachines);

            // Do services
            VCenter = GenerateVCenterModel();
            DataCenters = GenerateModels<VellaTroDatacenter, DataCenter>(VellaTroDataCenters);
            Clusters = GenerateModels<VellaTroCluster, Cluster>(VellaTroClusters);
            ResourcePools = GenerateModels<VellaTroResourcePool, ResourcePool>(VellaTroResourcePools);
            HostSystems = GenerateModels<VellaTroHostSystem, Host>(VellaTroHostSystems);
            VirtualMachines = GenerateModels<VellaTroVirtualMachine, VirtualMachine>(VellaTroVirtualMachines);

            // Insert poller extensions results
            this.ExtensionResults = extensionResults;
        }
        #endregion

        #region Private transition methods

        /// <summary>
        /// Built from the stored service instance info rather than from the entity lists, so there
        /// is always exactly one vCenter model, even when the buffer holds no objects.
        /// </summary>
        private VCenter GenerateVCenterModel()
        {
            var vCenter = new VCenter();
            EvteToJobResults.MapVCenterProperties(ServiceInstanceInfo, vCenter);

            return vCenter;
        }

        /// <summary>
        /// Sizes the list up front and keeps the entity order; an empty entity list yields an empty
        /// model list.
        /// </summary>
        private List<TModel> GenerateModels<TEntity, TModel>(List<TEntity> entities)
            where TEntity : IVMwManagedObject, new()
            where TModel : new()
        {
            var list = new List<TModel>(entities.Count);
            foreach (var entiy in entities)
            {
                list.Add(GetModelFromEntity<TModel, TEntity>(entiy));
            }

            return list;
        }

        /// <summary>
        /// Dispatches on the runtime type of the new model and casts the entity with as, so the
        /// entity type must match the model type of the chosen branch. A model type with no branch
        /// comes back with only its default values.
        /// </summary>
        private TModel GetModelFromEntity<TModel, TEntity>(TEntity entity)
            where TModel : new()
        {
            var model = new TModel();
            var modelType = model.GetType();

            if (modelType == typeof(DataCenter))
            {
                MapDataCenterProperties(entity as VellaTroDatacenter, model as DataCenter);
            }
            else if (modelType == typeof(VCenter))
            {
                MapVCenterProperties(ServiceInstanceInfo, model as VCenter);
            }
            else if (modelType == typeof(VirtualMachine))
            {
                MapVirtualMachineProperties(entity as VellaTroVirtualMachine, model as VirtualMachine);
            }
            else if (modelType == typeof(ResourcePool))
            {
                MapResourcePoolProperties(entity as VellaTroResourcePool, model as ResourcePool);
            }
            else if (modelType == typeof(Host))
            {
                MapHostProperties(entity as VellaTroHostSystem, model as Host);
            }
            else if (modelType == typeof(Cluster))
            {
                MapClusterProperties(entity as VellaTroCluster, model as Cluster);
            }

            return model;
        }


        /// <summary>
        /// Status enums are stored as their names, and the managed status is derived from the
        /// overall status name.
        /// </summary>
        private void MapDataCenterProperties(VellaTroDatacenter vellatroDataCenter, DataCenter dataCenter)
        {
            dataCenter.ManagedObjectID = vellatroDataCenter.ObjectID;
            dataCenter.Name = vellatroDataCenter.Name;

            dataCenter.ConfigStatus = vellatroDataCenter.ConfigStatus.ToString();
            dataCenter.OverallStatus = vellatroDataCenter.OverallStatus.ToString();
            dataCenter.ManagedStatus = VimManagedStatusHelper.GetVimManagedStatus(vellatroDataCenter.OverallStatus.ToString());
        }

        /// <summary>
        /// Copies identity, configuration, state and usage figures from the entity, then resolves
        /// host and resource pool links and collects IP and MAC addresses for discovery.
        /// </summary>
        private void MapVirtualMachineProperties(VellaTroVirtualMachine vellatroVirtualMachine, VirtualMachine virtualMachine)
        {
            virtualMachine.ManagedObjectID = vellatroVirtualMachine.ObjectID;

            // An empty or null UUID becomes Guid.Empty; any other value is parsed by the Guid
            // constructor, which throws a FormatException on text that is not in a GUID format.
            virtualMachine.UUID = !string.IsNullOrEmpty(vellatroVirtualMachine.UUID) ? new Guid(vellatroVirtualMachine.UUID) : Guid.Empty;
            virtualMachine.VMConfigFile = vellatroVirtualMachine.ConfigFile;

            virtualMachine.DatastoreURLs = new List<DatastoreUrl>();
            if (vellatroVirtualMachine.DataStoresUrl != null)
            {
                foreach (VirtualMachineConfigInfoDatastoreUrlPair url in vellatroVirtualMachine.DataStoresUrl)
                {
                    virtualMachine.DatastoreURLs.Add(new DatastoreUrl(url.name, url.url));
                }
            }

            virtualMachine.PowerState = new VirtualMachineState(vellatroVirtualMachine.PowerState.ToString());
            virtualMachine.GuestState = new GuestState(vellatroVirtualMachine.GuestState);

            // Example: a suspended machine whose guest reports Standby is stored with guest state
            // Unknown, while a powered-on machine keeps whatever guest state it reported.
            if ((virtualMachine.PowerState.StateType == VirtualMachineStateType.PoweredOff)
                 || (virtualMachine.PowerState.StateType == VirtualMachineStateType.Suspended))
            {
                // If the vm guest has disconnected state but power state is not powered on -
                // power off vm then guest state would be unknown
                //vCenter show unknown guest state. CPU, Memory Stats etc are not collected for this case.
                if ((virtualMachine.GuestState.StateType == GuestStateType.Standby) ||
                    (virtualMachine.GuestState.StateType == GuestStateType.ShuttingDown) ||
                    (virtualMachine.GuestState.StateType == GuestStateType.Disconnected))
                {
                    virtualMachine.GuestState = new GuestState(GuestStateType.Unknown);
                }
            }

            virtualMachine.IPAddress = vellatroVirtualMachine.IPAddress;
            virtualMachine.LogDirectory = vellatroVirtualMachine.LogDirectory;
            virtualMachine.CPUShares = vellatroVirtualMachine.CpuSharesMhz;
            virtualMachine.MemoryShares = vellatroVirtualMachine.HostMemoryUsageMB;
            // Converts megabytes to bytes; the long literal keeps the product in 64 bits, so 4096
            // MB gives 4294967296 rather than overflowing an int.
            virtualMachine.MemoryConfigured = vellatroVirtualMachine.MemorySizeMB * 1048576L;
            virtualMachine.GuestEvteToToolsVersion = vellatroVirtualMachine.GuestToolsVersion;
            virtualMachine.GuestEvteToToolsStatus = vellatroVirtualMachine.GuestToolsStatus.ToString();
            virtualMachine.Name = vellatroVirtualMachine.Name;
            virtualMachine.GuestName = vellatroVirtualMachine.GuestOS;
            virtualMachine.GuestFamily = vellatroVirtualMachine.GuestFamily;
            virtualMachine.GuestDnsName = vellatroVirtualMachine.GuestDnsName;
            virtualMachine.NicCount = vellatroVirtualMachine.NicCount;
            virtualMachine.VDisksCount = vellatroVirtualMachine.VDisksCount;
            virtualMachine.ProcessorCount = vellatroVirtualMachine.CpuCount;
            virtualMachine.BootTime = vellatroVirtualMachine.BootTime;

            virtualMachine.ConfigStatus = vellatroVirtualMachine.ConfigStatus.ToString();
            virtualMachine.OverallStatus = vellatroVirtualMachine.OverallStatus.ToString();
            virtualMachine.ManagedStatus = VimManagedStatusHelper.GetVimManagedStatus(vellatroVirtualMachine.OverallStatus.ToString());
            virtualMachine.NetworkUsageRate = vellatroVirtualMachine.NetworkUsageRate;
            virtualMachine.NetworkTransmitRate = vellatroVirtualMachine.NetworkTransmitRate;
            virtualMachine.NetworkReceiveRate = vellatroVirtualMachine.NetworkReceiveRate;
            virtualMachine.CpuUsage = vellatroVirtualMachine.CpuUsage;
            virtualMachine.CpuUsageMHz = vellatroVirtualMachine.CpuUsageMHz;
            virtualMachine.MemoryUsage = vellatroVirtualMachine.MemoryUsage;
            // Turns the usage percentages into megabytes of configured memory; for example 4096 MB
            // at an average of 25 gives Avg = 4096 * 25 / 100.0 = 1024 MB.
            virtualMachine.MemoryUsageMB = new MinMaxAvgValue
                                               {
                                                   Avg = vellatroVirtualMachine.MemorySizeMB * vellatroVirtualMachine.MemoryUsage.Avg / 100.0,
                                                   Max = vellatroVirtualMachine.MemorySizeMB * vellatroVirtualMachine.MemoryUsage.Max / 100.0,
                                                   Min = vellatroVirtualMachine.MemorySizeMB * vellatroVirtualMachine.MemoryUsage.Min / 100.0
                                               };

            // The host link is only set when the referenced host was also polled into this result;
            // otherwise HostManagedID keeps its default.
            if (vellatroVirtualMachine.Host != null)
            {
                var vellatroHostSystem = VellaTroHostSystems.FirstOrDefault(item => item.ObjectID == vellatroVirtualMachine.Host.Value);
                if (vellatroHostSystem != null)
                    virtualMachine.HostManagedID = vellatroHostSystem.ObjectID;
            }
            else
            {
                log.ErrorFormat("Virtual machine poll returned null Host property for MOID={0}, Name={1}",
                                vellatroVirtualMachine.ObjectID, vellatroVirtualMachine.Name);
            }

            // A missing resource pool reference is logged only at debug level, unlike the missing
            // host, network and device properties, which are logged as errors.
            if (vellatroVirtualMachine.ResourcePool != null)
            {
                var resourcePool = VellaTroResourcePools.FirstOrDefault(item => item.ObjectID == vellatroVirtualMachine.ResourcePool.Value);
                if (resourcePool != null)
                    virtualMachine.ResourcePoolManagedID = resourcePool.ObjectID;
            }
            else
            {
                log.DebugFormat("Virtual machine poll returned null ResourcePool property for MOID={0}, Name={1}",
                               vellatroVirtualMachine.ObjectID, vellatroVirtualMachine.Name);
            }

            // automatic discovery related requirements
            if (vellatroVirtualMachine.NetworkInfo != null)
            {
                // For each adapter, addresses from ipConfig take precedence, skipping null
                // entries; the plain ipAddress array is used only when ipConfig is null, so an
                // adapter with ipConfig but no address list adds nothing.
                foreach (var a in vellatroVirtualMachine.NetworkInfo)
                {
                    if (a.ipConfig != null)
                    {
                        if (a.ipConfig.ipAddress != null)
                        {
                            foreach (var ip in a.ipConfig.ipAddress)
                            {
                                if (ip == null) continue;

                                virtualMachine.IPAddresses.Add(ip.ipAddress);
                            }
                        }
                    }
                    else if (a.ipAddress != null)
                        virtualMachine.IPAddresses.AddRange(a.ipAddress);
                }
            }
            else
            {
                log.ErrorFormat("Virtual machine poll returned null NetworkInfo property for MOID={0}, Name={1}",
                                vellatroVirtualMachine.ObjectID, vellatroVirtualMachine.Name);
            }

            // Only Ethernet card devices contribute; each MAC is normalised by removing colons and
            // upper-casing, so 00:50:56:ab:cd:ef is stored as 005056ABCDEF.
            if (vellatroVirtualMachine.Devices != null)
            {
                foreach (var a in vellatroVirtualMachine.Devices)
                {
                    if (a is VirtualEthernetCard)
                    {
                        var item = a as VirtualEthernetCard;
                        if (!string.IsNullOrEmpty(item.macAddress))
                            virtualMachine.MACAddresses.Add(item.macAddress.Replace(":", string.Empty).ToUpper());
                    }
                }
            }
            else log.ErrorFormat("Virtual machine poll returned null Devices property for MOID={0}, Name={1}",
                                 vellatroVirtualMachine.ObjectID, vellatroVirtualMachine.Name);
        }

        /// <summary>
        /// Places the host under its nearest data center or cluster, copies hardware, status and
        /// usage data, works out network capacity and utilization, picks a management address and
        /// counts adapters and virtual machines.
        /// </summary>
        private void MapHostProperties(VellaTroHostSystem vellatroHostSystem, Host host)
        {
            // When the parent is a cluster, the data center is found through the cluster's own
            // parent chain, so a clustered host gets both IDs. When no data center or cluster is
            // found, both IDs keep their defaults.
            var parent = FindHostParent(vellatroHostSystem);

            // get the first primary parent
            if (parent is VellaTroDatacenter)
            {
                host.DataCenterManagedID = parent.ObjectID;
            }
            else if (parent is VellaTroCluster)
            {
                host.ClusterManagedID = parent.ObjectID;
                var dataCenter = FindDataCenterForCluster(parent as VellaTroCluster);
                if (dataCenter != null)
                {
                    host.DataCenterManagedID = dataCenter.ObjectID;
                }
            }

            host.ManagedObjectID = vellatroHostSystem.ObjectID;
            host.EvteToProductName = vellatroHostSystem.ProductName;
            host.EvteToProductVersion = vellatroHostSystem.ProductVersion;
            host.Platform = VirtualizationPlatform.Evteto;
            host.HostName = vellatroHostSystem.HostName;
            host.Model = vellatroHostSystem.Model;
            host.Vendor = vellatroHostSystem.Vendor;
            host.ProcessorType = vellatroHostSystem.ProcessorType;
            host.CpuCoreCount = vellatroHostSystem.CpuCoreCount;
            host.CpuPkgCount = vellatroHostSystem.CpuPkgCount;
            host.CpuMhz = vellatroHostSystem.CpuMhz;
            host.NicCount = vellatroHostSystem.NICCount;
            host.HbaCount = vellatroHostSystem.HostBusAdapters != null ? vellatroHostSystem.HostBusAdapters.Length : 0;
            host.MemorySize = vellatroHostSystem.MemorySize;
            host.BuildNumber = vellatroHostSystem.Build;
            host.BiosSerial = vellatroHostSystem.BiosSerial;
            host.ConfigStatus = vellatroHostSystem.ConfigStatus.ToString();
            host.OverallStatus = vellatroHostSystem.OverallStatus.ToString();
            host.ManagedStatus = VimManagedStatusHelper.GetVimManagedStatus(vellatroHostSystem.OverallStatus.ToString());
            host.ConnectionState = vellatroHostSystem.ConnectionState.ToString();
            host.NetworkUsageRate = vellatroHostSystem.NetworkUsageRate;
            host.NetworkTransmitRate = vellatroHostSystem.NetworkTransmitRate;
            host.NetworkReceiveRate = vellatroHostSystem.NetworkReceiveRate;

            // Calculate network utilization - get value Mbps and convert it to the percent unit
            if (vellatroHostSystem.Pnic != null && vellatroHostSystem.Pnic.Length > 0)
            {
                // Full-duplex links count twice their speed. Example: one 1000 Mb full-duplex link
                // and one 100 Mb half-duplex link give 2100 Mb, then 2100 * 1024 = 2150400 Kb, and
                // an average usage rate of 21504 gives 21504 / 2150400 * 100 = 1 percent.
                int networkCapacity = 0;

                foreach (var pnic in vellatroHostSystem.Pnic)
                {
                    if (pnic.linkSpeed != null)
                    {
                        networkCapacity += pnic.linkSpeed.duplex ? pnic.linkSpeed.speedMb*2 : pnic.linkSpeed.speedMb;
                    }
                }

                networkCapacity *= 1024; // to Kb

                // A zero capacity, from no link speeds being reported, leaves utilization at its
                // defaults instead of dividing by zero.
                if (networkCapacity > 0)
                {
                    host.NetworkUtilization.Min = vellatroHostSystem.NetworkUsageRate.Min/networkCapacity*100;
                    host.NetworkUtilization.Max = vellatroHostSystem.NetworkUsageRate.Max/networkCapacity*100;
                    host.NetworkUtilization.Avg = vellatroHostSystem.NetworkUsageRate.Avg/networkCapacity*100;
                }

                host.NetworkCapacityKbps = networkCapacity;
            }

            var hostAddresses = new List<IPAddressStorage>();
            // When console adapters exist, all their addresses become candidates for the
            // management address and the regular adapters are not examined at all.
            if (vellatroHostSystem.ConsoleVnic != null && vellatroHostSystem.ConsoleVnic.Length > 0)
            {
                foreach (var adapter in vellatroHostSystem.ConsoleVnic)
                {
                    hostAddresses.AddRange(GetIpAddressesFromEsxVnic(adapter));
                }

                host.IPAddresses.AddRange(hostAddresses.Select(item => item.IPAddressAsString));
            }
            else if (vellatroHostSystem.Vnic != null)
            {
                foreach (var vnic in vellatroHostSystem.Vnic)
                {
                    var adapterAddresses = GetIpAddressesFromEsxVnic(vnic);
                    host.IPAddresses.AddRange(adapterAddresses.Select(item => item.IPAddressAsString));

                    // Choose addresses for the priority polling address which is called "Management address" in UI
                    // We use virtual network adapters only.
                    // Addresses from management adapter has highest priority.
                    if (!adapterAddresses.Any())
                        continue;

                    // Adapters on the port group named Management Network, compared without case,
                    // always supply candidates without any port type check.
                    if (vnic.portgroup.Equals("Management Network", StringComparison.OrdinalIgnoreCase))
                    {
                        hostAddresses.AddRange(adapterAddresses);
                        continue;
                    }

                    // We must check port group types.
                    // Find port group for the current adapter.
                    if (vellatroHostSystem.Portgroup == null)
                        continue;

                    // Otherwise the adapter's port key is looked up in the host's port groups, and
                    // its addresses become candidates only when that port's type is host or
                    // systemManagement. Adapters whose port isn't found still add to IPAddresses
                    // but not to the candidates.
                    var portGroup = vellatroHostSystem.Portgroup.FirstOrDefault(pg => pg.port != null && pg.port.Any(p => p.key == vnic.port));
                    if (portGroup == null)
                        continue;

                    // Get port group type
                    var portGroupType = portGroup.port.First(p => p.key == vnic.port).type;

                    if (portGroupType.Equals("host", StringComparison.OrdinalIgnoreCase) ||
                        portGroupType.Equals("systemManagement", StringComparison.OrdinalIgnoreCase))
                    {
                        hostAddresses.AddRange(adapterAddresses);
                    }
                }
            }

            // A management address is chosen only when none is set yet and at least one candidate
            // exists, with the configured ignore pattern passed to the chooser.
            if (string.IsNullOrEmpty(host.IPAddress) && hostAddresses.Any())
            {
                host.IPAddress = IPAddressStorage.ChooseBestAddress(hostAddresses, IgnoredIpAddrRegex).IPAddressAsString;
            }

            // Duplicates arise when several adapters report the same address; Distinct keeps the
            // first occurrence and its order.
            host.IPAddresses = host.IPAddresses.Distinct().ToList();

            // Each adapter is counted in at most one of these buckets by its concrete type; other
            // adapter types count toward HbaCount but none of these three.
            host.HbaFcCount = 0;
            host.HbaScsiCount = 0;
            host.HbaIscsiCount = 0;

            if (vellatroHostSystem.HostBusAdapters != null)
            {
                foreach (var bus in vellatroHostSystem.HostBusAdapters)
                {
                    if (bus is HostFibreChannelHba)
                        host.HbaFcCount++;
                    else if (bus is HostParallelScsiHba)
                        host.HbaScsiCount++;
                    else if (bus is HostInternetScsiHba)
                        host.HbaIscsiCount++;
                }
            }

            host.CpuLoad = vellatroHostSystem.CpuLoad;
            host.CpuUsageMHz = vellatroHostSystem.CpuUsageMhz;
            host.MemUsage = vellatroHostSystem.MemUsage;

            // convert to bytes    
            if (vellatroHostSystem.MemorySize > 0)
            {
                host.MemUsageMB = new MinMaxAvgValue
                {
                    Avg = host.MemUsage.Avg * vellatroHostSystem.MemorySize / 100.0 / 1048576.0,
                    Max = host.MemUsage.Max * vellatroHostSystem.MemorySize / 100.0 / 1048576.0,
                    Min = host.MemUsage.Min * vellatroHostSystem.MemorySize / 100.0 / 1048576.0
                };
            }
            else
            {
                host.MemUsageMB = new MinMaxAvgValue { Avg = 0, Max = 0, Min = 0 };
            }

            // Counts polled virtual machines whose host reference equals this host's object ID,
            // skipping entries with no host reference; the running count further requires
            // powered-on state.
            host.VmCount = VellaTroVirtualMachines.Where(item => item != null && item.Host != null)
                .Where(item => item.Host.Value == host.ManagedObjectID).Count();

            // Count power-on virtuals.
            host.VmRunningCount = VellaTroVirtualMachines.Where(item => item != null && item.Host != null)
                .Where(item => item.Host.Value == host.ManagedObjectID && item.PowerState == VirtualMachinePowerState.poweredOn).Count();
        }

        /// <summary>
        /// Gets IP addresses from the ESX EU network interface
        /// </summary>
        /// <param name="vnic">The EU network interface</param>
        /// <returns>List of IP addresses</returns>
        internal static IList<IPAddressStorage> GetIpAddressesFromEsxVnic(HostVirtualNic vnic)
        {
            // The IPv4 address from the adapter spec comes first, then each non-empty IPv6 address
            // in reported order. The spec and its ip section must be present, since they are read
            // without checks.
            var list = new List<IPAddressStorage>();

            if (!string.IsNullOrEmpty(vnic.spec.ip.ipAddress))
            {
                string ip = vnic.spec.ip.ipAddress;
                list.Add(IPAddressStorage.ParseIPAddress(ip));
            }

            if (vnic.spec.ip.ipV6Config != null && vnic.spec.ip.ipV6Config.ipV6Address != null)
            {
                var ipv6Addresses = vnic.spec.ip.ipV6Config.ipV6Address
                                        .Select(item => item.ipAddress)
                                        .Where(item => !string.IsNullOrEmpty(item))
                                        .Select(item => IPAddressStorage.ParseIPAddress(item));

                list.AddRange(ipv6Addresses);
            }

            return list;
        }

        /// <summary>
        /// Gets IP addresses from the Guest OS network interface
        /// </summary>
        /// <param name="guestNic">The Guest OS network interface</param>
        /// <returns>List of IP addresses</returns>
        internal static IList<IPAddressStorage> GetIpAddressesFromGuestVnic(GuestNicInfo guestNic)
        {
            // Collects the plain address list first, then the addresses from ipConfig; empty or
            // null strings are dropped, but an address appearing in both sources is kept twice.
            var addresses = new List<string>();
            if (guestNic.ipAddress != null)
            {
                addresses.AddRange(guestNic.ipAddress);
            }

            if (guestNic.ipConfig != null && guestNic.ipConfig.ipAddress != null)
            {
                IEnumerable<string> confAddresses = guestNic.ipConfig.ipAddress.Select(item => item.ipAddress);
                addresses.AddRange(confAddresses);
            }

            return addresses.Where(item => !string.IsNullOrEmpty(item)).Select(item => IPAddressStorage.ParseIPAddress(item)).ToList();
        }

        /// <summary>
        /// Copies the pool's CPU and memory settings and usage straight across; share levels and
        /// statuses are stored as enum names.
        /// </summary>
        private void MapResourcePoolProperties(VellaTroResourcePool vellatroResourcePool, ResourcePool resourcePool)
        {
            resourcePool.ManagedObjectID = vellatroResourcePool.ObjectID;
            resourcePool.Name = vellatroResourcePool.Name;
            resourcePool.CpuMaxUsage = vellatroResourcePool.CpuMaxUsage;
            resourcePool.CpuOverallUsage = vellatroResourcePool.CpuOverallUsage;
            resourcePool.CpuReservationUsedForVM = vellatroResourcePool.CpuReservationUsedForVM;
            resourcePool.CpuReservationUsed = vellatroResourcePool.CpuReservationUsed;
            resourcePool.MemMaxUsage = vellatroResourcePool.MemMaxUsage;
            resourcePool.MemOverallUsage = vellatroResourcePool.MemOverallUsage;
            resourcePool.MemReservationUsedForVM = vellatroResourcePool.MemReservationUsedForVM;
            resourcePool.MemReservationUsed = vellatroResourcePool.MemReservationUsed;
            resourcePool.LastModifiedTime = vellatroResourcePool.LastModifiedTime;
            resourcePool.CpuExpandable = vellatroResourcePool.CpuExpandable;
            resourcePool.CpuLimit = vellatroResourcePool.CpuLimit;
            resourcePool.CpuReservation = vellatroResourcePool.CpuReservation;
            resourcePool.CpuShareLevel = vellatroResourcePool.CpuShareLevel.ToString();
            resourcePool.CpuShareCount = vellatroResourcePool.CpuShareCount;
            resourcePool.MemExpandable = vellatroResourcePool.MemExpandable;
            resourcePool.MemLimit = vellatroResourcePool.MemLimit;
            resourcePool.MemReservation = vellatroResourcePool.MemReservation;
            resourcePool.MemShareLevel = vellatroResourcePool.MemShareLevel.ToString();
            resourcePool.MemShareCount = vellatroResourcePool.MemShareCount;
            resourcePool.ConfigStatus = vellatroResourcePool.ConfigStatus.ToString();
            resourcePool.OverallStatus = vellatroResourcePool.OverallStatus.ToString();
            resourcePool.ManagedStatus = VimManagedStatusHelper.GetVimManagedStatus(vellatroResourcePool.OverallStatus.ToString());

            // A pool with no parent reference keeps both parent IDs at their defaults.
            if (vellatroResourcePool.Parent == null)
                return;

            // Only parents of type ResourcePool or ClusterComputeResource are linked, and only
            // when that parent was also polled; any other parent type leaves both IDs unset.
            switch (vellatroResourcePool.Parent.type)
            {
                case "ResourcePool":
                    {
                        var parentResourcePool =
                            VellaTroResourcePools.FirstOrDefault(rp => rp.ObjectID == vellatroResourcePool.Parent.Value);
                        if (parentResourcePool != null)
                        {
                            resourcePool.ParentResourcePoolManagedID = parentResourcePool.ObjectID;
                        }
                    }
                    break;
                case "ClusterComputeResource":
                    {
                        VellaTroCluster cluster = this.VellaTroClusters.FirstOrDefault(c => c.ObjectID == vellatroResourcePool.Parent.Value);
                        if (cluster != null)
                        {
                            resourcePool.ClusterManagedId = cluster.ObjectID;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Links the cluster to its data center through the folder chain, copies capacity, DRS and
        /// HA settings, and derives memory usage in megabytes and as a percentage of total memory.
        /// </summary>
        private void MapClusterProperties(VellaTroCluster vellatroCluster, Cluster cluster)
        {
            var dataCenter = FindDataCenterForCluster(vellatroCluster);
            if (dataCenter != null)
            {
                cluster.DataCenterManagedID = dataCenter.ObjectID;
            }

            cluster.ManagedObjectID = vellatroCluster.ObjectID;
            cluster.Name = vellatroCluster.Name;
            cluster.TotalMemory = vellatroCluster.TotalMemory;
            cluster.TotalCPU = vellatroCluster.TotalCpu;
            cluster.CpuCoreCount = vellatroCluster.CpuCoreCount;
            cluster.CpuThreadCount = vellatroCluster.CpuThreadCount;

            // A missing effective CPU or memory value is logged and the model field keeps its
            // default.
            if (vellatroCluster.EffectiveCpu != null)
            {
                cluster.EffectiveCpu = Convert.ToInt64(vellatroCluster.EffectiveCpu.Value);
            }
            else
            {
                log.ErrorFormat("Cluster poll returned null EffectiveCpu property for MOID={0}, Name={1}",
                                vellatroCluster.ObjectID, vellatroCluster.Name);
            }
            if (vellatroCluster.EffectiveMemory != null)
            {
                cluster.EffectiveMemory = Convert.ToInt64(vellatroCluster.EffectiveMemory.Value);
            }
            else
            {
                log.ErrorFormat("Cluster poll returned null EffectiveMemory property for MOID={0}, Name={1}",
                                vellatroCluster.ObjectID, vellatroCluster.Name);
            }
                        
            cluster.DrsBehaviour = vellatroCluster.DrsBehaviour.ToString();
            cluster.DrsStatus = vellatroCluster.DrsSatus;
            cluster.DrsVmotionRate = vellatroCluster.DrsVmotionRate;
            cluster.HaAdmissionControlStatus = vellatroCluster.HaAdmissionControlStatus;
            cluster.HaStatus = vellatroCluster.HaStatus;
            cluster.HaFailoverLevel = vellatroCluster.HaFailoverLevel;
            cluster.ConfigStatus = vellatroCluster.ConfigStatus.ToString();
            cluster.OverallStatus = vellatroCluster.OverallStatus.ToString();
            cluster.ManagedStatus = VimManagedStatusHelper.GetVimManagedStatus(vellatroCluster.OverallStatus.ToString());
            cluster.CpuLoad = vellatroCluster.CpuLoad;
            cluster.CpuUsageMHz = vellatroCluster.CpuUsageMhz;
            // Consumed plus overhead kilobytes give megabytes; for example 2048000 KB consumed and
            // 51200 KB overhead average to 2099200 / 1024.0 = 2050 MB.
            cluster.MemUsageMB.Min = (vellatroCluster.MemConsumedKB.Min + vellatroCluster.MemOverheadKB.Min) / 1024.0;
            cluster.MemUsageMB.Max = (vellatroCluster.MemConsumedKB.Max + vellatroCluster.MemOverheadKB.Max) / 1024.0;
            cluster.MemUsageMB.Avg = (vellatroCluster.MemConsumedKB.Avg + vellatroCluster.MemOverheadKB.Avg) / 1024.0;

            // The percentage uses the average total for all three figures; with a total of 8192 MB
            // the 2050 MB average gives about 25.02 percent. A zero or negative total sets all
            // three to zero rather than dividing by it.
            var total = vellatroCluster.MemTotalMB.Avg;
            if (total > 0)
            {
                cluster.MemUsage.Min = cluster.MemUsageMB.Min*100/total;
                cluster.MemUsage.Max = cluster.MemUsageMB.Max * 100 / total;
                cluster.MemUsage.Avg = cluster.MemUsageMB.Avg * 100 / total;
            }
            else
            {
                cluster.MemUsage.Min = cluster.MemUsage.Max = cluster.MemUsage.Avg = 0.0;
            }
        }

        /// <summary>
        /// The instance name fills both Name and EvteToProductName; build and version are copied as
        /// they are.
        /// </summary>
        private static void MapVCenterProperties(VellaTroServiceInstanceInfo vellatroServiceInstanceInfo, VCenter vCenter)
        {
            vCenter.Name = vellatroServiceInstanceInfo.Name;
            vCenter.BuildNumber = vellatroServiceInstanceInfo.Build;
            vCenter.EvteToProductName = vellatroServiceInstanceInfo.Name;
            vCenter.EvteToProductVersion = vellatroServiceInstanceInfo.Version;
        }


        /// <summary>
        /// Walks up the parent references while each step is a polled folder; it returns the first
        /// polled data center reached and gives null once the chain ends or reaches any other kind
        /// of object.
        /// </summary>
        private VellaTroDatacenter FindDataCenterForCluster(VellaTroCluster cluster)
        {
            var parent = cluster.Parent;

            while (parent != null)
            {
                // Try to find parent Dataceneter
                var result = VellaTroDataCenters.FirstOrDefault(item => item.ObjectID == parent.Value);
                if (result != null)
                {
                    return result;
                }

                // Datacenter not found, but if parent is a VellaTroFolder - try to find parent folder in loop
                var parentEntity = VellaTroFolders.FirstOrDefault(item => item.ObjectID == parent.Value);
                if (parentEntity != null)
                {
                    parent = parentEntity.Parent;
                }
                else
                {
                    break;
                }
            }

            return null;
        }

        /// <summary>
        /// At each step a data center is checked before a cluster, and folders and stand-alone
        /// compute resources are passed through. Example: host to compute resource to folder to
        /// data center returns the data center; reaching an object of any other kind returns null.
        /// </summary>
        private IVMwManagedObject FindHostParent(VellaTroHostSystem host)
        {
            var parent = host.Parent;

            while (parent != null)
            {
                // Try to find parent Dataceneter, Cluster or compute resource
                IVMwManagedObject result = VellaTroDataCenters.FirstOrDefault(item => item.ObjectID == parent.Value);
                if (result != null)
                {
                    return result;
                }

                result = VellaTroClusters.FirstOrDefault(item => item.ObjectID == parent.Value);
                if (result != null)
                {
                    return result;
                }

                // Datacenter not found, but if parent is a folder - try to find parent folder in loop
                var parentEntity = VellaTroFolders.FirstOrDefault(item => item.ObjectID == parent.Value);
                if (parentEntity != null)
                {
                    parent = parentEntity.Parent;
                }
                else
                {
                    result = VellaTroComputeResources.FirstOrDefault(item => item.ObjectID == parent.Value);
                    if (result != null)
                    {
                        parent = result.Parent;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Logs each public property of the object at debug level inside a block named after its
        /// type, writing list properties one element per line.
        /// </summary>
        private void DumpObject(object obj)
        {
            var type = obj.GetType();
            using (log.Block(type.FullName))
            {
                foreach (PropertyInfo p in type.GetProperties())
                {
                    object o = p.GetValue(obj, null);
                    if (o is System.Collections.IList)
                    {
                        log.DebugFormat("  {0}: ", p.Name);
                        foreach (object o2 in o as System.Collections.IList)
                        {
                            log.DebugFormat("    {0}", o2);
                        }
                    }
                    else
                    {
                        log.DebugFormat("  {0}: {1}", p.Name, p.GetValue(obj, null));
                    }
                }
            }
        }
        #endregion
    }
}
