namespace nsoftware.CloudStorage {
	using System;

	public class S3MetadataListEventArgs : EventArgs {

		/// <summary>
		/// Never read by the shown members; name and value are returned as stored.
		/// </summary>
		internal string Charset = null;

		/// <summary>
		/// Null when unset; each event carries one name/value pair.
		/// </summary>
		internal string _Name = null;
		/// <summary>
		///    The name of the object's metadata.
		/// </summary>
		public string Name { get { return _Name; }  }


		internal string _Value = null;
		/// <summary>
		///    The value of the object's metadata.
		/// </summary>
		public string Value { get { return _Value; }  }


		public S3MetadataListEventArgs() { }

	}
} //end namespace
