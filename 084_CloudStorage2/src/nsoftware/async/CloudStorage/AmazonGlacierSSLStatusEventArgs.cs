/*
 * Event data carrying an SSL status message that callers can only read.
 */
using System;

namespace nsoftware.async.CloudStorage {
  public class AmazonGlacierSSLStatusEventArgs:EventArgs
  {
    
    public string Message {
      get { return _Message; }
    }
    internal String Charset = null;
    /// <summary>
    /// Backs Message; stays null unless code within the assembly sets it.
    /// </summary>
    internal String _Message = null;

    public AmazonGlacierSSLStatusEventArgs() {
    }

  }
}
