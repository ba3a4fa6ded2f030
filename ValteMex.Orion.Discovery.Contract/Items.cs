using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using ValteMex.Orion.Discovery.Contract.Enums;

namespace ValteMex.Orion.Discovery.Contract
{
    /// <summary>One named value of a discovered item; IsCollection when the value is a list of discovered items.</summary>
    public abstract class DiscoveredProperty
    {
        protected DiscoveredProperty(string name, Type type, bool isCollection)
        {
            Name = name;
            Type = type;
            IsCollection = isCollection;
        }

        public string Name { get; private set; }
        public Type Type { get; private set; }
        public bool IsCollection { get; private set; }
        public object Value { get; set; }
    }

    public class DiscoveredPropertyOfT<T> : DiscoveredProperty
    {
        public DiscoveredPropertyOfT(string name) : base(name, typeof(T), false)
        {
            Value = default(T);
        }
    }

    public class DiscoveredPropertyCollectionOfT<T> : DiscoveredProperty
    {
        public DiscoveredPropertyCollectionOfT(string name) : base(name, typeof(T), true)
        {
            Value = new List<T>();
        }
    }

    /// <summary>Something found by discovery, with its properties kept by key in InternalProperties.</summary>
    public abstract class DiscoveredItem
    {
        private readonly Dictionary<string, DiscoveredProperty> internalProperties = new Dictionary<string, DiscoveredProperty>();

        protected DiscoveredItem(string elementType)
        {
            ElementType = elementType;
        }

        public string ElementType { get; private set; }

        public abstract string ElementName { get; }

        protected Dictionary<string, DiscoveredProperty> InternalProperties
        {
            get { return internalProperties; }
        }

        public IEnumerable<DiscoveredProperty> Properties
        {
            get { return internalProperties.Values; }
        }
    }

    public abstract class DiscoveredElement : DiscoveredItem
    {
        protected DiscoveredElement(string elementType) : base(elementType)
        {
        }
    }

    public class DiscoveredFQDN : DiscoveredItem
    {
        public DiscoveredFQDN(string fqdn) : base("DiscoveredFQDN")
        {
            InternalProperties.Add("FQDN", new DiscoveredPropertyOfT<string>("fqdn") { Value = fqdn });
        }

        public string FQDN
        {
            get { return (string)InternalProperties["FQDN"].Value; }
        }

        public override string ElementName
        {
            get { return "fqdn"; }
        }
    }

    /// <summary>Outcome of one activity on one endpoint.</summary>
    public class ActivityResultBase : DiscoveredItem
    {
        public ActivityResultBase() : base("ActivityResult")
        {
            InternalProperties.Add("ActivityType", new DiscoveredPropertyOfT<string>("activity"));
            InternalProperties.Add("Outcome", new DiscoveredPropertyOfT<DiscoveryOutcome>("outcome"));
            InternalProperties.Add("Message", new DiscoveredPropertyOfT<string>("message"));
            InternalProperties.Add("ExecutionTime", new DiscoveredPropertyOfT<TimeSpan>("executionTime"));
        }

        public Type ActivityType
        {
            get { return activityType; }
            set
            {
                activityType = value;
                InternalProperties["ActivityType"].Value = value == null ? null : value.Name;
            }
        }

        private Type activityType;

        public DiscoveryOutcome Outcome
        {
            get { return (DiscoveryOutcome)InternalProperties["Outcome"].Value; }
            set { InternalProperties["Outcome"].Value = value; }
        }

        public string Message
        {
            get { return (string)InternalProperties["Message"].Value; }
            set { InternalProperties["Message"].Value = value; }
        }

        public TimeSpan ExecutionTime
        {
            get { return (TimeSpan)InternalProperties["ExecutionTime"].Value; }
            set { InternalProperties["ExecutionTime"].Value = value; }
        }

        public override string ElementName
        {
            get { return "activityResult"; }
        }
    }

    /// <summary>How an endpoint was found (range, static list, probe) and with what outcome.</summary>
    public class DiscoveryMethod
    {
        public DiscoveryMethod(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public DiscoveryOutcome Outcome { get; set; }
        public TimeSpan DiscoveryDuration { get; set; }
    }

    /// <summary>
    /// A network endpoint under discovery: its address and names, the protocols that answered, the results of the
    /// activities run on it and the features that inventory steps found.
    /// </summary>
    public class DiscoveredEndpoint : DiscoveredItem
    {
        private readonly object sync = new object();
        private readonly List<DiscoveryMethod> discoveryMethods = new List<DiscoveryMethod>();
        private readonly List<object> features = new List<object>();

        public DiscoveredEndpoint(string name) : base("DiscoveredEndpoint")
        {
            InternalProperties.Add("Name", new DiscoveredPropertyOfT<string>("name") { Value = name });
            InternalProperties.Add("IPAddress", new DiscoveredPropertyOfT<IPAddress>("ipAddress"));
            InternalProperties.Add("DiscoveryStatus", new DiscoveredPropertyOfT<DiscoveryOutcome>("status"));
            InternalProperties.Add("HopLeftCount", new DiscoveredPropertyOfT<int>("hopLeftCount"));
            InternalProperties.Add("IsAlive", new DiscoveredPropertyOfT<bool>("isAlive"));
            InternalProperties.Add("FQDNs", new DiscoveredPropertyCollectionOfT<DiscoveredFQDN>("fqdns"));
            InternalProperties.Add("Protocols", new DiscoveredPropertyCollectionOfT<DiscoveredItem>("protocols"));
            InternalProperties.Add("ActivityResults", new DiscoveredPropertyCollectionOfT<ActivityResultBase>("activityResults"));
        }

        public string Name
        {
            get { return (string)InternalProperties["Name"].Value; }
        }

        public IPAddress IPAddress
        {
            get { return (IPAddress)InternalProperties["IPAddress"].Value; }
            set { InternalProperties["IPAddress"].Value = value; }
        }

        public DiscoveryOutcome DiscoveryStatus
        {
            get { return (DiscoveryOutcome)InternalProperties["DiscoveryStatus"].Value; }
            set { InternalProperties["DiscoveryStatus"].Value = value; }
        }

        /// <summary>Hops the discovery may still extend from this endpoint.</summary>
        public int HopLeftCount
        {
            get { return (int)InternalProperties["HopLeftCount"].Value; }
            set { InternalProperties["HopLeftCount"].Value = value; }
        }

        /// <summary>Set by an activity that got an answer from the endpoint.</summary>
        public bool IsAlive
        {
            get { return (bool)InternalProperties["IsAlive"].Value; }
            set { InternalProperties["IsAlive"].Value = value; }
        }

        /// <summary>Keeps the endpoint in the next iteration even when it has no hops left.</summary>
        public bool ForceNextIteration { get; set; }

        public List<DiscoveredFQDN> FQDNs
        {
            get { return (List<DiscoveredFQDN>)InternalProperties["FQDNs"].Value; }
        }

        /// <summary>Contexts of the protocols that answered (ICMP, SNMP with its credential, WMI with its credential).</summary>
        public List<DiscoveredItem> Protocols
        {
            get { return (List<DiscoveredItem>)InternalProperties["Protocols"].Value; }
        }

        public IEnumerable<ActivityResultBase> ActivityResults
        {
            get
            {
                lock (sync)
                    return ((List<ActivityResultBase>)InternalProperties["ActivityResults"].Value).ToArray();
            }
        }

        public void AddActivityResult(ActivityResultBase result)
        {
            lock (sync)
                ((List<ActivityResultBase>)InternalProperties["ActivityResults"].Value).Add(result);
        }

        public void AddDiscoveryMethod(DiscoveryMethod method)
        {
            lock (sync)
                discoveryMethods.Add(method);
        }

        public IEnumerable<DiscoveryMethod> GetDiscoveryMethods()
        {
            lock (sync)
                return discoveryMethods.ToArray();
        }

        /// <summary>Adds what an inventory step found on the endpoint.</summary>
        public void AddFeature(object feature)
        {
            lock (sync)
                features.Add(feature);
        }

        public IEnumerable<object> Features
        {
            get
            {
                lock (sync)
                    return features.ToArray();
            }
        }

        public T GetFirstFeatureOfType<T>() where T : class
        {
            lock (sync)
                return features.OfType<T>().FirstOrDefault();
        }

        public T GetFirstProtocolOfType<T>() where T : class
        {
            return Protocols.OfType<T>().FirstOrDefault();
        }

        public string ToText()
        {
            return string.Format("{0} [{1}] {2}", Name, IPAddress, DiscoveryStatus);
        }

        public override string ElementName
        {
            get { return "endpoint"; }
        }
    }

    /// <summary>An address by which an activity reaches an endpoint.</summary>
    public abstract class EndpointAddressBase
    {
        public abstract string Address { get; }

        public override string ToString()
        {
            return Address;
        }
    }

    public class EndpointIPAddress : EndpointAddressBase
    {
        public EndpointIPAddress(IPAddress address)
        {
            IPAddress = address;
        }

        public IPAddress IPAddress { get; private set; }

        public override string Address
        {
            get { return IPAddress.ToString(); }
        }
    }

    public class EndpointFQDN : EndpointAddressBase
    {
        public EndpointFQDN(string fqdn)
        {
            FQDN = fqdn;
        }

        public string FQDN { get; private set; }

        public override string Address
        {
            get { return FQDN; }
        }
    }

    public class AddressableEndpoint
    {
        public AddressableEndpoint(EndpointAddressBase mainAddress, IList<EndpointAddressBase> otherAddresses)
        {
            MainAddress = mainAddress;
            OtherAddresses = otherAddresses;
        }

        public EndpointAddressBase MainAddress { get; private set; }
        public IList<EndpointAddressBase> OtherAddresses { get; private set; }
    }

    /// <summary>The result of a discovery: the endpoints found, the outcome and how long it took.</summary>
    public class DiscoveryRun
    {
        public DiscoveryRun()
        {
            Endpoints = new List<DiscoveredEndpoint>();
        }

        public List<DiscoveredEndpoint> Endpoints { get; set; }
        public DiscoveryOutcome Outcome { get; set; }
        public DateTime StartTime { get; set; }
        public TimeSpan Elapsed { get; set; }
    }

    /// <summary>Flags of a running discovery process, read by its activities.</summary>
    public class DiscoveryProcessFlags
    {
        private volatile bool cancelationInProgress;

        public bool CancelationInProgress
        {
            get { return cancelationInProgress; }
            set { cancelationInProgress = value; }
        }

        public bool DisableICMP { get; set; }
        public bool IsOneShotDiscoveryJob { get; set; }
        public bool SkipNodesWhenIcmpReturnedFromAnotherAddress { get; set; }
        /// <summary>When set, the process does not look for new endpoints after the first iteration.</summary>
        public bool DisableScopeExtension { get; set; }
    }

    /// <summary>Default values of value types, created once per type.</summary>
    public class DefaultValueDictionary
    {
        private readonly Dictionary<Type, object> values = new Dictionary<Type, object>();

        public object GetDefaultValueForType(Type type)
        {
            object value;
            if (!values.TryGetValue(type, out value))
            {
                value = type.IsValueType ? Activator.CreateInstance(type) : null;
                values[type] = value;
            }
            return value;
        }
    }
}
