using System;
using System.Collections.Generic;
using ValteMex.Orion.Discovery.Contract;

namespace ValteMex.Discovery
{
	/// <summary>
	/// Implementation of discovered element, which contains a list of other <see cref="DiscoveredItem"/> instances
	/// </summary>
	/// <typeparam name="T">Type of <see cref="DiscoveredItem"/> this element may contain</typeparam>
	public class DiscoveredElementListOfT<T> : DiscoveredElement where T : DiscoveredItem
	{
		private readonly string elementName;

		public DiscoveredElementListOfT(string elementName, string elementType)
			: base(elementType)
		{
			if (elementName == null)
			{
				throw new ArgumentNullException("elementName");
			}

			if (elementName.Length == 0)
			{
				throw new ArgumentException("element name is empty", "elementName");
			}

			this.elementName = elementName;
			// Values is stored in InternalProperties under the key "Values", so this entry has to
			// exist before the Values setter below runs.
			this.InternalProperties.Add("Values", new DiscoveredPropertyCollectionOfT<T>("values"));
			this.Values = new List<T>();
		}

		/// <summary>
		/// Get or set list of internal <typeparamref name="T"/> instances
		/// </summary>
		public List<T> Values
		{
			// The cast relies on the stored value being a List<T>. The constructor sets one, and
			// the setter is private.
			get { return (List<T>)this.InternalProperties["Values"].Value; }
			private set { this.InternalProperties["Values"].Value = value; }
		}

		/// <summary>
		///  Gets name of discovered element
		/// </summary>
		public override string ElementName
		{
			get { return this.elementName; }
		}
	}
}
