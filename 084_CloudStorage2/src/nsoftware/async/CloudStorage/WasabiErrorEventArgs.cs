/*
 * Carries an error's numeric code and description to event handlers through read-only properties
 * over internal fields.
 */
using System;
using nsoftware;

namespace nsoftware.async.CloudStorage{

public class WasabiErrorEventArgs : System.EventArgs {
    public int ErrorCode {
        get {
            return _ErrorCode;
        }
    }
    
    public string Description {
        get {
            return _Description;
        }
    }
    
    internal string Charset = null;
    /// <summary>
    /// Stays 0 until code in the same assembly assigns it.
    /// </summary>
    internal int _ErrorCode = 0;
    internal string _Description = null;
    
    public WasabiErrorEventArgs(){}
    
}

}
