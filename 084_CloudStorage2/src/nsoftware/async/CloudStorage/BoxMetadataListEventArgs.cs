/*
 * Holds one metadata entry for an event handler: its name, value, integer value type, container
 * scope and schema, and the id of its resource. Each public property only returns its internal
 * field, so the values are whatever assembly code assigns before raising the event.
 */
using System;
using System.Collections.Concurrent;
using nsoftware;
using nsoftware.async;

namespace nsoftware.async.CloudStorage {
  /// <summary> 
  /// Details of one metadata definition.
  /// 
  /// </summary>
  public class BoxMetadataListEventArgs : EventArgs{
    public string Name { get { return _Name; } }
    public string Value { get { return _Value; } }
    public int ValueType { get { return _ValueType; } }
    public string ContainerScope { get { return _ContainerScope; } }
    public string ContainerSchema { get { return _ContainerSchema; } }
    public string ResourceId { get { return _ResourceId; } }

    internal string Charset = null;
    internal string _Name = null;
    internal string _Value = null;
    /// <summary>
    /// This integer code reads 0 when never assigned, while the string fields stay null.
    /// </summary>
    internal int _ValueType = 0;
    internal string _ContainerScope = null;
    internal string _ContainerSchema = null;
    internal string _ResourceId = null;
    public BoxMetadataListEventArgs() {}
  }

}
