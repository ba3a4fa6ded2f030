using CloudStorage2;
using System;

namespace nsoftware.CloudStorage {
    /// <summary>Arguments associated with the Header event.</summary>
    /// <remarks>The Header event displays the error headers when a request for a blob fails.</remarks>
    public class AzureBlobHeaderEventArgs : EventArgs {
        /// <summary>The HTTP header field of a HTTP header.</summary>
        /// <remarks>
        /// The value of this parameter will contain a valid HTTP header field.
        /// </remarks>
        public String Field  { get { return _Field; } }

        /// <summary>HTTP header value for a HTTP header.</summary>
        /// <remarks>
        /// This parameter will accompany the header value of a HTTP header.
        /// </remarks>
        public String Value  { get { return _Value; } }

        /// <summary>
        /// No member shown here reads Charset; Field and Value are exposed as they were stored.
        /// </summary>
        internal string Charset = null;
        /// <summary>
        /// Stays null until the component assigns it, so a handler may see null for either string.
        /// </summary>
        internal string _Field = null;
        internal string _Value = null;
    }
}
