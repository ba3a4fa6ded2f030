using System;

namespace nsoftware.@async.CloudStorage {
  using CloudStorage2;

  /// <summary>
  /// This event is fired once a part (or all data if multi-part uploads are not used) has finished uploading.
  /// </summary>
  public class LinodeFragmentCompleteEventArgs : EventArgs {
   internal string Charset = null;

    /// <summary>
    /// The fragment fields start at 0 until they are set. This class does not say whether part
    /// numbering starts at 0 or 1.
    /// </summary>
    internal int _FragmentNumber = 0;
    
    /// <summary>
    /// The index of the part that has just been uploaded.
    /// </summary>
    public int FragmentNumber {
      get { return _FragmentNumber; }
    }
    
    internal int _FragmentCount = 0;
    
    /// <summary>
    /// The number of parts that constitute the overall upload.
    /// </summary>
    public int FragmentCount {
      get { return _FragmentCount; }
    }
    
    /// <summary>
    /// Interrupt is the only writable member, so a handler can use it to return a choice to the
    /// component.
    /// </summary>
    internal bool _Interrupt = false;
    
    /// <summary>
    /// Used to determine whether to resume or interrupt the upload.
    /// </summary>
    /// <remarks>Defaults to false.</remarks>
    public bool Interrupt {
      get { return _Interrupt; }
      set { _Interrupt = value; }
    }
    
  }
}
