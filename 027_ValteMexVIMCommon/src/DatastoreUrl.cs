namespace ValteMex.VIM.Common
{
	/// <summary>
	/// Represents a datastore URL
	/// </summary>
	public class DatastoreUrl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DatastoreUrl"/> class.
		/// </summary>
		public DatastoreUrl()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DatastoreUrl"/> class.
		/// </summary>
		/// <param name="name">The datastore name</param>
		/// <param name="url">The datastore URL</param>
		public DatastoreUrl(string name, string url)
		{
			Name = name;
			Url = url;
		}

		/// <summary>
		/// Gets or sets the datastore name.
		/// </summary>
		/// <value>The datastore name.</value>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the datastore URL.
		/// </summary>
		/// <value>The datastore URL.</value>
		public string Url { get; set; }

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this DatastoreUrl.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> equivalent to this DatastoreUrl.
		/// </returns>
		public override string ToString()
		{
			// Null name or URL shows as empty text, because string.Format renders null arguments
			// as empty.
			return string.Format("[DatastoreUrl] Name: {0}, URL: {1}", Name, Url);
		}
	}
}
