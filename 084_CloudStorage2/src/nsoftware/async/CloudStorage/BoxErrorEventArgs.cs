/*
 * Carries one error's code and description to event handlers as read-only properties over internal
 * fields that code in the same assembly fills in.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using nsoftware;
using nsoftware.async;

namespace nsoftware.async.CloudStorage {
  /// <summary> 
  /// Fires when errors occur during events processing.
  /// 
  /// </summary>
  public class BoxErrorEventArgs : EventArgs{
    public int ErrorCode { get { return _ErrorCode; } }
    public string Description { get { return _Description; } }

    internal string Charset = null;
    /// <summary>
    /// Stays 0 unless assigned, so ErrorCode reads 0 for an unfilled instance.
    /// </summary>
    internal int _ErrorCode = 0;
    internal string _Description;
    public BoxErrorEventArgs() {}
  }

}
