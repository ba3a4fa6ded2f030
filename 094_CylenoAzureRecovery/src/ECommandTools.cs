/*
 * Lists the welcome-screen commands; WelcomeDlg.RunCommand switches on these values to pick a
 * handler.
 */
using System.Windows.Forms;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.Common;

namespace Cyleno.Azure.Recovery
{
    enum ECommandTools
    {
        /// <summary>
        /// Has no case of its own in WelcomeDlg.RunCommand, so it takes the default branch that
        /// hides the dialog.
        /// </summary>
        Configuration = 0x0,
        Recovery      = 0x1,
        Vbr           = 0x2,
        HowTo         = 0x3,
    }
}
