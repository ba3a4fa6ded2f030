using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ValteMex.Orion.Discovery.Contract.DiscoveryPlugin;

namespace ValteMex.Orion.Core.Common
{
    public static class OrionConfiguration
    {
        /// <summary>The product's folder: appSettings "OrionInstallPath", else the folder of the running program.</summary>
        public static string InstallPath
        {
            get { return ConfigurationManager.AppSettings["OrionInstallPath"] ?? AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}

namespace ValteMex.Orion.Core.Common.Models
{
    /// <summary>An installed module and the discovery plug-ins it brings.</summary>
    public class ModuleInfo
    {
        public ModuleInfo(string name, IEnumerable<DiscoveryPluginInfo> discoveryPlugins)
        {
            Name = name;
            DiscoveryPlugins = discoveryPlugins.ToList();
        }

        public string Name { get; private set; }
        public IList<DiscoveryPluginInfo> DiscoveryPlugins { get; private set; }
    }

    /// <summary>
    /// The installed modules: one file &lt;install path&gt;/Modules/&lt;name&gt;.xml each, &lt;Module Name="..."&gt; with
    /// &lt;DiscoveryPlugins&gt;&lt;DiscoveryPlugin&gt; entries (ProcessingOrder, PluginTypeName, PluginAssemblyName,
    /// RootPath optional), as the module-independent discoveryplugin-*.xml files hold them.
    /// </summary>
    public static class ModulesCollector
    {
        public static List<ModuleInfo> GetInstalledModules()
        {
            var folder = Path.Combine(OrionConfiguration.InstallPath, "Modules");
            if (!Directory.Exists(folder))
                return new List<ModuleInfo>();
            return Directory.GetFiles(folder, "*.xml").OrderBy(f => f).Select(Read).ToList();
        }

        private static ModuleInfo Read(string file)
        {
            var root = XDocument.Load(file).Root;
            var name = (string)root.Attribute("Name") ?? Path.GetFileNameWithoutExtension(file);
            var plugins = root.Elements("DiscoveryPlugins").Elements("DiscoveryPlugin").Select(e => new DiscoveryPluginInfo
            {
                ModuleName = name,
                ProcessingOrder = (int)e.Element("ProcessingOrder"),
                PluginTypeName = (string)e.Element("PluginTypeName"),
                PluginAssemblyName = (string)e.Element("PluginAssemblyName"),
                RootPath = (string)e.Element("RootPath")
            });
            return new ModuleInfo(name, plugins);
        }
    }
}
