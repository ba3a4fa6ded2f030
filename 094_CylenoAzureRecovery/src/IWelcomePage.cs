/*
 * Describes a welcome page with a settable header that raises RunCommand to request a command.
 */
using System;
using Cyleno.Backup.Core;
using System.Windows.Forms;
using Cyleno.Backup.Common;

namespace Cyleno.Azure.Recovery
{
    interface IWelcomePage
    {
        string Header { get; set; }
        event EventHandler<CommandArgs> RunCommand;
    }
}
