/*
 * Hands a single SSL status message to handlers as a read-only string, which is null until set.
 */
using System;

namespace nsoftware.CloudStorage {
  public class OneDriveSSLStatusEventArgs : EventArgs {

    internal string Charset = null;

    internal string _Message = null;
    public string Message {
      get { return _Message; }
    }

    public OneDriveSSLStatusEventArgs() { }
  }

}
