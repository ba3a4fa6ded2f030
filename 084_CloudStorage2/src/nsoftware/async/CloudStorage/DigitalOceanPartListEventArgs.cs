using System;

namespace nsoftware.@async.CloudStorage {
  /// <summary>The event data for the PartList event.</summary>
  public class DigitalOceanPartListEventArgs : System.EventArgs {
    internal string Charset = null;

    /// <summary>
    /// 0 is the unset default here, so a real part number is only known once set internally.
    /// </summary>
    internal int _PartNumber = 0;
    internal string _ObjectName = null;
    internal string _LastModified = null;
    /// <summary>
    /// A long, so part sizes past the int range are held exactly.
    /// </summary>
    internal long _Size = 0;
    internal string _ETag = null;
    /// <summary>
    /// OwnerId and OwnerName describe the owner and can be null if absent.
    /// </summary>
    internal string _OwnerId = null;
    internal string _OwnerName = null;

    // - **PartList** -
    //The following fields contain information about the parts of an object in your bucket.
    public int PartNumber {
      get{ return _PartNumber; }
    }

    //The object's name.
    public string ObjectName {
      get{ return _ObjectName; }
    }

    //The last modification date for the part.
    public string LastModified {
      get{ return _LastModified; }
    }

    //The size of the part.
    public long Size {
      get{ return _Size; }
    }

    //The ETag value of the part.
    public string ETag {
      get{ return _ETag; }
    }

    //The ID of the object owner.
    public string OwnerId {
      get{ return _OwnerId; }
    }

    //The display name of the part owner.
    public string OwnerName {
      get{ return _OwnerName; }
    }
    //The event data constructor.
    public DigitalOceanPartListEventArgs() { }
  }
}
