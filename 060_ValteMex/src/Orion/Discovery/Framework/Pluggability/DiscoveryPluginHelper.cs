/*
 * Groups discovery plugins by the processing order from their matching info records, flattens
 * those groups into one ordered list, gathers the plugins' known types, and pairs each plugin with
 * its info. GetOrderedPlugins produces the sorted map that GetOrderedPluginList consumes. Plugins
 * are matched to info records by full type name, and only GetInfoForPlugin also compares the
 * assembly name. Unmatched plugins and duplicate info entries raise exceptions rather than being
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Discovery.Contract.DiscoveryPlugin;

namespace ValteMex.Orion.Discovery.Framework.Pluggability
{
    public static class DiscoveryPluginHelper
    {
        public static SortedDictionary<int, List<IDiscoveryPlugin>> GetOrderedPlugins(IList<IDiscoveryPlugin> plugins, IList<DiscoveryPluginInfo> pluginInfos)
        {
            if (plugins == null) throw new ArgumentNullException("plugins");
            if (pluginInfos == null) throw new ArgumentNullException("pluginInfos");

            // The SortedDictionary keeps processing-order keys ascending, so callers can enumerate
            // the groups in run order.
            SortedDictionary<int, List<IDiscoveryPlugin>> orderedPlugins = new SortedDictionary<int, List<IDiscoveryPlugin>>();
            Dictionary<string, DiscoveryPluginInfo> discoveryPluginInfo = new Dictionary<string, DiscoveryPluginInfo>();

            // Indexes infos by type name. A second info for the same name throws, so the lookup
            // below is never ambiguous.
            foreach (var info in pluginInfos)
            {
                if (discoveryPluginInfo.ContainsKey(info.PluginTypeName))
                    throw new Exception(string.Format("More than one plugin info is defying type {0}", info.PluginTypeName));

                discoveryPluginInfo.Add(info.PluginTypeName, info);
            }

            foreach (var plugin in plugins)
            {
                // Takes the text before the first comma of the assembly-qualified name, which is
                // the full type name; for example "A.B.Plugin, A.B, Version=..." becomes
                // "A.B.Plugin".
                string pluginName = plugin.GetType().AssemblyQualifiedName.Split(',').First();

                if (!discoveryPluginInfo.ContainsKey(pluginName))
                    throw new Exception( string.Format("Unable to locate coresponding type for plugin {0}", pluginName));

                int processingOrder = discoveryPluginInfo[pluginName].ProcessingOrder;

                // Plugins sharing a processing order go into one list in their input order; for
                // example, orders 5, 1, 5 give keys 1 then 5, with two plugins under key 5.
                if (!orderedPlugins.ContainsKey(processingOrder))
                    orderedPlugins[processingOrder] = new List<IDiscoveryPlugin>();

                orderedPlugins[processingOrder].Add(plugin);
            }

            return orderedPlugins;
        }

        public static List<IDiscoveryPlugin> GetOrderedPluginList(SortedDictionary<int, List<IDiscoveryPlugin>> sortedPlugins)
        {
            if (sortedPlugins == null) throw new ArgumentNullException("sortedPlugins");

            List<IDiscoveryPlugin> plugins = new List<IDiscoveryPlugin>();

            // Keys come out in ascending order, so the result runs lowest processing order first;
            // an empty map yields an empty list.
            foreach (var key in sortedPlugins.Keys)
            {
                if (sortedPlugins[key] == null) throw new ArgumentNullException(string.Format("sortedPlugins[{0}]", key));

                foreach (var plugin in sortedPlugins[key])
                {
                    plugins.Add(plugin);
                }
            }

            return plugins;
        }

        public static List<Type> GetKnownTypeForPlugins(List<IDiscoveryPlugin> plugins)
        {
            List<Type> knownTypes = new List<Type>();

            // Concatenates every plugin's types in plugin order and keeps duplicates.
            plugins.ForEach(p => p.GetKnownTypes().ForEach(t => knownTypes.Add(t)));
            return knownTypes;
        }

        internal static DiscoveryPluginInfo GetInfoForPlugin(IDiscoveryPlugin plugin, IEnumerable<DiscoveryPluginInfo> infos)
        {
            string pluginName = plugin.GetType().FullName;
            string pluginAssembly = plugin.GetType().Assembly.GetName().Name;

            // Both the assembly's simple name and the full type name must match, ignoring case;
            // First throws InvalidOperationException when no info matches.
            DiscoveryPluginInfo info = infos.First(
                info1 => info1.PluginAssemblyName.Equals(pluginAssembly, StringComparison.OrdinalIgnoreCase)
                         && info1.PluginTypeName.Equals(pluginName, StringComparison.OrdinalIgnoreCase));

            return info;
        }

        public static IDictionary<IDiscoveryPlugin, DiscoveryPluginInfo> CreatePairsPluginAndInfo(IEnumerable<IDiscoveryPlugin> plugins, IEnumerable<DiscoveryPluginInfo> infos)
        {
            if (plugins == null) throw new ArgumentNullException("plugins");
            if (infos == null) throw new ArgumentNullException("infos");
            // The equal-count check only compares sizes; each plugin is still looked up by name,
            // so a count match does not ensure every plugin has an info.
            if (infos.Count() != plugins.Count()) throw new InvalidOperationException("Both sequences must have identical number of items.");

            // ToDictionary throws if the same plugin appears twice, and each lookup re-enumerates
            // infos.
            var pairs = plugins.ToDictionary(
                plugin => plugin,
                plugin => DiscoveryPluginHelper.GetInfoForPlugin(plugin, infos));

            return pairs;
        }
    }
}
