/*
 * Moves the user's chosen mailbox rows from one list box to another by fetching the mailbox
 * objects at the same positions from a remote Exchange PowerShell session. The selected indices go
 * into static varglobal fields. A script run in a new local runspace reads them by type name,
 * picks those entries from get-mailbox and writes them to varglobal.toexport, which is then
 * appended to the second list box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Windows.Forms;


namespace SelroLia
{
    public static class ConfirmMails
    {
        public static void mailconfirm(ref ListBox listmail, ref ListBox selected, string user, string pass)
        {

            try
            {
                // With nothing selected the method returns here, before any shared field or either
                // list box is changed.
                if (listmail.SelectedIndices.Count == 0)
                {
                    MessageBox.Show("Non hai selezionato alcuna Email da esportare!" +
                        Environment.NewLine +
                        "Selezionane almeno una dalla lista e clicca sul tasto Confirm");
                    return;
                }

                listmail.SelectionMode = SelectionMode.MultiSimple;

                // The script reads these static fields instead of taking parameters; for selected
                // rows 2 and 5, indexarray becomes [2, 5] and IndexDim 2.
                varglobal.IndexDim = listmail.SelectedIndices.Count;
                varglobal.indexarray = new int[varglobal.IndexDim];
                for (int pas=0; pas<varglobal.IndexDim; pas++)
                {
                    varglobal.indexarray[pas]=listmail.SelectedIndices[pas];
                }
                varglobal.IndexDim = varglobal.indexarray.Length;


                string username = user;
                SecureString secpasscon = new SecureString();
                string password = pass;
                foreach (char c in password)
                {
                    secpasscon.AppendChar(c);
                }

                
                string nomeserver = "server2012";
                string nomedominio = "testdomain.example";
                string exconnstring = @"http://" + nomeserver + "." + nomedominio + "/powershell";
                PSCredential credcon = new PSCredential(username, secpasscon);
                Runspace runconn = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault());
                runconn.Open();
                PowerShell psconn = PowerShell.Create();
                psconn.Runspace = runconn;
                psconn.Streams.Error.Clear();
                psconn.Streams.Warning.Clear();
                // Set-Variable and the script share one pipeline, which is how the credential
                // becomes the $Icredenziali used by New-PSSession.
                psconn.AddCommand("Set-Variable");
                psconn.AddParameter("Name", "Icredenziali");
                psconn.AddParameter("Value", credcon);
                // Positions are resolved against the full get-mailbox result, so a row index picks
                // the right mailbox only when the list box shows mailboxes in that same order.
                string scriptmailconf = "Set-ExecutionPolicy RemoteSigned -Confirm:$false" + Environment.NewLine +
                "[void]($S = New-PSSession -Name provaimport -ConfigurationName Microsoft.Exchange -ConnectionUri " + exconnstring + " -Authentication Kerberos -Credential $Icredenziali)" + Environment.NewLine +
                "[void](Import-PSSession $S)" + Environment.NewLine +
                "$IndDim = [SelroLia.varglobal]::IndexDim" + Environment.NewLine +
                "$mailbox= get-mailbox" + Environment.NewLine +
                
                "$arrayindex = @()"+Environment.NewLine+
                "[SelroLia.varglobal]::toexport = @()"+Environment.NewLine+
                "for ($k=0; $k -lt $IndDim; $k++) {$arrayindex += @([SelroLia.varglobal]::indexarray[$k]) }" + Environment.NewLine +
                "$forexport = @()" + Environment.NewLine +
                "for ($j=0; $j -lt $IndDim; $j++) {$forexport += @($mailbox[$arrayindex[$j]]) }" + Environment.NewLine +
                "for ($i=0; $i -lt $IndDim; $i++) {[SelroLia.varglobal]::toexport += @($forexport[$i]) }" + Environment.NewLine +
                "Remove-PSSession $S";

                psconn.AddScript(scriptmailconf);
                psconn.Invoke();

                if (psconn.Streams.Error.Count() != 0)
                {
                    int errorcount = psconn.Streams.Error.Count();
                    MessageBox.Show(errorcount.ToString() + " error counts");
                }
                foreach (var err in psconn.Streams.Error)
                {
                    MessageBox.Show(err.ToString());
                }
                
                // Rows are appended, not replaced, so confirming the same mailbox twice lists it
                // twice.
                selected.Items.AddRange((object[])varglobal.toexport);

                // This is reached only without an exception; after it the source list accepts no
                // further selection.
                listmail.SelectionMode = SelectionMode.None;


            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);

            }
        }
    }
}
