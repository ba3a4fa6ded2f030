using System;

namespace nsoftware.@async.CloudStorage {
	/// <summary>The event data for the Transfer event.</summary>
  public class DigitalOceanTransferEventArgs : System.EventArgs {
    internal string Charset = null;

    internal int _Direction = 0;
    internal long _BytesTransferred = 0;
    internal int _PercentDone = 0;
    /// <summary>
    /// The bytes of this chunk only, not the whole file; null when none were given.
    /// </summary>
    internal byte[] _TextB = null;

    // - **Transfer** -
    //The fields will be populated with information about the file being transferred.
    public int Direction {
      get{ return _Direction; }
    }

    //The number of bytes transferred so far.
    public long BytesTransferred {
      get{ return _BytesTransferred; }
    }

    //The percentage of the file transferred so far.
    public int PercentDone {
      get{ return _PercentDone; }
    }

    //This is the text portion of the stream being transferred.
    public byte[] TextB {
      get{ return _TextB; }
    }
    /// <summary>
    /// Decodes TextB with Charset on each read; a chunk cut in the middle of a multi-byte character
    /// may decode badly.
    /// </summary>
    public string Text { 
      get{ return CloudStorage2.TextEncoding.DecodeText(TextB, Charset); } 
    }
    //The event data constructor.
    public DigitalOceanTransferEventArgs() { }
  }
}
