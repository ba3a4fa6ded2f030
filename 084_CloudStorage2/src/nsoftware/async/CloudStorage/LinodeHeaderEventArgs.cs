using System;

namespace nsoftware.@async.CloudStorage {
  using CloudStorage2;

  /// <summary>
  /// Fires for each header returned by the server.
  /// </summary>
  public class LinodeHeaderEventArgs : EventArgs {
   internal string Charset = null;

    /// <summary>
    /// Field and Value stay null unless they are set before the event fires.
    /// </summary>
    internal string _Field = null;
    
    /// <summary>
    /// The name of the header that was found.
    /// </summary>
    /// <remarks>The name of the header that was returned by the server.</remarks>
    public string Field {
      get { return _Field; }
    }
    
    internal string _Value = null;
    
    /// <summary>
    /// The value of the header.
    /// </summary>
    /// <remarks>The value of the header that was returned by the server.</remarks>
    public string Value {
      get { return _Value; }
    }
    
  }
}
