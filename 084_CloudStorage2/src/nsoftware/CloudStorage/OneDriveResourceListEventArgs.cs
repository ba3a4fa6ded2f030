/*
 * Describes one listed resource to event handlers through read-only properties. Internal fields
 * back them, so only code in this assembly can set them before raising the event, and unset values
 * stay null, 0 or false.
 */
using System;

namespace nsoftware.CloudStorage {
  public class OneDriveResourceListEventArgs : EventArgs {

    internal string Charset = null;

    internal string _Id = null;
    public string Id {
      get { return _Id; }
    }

    internal string _Name = null;
    public string Name {
      get { return _Name; }
    }

    internal string _Path = null;
    public string Path {
      get { return _Path; }
    }

    internal string _Description = null;
    public string Description {
      get { return _Description; }
    }

    internal int _ResourceType = 0;
    public int ResourceType {
      get { return _ResourceType; }
    }

    /// <summary>
    /// Both times are kept as plain strings, and nothing here parses them.
    /// </summary>
    internal string _CreatedTime = null;
    public string CreatedTime {
      get { return _CreatedTime; }
    }

    internal string _ModifiedTime = null;
    public string ModifiedTime {
      get { return _ModifiedTime; }
    }

    /// <summary>
    /// The size is a long, so values beyond the int range still fit; it reads 0 when unset.
    /// </summary>
    internal long _Size = 0;
    public long Size {
      get { return _Size; }
    }

    internal string _ETag = null;
    public string ETag {
      get { return _ETag; }
    }

    internal bool _Deleted = false;
    public bool Deleted {
      get { return _Deleted; }
    }

    public OneDriveResourceListEventArgs() { }
  }

}
