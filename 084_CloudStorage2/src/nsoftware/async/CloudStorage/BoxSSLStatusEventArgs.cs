using System;
using System.Collections.Concurrent;
using nsoftware;
using nsoftware.async;

namespace nsoftware.async.CloudStorage {
  /// <summary> 
  /// Shows the progress of the secure connection.
  /// 
  /// </summary>
  public class BoxSSLStatusEventArgs : EventArgs{
    /// <summary>
    /// Message reads null until set from inside the assembly; listeners cannot change it.
    /// </summary>
    public string Message { get { return _Message; } }

    /// <summary>
    /// Charset is internal, starts null and is not exposed.
    /// </summary>
    internal string Charset = null;
    internal string _Message;
    public BoxSSLStatusEventArgs() {}
  }

}
