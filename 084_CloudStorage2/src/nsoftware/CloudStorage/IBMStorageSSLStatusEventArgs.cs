using System;
namespace nsoftware.CloudStorage {
/// <summary>
///   The event arguments for SSLStatus event.
/// </summary>
public class IBMStorageSSLStatusEventArgs : EventArgs {
      /// <summary>
      /// Read-only for handlers; the component fills the internal field before raising SSLStatus.
      /// </summary>
      public  String Message { 
         get { return _Message; }
      }
      internal String _Message = null;
      internal String Charset = null;
      
  /// <summary>
  ///   The constructor for IBMStorageSSLStatusEventArgs.
  /// </summary>
  public IBMStorageSSLStatusEventArgs() : base() {
  }
}

}
