using CloudStorage2;
using System;

namespace nsoftware.CloudStorage {
    /// <summary>Arguments associated with the FragmentComplete event.</summary>
    /// <remarks>The FragmentComplete event is fired after each fragment is successfully uploaded.
    /// This event is useful for implementing a resume upload feature.
    /// </remarks>
    public class AzureBlobFragmentCompleteEventArgs : EventArgs {
        /// <summary>The number of the last fragment uploaded.</summary>
        public int FragmentNumber  { get { return _FragmentNumber; } }

        /// <summary>The total number of fragments for this blob.</summary>
        public int FragmentCount  { get { return _FragmentCount; } }

        /// <summary>An output parameter that indicates whether to interrupt the transfer after the current fragment.</summary>
        /// <remarks>
        /// This parameter may be set by the client to interrupt the transfer after the current fragment.
        /// </remarks>
        public bool Interrupt { get { return _Interrupt; } set { _Interrupt = value; } }

        /// <summary>
        /// Interrupt is the only field a handler can write; the others stay at their defaults until
        /// the component fills them.
        /// </summary>
        internal string Charset = null;
        internal int _FragmentNumber = 0;
        internal int _FragmentCount = 0;
        /// <summary>
        /// Starts false, so the transfer carries on unless a handler sets Interrupt to true.
        /// </summary>
        internal bool _Interrupt = false;
    }
}
