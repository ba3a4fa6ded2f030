/*
 * Event arguments carrying an SSL status message; Message is read-only, and internal code fills
 * _Message.
 */
namespace nsoftware.@async.CloudStorage {
  using System;

  public class HadoopDFSSSLStatusEventArgs: EventArgs {
    internal string Charset = null;

    public string Message { get { return _Message; } }
    internal string _Message = null;

    public HadoopDFSSSLStatusEventArgs() {}
  }
}
