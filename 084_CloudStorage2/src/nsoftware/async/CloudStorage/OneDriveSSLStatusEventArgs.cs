/*
 * Passes a single read-only message to a handler; it stays null until internal code sets it.
 */
using System;
using nsoftware.async;
namespace nsoftware.@async.CloudStorage {
public class OneDriveSSLStatusEventArgs : System.EventArgs {
  internal string Charset = null;

  /* Message */
  internal string _Message = null;

  public string Message {
    get {
      return _Message;
    }
  }

}
}
