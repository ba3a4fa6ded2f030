using System;

namespace Daldevel.Vnc
{
    /// <summary>
    /// A VncMouseButton value
    /// </summary>
    [Flags]
    public enum VncMouseButton
    {
        /// <summary>
        /// The left mouse button
        /// </summary>
        Left = 0x001,
        /// <summary>
        /// The middle mouse button
        /// </summary>
        Middle = 0x002,
        /// <summary>
        /// The right mouse button
        /// </summary>
        Right = 0x004
    }
}
