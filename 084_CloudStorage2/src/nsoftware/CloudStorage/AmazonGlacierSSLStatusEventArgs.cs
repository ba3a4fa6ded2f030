namespace nsoftware.CloudStorage {
  using System;

  /// <summary>
  /// Raised once per handshake step, so one connection may yield several instances.
  /// </summary>
  public class AmazonGlacierSSLStatusEventArgs : EventArgs {
    internal string Charset = null;

    /// <summary>
/// A message describing the SSL negotiation status.
/// </summary>
/// <remarks>
/// This event is fired to show the progress of the SSL/TLS handshake. It indicates the various steps that are performed
/// in the negotiation, depending on the SSLProvider being used (Internal or OS/installed libraries).
/// </remarks>
public string Message { 
				get {
			return _Message; 
				}
							}
/// <summary>
/// Null until set; its wording depends on the provider and should not be parsed.
/// </summary>
internal string _Message = null;
  
    /// <summary>Initializes a new instance of the class.</summary>
    public AmazonGlacierSSLStatusEventArgs() {
    }
    
  }
}
