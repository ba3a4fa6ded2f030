/*
 * Reacts to each new PowerShell error record by stopping the progress and session loops and
 * setting the result to PowerShellCodeFAIL.
 */
namespace SelroLia
{
    using System.Windows.Forms;
    using System.Management.Automation;

    class PSErrorAdd
    {
        internal static void Error_DataAdded(object sender, DataAddedEventArgs  e)
        {
            varglobal.Pflag = false;
            varglobal.Sflag = false;
            varglobal.Risultato = "PowerShellCodeFAIL";
        }
        
    }
}
