/*
 * Event data carrying a single TLS status message, read-only outside the assembly.
 */
using System;

namespace nsoftware.CloudStorage {
public class BackblazeB2SSLStatusEventArgs : EventArgs  {
  internal string Charset = null;


  internal string _Message = null;
  public string Message {
    get { return _Message; }
  }

}

}
