/*
 * Hands an error code and its description to event handlers as read-only values, which stay 0 and
 * null until set.
 */
using System;

namespace nsoftware.CloudStorage {
  public class OneDriveErrorEventArgs : EventArgs {

    internal string Charset = null;

    internal int _ErrorCode = 0;
    public int ErrorCode {
      get { return _ErrorCode; }
    }

    internal string _Description = null;
    public string Description {
      get { return _Description; }
    }

    public OneDriveErrorEventArgs() { }
  }

}
