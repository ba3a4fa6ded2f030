using System;

namespace nsoftware.CloudStorage {
  /// <summary>
	/// Fired when information is available about errors during data delivery.
	/// </summary>
	/// <remarks>
	///  When reporting events, such as <see cref="GoogleStorage.Error">Error</see>&nbsp;, <see cref="GoogleStorage.MetadataList">MetadataList</see>&nbsp;, and <see cref="GoogleStorage.SSLStatus">SSLStatus</see>&nbsp;, the class passes event parameter instances. This class is the type of such event parameter instances. This class represents the parameters fired with the event.
	///  <para>
	///  The <i>Description</i> parameter describes the error encountered.
	///  </para>  
	/// </remarks>
	#pragma warning disable CS1591
	public class GoogleStorageErrorEventArgs : System.EventArgs {
	#pragma warning restore CS1591

		/// <summary>
		/// Charset is internal and no property exposes it, so event handlers cannot read it; it
		/// defaults to null.
		/// </summary>
		internal string Charset = null;

    	#region Event Fields

    	/// <summary>
    	/// Internal so the raising class can fill it in; ErrorCode has only a getter, so handlers
    	/// see it read-only.
    	/// </summary>
    	internal int _ErrorCode = 0;
    
    	/// <summary>
    	/// Stays null unless the raising class sets it, so handlers should allow for a null
    	/// Description.
    	/// </summary>
    	internal string _Description = null;
    
    	#endregion
    
    	#region Event Properties

    	/// <summary>
    	/// The error code of the error encountered.
    	/// </summary>
    	public int ErrorCode {
    		get { return _ErrorCode; }
		
    	}
    	
    	/// <summary>
    	/// The description of the error encountered.
    	/// </summary>
    	public string Description {
    		get { return _Description; }
		
    	}
    	
    	#endregion
    
    }
}
