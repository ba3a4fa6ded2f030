using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using ValteMex.Logging;

namespace ValteMex.Orion.Pollers.Framework
{
    /// <summary>
    /// Creates pollers by their type string (PollerDescription.PollerType). The pollers are the poller classes of the
    /// plug-in assemblies, those that hold a PollersPluginInfo class: the assemblies loaded in this process and the
    /// files that appSettings "PollerPlugins" names (separated by ';', relative to the program's folder).
    /// </summary>
    public class PollerFactory
    {
        private static readonly Log log = new Log(typeof(PollerFactory));
        private static readonly object sync = new object();
        private static PollerFactory instance;

        private readonly Dictionary<string, Type> pollers = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Assembly> plugins = new List<Assembly>();

        public static PollerFactory GetInstance()
        {
            lock (sync)
            {
                if (instance == null)
                    instance = new PollerFactory();
                return instance;
            }
        }

        private PollerFactory()
        {
            var configured = ConfigurationManager.AppSettings["PollerPlugins"];
            if (!string.IsNullOrEmpty(configured))
            {
                foreach (var file in configured.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var path = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file.Trim()));
                    if (File.Exists(path))
                        Assembly.LoadFrom(path);
                    else
                        log.WarnFormat("Poller plug-in {0} not found", path);
                }
            }
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                Register(assembly);
        }

        private void Register(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }
            var info = types.FirstOrDefault(t => typeof(PollersPluginInfo).IsAssignableFrom(t) && !t.IsAbstract);
            if (info == null)
                return;
            plugins.Add(assembly);
            log.DebugFormat("Poller plug-in {0} in {1}", ((PollersPluginInfo)Activator.CreateInstance(info)).PluginName, assembly.GetName().Name);
            foreach (var type in types.Where(t => t.IsClass && !t.IsAbstract && typeof(IPoller).IsAssignableFrom(t) && HasDefaultConstructor(t)))
            {
                string pollerType;
                try
                {
                    pollerType = ((IPoller)Activator.CreateInstance(type, true)).Description.PollerType;
                }
                catch (Exception ex)
                {
                    log.Debug(string.Format("Poller class {0} gives no description", type.FullName), ex);
                    continue;
                }
                if (!string.IsNullOrEmpty(pollerType) && !pollers.ContainsKey(pollerType))
                    pollers.Add(pollerType, type);
            }
        }

        private static bool HasDefaultConstructor(Type type)
        {
            return type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        /// <summary>The poller types that the plug-ins hold.</summary>
        public IEnumerable<string> PollerTypes
        {
            get { return pollers.Keys.OrderBy(k => k); }
        }

        public IPoller CreatePoller(string pollerType)
        {
            Type type;
            if (pollerType == null || !pollers.TryGetValue(pollerType, out type))
                throw new ArgumentException(string.Format("Unknown poller type '{0}'", pollerType), "pollerType");
            return (IPoller)Activator.CreateInstance(type, true);
        }

        /// <summary>Creates the inventory class of a plug-in named by its class name or full name.</summary>
        public IInventory CreateInventory(string name)
        {
            var type = plugins.SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => t.IsPublic && !t.IsAbstract && typeof(IInventory).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null
                    && (t.Name == name || t.FullName == name));
            if (type == null)
                throw new ArgumentException(string.Format("Unknown inventory '{0}'", name), "name");
            return (IInventory)Activator.CreateInstance(type);
        }
    }
}
