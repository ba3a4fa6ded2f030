using System.Collections.Generic;
using System.Linq;
using VimApi;

namespace EvteTo.Datacenter
{
    /// <summary>
    /// A datacenter: its hosts (through the compute resources of its host folder), VMs and datastores.
    /// </summary>
    internal class DataCenter : BaseManagedObject, IDataCenter
    {
        [EsxProperty("hostFolder")]
        private ManagedObjectReference _hostFolder;

        [EsxProperty("vmFolder")]
        private ManagedObjectReference _vmFolder;

        [EsxProperty("datastore")]
        private ManagedObjectReference[] _datastores;

        internal DataCenter(ServiceInstance server, ManagedObjectReference mor)
            : base(server, mor)
        {
        }

        public IHostSystem[] GetHostSystems()
        {
            Load();
            List<IHostSystem> hosts = new List<IHostSystem>();
            foreach (ComputeResource resource in _server.ExtractFromFolders<ComputeResource>("ComputeResource", _hostFolder))
            {
                hosts.AddRange(resource.GetHosts());
            }
            return hosts.ToArray();
        }

        public override IVMwareNode[] GetSuccessors(EvteToTreeView treeView)
        {
            Load();
            switch (treeView)
            {
                case EvteToTreeView.HostsAndClusters:
                    return _server.MakeFolder(_hostFolder, "ComputeResource").GetSuccessors(treeView);
                case EvteToTreeView.VirtualMachines:
                    return _server.MakeFolder(_vmFolder, "VirtualMachine").GetSuccessors(treeView);
                default:
                    return Items(_datastores).Select(d => (IVMwareNode)_server.MakeDataStore(d)).ToArray();
            }
        }
    }
}
