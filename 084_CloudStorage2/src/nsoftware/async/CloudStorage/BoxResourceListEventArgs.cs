/*
 * Describes one resource to an event handler: id, name, description, an integer resource type,
 * creation and modification times held as strings, size, version id, ETag, hash, trashed flag and
 * shared link. The public properties are read-only views of internal fields, which only code in
 * the same assembly can assign.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using nsoftware;
using nsoftware.async;

namespace nsoftware.async.CloudStorage {
  /// <summary> 
  /// Details of one resource.
  /// 
  /// </summary>
  public class BoxResourceListEventArgs : EventArgs{
    public string Id { get { return _Id; } }
    public string Name { get { return _Name; } }
    public string Description { get { return _Description; } }
    public int ResourceType { get { return _ResourceType; } }
    public string CreatedTime { get { return _CreatedTime; } }
    public string ModifiedTime { get { return _ModifiedTime; } }
    public long Size { get { return _Size; } }
    public string VersionId { get { return _VersionId; } }
    public string ETag { get { return _ETag; } }
    public string Hash { get { return _Hash; } }
    public bool Trashed { get { return _Trashed; } }
    public string SharedLink { get { return _SharedLink; } }

    internal string Charset = null;
    internal string _Id = null;
    internal string _Name = null;
    internal string _Description = null;
    internal int _ResourceType = 0;
    internal string _CreatedTime = null;
    internal string _ModifiedTime = null;
    /// <summary>
    /// Held as a long, so sizes above int's 2,147,483,647 limit fit; it reads 0 when unassigned.
    /// </summary>
    internal long _Size = 0;
    internal string _VersionId = null;
    internal string _ETag = null;
    internal string _Hash = null;
    /// <summary>
    /// Defaults to false, so Trashed reads false unless assembly code sets it.
    /// </summary>
    internal bool _Trashed = false;
    internal string _SharedLink = null;
    public BoxResourceListEventArgs() {}
  }

}
