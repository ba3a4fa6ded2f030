/*
 * Event data holding an error code and description, settable only within the assembly and read
 * through getters.
 */
using System;

namespace nsoftware.CloudStorage {
public class BackblazeB2ErrorEventArgs : EventArgs  {
  internal string Charset = null;


  internal int _ErrorCode = 0;
  public int ErrorCode {
    get { return _ErrorCode; }
  }

  internal string _Description = null;
  public string Description {
    get { return _Description; }
  }

}

}
