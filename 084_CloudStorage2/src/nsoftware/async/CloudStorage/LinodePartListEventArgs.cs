using System;

namespace nsoftware.@async.CloudStorage {
  using CloudStorage2;

  /// <summary>
  ///   Details about the individual parts in the multi-part upload.
  /// </summary>
  /// <remarks>
  ///   <para>
  ///     Fires in response to <b>ListParts</b>.
  ///   </para>
  ///   <para>
  ///     Once parts are successfully listed, this event will fire once for each
  ///     entry in the part list. Details of each part are available
  ///     in the event parameters.
  ///   </para>
  /// </remarks>
  public class LinodePartListEventArgs : EventArgs {
    internal string Charset = null;

    /// <summary>
    /// PartNumber defaults to 0 until it is set.
    /// </summary>
    internal int _PartNumber = 0;
    
    /// <summary>
    /// The number of the part. 
    /// Please refer to the description of <b>Part</b> for more information.
    /// </summary>
    public int PartNumber {
      get { return _PartNumber; }
    }
    
    internal string _ObjectName = null;
    
    /// <summary>
    /// The name of the part.
    /// Please refer to the description of <b>Part</b> for more information.
    /// </summary>
    public string ObjectName {
      get { return _ObjectName; }
    }
    
    internal string _LastModified = null;
    
    /// <summary>
    /// The date and time the part was last modified.
    /// Please refer to the description of <b>Part</b> for more information.
    /// </summary>
    public string LastModified {
      get { return _LastModified; }
    }
    
    /// <summary>
    /// Size defaults to 0 when no value is set.
    /// </summary>
    internal long _Size = 0L;
    
    /// <summary>
    /// The size of the part.
    /// Please refer to the description of <b>Part</b> for more information.
    /// </summary>
    public long Size {
      get { return _Size; }
    }
    
    internal string _ETag = null;
    
    /// <summary>
    /// The entity tag for the part.
    /// Please refer to the description of <b>Part</b> for more information.
    /// </summary>
    public string ETag {
      get { return _ETag; }
    }
    
    /// <summary>
    /// Owner fields stay null unless the part entry provides them.
    /// </summary>
    internal string _OwnerId = null;
    
    /// <summary>
    /// The user ID of the part owner.
    /// Please refer to the description of <b>Part</b> for more information.
    /// </summary>
    public string OwnerId {
      get { return _OwnerId; }
    }
    
    internal string _OwnerName = null;
    
    /// <summary>
    /// The user name of the part owner.
    /// Please refer to the description of <b>Part</b> for more information.
    /// </summary>
    public string OwnerName {
      get { return _OwnerName; }
    }
    
  }
}
