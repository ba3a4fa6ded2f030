using System.ComponentModel;

namespace Cysaren.Shell.WPF.Controls.Winforms
{
    /// <summary>
    /// Simply used to hide classes from the Reference manual
    /// </summary>
    [DesignTimeVisible(false)]
    public class NamespaceDoc
    {
    }
}
