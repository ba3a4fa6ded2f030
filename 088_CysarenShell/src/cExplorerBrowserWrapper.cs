using System;
using System.Windows.Controls;
using System.Windows.Forms.Design;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using WF = System.Windows.Forms;
using WIN =  Cysaren.Shell.Native.API;
using Microsoft.Win32;
using com = System.Runtime.InteropServices.ComTypes;
using Cysaren.Shell;
using System.ComponentModel;
using System.Windows.Input;

namespace Cysaren.Shell
{
    #region Event Arguments

    /// <summary>
    /// Event data passed when a context-menu item is chosen; the handler reads Command and sets
    /// ExecuteCommand to decide whether the browser runs it.
    /// </summary>
    [DescriptionAttribute("The ContextMenuItemSelectedEventArgs contains data for the ContextMenuItemSelected event.")]
    public class ContextMenuItemSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// the command string that is associated with the selected menu item
        /// </summary>
        private string mzzCommand;

        /// <summary>
        /// Indicate whether ExplorerBrowser should execute the associated selected Command (mDefaultExecution = true) or not
        /// </summary>
        private bool mDefaultExecution;

        /// <summary>
        /// Initializes a new instance of ContextMenuItemSelectedEventArgs.
        /// </summary>
        /// <param name="aCommand">Command string of the selected item.</param>
        public ContextMenuItemSelectedEventArgs(string aCommand)
        {
            // ExecuteCommand is not set here, so it starts as false until a handler sets it.
            mzzCommand = aCommand;
        }

        /// <summary>
        /// Gets the command string that is associated with the selected menu item.
        /// </summary>
        public string Command
        {
            get
            {
                return mzzCommand;
            }
        }

        /// <summary>
        /// gets or sets indicating whether to execute the command or not.
        /// </summary>
        public bool ExecuteCommand
        {
            get
            {
                return mDefaultExecution;
            }
            set
            {
                mDefaultExecution = value;
            }
        }
    }

    #endregion

    /// <summary>
    /// change the PC cursor while this object is alive and reset afterwards
    /// </summary>
    public sealed class SetCursor : IDisposable
    {
        #region Member variables 
        /// <summary>
        /// PC cursor that has been defined when calling this object 
        /// </summary>
        private WF.Cursor OriginalCursor;
        #endregion


        #region Constructors 
        /// <summary>
        /// change the PC cursor to be the wait cursor while this object is alive and reset to original value afterwards
        /// </summary>
        public SetCursor()
            : this(WF.Cursors.WaitCursor)
        { }


        /// <summary>
        /// change the PC cursor to be specified by input while this object is alive and reset to original value afterwards
        /// </summary>
        /// <param name="p_NewCursor">cursor value to use while this object is alive</param>
        public SetCursor(WF.Cursor p_NewCursor)
        {
            // The current cursor is captured before the switch so Dispose can put it back; create
            // this object before the long operation starts.
            this.OriginalCursor = WF.Cursor.Current;
            // Only Cursor.Current changes, so the new cursor shows until the message loop next
            // resets it.
            WF.Cursor.Current = p_NewCursor;
        }
        #endregion

        #region Dispose 
        /// <summary>
        /// reset original cursor value
        /// </summary>
        public void Dispose()
        {
            // Restore the cursor that was current when this object was created.
            WF.Cursor.Current = this.OriginalCursor;

            // The captured cursor is shared and not owned by this object, so only the reference is
            // released when present.
            if (this.OriginalCursor != null)
            {
                this.OriginalCursor = null;
            }
        }
        #endregion
    }
}
