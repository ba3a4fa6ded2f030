/*
 * Passes an error code and description to a handler as read-only values set by code inside the
 * assembly, defaulting to 0 and null.
 */
using System;
using nsoftware.async;
namespace nsoftware.@async.CloudStorage {
public class OneDriveErrorEventArgs : System.EventArgs {
  internal string Charset = null;

  /* ErrorCode */
  internal int _ErrorCode = 0;

  public int ErrorCode {
    get {
      return _ErrorCode;
    }
  }

  /* Description */
  internal string _Description = null;

  public string Description {
    get {
      return _Description;
    }
  }

}
}
