/*
 * Four event argument types carry data for Amazon S3 errors, log entries, metadata name-value
 * pairs and SSL status messages. Each exposes only read-only public properties over internal
 * fields, so code in the same assembly fills the fields before raising the event, and handlers
 * cannot change them.
 */
#pragma warning disable 1591

namespace nsoftware.@async.CloudStorage {
  using System;
  using nsoftware.CloudStorage;

public class AmazonS3ErrorEventArgs : EventArgs {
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
    /// These stay 0 and null unless the raising code assigns them, so a handler may see a null
    /// Description.
    /// </summary>
    internal int _ErrorCode = 0;
    internal string _Description = null;
  }

public class AmazonS3LogEventArgs : EventArgs {
    public int LogLevel {
      get {
        return _LogLevel;
      }
    }

    public string Message {
      get {
        return _Message;
      }
    }

    public string LogType {
      get {
        return _LogType;
      }
    }

    internal string Charset = null;
    /// <summary>
    /// The level stays 0, and Message and LogType stay null, until the raising code assigns them.
    /// </summary>
    internal int _LogLevel = 0;
    internal string _Message = null;
    internal string _LogType = null;
  }

public class AmazonS3MetadataListEventArgs : EventArgs {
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
    internal string _Name = null;
    internal string _Value = null;
  }

public class AmazonS3SSLStatusEventArgs : EventArgs {
    public string Message {
      get {
        return _Message;
      }
    }

    internal string Charset = null;
    internal string _Message = null;
  }
}
