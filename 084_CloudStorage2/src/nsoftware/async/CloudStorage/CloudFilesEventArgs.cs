/*
 * Four event-argument types carry data for directory-listing, error, log and SSL-status events,
 * each exposing read-only properties backed by internal fields that code in the same assembly
 * fills in before raising the event.
 */
using System;

namespace nsoftware.@async.CloudStorage {
  public class CloudFilesDirListEventArgs : EventArgs {
    public string FileName
    {
      get { return _FileName; }
    }

    public bool IsDir
    {
      get { return _IsDir; }
    }

    public long FileSize
    {
      get { return _FileSize; }
    }

    /// <summary>
    /// The time is handed over as a string with no parsing here, so handlers convert it themselves.
    /// </summary>
    public string FileTime
    {
      get { return _FileTime; }
    }

    internal string Charset = null;

    /// <summary>
    /// These defaults stand until the assembly assigns values, so a handler can see null for an
    /// unset name or time.
    /// </summary>
    internal string _FileName = null;
    internal bool _IsDir = false;
    internal long _FileSize = 0;
    internal string _FileTime = null;
  }

  public class CloudFilesErrorEventArgs : EventArgs {
    public int ErrorCode
    {
      get { return _ErrorCode; }
    }

    public string Description
    {
      get { return _Description; }
    }

    internal string Charset = null;

    /// <summary>
    /// Zero is also the default, so a code of 0 alone does not show a value was assigned.
    /// </summary>
    internal int _ErrorCode = 0;
    internal string _Description = null;
  }

  public class CloudFilesLogEventArgs : EventArgs {
    public int LogLevel
    {
      get { return _LogLevel; }
    }

    public string Message
    {
      get { return _Message; }
    }

    public string LogType
    {
      get { return _LogType; }
    }

    internal string Charset = null;

    internal int _LogLevel = 0;
    internal string _Message = null;
    internal string _LogType = null;
  }

  public class CloudFilesSSLStatusEventArgs : EventArgs {
    public string Message
    {
      get { return _Message; }
    }

    internal string Charset = null;

    internal string _Message = null;
  }
}
