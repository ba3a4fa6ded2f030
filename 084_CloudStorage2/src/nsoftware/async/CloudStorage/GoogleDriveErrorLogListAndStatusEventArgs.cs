/*
 * Defines the argument objects for error, log, resource-list, shared-drive-list and SSL-status
 * events. Each class exposes read-only public properties that return internal fields. Because
 * those fields are internal, only code in the same assembly (or a friend assembly) can fill them
 * before raising the event, and handlers can only read the values.
 */
using System;

namespace nsoftware.@async.CloudStorage {
  public class GoogleDriveErrorEventArgs : EventArgs {
    /// <summary>
    /// ErrorCode reads 0 and Description reads null unless the raiser assigns the backing fields
    /// before the event fires.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }
    public string Description { get { return _Description; } }

    /// <summary>
    /// Charset has no public accessor, so handlers cannot see it; the same holds for every class
    /// here.
    /// </summary>
    internal string Charset = null;
    internal int _ErrorCode = 0;
    internal string _Description = null;
    public GoogleDriveErrorEventArgs() : base() { }
  }
  public class GoogleDriveLogEventArgs : EventArgs {
    /// <summary>
    /// Any field the raiser leaves unset keeps its default, so LogLevel reads 0 and Message and
    /// LogType read null.
    /// </summary>
    public int LogLevel { get { return _LogLevel; } }
    public string Message { get { return _Message; } }
    public string LogType { get { return _LogType; } }

    internal string Charset = null;
    internal int _LogLevel = 0;
    internal string _Message = null;
    internal string _LogType = null;
    public GoogleDriveLogEventArgs() : base() { }
  }
  public class GoogleDriveResourceListEventArgs : EventArgs {
    public string Id { get { return _Id; } }
    public string Name { get { return _Name; } }
    public string Extension { get { return _Extension; } }
    public string Description { get { return _Description; } }
    public int ResourceType { get { return _ResourceType; } }
    public string SharedDriveId { get { return _SharedDriveId; } }
    public string CreatedTime { get { return _CreatedTime; } }
    public string ModifiedTime { get { return _ModifiedTime; } }
    /// <summary>
    /// Size is a long, so sizes beyond int range (2,147,483,647) still fit; it reads 0 when unset,
    /// as Trashed reads false.
    /// </summary>
    public long Size { get { return _Size; } }
    public bool Trashed { get { return _Trashed; } }

    internal string Charset = null;
    internal string _Id = null;
    internal string _Name = null;
    internal string _Extension = null;
    internal string _Description = null;
    internal int _ResourceType = 0;
    internal string _SharedDriveId = null;
    internal string _CreatedTime = null;
    internal string _ModifiedTime = null;
    internal long _Size = 0;
    internal bool _Trashed = false;
    public GoogleDriveResourceListEventArgs() : base() { }
  }
  public class GoogleDriveSharedDriveListEventArgs : EventArgs {
    public string Id { get { return _Id; } }
    public string Name { get { return _Name; } }
    public string CreatedTime { get { return _CreatedTime; } }
    /// <summary>
    /// Hidden stays false, and Capabilities and Restrictions stay 0, until the raiser sets them.
    /// </summary>
    public bool Hidden { get { return _Hidden; } }
    public int Capabilities { get { return _Capabilities; } }
    public int Restrictions { get { return _Restrictions; } }

    internal string Charset = null;
    internal string _Id = null;
    internal string _Name = null;
    internal string _CreatedTime = null;
    internal bool _Hidden = false;
    internal int _Capabilities = 0;
    internal int _Restrictions = 0;
    public GoogleDriveSharedDriveListEventArgs() : base() { }
  }
	public class GoogleDriveSSLStatusEventArgs : EventArgs {
		/// <summary>
		/// Message is the only public value here, and it reads null if the raiser sets nothing.
		/// </summary>
		public string Message { get { return _Message; } }

		internal string Charset = null;
		internal string _Message = null;
		public GoogleDriveSSLStatusEventArgs() : base() { }
	}
}
