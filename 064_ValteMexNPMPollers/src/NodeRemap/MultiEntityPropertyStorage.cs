/*
 * Stores named property values for many entities, each keyed by an entity id, alongside a separate
 * set of properties that belong to no entity. Setters create entries on demand, while per-entity
 * getters index the entity dictionary directly, so reading an entity that was never set throws
 * KeyNotFoundException. Getters without a default throw ArgumentOutOfRangeException for a missing
 * name, and the others return the given default. The generic forms cast the stored object and
 * throw InvalidCastException on a type mismatch.
 */
using System;
using System.Collections.Generic;

namespace ValteMex.NPM.Pollers.NodeRemap
{
    [Serializable]
    public class MultiEntityPropertyStorage
    {
        /// <summary>
        /// The outer key is the entity id and the inner key is the property name.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, object>> properties = new Dictionary<string, Dictionary<string, object>>();
        private readonly Dictionary<string, object> globalProperties = new Dictionary<string, object>();

        /// <summary>
        /// Enumeration is lazy, so an unknown entityId throws on the first MoveNext rather than at
        /// the call.
        /// </summary>
        public IEnumerable<KeyValuePair<string, object>> GetProperties(string entityId)
        {
            foreach (var kvp in properties[entityId])
            {
                yield return kvp;
            }
        }

        public bool IsEmpty {
            get
            {
                // True only when no entity and no global property has been set, since nothing here
                // removes entries.
                return !(properties.Count > 0) && !(globalProperties.Count > 0);
            }
        }
        
        public void SetPropertyValue(string entityId, string name, object value)
        {
            // The first property set for an entity creates its dictionary; setting the same name
            // again overwrites the previous value.
            if (!properties.ContainsKey(entityId))
            {
                properties[entityId] = new Dictionary<string, object>();
            }

            properties[entityId][name] = value;
        }

        public bool ExistsProperty(string entityId, string name)
        {
            // Throws KeyNotFoundException when the entity has no properties yet, rather than
            // returning false.
            return properties[entityId].ContainsKey(name);
        }

        public object GetPropertyValue(string entityId, string name)
        {
            if (properties[entityId].ContainsKey(name))
            {
                return properties[entityId][name];
            }

            throw new ArgumentOutOfRangeException("name", name);
        }

        /// <summary>
        /// The default is returned only when the name is missing; an unknown entity still throws.
        /// </summary>
        public object GetPropertyValue(string entityId, string name, object defaultValue)
        {
            if (properties[entityId].ContainsKey(name))
            {
                return properties[entityId][name];
            }

            return defaultValue;
        }

        public T GetPropertyValue<T>(string entityId, string name)
        {
            if (properties[entityId].ContainsKey(name))
            {
                // This is an unboxing cast, so a stored int read as long throws
                // InvalidCastException.
                return (T) properties[entityId][name];
            }

            throw new ArgumentOutOfRangeException("name", name);
        }

        public T GetPropertyValue<T>(string entityId, string name, T defaultValue)
        {
            if (properties[entityId].ContainsKey(name))
            {
                return (T)properties[entityId][name];
            }

            return defaultValue;
        }

        public IEnumerable<string> GetEntities()
        {
            // Returns the live key collection, so entities set later appear in it, and setting a
            // property for a new entity during enumeration makes the enumerator throw.
            return properties.Keys;
        }

        public IEnumerable<KeyValuePair<string, object>> GetGlobalProperties(string entityId)
        {
            // Lazily yields every global property in dictionary order.
            foreach (var kvp in globalProperties)
            {
                yield return kvp;
            }
        }

        public void SetGlobalPropertyValue(string name, object value)
        {
            // Overwrites any existing global value with the same name.
            globalProperties[name] = value;
        }

        public bool ExistsGlobalProperty(string name)
        {
            return globalProperties.ContainsKey(name);
        }

        public object GetGlobalPropertyValue(string name)
        {
            if (globalProperties.ContainsKey(name))
            {
                return globalProperties[name];
            }

            throw new ArgumentOutOfRangeException("name", name);
        }

        public object GetGlobalPropertyValue(string name, object defaultValue)
        {
            if (globalProperties.ContainsKey(name))
            {
                return globalProperties[name];
            }

            return defaultValue;
        }

        public T GetGlobalPropertyValue<T>(string name)
        {
            if (globalProperties.ContainsKey(name))
            {
                return (T)globalProperties[name];
            }

            throw new ArgumentOutOfRangeException("name", name);
        }

        public T GetGlobalPropertyValue<T>(string name, T defaultValue)
        {
            if (globalProperties.ContainsKey(name))
            {
                return (T)globalProperties[name];
            }

            return defaultValue;
        }
    }
}
