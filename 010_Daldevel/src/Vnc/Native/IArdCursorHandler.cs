using System;

namespace Daldevel.Vnc.Native
{
    /// <summary>
    /// Cursor shape receiver interface
    /// Use this interface to receive and handle new cursor shape send
    /// by vnc server.
    /// </summary>
    public interface IArdCursorHandler
    {
        /// <summary>
        /// Handling new cursor send by server
        /// </summary>
        /// <param name="buffer">cursor shape byte array</param>
        /// <param name="mask">cursor mask byte array</param>
        /// <param name="size">size of the buffer</param>
        /// <param name="x">horizontal coordinate of the cursor hot spot</param>
        /// <param name="y">vertical coordinate of the cursor hot spot</param>
        /// <param name="width">width of the cursor</param>
        /// <param name="height">height of the cursor</param>
        /// <param name="cursorID">identifier of the recieved cursor</param>
        void HandleNewCursor(IntPtr buffer, IntPtr mask, uint size, int x, int y, int width, int height, uint cursorID);

        /// <summary>
        /// Handling a cursor change send by server
        /// </summary>
        /// <param name="cursorID">identifier of the new cursor</param>
        void HandleSetCursor(uint cursorID);

        /// <summary>
        /// Called when the cursor are cleared by the server
        /// </summary>
        void DisposeCursors();
    }
}
