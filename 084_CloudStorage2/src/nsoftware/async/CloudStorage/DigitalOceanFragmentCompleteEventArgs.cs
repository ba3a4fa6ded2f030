using System;

namespace nsoftware.@async.CloudStorage {
	/// <summary>The event data for the FragmentComplete event.</summary>
  public class DigitalOceanFragmentCompleteEventArgs : System.EventArgs {
    internal string Charset = null;

    /// <summary>
    /// Both counters default to 0 until set internally, so 0 can mean "not set".
    /// </summary>
    internal int _FragmentNumber = 0;
    internal int _FragmentCount = 0;
    /// <summary>
    /// The only writable field, so this is how a handler's decision gets back to the transfer.
    /// </summary>
    internal bool _Interrupt = false;

    // - **Fragment Complete** -
    //The following fields provide information about the file fragment recently uploaded and the file upload overall.
    public int FragmentNumber {
      get{ return _FragmentNumber; }
    }

    //The total number of fragments/parts the file is split into.
    public int FragmentCount {
      get{ return _FragmentCount; }
    }

    //Set Interrupt to true, to interrupt the file transfer. Set it to false to continue the transfer.
    public bool Interrupt {
      get{ return _Interrupt; }
      set{ _Interrupt = value; }
    }
    //The event data constructor.
    public DigitalOceanFragmentCompleteEventArgs() { }
  }
}
