using System;
using nsoftware.CloudStorage;

namespace nsoftware.async.CloudStorage {

    /// <summary>
    /// Raised once per listed file or folder. Properties are read-only outside this assembly, so
    /// the internal fields must be set before raising.
    /// </summary>
    public class AzureFileResourceListEventArgs : EventArgs {

        ////////////////////////////////// Properties //////////////////////////////////

        // <summary>
        // Name of the resource.
        // </summary>
        public string Name {
            get { return _Name; }
        }
        internal string _Name = null;
        // <summary>
        // Full path of the resource.
        // </summary>
        public string Path {
            get { return _Path; }
        }
        /// <summary>
        /// Null until assigned; code that joins paths for display should not assume a value.
        /// </summary>
        internal string _Path = null;
        // <summary>
        // Share name of the resource.
        // </summary>
        public string Share {
            get { return _Share; }
        }
        internal string _Share = null;
        // <summary>
        // Type of the resource.
        // </summary>
        public int ResourceType {
            get { return _ResourceType; }
        }
        /// <summary>
        /// Defaults to 0, so an unassigned instance cannot be told apart from a resource whose type
        /// really is 0.
        /// </summary>
        internal int _ResourceType = 0;
        // <summary>
        // Time when the resource was last modified.
        // </summary>
        public string ModifiedTime {
            get { return _ModifiedTime; }
        }
        /// <summary>
        /// Held as text exactly as received, not parsed; sorting by it is string ordering.
        /// </summary>
        internal string _ModifiedTime = null;
        // <summary>
        // Size of the resource (in bytes).
        // </summary>
        public long Size {
            get { return _Size; }
        }
        /// <summary>
        /// A long, so sizes above int.MaxValue (about 2 GB) do not overflow.
        /// </summary>
        internal long _Size = 0;
        // <summary>
        // Used for concurrency scenarios. Use this value when modifying/deleting resources to make sure nobody else has modified them in the meantime.
        // </summary>
        public string ETag {
            get { return _ETag; }
        }
        internal string _ETag = null;

        internal string Charset = null;

    }
}
