using System;

namespace Cysaren.Shell
{
    /// <summary>
    /// Event arguments class for <see cref="CysarenListView.InvokeCommand"/> event
    /// </summary>
    public class InvokeCommandEventArgs : EventArgs
    {
        /// <summary>
        /// Stores the string identifying the command.
        /// </summary>
        private readonly string _command;

        /// <summary>
        /// ctor sets the command identifier
        /// </summary>
        public InvokeCommandEventArgs(string command)
        {
            // A null command is stored as given; Command then returns null.
            _command = command;
        }

        /// <summary>
        /// Returns the command name.
        /// </summary>
        public string Command
        {
            get
            {
                return _command;
            }
        }

        /// <summary>
        /// Returns/sets whether the command was processed.
        /// </summary>
        public bool InvocationProcessed { get; set; }
    }
}
