namespace nsoftware.CloudStorage {
  using System;

  /// <summary>
  /// Carries one log entry; fields are set internally and exposed read-only.
  /// </summary>
  public class AmazonGlacierLogEventArgs : EventArgs {
    internal string Charset = null;

    /// <summary>
/// The event level.
/// </summary>
/// <remarks>
/// The event level tells about the event significance.
/// </remarks>
public int LogLevel { 
				get {
			return _LogLevel; 
				}
							}
/// <summary>
/// Defaults to 0 when no level was supplied; the meaning of each level number is not defined here.
/// </summary>
internal int _LogLevel = 0;

    /// <summary>
/// The log message.
/// </summary>
/// <remarks>
/// The text of the log message.
/// </remarks>
public string Message { 
				get {
			return _Message; 
				}
							}
internal string _Message = null;

    /// <summary>
/// Log type.
/// </summary>
/// <remarks>
/// The type indicates wether this log entry is for sent or received data.
/// </remarks>
public string LogType { 
				get {
			return _LogType; 
				}
							}
/// <summary>
/// Kept as free text rather than an enum, so compare it as a string.
/// </summary>
internal string _LogType = null;
  
    /// <summary>Initializes a new instance of the class.</summary>
    public AmazonGlacierLogEventArgs() {
    }
    
  }
}
