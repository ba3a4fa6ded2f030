using System;

namespace nsoftware.CloudStorage {

    /// <summary>
    /// Fires when secure connection progress messages become available.
    /// </summary>
    public class AmazonS3SSLStatusEventArgs : EventArgs {
        /// <summary>
        /// The status message reported.
        /// <para>This parameter contains the status message being reported by the control when secure connection messages are sent/received.</para>
        /// </summary>
        public String Message { get { return _Message; } }
        /// <summary>
        /// Only readable through Message; stays null if the event is raised without assigning it,
        /// so handlers should check before use.
        /// </summary>
        internal String _Message = null;
            

        /// <summary>Character encoding.</summary>
        internal String Charset = null;

        /// <summary>Creates a new AmazonS3SSLStatusEventArgs.</summary>
        public AmazonS3SSLStatusEventArgs() : base() { }
    
    }
}
