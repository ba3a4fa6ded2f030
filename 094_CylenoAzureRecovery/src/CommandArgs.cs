/*
 * Event arguments that carry the chosen ECommandTools command. The command is set once, at
 * construction.
 */
namespace Cyleno.Azure.Recovery
{
    using System;

    internal class CommandArgs : EventArgs
    {
        public CommandArgs(ECommandTools command)
        {
            Command = command;
        }

        public ECommandTools Command { get; private set; }
    }
}
