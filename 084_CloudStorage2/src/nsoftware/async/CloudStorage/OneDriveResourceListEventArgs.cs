/*
 * Describes one listed resource to an event handler through read-only properties. Each property
 * returns an internal field that only code inside the assembly can set. Any field left unset keeps
 * its type's default: null for strings, 0 for numbers and false for Deleted.
 */
using System;
using nsoftware.async;
namespace nsoftware.@async.CloudStorage {
public class OneDriveResourceListEventArgs : System.EventArgs {
  internal string Charset = null;

  /* Id */
  internal string _Id = null;

  public string Id {
    get {
      return _Id;
    }
  }

  /* Name */
  internal string _Name = null;

  public string Name {
    get {
      return _Name;
    }
  }

  /* Path */
  internal string _Path = null;

  public string Path {
    get {
      return _Path;
    }
  }

  /* Description */
  internal string _Description = null;

  public string Description {
    get {
      return _Description;
    }
  }

  /* ResourceType */
  internal int _ResourceType = 0;

  public int ResourceType {
    get {
      return _ResourceType;
    }
  }

  /* CreatedTime */
  internal string _CreatedTime = null;

  /// <summary>
  /// Both timestamps are exposed as raw strings, so handlers must parse them.
  /// </summary>
  public string CreatedTime {
    get {
      return _CreatedTime;
    }
  }

  /* ModifiedTime */
  internal string _ModifiedTime = null;

  public string ModifiedTime {
    get {
      return _ModifiedTime;
    }
  }

  /* Size */
  internal long _Size = 0;

  /// <summary>
  /// Size is a long, so byte counts above the int range still fit.
  /// </summary>
  public long Size {
    get {
      return _Size;
    }
  }

  /* ETag */
  internal string _ETag = null;

  public string ETag {
    get {
      return _ETag;
    }
  }

  /* Deleted */
  internal bool _Deleted = false;

  /// <summary>
  /// A resource reads as not deleted unless assembly code sets this flag.
  /// </summary>
  public bool Deleted {
    get {
      return _Deleted;
    }
  }

}
}
