/*
 * Defines read-only event data for two async Dropbox events: one shared-link entry per listing
 * callback, and an SSL status message. Values sit in internal fields that code in the same
 * assembly sets before raising the event; handlers can only read them through getters.
 */
using System;
using System.IO;
using nsoftware.CloudStorage;

namespace nsoftware.@async.CloudStorage {
  #region Event Args Classes

  public class DropboxSharedLinkListEventArgs : EventArgs {
    /// <summary>
    /// Internal only; no public getter exposes it.
    /// </summary>
    internal string Charset = null;

    internal string _URL = null;
    public string URL {
      get { return _URL; }
    }
    internal string _Name = null;
    public string Name {
      get { return _Name; }
    }
    internal string _Id = null;
    public string Id {
      get { return _Id; }
    }
    internal string _Path = null;
    public string Path {
      get { return _Path; }
    }
    /// <summary>
    /// Unset numeric fields read as 0, and unset strings read as null.
    /// </summary>
    internal int _ResourceType = 0;
    public int ResourceType {
      get { return _ResourceType; }
    }
    internal int _Visibility = 0;
    public int Visibility {
      get { return _Visibility; }
    }
    internal string _Expires = null;
    public string Expires {
      get { return _Expires; }
    }
  }

  public class DropboxSSLStatusEventArgs : EventArgs {
    internal string Charset = null;

    internal string _Message = null;
    public string Message {
      get { return _Message; }
    }
  }
  #endregion


}
