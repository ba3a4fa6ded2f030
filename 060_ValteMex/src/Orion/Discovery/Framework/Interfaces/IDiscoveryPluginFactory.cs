using System.Collections.Generic;

namespace ValteMex.Orion.Discovery.Framework.Interfaces
{
    using Orion.Discovery.Contract.DiscoveryPlugin;
    using Orion.Core.Models.Discovery;

    /// <summary>
    /// Reader of device templates and discovery plugins
    /// </summary>
    public interface IDiscoveryPluginFactory
    {
        /// <summary>
        /// Gets the plugins.
        /// </summary>
        /// <param name="pluginInfos">The plugin infos.</param>
        IList<IDiscoveryPlugin> GetPlugins(IList<DiscoveryPluginInfo> pluginInfos);

        /// <summary>
        /// Gets the plugins.
        /// </summary>
        /// <param name="pluginInfos">The plugin infos.</param>
        /// <param name="pluginsPath">The plugin path - it must be an absolute path</param>
        IList<IDiscoveryPlugin> GetPlugins(IList<DiscoveryPluginInfo> pluginInfos, string pluginsPath);
    }
}
