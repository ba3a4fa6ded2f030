using System;
using System.Diagnostics;
using System.Net;
using Microsoft.Win32;
using VimApi;

// One file for the service (034, namespace VCplus) and its settings window (035, namespace VCplus_Control, which
// compiles it with VCPLUS_CONTROL): each program logs in its own MainService.VCConnection.
#if VCPLUS_CONTROL
namespace VCplus_Control
#else
namespace VCplus
#endif
{
    /// <summary>
    /// The management server and login of HKLM\SOFTWARE\VCplus, and the managers found at login.
    /// </summary>
    public class VCConnectionDetails
    {
        public string server;
        public string port;
        public string username;
        public string password;
        public ManagedObjectReference CustomFieldManager;
        public ManagedObjectReference RootFolder;
    }

    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal static class vcplus_functions
    {
        private const string SettingsKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\";
        private const string EventSource = "VCplus";
        private static readonly ManagedObjectReference ServiceInstance = new ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" };

        public static VCConnectionDetails VCGetConnectionDetails()
        {
            VCConnectionDetails details = new VCConnectionDetails();
            details.server = Convert.ToString(Registry.GetValue(SettingsKey, "VCServer", ""));
            details.port = Convert.ToString(Registry.GetValue(SettingsKey, "Port", ""));
            details.username = Convert.ToString(Registry.GetValue(SettingsKey, "Username", ""));
            details.password = Convert.ToString(Registry.GetValue(SettingsKey, "Password", ""));
            return details;
        }

        public static void WritePasswordToRegistry(string password)
        {
            Registry.SetValue(SettingsKey, "Password", password);
        }

        /// <summary>
        /// Logs MainService.VCConnection in at https://server:port/sdk ("http://server" in the setting serves plain http).
        /// </summary>
        public static VCConnectionDetails VCLogin(VCConnectionDetails details)
        {
            string url = details.server.Contains("://") ? details.server : "https://" + details.server;
            if (!string.IsNullOrEmpty(details.port))
            {
                url += ":" + details.port;
            }
            MainService.VCConnection.Url = url + "/sdk";
            MainService.VCConnection.CookieContainer = new CookieContainer();
            ServiceContent content = MainService.VCConnection.RetrieveServiceContent(ServiceInstance);
            MainService.VCConnection.Login(content.sessionManager, details.username, details.password, null);
            details.CustomFieldManager = content.customFieldsManager;
            details.RootFolder = content.rootFolder;
            return details;
        }

        public static ObjectContent[] find_objects(VimService connection, ManagedObjectReference root, string type)
        {
            return find_objects(connection, root, type, new string[0]);
        }

        /// <summary>
        /// The objects of the type found from root through folders and datacenters, with the named properties (all when none is named).
        /// </summary>
        public static ObjectContent[] find_objects(VimService connection, ManagedObjectReference root, string type, string[] properties)
        {
            TraversalSpec datacenterVms = new TraversalSpec();
            datacenterVms.type = "Datacenter";
            datacenterVms.path = "vmFolder";
            datacenterVms.selectSet = new SelectionSpec[] { new SelectionSpec() };
            datacenterVms.selectSet[0].name = "folderChildren";
            TraversalSpec folderChildren = new TraversalSpec();
            folderChildren.name = "folderChildren";
            folderChildren.type = "Folder";
            folderChildren.path = "childEntity";
            folderChildren.selectSet = new SelectionSpec[] { new SelectionSpec(), datacenterVms };
            folderChildren.selectSet[0].name = "folderChildren";

            ObjectSpec objectSpec = new ObjectSpec();
            objectSpec.obj = root;
            objectSpec.selectSet = new SelectionSpec[] { folderChildren };
            return Retrieve(connection, objectSpec, type, properties);
        }

        /// <summary>
        /// All properties of one object.
        /// </summary>
        public static ObjectContent[] view_object(VimService connection, ManagedObjectReference obj)
        {
            ObjectSpec objectSpec = new ObjectSpec();
            objectSpec.obj = obj;
            return Retrieve(connection, objectSpec, obj.type, new string[0]);
        }

        private static ObjectContent[] Retrieve(VimService connection, ObjectSpec objectSpec, string type, string[] properties)
        {
            PropertySpec propertySpec = new PropertySpec();
            propertySpec.type = type;
            propertySpec.all = properties.Length == 0;
            propertySpec.allSpecified = true;
            propertySpec.pathSet = properties;
            PropertyFilterSpec filter = new PropertyFilterSpec();
            filter.propSet = new PropertySpec[] { propertySpec };
            filter.objectSet = new ObjectSpec[] { objectSpec };
            ServiceContent content = connection.RetrieveServiceContent(ServiceInstance);
            return connection.RetrieveProperties(content.propertyCollector, new PropertyFilterSpec[] { filter }) ?? new ObjectContent[0];
        }

        public static void CreateEventLog()
        {
            if (!EventLog.SourceExists(EventSource))
            {
                EventLog.CreateEventSource(EventSource, "Application");
            }
        }

        public static void WriteEventLog(string message)
        {
            EventLog.WriteEntry(EventSource, message, EventLogEntryType.Information);
        }
    }
}
