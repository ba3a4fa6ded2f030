using System;
using nsoftware.CloudStorage;

namespace nsoftware.async.CloudStorage {

    /// <summary>
    /// Raised once per listed share; read-only to handlers, filled through internal fields.
    /// </summary>
    public class AzureFileShareListEventArgs : EventArgs {

        ////////////////////////////////// Properties //////////////////////////////////

        // <summary>
        // Name of the resource.
        // </summary>
        public string Name {
            get { return _Name; }
        }
        internal string _Name = null;
        // <summary>
        // Time when the resource was last modified.
        // </summary>
        public string ModifiedTime {
            get { return _ModifiedTime; }
        }
        /// <summary>
        /// Kept as unparsed text; comparing two values compares strings, not times.
        /// </summary>
        internal string _ModifiedTime = null;
        // <summary>
        // Used for concurrency purposes.
        // </summary>
        public string ETag {
            get { return _ETag; }
        }
        internal string _ETag = null;
        // <summary>
        // Maximum storage size of the share.
        // </summary>
        public int Quota {
            get { return _Quota; }
        }
        /// <summary>
        /// An int, unlike the long Size on resources; defaults to 0 when unassigned.
        /// </summary>
        internal int _Quota = 0;

        internal string Charset = null;

    }
}
