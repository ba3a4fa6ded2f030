using System.Linq;
using VimApi;

namespace EvteTo
{
    /// <summary>
    /// The compute resource of a stand-alone host, or (as a cluster) of several.
    /// </summary>
    internal class ComputeResource : BaseManagedObject
    {
        [EsxProperty("host")]
        private ManagedObjectReference[] _hosts;

        internal ComputeResource(ServiceInstance server, ManagedObjectReference mor)
            : base(server, mor)
        {
        }

        internal IHostSystem[] GetHosts()
        {
            Load();
            return Items(_hosts).Select(h => (IHostSystem)_server.MakeHost(h)).ToArray();
        }

        public override IVMwareNode[] GetSuccessors(EvteToTreeView treeView)
        {
            return GetHosts().Cast<IVMwareNode>().ToArray();
        }
    }

    internal class ClusterComputeResource : ComputeResource
    {
        internal ClusterComputeResource(ServiceInstance server, ManagedObjectReference mor)
            : base(server, mor)
        {
        }
    }

    /// <summary>
    /// A resource pool: its child pools and its VMs.
    /// </summary>
    internal class ResourcePool : BaseManagedObject
    {
        [EsxProperty("resourcePool")]
        private ManagedObjectReference[] _pools;

        [EsxProperty("vm")]
        private ManagedObjectReference[] _vms;

        internal ResourcePool(ServiceInstance server, ManagedObjectReference mor)
            : base(server, mor)
        {
        }

        public override IVMwareNode[] GetSuccessors(EvteToTreeView treeView)
        {
            Load();
            return Items(_pools).Concat(Items(_vms)).Select(m => (IVMwareNode)_server.MakeObject(m)).ToArray();
        }
    }
}
