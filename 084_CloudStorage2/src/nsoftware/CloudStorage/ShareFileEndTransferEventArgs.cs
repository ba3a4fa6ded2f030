using System;

namespace nsoftware.CloudStorage {
/// <summary>
/// Raised when a transfer finishes; Direction is set internally.
/// </summary>
public class ShareFileEndTransferEventArgs : System.EventArgs {
public int Direction {
get {
return _Direction;
}
}
internal string Charset = null; // default charset to use for conversion.

internal int _Direction = 0;

public ShareFileEndTransferEventArgs() {}  
}
}
