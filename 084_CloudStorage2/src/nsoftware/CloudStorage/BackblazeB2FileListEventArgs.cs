/*
 * Event data describing one listed file. Each value sits in an internal field, so code in the same
 * assembly sets it while subscribers only read it.
 */
using System;

namespace nsoftware.CloudStorage {
public class BackblazeB2FileListEventArgs : EventArgs  {
  internal string Charset = null;


  internal string _Id = null;
  public string Id {
    get { return _Id; }
  }

  internal string _Name = null;
  public string Name {
    get { return _Name; }
  }

  internal string _BucketId = null;
  public string BucketId {
    get { return _BucketId; }
  }

  internal long _Size = 0;
  public long Size {
    get { return _Size; }
  }

  internal string _ContentType = null;
  public string ContentType {
    get { return _ContentType; }
  }

  /// <summary>
  /// Any timestamp never assigned stays 0, and any string never assigned stays null.
  /// </summary>
  internal long _CreatedTime = 0;
  public long CreatedTime {
    get { return _CreatedTime; }
  }

  internal long _ModifiedTime = 0;
  public long ModifiedTime {
    get { return _ModifiedTime; }
  }

  internal string _Kind = null;
  public string Kind {
    get { return _Kind; }
  }

  /// <summary>
  /// Stored as assigned; nothing here checks or formats it.
  /// </summary>
  internal string _SHA1Hash = null;
  public string SHA1Hash {
    get { return _SHA1Hash; }
  }

}

}
