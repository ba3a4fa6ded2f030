/*
 * Event data for one bucket: id, name, kind and revision, set through internal fields within the
 * assembly and read-only to subscribers.
 */
using System;

namespace nsoftware.CloudStorage {
public class BackblazeB2BucketListEventArgs : EventArgs  {
  internal string Charset = null;


  internal string _Id = null;
  public string Id {
    get { return _Id; }
  }

  internal string _Name = null;
  public string Name {
    get { return _Name; }
  }

  internal string _Kind = null;
  public string Kind {
    get { return _Kind; }
  }

  /// <summary>
  /// Stays 0 unless code in the assembly assigns it.
  /// </summary>
  internal long _Revision = 0;
  public long Revision {
    get { return _Revision; }
  }

}

}
