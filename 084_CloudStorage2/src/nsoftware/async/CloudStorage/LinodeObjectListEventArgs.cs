using System;

namespace nsoftware.@async.CloudStorage {
  using CloudStorage2;

  /// <summary>
  ///   Details about the objects in the bucket are returned here.
  /// </summary>
  /// <remarks>
  ///   <para>
  ///     Fires in response to <b>ListObjects</b>.
  ///   </para>
  ///   <para>
  ///     Once objects are successfully listed, this event will fire once for each
  ///     entry in the bucket list. Details of each object are available in the
  ///     event parameters.
  ///   </para>
  /// </remarks>
  public class LinodeObjectListEventArgs : EventArgs {
    /// <summary>
    /// Charset is not read by any member of this class.
    /// </summary>
    internal string Charset = null;

    internal string _BucketName = null;
    
    /// <summary>
    /// Name of the bucket.
    /// Please refer to the description of <b>Object</b> for more information.
    /// </summary>
    public string BucketName {
      get { return _BucketName; }
    }
    
    internal string _ObjectName = null;
    
    /// <summary>
    /// The name of the object.
    /// Please refer to the description of <b>Object</b> for more information.
    /// </summary>
    public string ObjectName {
      get { return _ObjectName; }
    }
    
    /// <summary>
    /// The timestamp stays as raw text from the listing.
    /// </summary>
    internal string _LastModified = null;
    
    /// <summary>
    /// The date and time the object was last modified.
    /// Please refer to the description of <b>Object</b> for more information.
    /// </summary>
    public string LastModified {
      get { return _LastModified; }
    }
    
    /// <summary>
    /// Size defaults to 0, so an entry whose size was never set cannot be told apart from an empty
    /// object.
    /// </summary>
    internal long _Size = 0L;
    
    /// <summary>
    /// The size of the object in bytes.
    /// Please refer to the description of <b>Object</b> for more information.
    /// </summary>
    public long Size {
      get { return _Size; }
    }
    
    internal string _ETag = null;
    
    /// <summary>
    /// Contains the entity tag for the object.
    /// Please refer to the description of <b>Object</b> for more information.
    /// </summary>
    public string ETag {
      get { return _ETag; }
    }
    
    internal string _OwnerId = null;
    
    /// <summary>
    /// The user ID of the object's owner.
    /// Please refer to the description of <b>Object</b> for more information.
    /// </summary>
    public string OwnerId {
      get { return _OwnerId; }
    }
    
    internal string _OwnerName = null;
    
    /// <summary>
    /// The user name of the object's owner.
    /// Please refer to the description of <b>Object</b> for more information.
    /// </summary>
    public string OwnerName {
      get { return _OwnerName; }
    }
    
    /// <summary>
    /// UploadId and VersionId are null when the listing entry carries neither value.
    /// </summary>
    internal string _UploadId = null;
    
    /// <summary>
    /// The upload ID of the multi-part upload.
    /// Please refer to the description of <b>Object</b> for more information.
    /// </summary>
    public string UploadId {
      get { return _UploadId; }
    }
    
    internal string _VersionId = null;
    
    /// <summary>
    /// The version of the object being examined.
    /// Please refer to the description of <b>Object</b> for more information.
    /// </summary>
    public string VersionId {
      get { return _VersionId; }
    }
    
    /// <summary>
    /// Both flags default to false whenever the listing gives no value for them.
    /// </summary>
    internal bool _LatestVersion = false;
    
    /// <summary>
    /// Indicates the latest version of an object.
    /// Please refer to the description of <b>Object</b> for more information.
    /// </summary>
    public bool LatestVersion {
      get { return _LatestVersion; }
    }
    
    internal bool _Deleted = false;
    
    /// <summary>
    /// Indicates whether an object has been deleted.
    /// Please refer to the description of <b>Object</b> for more information.
    /// </summary>
    public bool Deleted {
      get { return _Deleted; }
    }
    
  }
}
