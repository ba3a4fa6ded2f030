/*
 * Carries one metadata name/value pair to an event handler as read-only properties backed by
 * internal fields.
 */
using System;
using nsoftware;

namespace nsoftware.async.CloudStorage{

public class WasabiMetadataListEventArgs : System.EventArgs {
    public string Name {
        get {
            return _Name;
        }
    }
    
    public string Value {
        get {
            return _Value;
        }
    }
    
    internal string Charset = null;
    /// <summary>
    /// Null until assigned within the assembly.
    /// </summary>
    internal string _Name = null;
    internal string _Value = null;
    
    public WasabiMetadataListEventArgs(){}
    
}

}
