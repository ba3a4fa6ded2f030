/*
 * Carries one SSL status message to event handlers through a read-only property.
 */
using System;
using nsoftware;

namespace nsoftware.async.CloudStorage{

public class WasabiSSLStatusEventArgs : System.EventArgs {
    public string Message {
        get {
            return _Message;
        }
    }
    
    internal string Charset = null;
    /// <summary>
    /// Null until set within the assembly.
    /// </summary>
    internal string _Message = null;
    
    public WasabiSSLStatusEventArgs(){}
    
}

}
