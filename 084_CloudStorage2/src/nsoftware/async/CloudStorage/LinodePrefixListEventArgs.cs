using System;

namespace nsoftware.@async.CloudStorage {
  using CloudStorage2;

  /// <summary>
  ///   The details of a common prefix are returned here.
  /// </summary>
  /// <remarks>
  ///   <para>
  ///     Fires in response to <b>ListObjects</b>.
  ///   </para>
  ///   <para>
  ///     Once prefixes are successfully listed, this event will fire once for each
  ///     entry in the prefix list. The properties of the current prefix entry are available
  ///     in the event parameters.
  ///   </para>
  /// </remarks>
  public class LinodePrefixListEventArgs : EventArgs {
    /// <summary>
    /// Charset is not read by any member of this class.
    /// </summary>
    internal string Charset = null;

    internal string _BucketName = null;
    
    /// <summary>
    /// The name of the bucket.
    /// </summary>
    /// <remarks>The name of the bucket that the prefix was found in.</remarks>
    public string BucketName {
      get { return _BucketName; }
    }
    
    /// <summary>
    /// The prefix is passed on exactly as it was returned, with no trimming or decoding.
    /// </summary>
    internal string _Prefix = null;
    
    /// <summary>
    /// The value of the prefix.
    /// </summary>
    /// <remarks>The value of the prefix that was returned.</remarks>
    public string Prefix {
      get { return _Prefix; }
    }
    
  }
}
