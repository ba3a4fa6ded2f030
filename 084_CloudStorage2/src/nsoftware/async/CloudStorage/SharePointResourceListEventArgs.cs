/*
 * Describes one listed resource to event handlers through read-only properties, each returning the
 * internal field of the same name with a leading underscore; only code in this assembly can set
 * them after the parameterless constructor runs.
 */
namespace nsoftware.@async.CloudStorage {
   using System;
   using cloudstorages = nsoftware.CloudStorage;
   
   public class SharePointResourceListEventArgs : System.EventArgs {
      
      public string Id {
         get {
            return _Id;
         }
      }
      
      public string Name {
         get {
            return _Name;
         }
      }
      
      public string Path {
         get {
            return _Path;
         }
      }
      
      public int ResourceType {
         get {
            return _ResourceType;
         }
      }
      
      /// <summary>
      /// Both the created and modified times are handed over as strings, with no parsing or
      /// conversion in this class.
      /// </summary>
      public string CreatedTime {
         get {
            return _CreatedTime;
         }
      }
      
      public string ModifiedTime {
         get {
            return _ModifiedTime;
         }
      }
      
      public long Size {
         get {
            return _Size;
         }
      }
      
      public string ETag {
         get {
            return _ETag;
         }
      }
      
      public bool Deleted {
         get {
            return _Deleted;
         }
      }
      
      internal string Charset = null;
      /// <summary>
      /// Fields that are never assigned keep these defaults, so handlers read null strings, zero
      /// for ResourceType and Size, and false for Deleted.
      /// </summary>
      internal string _Id = null;
      internal string _Name = null;
      internal string _Path = null;
      internal int _ResourceType = 0;
      internal string _CreatedTime = null;
      internal string _ModifiedTime = null;
      internal long _Size = 0;
      internal string _ETag = null;
      internal bool _Deleted = false;
      
      public SharePointResourceListEventArgs() {
      }
   }
   
}
