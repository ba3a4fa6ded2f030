using System;

namespace nsoftware.@async.CloudStorage {
  using CloudStorage2;

  /// <summary>
  ///   The details of a bucket are returned here.
  /// </summary>
  /// <remarks>
  ///   <para>
  ///     Fires in response to <b>ListBuckets</b>.
  ///   </para>
  ///   <para>
  ///     Once buckets are successfully listed, this event will fire once for each
  ///     entry in the bucket list. The details of each bucket are available in the
  ///     event parameters.
  ///   </para>
  /// </remarks>
  public class LinodeBucketListEventArgs : EventArgs {
    /// <summary>
    /// Charset is set internally and is not read by any member of this class.
    /// </summary>
    internal string Charset = null;

    /// <summary>
    /// The backing fields start as null and have no public setters, so handlers see only the values
    /// filled in before the event fires.
    /// </summary>
    internal string _BucketName = null;
    
    /// <summary>
    /// The name of the bucket.
    /// Please refer to the description of <b>Bucket</b> for more information.
    /// </summary>
    public string BucketName {
      get { return _BucketName; }
    }
    
    /// <summary>
    /// The creation date is kept as the text received, with no parsing to a date type.
    /// </summary>
    internal string _CreationDate = null;
    
    /// <summary>
    /// The date and time the bucket was created.
    /// Please refer to the description of <b>Bucket</b> for more information.
    /// </summary>
    public string CreationDate {
      get { return _CreationDate; }
    }
    
    /// <summary>
    /// Owner fields stay null until they are filled in.
    /// </summary>
    internal string _OwnerId = null;
    
    /// <summary>
    /// The user ID of the bucket owner.
    /// Please refer to the description of <b>Bucket</b> for more information.
    /// </summary>
    public string OwnerId {
      get { return _OwnerId; }
    }
    
    internal string _OwnerName = null;
    
    /// <summary>
    /// The user name of the bucket owner.
    /// Please refer to the description of <b>Bucket</b> for more information.
    /// </summary>
    public string OwnerName {
      get { return _OwnerName; }
    }
    
  }
}
