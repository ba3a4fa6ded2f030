using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Web.Services.Protocols;
using System.Xml;
using ValteMex.Logging;
using ValteMex.VIM.Common.EvteToAPI;
using ValteMex.VIM.Common.Models;
using ValteMex.VIM.Contract;
using ValteMex.VIM.EvteTo.Util.EvteToEntities;
using VimApi;
using AboutInfo = ValteMex.VIM.Common.Models.AboutInfo;

namespace ValteMex.VIM.EvteTo.Util.EvteToService
{
    /// <summary>The SOAP interfaces a management service may offer.</summary>
    public enum EvtetoServiceVersion
    {
        Vim2,
        Vim25
    }

    /// <summary>A login the service refused; InnerException is the service's fault.</summary>
    public class EvtetoLoginFailedException : Exception
    {
        public EvtetoLoginFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public static class EvtetoApiVersionHelper
    {
        /// <summary>The API version of an about.apiVersion text such as "2.5", "6.7.3" or "7.0.2.0"; the newest known for later ones.</summary>
        public static EvtetoApiVersion Get(string apiVersion)
        {
            Version version;
            if (string.IsNullOrEmpty(apiVersion) || !Version.TryParse(apiVersion.Contains(".") ? apiVersion : apiVersion + ".0", out version))
                return default(EvtetoApiVersion);
            var known = new[]
            {
                new KeyValuePair<Version, EvtetoApiVersion>(new Version(7, 0), EvtetoApiVersion.EvteToVim70),
                new KeyValuePair<Version, EvtetoApiVersion>(new Version(6, 7), EvtetoApiVersion.EvteToVim67),
                new KeyValuePair<Version, EvtetoApiVersion>(new Version(6, 5), EvtetoApiVersion.EvteToVim65),
                new KeyValuePair<Version, EvtetoApiVersion>(new Version(6, 0), EvtetoApiVersion.EvteToVim60),
                new KeyValuePair<Version, EvtetoApiVersion>(new Version(5, 5), EvtetoApiVersion.EvteToVim55),
                new KeyValuePair<Version, EvtetoApiVersion>(new Version(5, 0), EvtetoApiVersion.EvteToVim50),
                new KeyValuePair<Version, EvtetoApiVersion>(new Version(4, 0), EvtetoApiVersion.EvteToVim40),
                new KeyValuePair<Version, EvtetoApiVersion>(new Version(2, 5), EvtetoApiVersion.EvteToVim25)
            };
            foreach (var entry in known)
            {
                if (version >= entry.Key)
                    return entry.Value;
            }
            return EvtetoApiVersion.EvteToVim2;
        }
    }

    public static class EvtetoVersionUtil
    {
        private static readonly Log log = new Log();

        /// <summary>
        /// The interfaces the service lists in &lt;sdk&gt;/vimServiceVersions.xml ("urn:vim25", "urn:vim2"); a
        /// service without that list offers only Vim2.
        /// </summary>
        public static List<EvtetoServiceVersion> GetSupportedVersions(string sdkUri)
        {
            var versions = new List<EvtetoServiceVersion>();
            try
            {
                var document = new XmlDocument();
                using (var client = new WebClient())
                {
                    document.LoadXml(client.DownloadString(sdkUri.TrimEnd('/') + "/vimServiceVersions.xml"));
                }
                foreach (XmlNode name in document.SelectNodes("//namespace/name"))
                {
                    if (name.InnerText == "urn:vim25")
                        versions.Add(EvtetoServiceVersion.Vim25);
                    else if (name.InnerText == "urn:vim2")
                        versions.Add(EvtetoServiceVersion.Vim2);
                }
            }
            catch (Exception ex)
            {
                log.DebugFormat("No service version list at {0}: {1}", sdkUri, ex.Message);
            }
            if (versions.Count == 0)
                versions.Add(EvtetoServiceVersion.Vim2);
            return versions;
        }
    }

    /// <summary>A session with a management service: the SOAP client, its service content and its login.</summary>
    public abstract class EvteToConnection
    {
        private readonly ManagedObjectReference serviceInstance;

        protected EvteToConnection(string serviceInstanceName)
        {
            serviceInstance = new ManagedObjectReference { type = "ServiceInstance", Value = serviceInstanceName };
        }

        public VimService Service { get; protected set; }
        public ServiceContent ServiceContent { get; protected set; }
        public bool IsLoggedIn { get; private set; }

        public ManagedObjectReference PerfManager
        {
            get { return ServiceContent.perfManager; }
        }

        public ManagedObjectReference PropertyCollector
        {
            get { return ServiceContent.propertyCollector; }
        }

        /// <summary>Opens the service at url and reads its service content, without logging in.</summary>
        public void Connect(int timeout, string url)
        {
            Service = new VimService { Url = url, Timeout = timeout, CookieContainer = new CookieContainer() };
            ServiceContent = Service.RetrieveServiceContent(serviceInstance);
            IsLoggedIn = false;
        }

        /// <summary>Opens the service and logs in; a refused login throws EvtetoLoginFailedException.</summary>
        public void Connect(int timeout, string url, string userName, string password)
        {
            Connect(timeout, url);
            Login(userName, password);
        }

        public void Login(string userName, string password)
        {
            try
            {
                Service.Login(ServiceContent.sessionManager, userName, password, null);
            }
            catch (SoapException ex)
            {
                throw new EvtetoLoginFailedException(string.Format("Login of {0} to {1} failed.", userName, Service.Url), ex);
            }
            IsLoggedIn = true;
        }

        public void Logout()
        {
            Service.Logout(ServiceContent.sessionManager);
            IsLoggedIn = false;
        }

        /// <summary>Logs out when logged in and drops the client.</summary>
        public void Disconnect()
        {
            if (Service == null)
                return;
            try
            {
                if (IsLoggedIn)
                    Logout();
            }
            finally
            {
                Service.Dispose();
                Service = null;
            }
        }

        /// <summary>The session cookies, for another client that shares this login.</summary>
        public CookieCollection GetCookieCollection()
        {
            return Service.CookieContainer.GetCookies(new Uri(Service.Url));
        }

        /// <summary>What the service says it is: product, version and whether it is a center or a host.</summary>
        public AboutInfo ParseServiceContent()
        {
            var about = new AboutInfo { InfrastuctureType = InfrastructureType.Unknown };
            if (ServiceContent == null || ServiceContent.about == null)
                return about;
            about.FullName = ServiceContent.about.fullName;
            about.ProductName = ServiceContent.about.name;
            about.ProductVersion = ServiceContent.about.version;
            if (ServiceContent.about.apiType == "VirtualCenter")
                about.InfrastuctureType = InfrastructureType.VirtualCenter;
            else if (ServiceContent.about.apiType == "HostAgent")
                about.InfrastuctureType = InfrastructureType.ESX;
            return about;
        }

        protected void Share(EvteToConnection other)
        {
            Service = new VimService { Url = other.Service.Url, Timeout = other.Service.Timeout, CookieContainer = other.Service.CookieContainer };
            ServiceContent = other.ServiceContent;
        }
    }

    /// <summary>A session over the Vim2 interface.</summary>
    public class EvteToVim2Connection : EvteToConnection
    {
        public EvteToVim2Connection(string serviceInstanceName) : base(serviceInstanceName)
        {
        }
    }

    /// <summary>A session over the Vim25 interface.</summary>
    public class EvteToVim25Connection : EvteToConnection
    {
        public EvteToVim25Connection(string serviceInstanceName) : base(serviceInstanceName)
        {
        }

        /// <summary>A Vim25 client on the login of an open connection (its cookies), without logging in again.</summary>
        public static EvteToVim25Connection CreateFrom(EvteToConnection connection, string serviceInstanceName)
        {
            var result = new EvteToVim25Connection(serviceInstanceName);
            result.Share(connection);
            return result;
        }

        /// <summary>Drops the client and its service content; the login stays with the connection it came from.</summary>
        public void DisposeContent()
        {
            if (Service != null)
                Service.Dispose();
            Service = null;
            ServiceContent = null;
        }
    }

    /// <summary>Reads of managed objects and their properties through the property collector of a connection.</summary>
    public abstract class EvtetoServiceUtilBase<TConnection> where TConnection : EvteToConnection
    {
        protected EvtetoServiceUtilBase(TConnection connection)
        {
            Connection = connection;
        }

        public TConnection Connection { get; private set; }

        /// <summary>
        /// Objects of the types in typeinfo (each a type name followed by its property paths) from root (the root
        /// folder when null) down, with those properties; with recurse, the whole inventory below root.
        /// </summary>
        public ObjectContent[] GetContentsRecursively(ManagedObjectReference collector, ManagedObjectReference root, string[][] typeinfo, bool recurse)
        {
            var propertySpecs = typeinfo.Select(t => new PropertySpec
            {
                type = t[0],
                all = t.Length == 1,
                allSpecified = true,
                pathSet = t.Skip(1).ToArray()
            }).ToArray();
            var objectSpec = new ObjectSpec
            {
                obj = root ?? Connection.ServiceContent.rootFolder,
                skip = false,
                skipSpecified = true,
                selectSet = recurse ? InventoryTraversal() : null
            };
            return Connection.Service.RetrieveProperties(collector ?? Connection.PropertyCollector,
                new[] { new PropertyFilterSpec { propSet = propertySpecs, objectSet = new[] { objectSpec } } });
        }

        /// <summary>The properties of one object.</summary>
        public ObjectContent[] GetObjectProperties(ManagedObjectReference collector, ManagedObjectReference obj, string[] properties)
        {
            var spec = new PropertyFilterSpec
            {
                propSet = new[] { new PropertySpec { type = obj.type, all = properties == null || properties.Length == 0, allSpecified = true, pathSet = properties } },
                objectSet = new[] { new ObjectSpec { obj = obj, skip = false, skipSpecified = true } }
            };
            return Connection.Service.RetrieveProperties(collector ?? Connection.PropertyCollector, new[] { spec });
        }

        /// <summary>One property of an object; null when the object does not have it.</summary>
        public object GetDynamicProperty(ManagedObjectReference obj, string propertyName)
        {
            var contents = GetObjectProperties(null, obj, new[] { propertyName });
            if (contents == null || contents.Length == 0 || contents[0].propSet == null)
                return null;
            var property = contents[0].propSet.FirstOrDefault(p => p.name == propertyName);
            return property == null ? null : property.val;
        }

        /// <summary>From folders through data centers, compute resources and resource pools to hosts and machines.</summary>
        private static SelectionSpec[] InventoryTraversal()
        {
            Func<string, SelectionSpec> named = name => new SelectionSpec { name = name };
            var folders = new TraversalSpec { name = "folderTraversal", type = "Folder", path = "childEntity", skip = false, skipSpecified = true };
            var datacenterHosts = new TraversalSpec { name = "datacenterHostTraversal", type = "Datacenter", path = "hostFolder", skip = false, skipSpecified = true, selectSet = new[] { named("folderTraversal") } };
            var datacenterVms = new TraversalSpec { name = "datacenterVmTraversal", type = "Datacenter", path = "vmFolder", skip = false, skipSpecified = true, selectSet = new[] { named("folderTraversal") } };
            var computeHosts = new TraversalSpec { name = "computeResourceHostTraversal", type = "ComputeResource", path = "host", skip = false, skipSpecified = true };
            var computePools = new TraversalSpec { name = "computeResourcePoolTraversal", type = "ComputeResource", path = "resourcePool", skip = false, skipSpecified = true, selectSet = new[] { named("resourcePoolTraversal") } };
            var pools = new TraversalSpec { name = "resourcePoolTraversal", type = "ResourcePool", path = "resourcePool", skip = false, skipSpecified = true, selectSet = new[] { named("resourcePoolTraversal") } };
            folders.selectSet = new[] { named("folderTraversal"), named("datacenterHostTraversal"), named("datacenterVmTraversal"), named("computeResourceHostTraversal"), named("computeResourcePoolTraversal") };
            return new SelectionSpec[] { folders, datacenterHosts, datacenterVms, computeHosts, computePools, pools };
        }
    }

    public class EvtetoVim2ServiceUtil : EvtetoServiceUtilBase<EvteToVim2Connection>
    {
        public EvtetoVim2ServiceUtil(EvteToVim2Connection connection) : base(connection)
        {
        }
    }

    public class EvtetoVim25ServiceUtil : EvtetoServiceUtilBase<EvteToVim25Connection>
    {
        public EvtetoVim25ServiceUtil(EvteToVim25Connection connection) : base(connection)
        {
        }
    }

    /// <summary>What a poll hands to polling extensions: the node, the service and, after the poll, its objects and login.</summary>
    public class EvtetoPollingJobContext
    {
        public EvtetoServiceVersion ServiceVersion { get; set; }
        public EvtetoApiVersion ApiVersion { get; set; }
        public InfrastructureType PollingInfrastructureType { get; set; }
        public string SdkUri { get; set; }
        public int NodeID { get; set; }
        public Dictionary<string, List<EvteToObject>> ClassObjects { get; set; }
        public CookieCollection LoginCookie { get; set; }
        public List<string> IgnoredModules { get; set; }
        public PollingTask PollingTask { get; set; }
    }

    /// <summary>A module's addition to the poll: the entities it needs read, and its own work on what was read.</summary>
    public interface IEvtetoPollingExtension
    {
        string ModuleName { get; }

        IEnumerable<EvteToClassDescription> GetPolledEntities(EvtetoPollingJobContext context);

        EvtetoPollingExtensionResult Poll(EvtetoPollingJobContext context);
    }

    /// <summary>
    /// The polling extensions named (by type) in appSettings "EvteToPollingExtensions", separated by ';'; an
    /// extension whose module the context ignores takes no part.
    /// </summary>
    public class EvtetoPollingExtensionLoader
    {
        private static readonly Log log = new Log();
        private static readonly Lazy<EvtetoPollingExtensionLoader> instance = new Lazy<EvtetoPollingExtensionLoader>(() => new EvtetoPollingExtensionLoader());
        private readonly List<IEvtetoPollingExtension> extensions = new List<IEvtetoPollingExtension>();

        private EvtetoPollingExtensionLoader()
        {
            var names = ConfigurationManager.AppSettings["EvteToPollingExtensions"] ?? string.Empty;
            foreach (var name in names.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                try
                {
                    extensions.Add((IEvtetoPollingExtension)Activator.CreateInstance(Type.GetType(name.Trim(), true)));
                }
                catch (Exception ex)
                {
                    log.Error(string.Format("Polling extension {0} cannot be loaded.", name), ex);
                }
            }
        }

        public static EvtetoPollingExtensionLoader Instance
        {
            get { return instance.Value; }
        }

        private IEnumerable<IEvtetoPollingExtension> Active(EvtetoPollingJobContext context)
        {
            return extensions.Where(e => context.IgnoredModules == null || !context.IgnoredModules.Contains(e.ModuleName));
        }

        public List<EvteToClassDescription> GetPolledEntities(EvtetoPollingJobContext context)
        {
            return Active(context).SelectMany(e => e.GetPolledEntities(context)).ToList();
        }

        public List<EvtetoPollingExtensionResult> ExecutePollExtensions(EvtetoPollingJobContext context)
        {
            var results = new List<EvtetoPollingExtensionResult>();
            foreach (var extension in Active(context))
            {
                try
                {
                    results.Add(extension.Poll(context));
                }
                catch (Exception ex)
                {
                    log.Error(string.Format("Polling extension {0} failed.", extension.ModuleName), ex);
                }
            }
            return results;
        }
    }
}
