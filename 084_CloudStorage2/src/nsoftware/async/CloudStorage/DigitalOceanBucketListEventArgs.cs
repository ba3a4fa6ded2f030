using System;

namespace nsoftware.@async.CloudStorage {
  /// <summary>The event data for the BucketList event.</summary>
  public class DigitalOceanBucketListEventArgs : System.EventArgs {
    /// <summary>
    /// Charset is the encoding the string views of byte fields are decoded with; null leaves the
    /// choice to the decoder.
    /// </summary>
    internal string Charset = null;

    /// <summary>
    /// Fields stay null until set internally, so handlers must expect null for anything the server
    /// omitted.
    /// </summary>
    internal string _BucketName = null;
    internal string _CreationDate = null;
    internal string _OwnerId = null;
    internal string _OwnerName = null;

    // - **BucketList** -
    //The following fields provide information about your bucket. 
    public string BucketName {
      get{ return _BucketName; }
    }

    //The bucket's creation date. 
    public string CreationDate {
      get{ return _CreationDate; }
    }

    //The bucket owner's ID.
    public string OwnerId {
      get{ return _OwnerId; }
    }

    //The bucket owner's name.
    public string OwnerName {
      get{ return _OwnerName; }
    }
    //The event data constructor.
    public DigitalOceanBucketListEventArgs() { }
  }
}
