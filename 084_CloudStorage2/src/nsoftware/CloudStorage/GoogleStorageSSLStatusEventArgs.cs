using System;

namespace nsoftware.CloudStorage {
  /// <summary>
	/// Shows the progress of the secure connection.
	/// </summary>
	/// <remarks>
	///  When reporting events, such as <see cref="GoogleStorage.Error">Error</see>&nbsp;, <see cref="GoogleStorage.MetadataList">MetadataList</see>&nbsp;, and <see cref="GoogleStorage.SSLStatus">SSLStatus</see>&nbsp;, the class passes event parameter instances. This class is the type of such event parameter instances. This class represents the parameters fired with the event.
	///  <para>
	///  This event is fired to indicate changes in the state of the connection.
	///  </para>  
	/// </remarks>
	#pragma warning disable CS1591
	public class GoogleStorageSSLStatusEventArgs : System.EventArgs {
	#pragma warning restore CS1591

		/// <summary>
		/// Charset is internal and has no property, so handlers cannot see which charset applies.
		/// </summary>
		internal string Charset = null;

    	#region Event Fields

    	/// <summary>
    	/// Set only by the raising class; Message has no setter and is null when left unset.
    	/// </summary>
    	internal string _Message = null;
    
    	#endregion
    
    	#region Event Properties

    	/// <summary>
    	/// The content of the SSL status message.
    	/// </summary>
    	public string Message {
    		get { return _Message; }
		
    	}
    	
    	#endregion
    
    }
}
