using System;

namespace nsoftware.CloudStorage {
	/// <summary>
///   The event arguments for the MetadataList event.
/// </summary>
	public class DigitalOceanMetadataListEventArgs : System.EventArgs {

	/// <summary>
	///   The metadata name of the object.
	/// </summary>
	public string Name {
		get { return _Name; }
	}
	/// <summary>
	/// Name and Value are set separately; either may remain null.
	/// </summary>
	internal string _Name = null;

	/// <summary>
	///   The metadata value.
	/// </summary>
	public string Value {
		get { return _Value; }
	}
	internal string _Value = null;

	internal string Charset = null;

	public DigitalOceanMetadataListEventArgs() { }


	}

}//end namespace
