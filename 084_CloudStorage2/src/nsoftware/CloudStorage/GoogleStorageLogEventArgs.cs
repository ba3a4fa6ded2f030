using System;

namespace nsoftware.CloudStorage {
  /// <summary>
	/// Fires once for each log message.
	/// </summary>
	/// <remarks>
	///  When reporting events, such as <see cref="GoogleStorage.Error">Error</see>&nbsp;, <see cref="GoogleStorage.MetadataList">MetadataList</see>&nbsp;, and <see cref="GoogleStorage.SSLStatus">SSLStatus</see>&nbsp;, the class passes event parameter instances. This class is the type of such event parameter instances. This class represents the parameters fired with the event.
	///  </remarks>
	#pragma warning disable CS1591
	public class GoogleStorageLogEventArgs : System.EventArgs {
	#pragma warning restore CS1591

		/// <summary>
		/// Charset is internal and never surfaced through a property; handlers have no way to read
		/// it.
		/// </summary>
		internal string Charset = null;

    	#region Event Fields

    	/// <summary>
    	/// Internal backing field filled by the raising class; LogLevel exposes it without a
    	/// setter, so handlers cannot change it.
    	/// </summary>
    	internal int _LogLevel = 0;
    
    	internal string _Message = null;
    
    	/// <summary>
    	/// LogType and Message both default to null, so a handler reading either should cope with
    	/// null.
    	/// </summary>
    	internal string _LogType = null;
    
    	#endregion
    
    	#region Event Properties

    	/// <summary>
    	/// The level of the message.
    	/// </summary>
    	public int LogLevel {
    		get { return _LogLevel; }
		
    	}
    	
    	/// <summary>
    	/// The contents of the log message.
    	/// </summary>
    	public string Message {
    		get { return _Message; }
		
    	}
    	
    	/// <summary>
    	/// Categorizes the message being logged.
    	/// </summary>
    	public string LogType {
    		get { return _LogType; }
		
    	}
    	
    	#endregion
    
    }
}
