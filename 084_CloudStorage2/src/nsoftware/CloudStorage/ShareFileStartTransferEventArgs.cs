using System;

namespace nsoftware.CloudStorage {
/// <summary>
/// Raised when a transfer begins; Direction is set internally.
/// </summary>
public class ShareFileStartTransferEventArgs : System.EventArgs {
public int Direction {
get {
return _Direction;
}
}
internal string Charset = null; // default charset to use for conversion.

internal int _Direction = 0;

public ShareFileStartTransferEventArgs() {}  
}
}
