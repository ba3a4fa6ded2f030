/*
 * Flag set of shell operations. Each is a separate bit, so Copy | Move is 3.
 */
using System;

namespace Cysaren.Shell
{
    [Flags]
    public enum ShellOperation
    {
        Copy = 1,
        Move = 2,
        Drag = 4,
        Drop = 8,
        Cut = 16,
        Paste = 32,
        Delete = 64,
        Remove = 128,
        Add = 256,
        Rename = 512
    }
}
