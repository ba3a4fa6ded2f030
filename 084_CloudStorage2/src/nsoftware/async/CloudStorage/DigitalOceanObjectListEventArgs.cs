using System;

namespace nsoftware.@async.CloudStorage {
  /// <summary>The event data for the ObjectList event.</summary>
  public class DigitalOceanObjectListEventArgs : System.EventArgs {
    internal string Charset = null;

    /// <summary>
    /// Each event describes one object; a listing arrives as one event per entry.
    /// </summary>
    internal string _BucketName = null;
    internal string _ObjectName = null;
    internal string _LastModified = null;
    /// <summary>
    /// A long, so sizes above 2 GB do not overflow; 0 is also the default when unset.
    /// </summary>
    internal long _Size = 0;
    internal string _ETag = null;
    internal string _OwnerId = null;
    internal string _OwnerName = null;
    /// <summary>
    /// Null unless the entry belongs to a multipart upload.
    /// </summary>
    internal string _UploadId = null;
    /// <summary>
    /// Null when the bucket keeps no versions of this object.
    /// </summary>
    internal string _VersionId = null;
    /// <summary>
    /// Both flags default to false, so an entry that sets neither reads as a current object that is
    /// not deleted.
    /// </summary>
    internal bool _LatestVersion = false;
    internal bool _Deleted = false;

    // - **ObjectList** -
    //The following fields contain information about objects within your bucket.
    public string BucketName {
      get{ return _BucketName; }
    }

    //The object's name.
    public string ObjectName {
      get{ return _ObjectName; }
    }

    //The last modification date for the object.
    public string LastModified {
      get{ return _LastModified; }
    }

    //The size of the object.
    public long Size {
      get{ return _Size; }
    }

    //The object's ETag value.
    public string ETag {
      get{ return _ETag; }
    }

    //The ID of the object owner.
    public string OwnerId {
      get{ return _OwnerId; }
    }

    //The display name of the object owner.
    public string OwnerName {
      get{ return _OwnerName; }
    }

    //The upload Id of the object in case of a multipart upload.
    public string UploadId {
      get{ return _UploadId; }
    }

    //The version Id of the object in case a version of the object exists.
    public string VersionId {
      get{ return _VersionId; }
    }

    //TRUE if an object is the latest version of the object in your bucket; otherwise FALSE.
    public bool LatestVersion {
      get{ return _LatestVersion; }
    }

    //TRUE if an object is deleted; otherwise FALSE.
    public bool Deleted {
      get{ return _Deleted; }
    }
    //The event data constructor.
    public DigitalOceanObjectListEventArgs() { }
  }
}
