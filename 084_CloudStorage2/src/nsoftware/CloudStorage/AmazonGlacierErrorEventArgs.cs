namespace nsoftware.CloudStorage {
  using System;

  /// <summary>
  /// Carries one error notification; properties are read-only to handlers and filled through the
  /// internal fields, which start at zero and null.
  /// </summary>
  public class AmazonGlacierErrorEventArgs : EventArgs {
    internal string Charset = null;

    /// <summary>
/// The error code received from the AmazonGlacier.
/// </summary>
public int ErrorCode { 
				get {
			return _ErrorCode; 
				}
							}
/// <summary>
/// Stays 0 unless set internally, so handlers cannot tell an unset code from a real 0.
/// </summary>
internal int _ErrorCode = 0;

    /// <summary>
/// The error message from the AmazonGlacier.
/// </summary>
public string Description { 
				get {
			return _Description; 
				}
							}
internal string _Description = null;
  
    /// <summary>Initializes a new instance of the class.</summary>
    public AmazonGlacierErrorEventArgs() {
    }
    
  }
}
