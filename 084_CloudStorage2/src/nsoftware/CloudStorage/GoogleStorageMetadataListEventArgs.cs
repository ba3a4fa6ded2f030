using System;

namespace nsoftware.CloudStorage {
  /// <summary>
	/// Returns the entire list of expanded metadata values for the file
	/// </summary>
	/// <remarks>
	///  When reporting events, such as <see cref="GoogleStorage.Error">Error</see>&nbsp;, <see cref="GoogleStorage.MetadataList">MetadataList</see>&nbsp;, and <see cref="GoogleStorage.SSLStatus">SSLStatus</see>&nbsp;, the class passes event parameter instances. This class is the type of such event parameter instances. This class represents the parameters fired with the event.
	///  </remarks>
	#pragma warning disable CS1591
	public class GoogleStorageMetadataListEventArgs : System.EventArgs {
	#pragma warning restore CS1591

		/// <summary>
		/// Charset is internal with no public property, so it is invisible to event handlers.
		/// </summary>
		internal string Charset = null;

    	#region Event Fields

    	/// <summary>
    	/// Name and Value are set internally and exposed read-only; either stays null if the
    	/// raising class leaves it unset.
    	/// </summary>
    	internal string _Name = null;
    
    	internal string _Value = null;
    
    	#endregion
    
    	#region Event Properties

    	/// <summary>
    	/// The name of the metadata value.
    	/// </summary>
    	public string Name {
    		get { return _Name; }
		
    	}
    	
    	/// <summary>
    	/// The value of the metadata value.
    	/// </summary>
    	public string Value {
    		// Read-only for handlers; changing the returned string does not alter the event's
    		// stored Value.
    		get { return _Value; }
		
    	}
    	
    	#endregion
    
    }
}
