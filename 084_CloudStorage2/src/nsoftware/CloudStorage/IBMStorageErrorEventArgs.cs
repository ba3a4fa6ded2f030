using System;
namespace nsoftware.CloudStorage {
/// <summary>
///   The event arguments for Error event.
/// </summary>
public class IBMStorageErrorEventArgs : EventArgs {
      /// <summary>
      /// Read-only to handlers; only code inside this assembly sets it, through the internal field,
      /// before the event is raised.
      /// </summary>
      public  int ErrorCode { 
         get { return _ErrorCode; }
      }
      internal int _ErrorCode = 0;

    public  String Description { 
         get { return _Description; }
      }
      internal String _Description = null;
      /// <summary>
      /// Charset is internal and never read here; it is not exposed to event handlers.
      /// </summary>
      internal String Charset = null;
      
  /// <summary>
  ///   The constructor for IBMStorageErrorEventArgs.
  /// </summary>
  public IBMStorageErrorEventArgs() : base() {
  }
}

}
