using CloudStorage2;
using System;

namespace nsoftware.CloudStorage {
    /// <summary>Arguments associated with the PrefixList event.</summary>
    /// <remarks>The PrefixList event fires for each prefix blob added to the container demarcated by the "/" delimiter.</remarks>
    public class AzureBlobPrefixListEventArgs : EventArgs {
        /// <summary>Returns the prefix value.</summary>
        public String Prefix  { get { return _Prefix; } }

        /// <summary>
        /// Only Prefix is public; handlers cannot alter it.
        /// </summary>
        internal string Charset = null;
        internal string _Prefix = null;
    }
}
