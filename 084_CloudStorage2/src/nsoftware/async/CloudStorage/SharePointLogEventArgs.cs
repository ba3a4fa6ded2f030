/*
 * Carries one log entry's level, message text and type to event handlers as read-only properties
 * over internal fields, so only code in the same assembly can fill them in.
 */
namespace nsoftware.@async.CloudStorage {
   using System;
   using cloudstorages = nsoftware.CloudStorage;
   
   public class SharePointLogEventArgs : System.EventArgs {
      
      public int LogLevel {
         get {
            return _LogLevel;
         }
      }
      
      public string Message {
         get {
            return _Message;
         }
      }
      
      public string LogType {
         get {
            return _LogType;
         }
      }
      
      internal string Charset = null;
      internal int _LogLevel = 0;
      internal string _Message = null;
      internal string _LogType = null;
      
      public SharePointLogEventArgs() {
      }
   }
   
}
