using System;

namespace nsoftware.@async.CloudStorage {
  /// <summary>
  ///   The event args provided during the Error event.
  /// </summary>
  public class S3ErrorEventArgs : EventArgs
  {
	
    /// <summary>
    ///   The error code.
    /// </summary>
    public int ErrorCode {
      get {
        return _ErrorCode;
      }
    }
    /// <summary>
    /// Internal so only code in this assembly can set it; the property above has no setter, so
    /// handlers see a value they cannot change. Stays 0 until the component assigns it.
    /// </summary>
    internal int _ErrorCode = 0;

    /// <summary>
    ///   The error message.
    /// </summary>
    public string Description {
      get {
        return _Description;
      }
    }
    /// <summary>
    /// Null until the component fills it, so handlers should allow for a null description.
    /// </summary>
    internal string _Description = null;
    /// <summary>
    /// Internal and not exposed by any public member here, so handlers cannot read it; it is left
    /// null unless set inside the assembly.
    /// </summary>
    internal string Charset = null;
    
    /// <summary>
    /// @nodoc@
    /// </summary>
    public S3ErrorEventArgs() {
    }
  }

  /// <summary>
  ///   The event args provided during the Log event.
  /// </summary>
  public class S3LogEventArgs : EventArgs
  {
	
    /// <summary>
    ///   The level of detail that is logged.
    /// </summary>
    public int LogLevel {
      get {
        return _LogLevel;
      }
    }
    /// <summary>
    /// Defaults to 0 when the component sets no level.
    /// </summary>
    internal int _LogLevel = 0;

    /// <summary>
    ///   The log message.
    /// </summary>
    public string Message {
      get {
        return _Message;
      }
    }
    internal string _Message = null;

    /// <summary>
    ///   The type of message being logged.
    /// </summary>
    public string LogType {
      get {
        return _LogType;
      }
    }
    /// <summary>
    /// Null when no type is assigned; handlers should check before comparing it.
    /// </summary>
    internal string _LogType = null;
    internal string Charset = null;
    
    /// <summary>
    /// @nodoc@
    /// </summary>
    public S3LogEventArgs() {
    }
  }

  /// <summary>
  ///   The event args provided during the MetadataList event.
  /// </summary>
  public class S3MetadataListEventArgs : EventArgs
  {
	
    /// <summary>
    ///   The metadata name.
    /// </summary>
    public string Name {
      get {
        return _Name;
      }
    }
    internal string _Name = null;

    /// <summary>
    ///   The metadata value.
    /// </summary>
    public string Value {
      get {
        return _Value;
      }
    }
    /// <summary>
    /// May remain null even when a name is set, since each field is assigned separately.
    /// </summary>
    internal string _Value = null;
    internal string Charset = null;
    
    /// <summary>
    /// @nodoc@
    /// </summary>
    public S3MetadataListEventArgs() {
    }
  }

  /// <summary>
  ///   The event args provided during the SSLStatus event.
  /// </summary>
  public class S3SSLStatusEventArgs : EventArgs
  {
	
    /// <summary>
    ///   A message describing the SSLStatus event.
    /// </summary>
    public string Message {
      get {
        return _Message;
      }
    }
    internal string _Message = null;
    internal string Charset = null;
    
    /// <summary>
    /// @nodoc@
    /// </summary>
    public S3SSLStatusEventArgs() {
    }
  }
}
