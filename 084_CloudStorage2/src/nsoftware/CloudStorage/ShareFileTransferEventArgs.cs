/*
 * Reports transferred data with its direction, running byte count and percent done; raw bytes sit
 * in TextB, and Text recomputes a string from them and Charset on every read.
 */
using System;

namespace nsoftware.CloudStorage {
public class ShareFileTransferEventArgs : System.EventArgs {
public int Direction {
get {
return _Direction;
}
}
public long BytesTransferred {
get {
return _BytesTransferred;
}
}
public int PercentDone {
get {
return _PercentDone;
}
}
public byte[] TextB {
  get {
    return _TextB;
  }
}
public string Text {
  get {
    return CloudStorage2.TextDecoder.y(TextB, Charset);
  }
}
internal string Charset = null; // default charset to use for conversion.

internal int _Direction = 0;
internal long _BytesTransferred = 0;
internal int _PercentDone = 0;
internal byte[] _TextB = null;

public ShareFileTransferEventArgs() {}  
}
}
