/*
 * Keeps a model's values in a string-keyed dictionary of objects, with typed and untyped getters
 * that either throw ArgumentOutOfRangeException for a missing name or return a supplied default.
 * Setting a name again overwrites its value.
 */
using System;
using System.Collections.Generic;

namespace ValteMex.Wireless.Pollers
{
	/// <summary>
	/// Storage for dynamic values for <see cref="WLModelBase"/>
	/// </summary>
	[Serializable]
	public class PropertyStorage
	{
		#region Properties
		protected Dictionary<string, object>	properties	= new Dictionary<string, object>();
		#endregion

		#region Functions
		/// <summary>
		/// Returns every stored pair, including null values; WLModelBase overrides this to filter
		/// them.
		/// </summary>
		public virtual IEnumerable<KeyValuePair<string, object>> GetProperties()
		{
			foreach (KeyValuePair<string, object> prop in properties)
				yield return prop;
		}

		public bool IsEmpty
		{
			get { return properties.Count <= 0; }
		}

		/// <summary>
		/// Write-only indexer that behaves like SetPropertyValue.
		/// </summary>
		public object this[string name]
		{
			set { properties[name] = value; }
		}

		public void SetPropertyValue(string name, object value)
		{
			properties[name] = value;
		}

		public bool ExistsProperty(string name)
		{
			return properties.ContainsKey(name);
		}

		public object GetPropertyValue(string name)
		{
			if (properties.ContainsKey(name))
				return properties[name];
			else
				throw new ArgumentOutOfRangeException("name", name);
		}

		public object GetPropertyValue(string name, object defaultValue)
		{
			if (properties.ContainsKey(name))
				return properties[name];
			else
				return defaultValue;
		}

		public T GetPropertyValue<T>(string name)
		{
			if (properties.ContainsKey(name))
				return (T)properties[name];
			else
				throw new ArgumentOutOfRangeException("name", name);
		}

		public T GetPropertyValue<T>(string name, T defaultValue)
		{
			// The cast unboxes exactly: a stored int read as long throws InvalidCastException
			// instead of converting.
			if (properties.ContainsKey(name))
				return (T)properties[name];
			else
				return defaultValue;
		}

		public void RemoveProperty(string name)
		{
			// Removing a name that is absent does nothing.
			properties.Remove(name);
		}

		public void RemoveProperties()
		{
			properties.Clear();
		}
		#endregion
	}
}
