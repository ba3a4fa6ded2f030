/*
 * Defines the data objects passed to the error, log, metadata-list and SSL-status events, one
 * class per event. Each class exposes read-only public properties that return internal fields, so
 * only code in the same assembly can fill them in. The parameterless constructor sets nothing,
 * leaving numbers at 0 and strings at null until those fields are assigned.
 */
using System;
namespace nsoftware.CloudStorage{
/// <include file='Linode_Doc.xml' path='doc/EventArg[@name="LinodeErrorEventArgs"]/*' />
public class LinodeErrorEventArgs : EventArgs {
	
	/// <include file='Linode_Doc.xml' path='doc/EventArg[@name="LinodeErrorEventArgs"]/Error/*' />
	public int ErrorCode{
	
	  get{
		return _ErrorCode;
	  }
	  
	}

	/// <summary>
	/// ErrorCode returns this field unchanged, so it reads as 0 when nothing has set it.
	/// </summary>
	internal int _ErrorCode = 0;
	
	/// <include file='Linode_Doc.xml' path='doc/EventArg[@name="LinodeErrorEventArgs"]/Error/*' />
	public string Description{
	
	  get{
		return _Description;
	  }
	  
	}

	internal string _Description = null;
	
	public LinodeErrorEventArgs() { }
	
	/// <summary>
	/// The shown classes read this internal Charset field nowhere and expose it through no
	/// property.
	/// </summary>
	internal string Charset = null;
}
	
/// <include file='Linode_Doc.xml' path='doc/EventArg[@name="LinodeLogEventArgs"]/*' />
public class LinodeLogEventArgs : EventArgs {
	
	/// <include file='Linode_Doc.xml' path='doc/EventArg[@name="LinodeLogEventArgs"]/LogLevel/*' />
	public int LogLevel{
	
	  get{
		return _LogLevel;
	  }
	  
	}

	/// <summary>
	/// LogLevel stays at 0 unless assembly code assigns it before the event is raised.
	/// </summary>
	internal int _LogLevel = 0;
	
	/// <include file='Linode_Doc.xml' path='doc/EventArg[@name="LinodeLogEventArgs"]/Message/*' />
	public string Message{
	
	  get{
		return _Message;
	  }
	  
	}

	internal string _Message = null;
	
	/// <include file='Linode_Doc.xml' path='doc/EventArg[@name="LinodeLogEventArgs"]/LogType/*' />
	public string LogType{
	
	  get{
		return _LogType;
	  }
	  
	}

	internal string _LogType = null;
	
	public LinodeLogEventArgs() { }
	
	internal string Charset = null;
}
	
/// <include file='Linode_Doc.xml' path='doc/EventArg[@name="LinodeMetadataListEventArgs"]/*' />
public class LinodeMetadataListEventArgs : EventArgs {
	
	/// <include file='Linode_Doc.xml' path='doc/EventArg[@name="LinodeMetadataListEventArgs"]/Name/*' />
	public string Name{
	
	  get{
		return _Name;
	  }
	  
	}

	/// <summary>
	/// Each instance holds a single name and value pair, so listing several metadata entries takes
	/// one event per pair.
	/// </summary>
	internal string _Name = null;
	
	/// <include file='Linode_Doc.xml' path='doc/EventArg[@name="LinodeMetadataListEventArgs"]/Value/*' />
	public string Value{
	
	  get{
		return _Value;
	  }
	  
	}

	internal string _Value = null;
	
	public LinodeMetadataListEventArgs() { }
	
	internal string Charset = null;
}
	
/// <include file='Linode_Doc.xml' path='doc/EventArg[@name="LinodeSSLStatusEventArgs"]/*' />
public class LinodeSSLStatusEventArgs : EventArgs {
	
	/// <include file='Linode_Doc.xml' path='doc/EventArg[@name="LinodeSSLStatusEventArgs"]/Message/*' />
	public string Message{
	
	  get{
		return _Message;
	  }
	  
	}

	internal string _Message = null;
	
	public LinodeSSLStatusEventArgs() { }
	
	/// <summary>
	/// The SSL status message, like every other string here, is null until set internally.
	/// </summary>
	internal string Charset = null;
}
	

}
