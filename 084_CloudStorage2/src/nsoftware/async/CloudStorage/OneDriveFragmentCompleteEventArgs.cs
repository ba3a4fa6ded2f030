/*
 * Reports a finished fragment's number and the total fragment count, both read-only.
 */
namespace nsoftware.async.CloudStorage {
  public class OneDriveFragmentCompleteEventArgs : System.EventArgs {
    public int FragmentNumber {
      get { return _FragmentNumber; }
    }

    public int FragmentCount {
      get { return _FragmentCount; }
    }

    /// <summary>
    /// Interrupt is the only property a handler can set; it starts false.
    /// </summary>
    public bool Interrupt {
      get { return _Interrupt; }
      set { _Interrupt = value; }
    }

    internal string Charset = null;
    internal int _FragmentNumber = 0;
    internal int _FragmentCount = 0;
    internal bool _Interrupt = false;

    public OneDriveFragmentCompleteEventArgs() {
    }
  }
}
