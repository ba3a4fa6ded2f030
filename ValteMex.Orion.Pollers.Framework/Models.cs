using System;
using System.Collections.Generic;
using System.Linq;

namespace ValteMex.Orion.Pollers.Framework.Models
{
    /// <summary>A polled model whose values are kept by property name; only the names the model defines may be set.</summary>
    [Serializable]
    public abstract class EWModelBase
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        /// <summary>The property names of the model.</summary>
        protected abstract IEnumerable<string> DefinedProperties { get; }

        protected void SetPropertyValue(string name, object value)
        {
            if (!DefinedProperties.Contains(name))
                throw new ArgumentOutOfRangeException("name", name);
            properties[name] = value;
        }

        /// <summary>The value of the property; the type's default when it is not set.</summary>
        protected T GetPropertyValue<T>(string name)
        {
            return GetPropertyValue(name, default(T));
        }

        protected T GetPropertyValue<T>(string name, T defaultValue)
        {
            object value;
            return properties.TryGetValue(name, out value) ? (T)value : defaultValue;
        }
    }
}
