using System;

namespace nsoftware.CloudStorage {

    /// <summary>
    /// Fires once for each metadata header received from S3.
    /// </summary>
    public class AmazonS3MetadataListEventArgs : EventArgs {
        /// <summary>
        /// A metadata item's name.
        /// <para>Returns the name of the metadata item.</para>
        /// </summary>
        public String Name { get { return _Name; } }
        /// <summary>
        /// Set once per event instance; each metadata header raises a separate event, so handlers
        /// must collect names themselves to keep a full list.
        /// </summary>
        internal String _Name = null;
            
        /// <summary>
        /// A metadata item's value.
        /// <para>Returns the value of the metadata item.</para>
        /// </summary>
        public String Value { get { return _Value; } }
        /// <summary>
        /// Null until assigned; handlers should not assume every Name arrives paired with a
        /// non-null Value.
        /// </summary>
        internal String _Value = null;
            

        /// <summary>Character encoding.</summary>
        internal String Charset = null;

        /// <summary>Creates a new AmazonS3MetadataListEventArgs.</summary>
        public AmazonS3MetadataListEventArgs() : base() { }
    
    }
}
