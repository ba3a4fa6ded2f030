using System;
namespace nsoftware.CloudStorage {
/// <summary>
///   The event arguments for MetadataList event.
/// </summary>
public class IBMStorageMetadataListEventArgs : EventArgs {
      /// <summary>
      /// One event is raised per metadata pair, so Name and Value describe a single entry.
      /// </summary>
      public  String Name { 
         get { return _Name; }
      }
      internal String _Name = null;

      public  String Value { 
         get { return _Value; }
      }
      internal String _Value = null;
      /// <summary>
      /// Charset stays internal; handlers only see Name and Value.
      /// </summary>
      internal String Charset = null;
      
  /// <summary>
  ///   The constructor for IBMStorageMetadataListEventArgs.
  /// </summary>
  public IBMStorageMetadataListEventArgs() : base() {
  }
}

}
