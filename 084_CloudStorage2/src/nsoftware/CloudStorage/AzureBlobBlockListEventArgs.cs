using CloudStorage2;
using System;

namespace nsoftware.CloudStorage {
    /// <summary>Arguments associated with the BlockList event.</summary>
    /// <remarks>The BlockList event fires for each block returned or sent in the block list.</remarks>
    public class AzureBlobBlockListEventArgs : EventArgs {
        /// <summary>
        /// Only a getter is public, so handlers can read the block identifier but never change it.
        /// </summary>
        public String Id  { get { return _Id; } }

        public int BlockType  { get { return _BlockType; } }

        public int Size  { get { return _Size; } }

        /// <summary>
        /// Held for decoding; no member shown here uses it.
        /// </summary>
        internal string Charset = null;
        internal string _Id = null;
        internal int _BlockType = 0;
        internal int _Size = 0;
    }
}
