/*
 * Reports fragment progress as a number and a count; Interrupt is the only writable property, so a
 * handler can set it and the value stays on the args object.
 */
using System;

namespace nsoftware.CloudStorage {
public class ShareFileFragmentCompleteEventArgs : System.EventArgs {
public int FragmentNumber {
get {
return _FragmentNumber;
}
}
public int FragmentCount {
get {
return _FragmentCount;
}
}
public bool Interrupt {
get {
return _Interrupt;
}
set {
		_Interrupt = value;
}
}
internal string Charset = null; // default charset to use for conversion.

internal int _FragmentNumber = 0;
internal int _FragmentCount = 0;
internal bool _Interrupt = false;

public ShareFileFragmentCompleteEventArgs() {}  
}
}
