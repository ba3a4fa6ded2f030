/*
 * Reports transfer progress as direction, bytes transferred, total bytes and percent done; all are
 * read-only, filled through internal fields, and default to zero.
 */
using System;

namespace nsoftware.CloudStorage {
public class ShareFileProgressEventArgs : System.EventArgs {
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
public long TotalBytes {
get {
return _TotalBytes;
}
}
public int PercentDone {
get {
return _PercentDone;
}
}
internal string Charset = null; // default charset to use for conversion.

internal int _Direction = 0;
internal long _BytesTransferred = 0;
internal long _TotalBytes = 0;
internal int _PercentDone = 0;

public ShareFileProgressEventArgs() {}  
}
}
