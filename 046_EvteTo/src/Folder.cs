using System.Collections.Generic;
using System.Linq;
using VimApi;

namespace EvteTo
{
    /// <summary>
    /// A folder of the inventory: its children are its successors in the tree.
    /// </summary>
    internal class Folder : BaseManagedObject
    {
        [EsxProperty("childEntity")]
        private ManagedObjectReference[] _children;

        internal Folder(ServiceInstance server, ManagedObjectReference mor)
            : base(server, mor)
        {
        }

        protected ManagedObjectReference[] Children
        {
            get { Load(); return Items(_children); }
        }

        public override IVMwareNode[] GetSuccessors(EvteToTreeView treeView)
        {
            return Children.Select(c => MakeChild(c, "")).ToArray();
        }
    }

    /// <summary>
    /// The server's root folder: the tree's "Server" node, named after the server.
    /// </summary>
    internal class RootFolder : Folder
    {
        internal RootFolder(ServiceInstance server, ManagedObjectReference mor)
            : base(server, mor)
        {
        }

        public override string Name
        {
            get { return _server.ServerName; }
        }

        public override string UUID
        {
            get { return _server.InstanceUuid; }
        }
    }

    /// <summary>
    /// A folder of hosts and clusters: a stand-alone host's compute resource is left out of the
    /// tree, its host stands in the folder instead.
    /// </summary>
    internal class ComputeResourceFolder : Folder
    {
        internal ComputeResourceFolder(ServiceInstance server, ManagedObjectReference mor)
            : base(server, mor)
        {
        }

        public override IVMwareNode[] GetSuccessors(EvteToTreeView treeView)
        {
            List<IVMwareNode> nodes = new List<IVMwareNode>();
            foreach (ManagedObjectReference child in Children)
            {
                if (child.type == "ComputeResource")
                {
                    nodes.AddRange(_server.MakeComputeResource(child).GetHosts().Cast<IVMwareNode>());
                }
                else
                {
                    nodes.Add(MakeChild(child, "ComputeResource"));
                }
            }
            return nodes.ToArray();
        }
    }
}
