using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Core.Models.Interfaces;

namespace ValteMex.Orion.Core.Models.DiscoveredObjects
{
    public abstract partial class DiscoveredObjectBase : IDiscoveredObject
    {
        protected DiscoveredObjectBase()
        {
        }

        /// <summary>A copy of the source's selection and children (the same child objects).</summary>
        protected DiscoveredObjectBase(DiscoveredObjectBase source)
        {
            IsSelected = source.IsSelected;
            Children = source.Children == null ? null : new List<DiscoveredObjectBase>(source.Children);
        }

        /// <summary>Whether the object hangs under parent in the tree; no object of this kind does unless it says so.</summary>
        public virtual bool IsChildOf(IDiscoveredObject parent)
        {
            return false;
        }

        /// <summary>Whether the object is a root of the tree.</summary>
        public virtual bool IsRootObject
        {
            get { return false; }
        }

        /// <summary>Whether the object is shown as a resource of its parent.</summary>
        public virtual bool IsListedAsResource
        {
            get { return false; }
        }
    }
}

namespace ValteMex.Orion.Core.Models.Discovery
{
    public abstract partial class DiscoveryPluginResultBase
    {
        protected DiscoveryPluginResultBase()
        {
        }

        protected DiscoveryPluginResultBase(DiscoveryPluginResultBase source)
        {
            ProfileId = source.ProfileId;
            PluginTypeName = source.PluginTypeName;
        }

        /// <summary>The objects of the result for the selection tree.</summary>
        public virtual IEnumerable<IDiscoveredObject> GetDiscoveredObjects()
        {
            return Enumerable.Empty<IDiscoveredObject>();
        }

        /// <summary>The result with only what is to be imported.</summary>
        public virtual DiscoveryPluginResultBase GetFilteredPluginResult()
        {
            return this;
        }
    }
}

namespace ValteMex.Orion.Core.Models.Interfaces
{
    /// <summary>An object of a discovery result's selection tree.</summary>
    public interface IDiscoveredObject
    {
        bool IsSelected { get; set; }
        string DisplayName { get; }
        bool IsRootObject { get; }
        bool IsListedAsResource { get; }
        bool IsChildOf(IDiscoveredObject parent);
    }

    /// <summary>A discovered object shown with an icon of its kind.</summary>
    public interface IDiscoveredObjectWithIcon
    {
        string Icon { get; }
    }

    /// <summary>A plug-in configuration that names the stored credentials its discovery tries.</summary>
    public interface ICredentialStorage
    {
        IEnumerable<int> GetCredentialList();
    }
}
