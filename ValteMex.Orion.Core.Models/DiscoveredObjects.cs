using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Models.DiscoveredObjects
{
    /// <summary>An object of the selection tree of a discovery result: selected for import or not, with its children.</summary>
    [DataContract]
    [Serializable]
    public abstract partial class DiscoveredObjectBase
    {
        [DataMember] public bool IsSelected { get; set; }

        [DataMember] public List<DiscoveredObjectBase> Children { get; set; }

        public virtual string DisplayName
        {
            get { return GetType().Name; }
        }
    }

    /// <summary>A node found by discovery; OrionNodeId is the monitored node once it is imported.</summary>
    [DataContract]
    [Serializable]
    public class DiscoveredNode : DiscoveredObjectBase
    {
        [DataMember] public int NodeID { get; set; }
        [DataMember] public int? OrionNodeId { get; set; }
        [DataMember] public string IPAddress { get; set; }
        [DataMember] public string SysName { get; set; }
        [DataMember] public string SysObjectID { get; set; }
        [DataMember] public string SysDescription { get; set; }

        public override string DisplayName
        {
            get { return string.IsNullOrEmpty(SysName) ? IPAddress : SysName; }
        }
    }

    /// <summary>The tree of discovered objects the user selects from.</summary>
    public class DiscoveredObjectTree
    {
        public DiscoveredObjectTree(IEnumerable<DiscoveredObjectBase> roots)
        {
            Roots = roots.ToList();
        }

        public List<DiscoveredObjectBase> Roots { get; private set; }

        /// <summary>Every object of the type anywhere in the tree, parents before their children.</summary>
        public IList<T> GetAllTreeObjectsOfType<T>()
        {
            var found = new List<T>();
            var pending = new Stack<DiscoveredObjectBase>(Enumerable.Reverse(Roots));
            while (pending.Count > 0)
            {
                var item = pending.Pop();
                if (item is T)
                    found.Add((T)(object)item);
                if (item.Children != null)
                    foreach (var child in Enumerable.Reverse(item.Children))
                        pending.Push(child);
            }
            return found;
        }
    }

    public enum SelectActionType
    {
        Select,
        Deselect
    }

    /// <summary>A way the user selects objects of a result: all of a type, or those with a tag.</summary>
    public interface ISelectionType
    {
        string Name { get; }
        int Order { get; }
    }

    public class SelectionType<T> : ISelectionType
    {
        public SelectionType(string name, int order)
        {
            Name = name;
            Order = order;
        }

        public string Name { get; private set; }
        public int Order { get; private set; }
    }

    public class TagSelectionType : ISelectionType
    {
        public TagSelectionType(string name, string tag, int order) : this(name, tag, order, SelectActionType.Select)
        {
        }

        public TagSelectionType(string name, string tag, int order, SelectActionType action)
        {
            Name = name;
            Tag = tag;
            Order = order;
            Action = action;
        }

        public string Name { get; private set; }
        public string Tag { get; private set; }
        public int Order { get; private set; }
        public SelectActionType Action { get; private set; }
    }
}

namespace ValteMex.Orion.Core.Models.Interfaces
{
    using System.Net;
    using ValteMex.Orion.Core.Models.Discovery;
    using ValteMex.Orion.Core.SharedCredentials;

    /// <summary>A plug-in that completes a discovery result after the job (in the business layer).</summary>
    public interface IBussinessLayerPostProcessing
    {
        void ProcessDiscoveryResult(DiscoveryResultBase result);
    }

    /// <summary>A plug-in that takes part in one-time discovery jobs of a single node.</summary>
    public interface IOneTimeJobSupport
    {
        DiscoveryPluginConfigurationBase GetOneTimeJobConfiguration(int? nodeId, IPAddress ip, List<Credential> credentials);
    }

    /// <summary>A plug-in that counts the elements of results already monitored.</summary>
    public interface IGetManagedElements
    {
        Dictionary<string, int> GetAlreadyManagedElements(List<DiscoveryResultBase> results);
    }

    /// <summary>A plug-in that sets the default selection of a result's tree.</summary>
    public interface IDefaultTreeState
    {
        void SetTreeDefaultState(DiscoveredObjects.DiscoveredObjectTree treeOfSelection);
    }
}
