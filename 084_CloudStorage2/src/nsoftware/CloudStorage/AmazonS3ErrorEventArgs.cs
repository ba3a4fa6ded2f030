using System;

namespace nsoftware.CloudStorage {

    /// <summary>
    /// Fires when information is available about errors during data delivery.
    /// </summary>
    public class AmazonS3ErrorEventArgs : EventArgs {
        /// <summary>
        /// Error code.
        /// <para>Returns the error code.</para>
        /// </summary>
        public int ErrorCode { get { return _ErrorCode; } }
        /// <summary>
        /// Internal so only code in this assembly fills it before raising the event; handlers see
        /// it read-only through ErrorCode. Stays 0 unless assigned.
        /// </summary>
        internal int _ErrorCode = 0;
            
        /// <summary>
        /// Error message.
        /// <para>Returns the error message corresponding with ErrorCode.</para>
        /// </summary>
        public String Description { get { return _Description; } }
        /// <summary>
        /// Null until assigned, so a handler reading Description before the component sets it gets
        /// null, not an empty string.
        /// </summary>
        internal String _Description = null;
            

        /// <summary>Character encoding.</summary>
        internal String Charset = null;

        /// <summary>Creates a new AmazonS3ErrorEventArgs.</summary>
        public AmazonS3ErrorEventArgs() : base() { }
    
    }
}
