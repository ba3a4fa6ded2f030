using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Core.Models;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Core.Models.Interfaces;
using ValteMex.Orion.Discovery.Contract.DiscoveryPlugin;
using ValteMex.Orion.Discovery.Framework.Pluggability;

namespace ValteMex.Orion.Core.Discovery
{
    /// <summary>
    /// Module contains basic methods for work with discovery architecture.
    /// </summary>
    public static class DiscoveryHelper
    {
        /// <summary>
        /// Convenient method for obtaining instances of IDiscoveryPlugin that are ordered regard to discovery plugin configuration
        /// </summary>
        /// <returns></returns>
        public static IList<IDiscoveryPlugin> GetOrderedDiscoveryPlugins()
        {
            return getOrderedDiscoveryPluginsFnc();
        }

        /// <summary>
        /// Public and writable, so the plugin source can be replaced, for example by tests. Every
        /// call to GetOrderedDiscoveryPlugins goes through it.
        /// </summary>
        public static Func<IList<IDiscoveryPlugin>> getOrderedDiscoveryPluginsFnc = GetOrderedDiscoveryPluginsReal;

        private static IList<IDiscoveryPlugin> GetOrderedDiscoveryPluginsReal()
        {
            List<DiscoveryPluginInfo> info = GetDiscoveryPluginInfos();
            // With no plugin configuration, no factory is created and an empty list is returned.
            if (info == null || info.Count == 0)
                return new List<IDiscoveryPlugin>();

            DiscoveryPluginFactory factory = new DiscoveryPluginFactory();
            IList<IDiscoveryPlugin> plugins = factory.GetPlugins(info);

            // Plugins are ordered by the configuration in info before being turned into a list.
            return DiscoveryPluginHelper.GetOrderedPluginList(DiscoveryPluginHelper.GetOrderedPlugins(plugins, info));
        }

        /// <summary>
        /// Gets all instances of discovery plugins informations.
        /// </summary>
        /// <returns></returns>
        public static List<DiscoveryPluginInfo> GetDiscoveryPluginInfos()
        {
            return DiscoveryPluginFactory.GetDiscoveryPluginInfos();
        }

        /// <summary>
        /// Gets a concrete instance of IDiscoveryPlugin according to its information provided by the <paramref name="info">info</paramref> where its type name matches that of the plugin.
        /// </summary>
        /// <param name="info">Specifies the desired plugin type name.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"><paramref name="info">info</paramref> is null.</exception>
        /// <exception cref="KeyNotFoundException">Thrown when <paramref name="info">info</paramref>'s type name can not be found to match one of the plugins.</exception>
        public static IDiscoveryPlugin GetDiscoveryPlugin(DiscoveryPluginInfo info)
        {
            if (info == null) throw new ArgumentNullException("info");

            // Loads and orders every plugin on each call, then returns the first one whose
            // configured type name equals info's.
            var pairs = DiscoveryPluginHelper.CreatePairsPluginAndInfo(GetOrderedDiscoveryPlugins(), GetDiscoveryPluginInfos());

            foreach (var pair in pairs)
            {
                if (pair.Value.PluginTypeName == info.PluginTypeName)
                {
                    return pair.Key;
                }
            }

            throw new KeyNotFoundException(info.PluginTypeName);
        }

        /// <summary>
        /// Cummulatively iterates through all active and implemented IScheduledDiscoveryImport plugins and merges up their scheduled groups.
        /// </summary>
        /// <returns>Returns a requested object instance.</returns>
        public static ScheduledDiscoveryPlugins GetScheduledDiscoveryPlugins()
        {
            var results = new ScheduledDiscoveryPlugins();

            var plugins = from plugin in GetOrderedDiscoveryPlugins()
                          where plugin is IScheduledDiscoveryImport
                          select (IScheduledDiscoveryImport)plugin;

            // Flattens the groups of all scheduled-import plugins in plugin order. AddGroup throws
            // ArgumentException if two groups share an ID.
            var groups = from plugin in plugins
                         let DOGs = plugin.GetScheduledDiscoveryObjectGroups() 
                         from dog in DOGs select dog;

            foreach (var group in groups)
            {
                results.AddGroup(group);
            }

            return results;
        }
    }

    /// <summary>
    /// Convenient structure contains informationf about specific discovery group.
    /// </summary>
    public class ScheduledDiscoveryGroup
    {
        public ScheduledDiscoveryGroup(IDiscoveredObjectGroupScheduledImport plugin)
        {
            if (plugin == null) throw new ArgumentNullException("plugin");

            this.Plugin = plugin;
        }

        public Guid ID { get { return Plugin.ID; } }
        public IDiscoveredObjectGroupScheduledImport Plugin { get; private set; }
        
        /// <summary>
        /// Derived column names use the ID without dashes, for example Count followed by the 32 hex
        /// digits, which gives a single identifier.
        /// </summary>
        public string SqlColumnTotalCount { get { return "Count" + FlatID; } }
        public string SqlColumnNewTotalCount { get { return "New" + FlatID; } }

        private string FlatID { get { return ID.ToString("N"); } }
    }

    /// <summary>
    /// Convenient container holds all groups of scheduled discoveries.
    /// </summary>
    public class ScheduledDiscoveryPlugins
    {
        Dictionary<Guid, ScheduledDiscoveryGroup> items = new Dictionary<Guid, ScheduledDiscoveryGroup>();

        public ScheduledDiscoveryGroup AddGroup(IDiscoveredObjectGroupScheduledImport plugin)
        {
            var group = new ScheduledDiscoveryGroup(plugin);
            // Dictionary.Add throws on a duplicate ID; a null plugin throws ArgumentNullException
            // from the constructor.
            items.Add(group.ID, group);

            return group;
        }

        public ScheduledDiscoveryGroup this[Guid groupID]
        {
            // Throws KeyNotFoundException for an unknown group id.
            get { return items[groupID]; }
        }

        public List<ScheduledDiscoveryGroup> Items
        {
            // Returns a new list on each read; dictionary enumeration order is not guaranteed.
            get { return items.Values.ToList(); }
        }
    }


}
