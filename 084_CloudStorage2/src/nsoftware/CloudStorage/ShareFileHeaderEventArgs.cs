/*
 * Holds one header's field name and value as read-only strings, both null until filled internally.
 */
using System;

namespace nsoftware.CloudStorage {
public class ShareFileHeaderEventArgs : System.EventArgs {
public string Field {
get {
return _Field;
}
}
public string Value {
get {
return _Value;
}
}
internal string Charset = null; // default charset to use for conversion.

internal string _Field = null;
internal string _Value = null;

public ShareFileHeaderEventArgs() {}  
}
}
