/*
 * Builds IDiscoveryPlugin instances from DiscoveryPluginInfo descriptions, and gathers those
 * descriptions from installed modules and from standalone XML files. The one-argument GetPlugins
 * first tries each description in its own folder: its RootPath, or a folder named after its module
 * under the install path. Descriptions that fail or have no folder are collected for one more
 * attempt in a shared Discovery folder. Both passes go through the two-argument GetPlugins, which
 * validates the descriptions, reuses assemblies already loaded into the AppDomain by simple name,
 * loads the rest as name plus .dll from the given folder, and creates one instance per
 * description. GetDiscoveryPluginInfos supplies the descriptions from module metadata plus
 * standalone hint files.
 */
using ValteMex.Orion.Common;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.DiscoveryPlugin;
using ValteMex.Orion.Discovery.Framework.Interfaces;
using ValteMex.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace ValteMex.Orion.Discovery.Framework.Pluggability
{
	public class DiscoveryPluginFactory : IDiscoveryPluginFactory
	{
        public IList<IDiscoveryPlugin> GetPlugins(IList<DiscoveryPluginInfo> pluginInfos)
        {
            if (pluginInfos == null)
            {
                throw new ArgumentNullException("pluginInfos");
            }

            List<DiscoveryPluginInfo> noRootPathPluginInfos = new List<DiscoveryPluginInfo>();
            List<IDiscoveryPlugin> discoveryPlugins = new List<IDiscoveryPlugin>();

            // Each description is loaded on its own, so a failure in one folder does not stop the
            // others from loading.
            foreach (DiscoveryPluginInfo discoveryPluginInfo in pluginInfos)
            {
                string discoveryPluginFolder = null;

                // attempt to associate a relative root path with the absolute path to the module
                if (!string.IsNullOrWhiteSpace(discoveryPluginInfo.RootPath))
                {
                    // A non-blank RootPath wins over ModuleName. With both blank the folder stays
                    // null and the description goes straight to the retry list.
                    discoveryPluginFolder = discoveryPluginInfo.RootPath;
                }
                else if (!string.IsNullOrWhiteSpace(discoveryPluginInfo.ModuleName))
                {
                    // ModuleName X resolves to the folder X directly under
                    // OrionConfiguration.InstallPath.
                    discoveryPluginFolder = Path.Combine(OrionConfiguration.InstallPath, discoveryPluginInfo.ModuleName);
                }

                // load the plugins if the folder exists
                if (discoveryPluginFolder != null && Directory.Exists(discoveryPluginFolder))
                {
                    // Errors from this call are logged and treated like an empty result, so the
                    // description falls through to the second pass.
                    IList<IDiscoveryPlugin> plugins;
                    try
                    {
                        plugins = GetPlugins(new[] { discoveryPluginInfo }, discoveryPluginFolder);
                    }
                    catch (Exception ex)
                    {
                        log.Error(string.Format("Unable to load discovery plugin from [{0}]", discoveryPluginFolder), ex);
                        plugins = null;
                    }

                    // successfully loaded
                    if (plugins != null && plugins.Any())
                    {
                        discoveryPlugins.AddRange(plugins);
                    }
                    // failed to load, give it another chance from a standard path
                    else
                    {
                        noRootPathPluginInfos.Add(discoveryPluginInfo);
                    }
                }
                else
                {
                    // maintain the list of plugins that could not be found for a second attempt
                    noRootPathPluginInfos.Add(discoveryPluginInfo);
                }
            }

            // for the second attempt, restrict to these standard paths: '.', the application base directory, the Orion install directory
            var possiblePaths = new[] { ".", AppDomain.CurrentDomain.BaseDirectory, OrionConfiguration.InstallPath };

            //Each of these paths are expected to have a 'Discovery' sub-dir.
            var targetPaths = possiblePaths
                .Select(currentPath => Path.Combine(currentPath, "Discovery")).ToList();

            // Only the first existing candidate is used, so "." shadows the base directory and the
            // install path. If none exists this is null, and the call below throws
            // ArgumentException when there is something left to retry.
            var targetPath = targetPaths
                .FirstOrDefault(Directory.Exists);

            // This returns early only when no folder was found and nothing awaits a retry. If a
            // folder exists but the retry list is empty, the call below returns an empty list, so
            // the outcome is the same.
            if (targetPath == null && noRootPathPluginInfos.Count == 0)
            {
                return discoveryPlugins;
            }

            {
                // This retry call is not wrapped in a try. Validation, missing-file and load
                // errors for any remaining description propagate to the caller, and the plugins
                // gathered in the first pass are then not returned.
                var plugins = GetPlugins(noRootPathPluginInfos, targetPath);
                if (plugins != null)
                {
                    discoveryPlugins.AddRange(plugins);
                }

                return discoveryPlugins;
            }
        }

		public IList<IDiscoveryPlugin> GetPlugins(IList<DiscoveryPluginInfo> pluginInfos, string pluginsPath)
        {
            if (pluginInfos == null)
            {
                throw new ArgumentNullException("pluginInfos");
            }

            // All checks run over every description before anything is loaded, so one bad entry
            // rejects the whole batch.
            if (string.IsNullOrEmpty(pluginsPath))
            {
                throw new ArgumentException("pluginsPath");
            }

            if (!Directory.Exists(pluginsPath))
            {
                throw new IOException(string.Format("Directory [{0}] not found.", pluginsPath));
            }

            foreach (var pi in pluginInfos)
            {
                // ProcessingOrder must be at least 1; it is checked here but not used to order the
                // result.
                if (pi.ProcessingOrder <= 0)
                {
                    throw new ArgumentException("Processing order can't be less than one.");
                }
                
                if (string.IsNullOrEmpty(pi.PluginAssemblyName))
                {
                    throw new ArgumentException("Assembly name is not specified");
                }

                if (string.IsNullOrEmpty(pi.PluginTypeName))
                {
                    throw new ArgumentException("Type name is not specified");
                }

                // The extension must be left off because the file path is built by appending .dll
                // to this name.
                if (pi.PluginAssemblyName.EndsWith(".dll", StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ArgumentException(string.Format("Assemble name [{0}] contanins 'dll' extension.", pi.PluginAssemblyName));
                }
            }

            var discoveString = new List<IDiscoveryPlugin>();
            // The folder checks above run even for an empty list, so a missing folder throws even
            // when there is nothing to load.
            if (pluginInfos.Count == 0)
            {
                return discoveString;
            }

            Dictionary<DiscoveryPluginInfo, Assembly> loadedPluginInfoAssemblies = new Dictionary<DiscoveryPluginInfo, Assembly>();
            
            // Check the assemblies already loaded.
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                {
                    // The part of an assembly's full name before the first comma is its simple
                    // name, which is what PluginAssemblyName is compared against.
                    string[] splitedFulname = assembly.FullName.Split(',');
                    if (splitedFulname != null &&
                        splitedFulname.Length > 0)
                    {
                        // Only the first description naming this assembly becomes a key here.
                        // Other descriptions with the same assembly name pick it up in the next
                        // loop.
                        DiscoveryPluginInfo[] pluginInfoFoundArr = pluginInfos.Where(pi => pi.PluginAssemblyName == splitedFulname[0]).ToArray();
                        if (pluginInfoFoundArr != null &&
                            pluginInfoFoundArr.Length > 0 &&
                            !loadedPluginInfoAssemblies.ContainsKey(pluginInfoFoundArr[0]))
                        {
                            loadedPluginInfoAssemblies.Add(pluginInfoFoundArr[0], assembly);
                        }
                    }
                }
            }
            foreach (DiscoveryPluginInfo pluginInfo in pluginInfos)
            {
                Assembly loadedAssembly = null;
                // This is a linear search by assembly name over the descriptions mapped so far, so
                // several descriptions naming one assembly share a single loaded Assembly.
                foreach (DiscoveryPluginInfo discoveryPluginInfory in loadedPluginInfoAssemblies.Keys)
                {
                    if (discoveryPluginInfory.PluginAssemblyName == pluginInfo.PluginAssemblyName)
                    {
                        loadedAssembly = loadedPluginInfoAssemblies[discoveryPluginInfory];
                        break;
                    }
                }

                if (loadedAssembly == null)
                {
                    // For folder P and assembly name A, the file checked is P\A.dll.
                    string pluginFilePath = Path.Combine(pluginsPath, pluginInfo.PluginAssemblyName) + ".dll";

                    if (!File.Exists(pluginFilePath))
                    {
                        log.ErrorFormat("Unable to find assembly [{0}]", pluginInfo.PluginAssemblyName);
                        throw new IOException(string.Format("Unable to locate assembly file [{0}]",pluginFilePath));
                    }

                    try
                    {
                        // Load failures are logged and rethrown as a plain Exception that keeps
                        // the original as its inner exception.
                        loadedPluginInfoAssemblies.Add(pluginInfo, Assembly.LoadFrom(pluginFilePath));
                    }
                    catch (Exception ex)
                    {
                        string msg = string.Format("Unhandled exception occured during loading assembly [{0}]", pluginInfo.PluginAssemblyName);
                        log.Error(msg, ex);

                        throw new Exception(msg, ex);
                    } 
                }
                else
                {
                    // Mapping every description, including ones sharing an assembly, makes each a
                    // key that gets its own instance below.
                    loadedPluginInfoAssemblies[pluginInfo] = loadedAssembly;
                }
            }

            foreach (DiscoveryPluginInfo discoveryPluginInfo in loadedPluginInfoAssemblies.Keys)
            {
                // instantiate types
                try
                {
                    // Assembly.GetType returns null for an unknown name, and CreateInstance then
                    // throws. With nonPublic false, the type needs a public parameterless
                    // constructor. Any failure is logged and rethrown as TypeLoadException without
                    // the inner exception, and instances come out in dictionary order, not sorted
                    // by ProcessingOrder.
                    var type = loadedPluginInfoAssemblies[discoveryPluginInfo].GetType(discoveryPluginInfo.PluginTypeName);
                    discoveString.Add((IDiscoveryPlugin)Activator.CreateInstance(type, false));
                }
                catch (Exception ex)
                {
                    string msg = string.Format("Unhandled exception occured during instantiating type [{0}] from assembly [{1}]", discoveryPluginInfo.PluginTypeName, discoveryPluginInfo.PluginAssemblyName);
                    log.Error(msg, ex);

                    throw new TypeLoadException(msg);
                }
            }

            return discoveString;
        }
        
        public static List<DiscoveryPluginInfo> GetDiscoveryPluginInfos()
        {
            // Load all discovery plugins from all modules
            List<ModuleInfo> modules = ModulesCollector.GetInstalledModules();

            // With no installed modules this returns an empty list at once, and the
            // module-independent XML files are not read either.
            if (modules == null || modules.Count == 0)
            {
                return new List<DiscoveryPluginInfo>();
            }

            var pluginInfos = new List<DiscoveryPluginInfo>();
            // Module descriptions come first, in module order, and Concat below appends those from
            // standalone files after them.
            modules.ForEach(m => m.DiscoveryPlugins.ToList().ForEach(pluginInfos.Add));

            // Now load all discovery plugins which don't belong to a module
            var additionalDiscoveryPluginInfos = LoadDiscoveryPluginInfosModuleIndependent(OrionConfiguration.InstallPath);

            return pluginInfos.Concat(additionalDiscoveryPluginInfos).ToList();
        }

        /// <summary>
        /// Gets discovery plugin informations from all discoveryplugin-*.xml in <paramref name="orionDirectory"/>
        /// </summary>
        /// <param name="orionDirectory">Root directory of Orion, e.g. like @"C:\Program Files (x86)\ValteMex\Orion"</param>
        /// <returns></returns>
        private static IEnumerable<DiscoveryPluginInfo> LoadDiscoveryPluginInfosModuleIndependent(string orionDirectory)
        {
            var loader = new DiscoveryPluginLoader();

            var discoveryPluginHintfiles = loader.GetIndependentDiscoveryPluginFiles(orionDirectory);

            // Each hint file contributes its own list of descriptions; a file that cannot be
            // parsed contributes none.
            return discoveryPluginHintfiles.SelectMany(ParseDiscoveryPluginInfoModuleIndependent).ToArray();
        }

        private static IEnumerable<DiscoveryPluginInfo> ParseDiscoveryPluginInfoModuleIndependent(string filename)
        {
            try
            {
                var xmlDocument = XDocument.Load(filename);
                var discoveryNode = xmlDocument.Root;
                // The expected shape is a root element containing DiscoveryPlugins, whose
                // DiscoveryPlugin children each hold ProcessingOrder, PluginTypeName,
                // PluginAssemblyName and RootPath elements.
                var pluginNode = discoveryNode.Element("DiscoveryPlugins");

                if (pluginNode == null)
                {
                    return Enumerable.Empty<DiscoveryPluginInfo>();
                }

                IEnumerable<XElement> discoverPluginNode = pluginNode.Elements("DiscoveryPlugin");

                List<DiscoveryPluginInfo> lstPluginInfo = new List<DiscoveryPluginInfo>();
                foreach (XElement element in discoverPluginNode)
                {
                    DiscoveryPluginInfo pluginInfo = new DiscoveryPluginInfo();
                    // A missing child element makes .Value throw on null, and a non-numeric
                    // ProcessingOrder makes Convert throw. Either way the catch below drops every
                    // entry of this file, not just the bad one.
                    pluginInfo.ProcessingOrder = Convert.ToInt32(element.Element("ProcessingOrder").Value);
                    pluginInfo.PluginTypeName = element.Element("PluginTypeName").Value;
                    pluginInfo.PluginAssemblyName = element.Element("PluginAssemblyName").Value;
                    pluginInfo.RootPath = element.Element("RootPath").Value;
                    lstPluginInfo.Add(pluginInfo);
                }
                return lstPluginInfo;
            }
            catch (Exception ex)
            {
                log.Error("Exception while loading discovery plugin information from file: " + filename, ex);
                return Enumerable.Empty<DiscoveryPluginInfo>();
            }
        }

		/// <summary>
		/// One static logger serves both the instance loaders and the static description readers.
		/// </summary>
		private static Log log = new Log();
	}
}
