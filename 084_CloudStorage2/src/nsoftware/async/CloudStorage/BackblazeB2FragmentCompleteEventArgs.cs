using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
using System.Runtime;

/// <summary>The event data object for the BackblazeB2.FragmentComplete event.</summary>
///   <remarks>
/// Fired when a fragment of a multipart upload has been completed.
/// </remarks>
public class BackblazeB2FragmentCompleteEventArgs : EventArgs {
    #pragma warning disable 1591
    internal String Charset = null;
    /// <summary>
    /// Both counts default to 0 until filled internally.
    /// </summary>
    public int FragmentNumber { get { return _FragmentNumber; } }
    internal int _FragmentNumber = 0;
    public int FragmentCount { get { return _FragmentCount; } }
    internal int _FragmentCount = 0;
    /// <summary>
    /// The only writable member; a handler sets it to true to ask that the upload be interrupted.
    /// </summary>
    public bool Interrupt { get { return _Interrupt; } set { _Interrupt = value; } }
    internal bool _Interrupt = false;
    
    #pragma warning restore 1591
}


}
