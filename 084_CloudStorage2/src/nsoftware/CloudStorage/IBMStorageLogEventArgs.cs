using System;
namespace nsoftware.CloudStorage {
/// <summary>
///   The event arguments for Log event.
/// </summary>
public class IBMStorageLogEventArgs : EventArgs {
      public  int LogLevel { 
         get { return _LogLevel; }
      }
      /// <summary>
      /// Defaults to 0 until the component assigns a level before raising the event.
      /// </summary>
      internal int _LogLevel = 0;

      public  String Message { 
         get { return _Message; }
      }
      internal String _Message = null;

      public  String LogType { 
         get { return _LogType; }
      }
      internal String _LogType = null;
      /// <summary>
      /// Internal charset is held alongside the strings but not exposed through any public
      /// property.
      /// </summary>
      internal String Charset = null;
      
  /// <summary>
  ///   The constructor for IBMStorageLogEventArgs.
  /// </summary>
  public IBMStorageLogEventArgs() : base() {
  }
}

}
