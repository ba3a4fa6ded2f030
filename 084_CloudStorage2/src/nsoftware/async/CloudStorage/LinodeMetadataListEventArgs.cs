namespace nsoftware.async.CloudStorage {
	using System;

	
	/// <summary>
	///The event is fired when a metadata name/value pair is parsed in the response.
	///</summary>
	///<remarks>
	/// When a metadata name/value paris is parsed fire this event.
	///</remarks>
	public class LinodeMetadataListEventArgs : EventArgs 
	{
		internal string Charset = null;//reserved

		/// <summary>
		///The name of the metadata tag.
		///</summary>
		///<remarks>
		///The name of the element that was referenced for parsing in the response.
		///</remarks>
		public string Name { get { return _Name; } }
	
		/// <summary>
		/// Backing field for Name. It stays null until the component assigns it while parsing a
		/// response.
		/// </summary>
		internal string _Name = null;
	
		/// <summary>
		///The value of the metadata tag.
		///</summary>
		///<remarks>
		///If the specified element parameter was found while parsing this parameter will contain its value.
		///</remarks>
		public string Value { get { return _Value; } }
	
		/// <summary>
		/// Backing field for Value. It stays null unless the component assigns it, so an unset
		/// value reads as null rather than an empty string.
		/// </summary>
		internal string _Value = null;
	
	
		public LinodeMetadataListEventArgs() {}
	}
}
