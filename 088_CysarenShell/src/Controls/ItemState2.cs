/*
 * Enumerates item states, from visual ones such as hot or pressed to outcomes such as failed.
 */
using System.Windows.Forms;

namespace Cysaren.Shell.Controls
{
    internal enum ItemState2
    {
        Normal,
        Hot,
        Pressed,
        RanInCurrentThread,
        RanInForeignThread,
        NotPerformed,
        NotRequired,
        Failed
    }
}
