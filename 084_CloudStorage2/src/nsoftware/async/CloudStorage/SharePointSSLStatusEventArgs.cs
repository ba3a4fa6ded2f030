/*
 * Hands a single status message to event handlers as a read-only property; its internal field
 * stays null until code in the same assembly sets it.
 */
namespace nsoftware.@async.CloudStorage {
   using System;
   using cloudstorages = nsoftware.CloudStorage;
   
   public class SharePointSSLStatusEventArgs : System.EventArgs {
      
      public string Message {
         get {
            return _Message;
         }
      }
      
      internal string Charset = null;
      internal string _Message = null;
      
      public SharePointSSLStatusEventArgs() {
      }
   }
   
}
