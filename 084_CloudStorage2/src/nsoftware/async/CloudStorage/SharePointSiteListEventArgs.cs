/*
 * Gives event handlers one site's identifier, name and URL as read-only strings backed by internal
 * fields, which stay null unless code in the same assembly assigns them.
 */
namespace nsoftware.@async.CloudStorage {
   using System;
   using cloudstorages = nsoftware.CloudStorage;
   
   public class SharePointSiteListEventArgs : System.EventArgs {
      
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
      
      public string URL {
         get {
            return _URL;
         }
      }
      
      internal string Charset = null;
      internal string _Id = null;
      internal string _Name = null;
      internal string _URL = null;
      
      public SharePointSiteListEventArgs() {
      }
   }
   
}
