using System;
using System.Collections;
using System.Collections.Generic;

namespace ValteMex.Orion.Discovery.Contract.Configuration
{
    /// <summary>A named setting of a configuration section or element.</summary>
    public abstract class DiscoveryConfigurationProperty
    {
        protected DiscoveryConfigurationProperty(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public abstract object ObjectValue { get; set; }
    }

    public class DiscoveryConfigurationPropertyOfT<T> : DiscoveryConfigurationProperty
    {
        public DiscoveryConfigurationPropertyOfT(string name) : base(name)
        {
        }

        public T Value { get; set; }

        public override object ObjectValue
        {
            get { return Value; }
            set { Value = (T)value; }
        }
    }

    /// <summary>A list of elements stored under a name; ElementName names one element of the list.</summary>
    public class DiscoveryConfigurationPropertyCollectionOfT<T> : DiscoveryConfigurationProperty
    {
        public DiscoveryConfigurationPropertyCollectionOfT(string name, string elementName) : base(name)
        {
            ElementName = elementName;
            Value = new List<T>();
        }

        public string ElementName { get; private set; }

        public List<T> Value { get; private set; }

        public override object ObjectValue
        {
            get { return Value; }
            set { throw new InvalidOperationException("The list of " + Name + " is filled, not replaced"); }
        }
    }

    /// <summary>Properties by name; the indexer reads and writes their values.</summary>
    public abstract class DiscoveryConfigurationElement
    {
        protected abstract Dictionary<string, DiscoveryConfigurationProperty> Properties { get; }

        public object this[string name]
        {
            get { return Property(name).ObjectValue; }
            set { Property(name).ObjectValue = value; }
        }

        private DiscoveryConfigurationProperty Property(string name)
        {
            DiscoveryConfigurationProperty property;
            if (!Properties.TryGetValue(name, out property))
                throw new KeyNotFoundException(string.Format("{0} has no property {1}", GetType().Name, name));
            return property;
        }
    }

    /// <summary>A configuration section of a discovery, found by its Key.</summary>
    public abstract class DiscoveryConfigurationSection : DiscoveryConfigurationElement
    {
        public abstract string Key { get; }
    }
}
