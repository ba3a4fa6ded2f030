/*
 * Event data for one metadata name/value pair, tagged with the bucket and file ids it belongs to.
 * Fields are internal and properties are read-only.
 */
using System;

namespace nsoftware.CloudStorage {
public class BackblazeB2MetadataListEventArgs : EventArgs  {
  internal string Charset = null;


  internal string _BucketId = null;
  public string BucketId {
    get { return _BucketId; }
  }

  internal string _FileId = null;
  public string FileId {
    get { return _FileId; }
  }

  internal string _Name = null;
  public string Name {
    get { return _Name; }
  }

  internal string _Value = null;
  public string Value {
    get { return _Value; }
  }

}

}
