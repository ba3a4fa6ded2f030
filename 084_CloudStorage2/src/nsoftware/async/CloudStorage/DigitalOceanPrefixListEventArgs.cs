using System;

namespace nsoftware.@async.CloudStorage {
  /// <summary>The event data for the PrefixList event.</summary>
  public class DigitalOceanPrefixListEventArgs : System.EventArgs {
    internal string Charset = null;

    /// <summary>
    /// One event is raised per matching prefix, each paired with its bucket.
    /// </summary>
    internal string _BucketName = null;
    internal string _Prefix = null;

    // - **PrefixList** -
    //The following fields contain information about a set of matching prefixes.
    public string BucketName {
      get{ return _BucketName; }
    }

    //The prefix found.
    public string Prefix {
      get{ return _Prefix; }
    }
    //The event data constructor.
    public DigitalOceanPrefixListEventArgs() { }
  }
}
