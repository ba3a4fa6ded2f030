/*
 * Exports one mailbox to a PST file through a remote Exchange session while a progress bar follows
 * the export. BackupCasella hands the mailbox name, PST path, log folder and optional folder list
 * to the runspace as variables and starts the script asynchronously. The script writes each polled
 * PercentComplete to varglobal.Valore, which the C# loop copies into the bar until the script ends
 * or the first error record appears. Pipeline and runspace are disposed in the finally block on
 * every path.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Windows.Forms;


namespace SelroLia
{
    public static class SingleBackup
    {
        public static void BackupCasella(string sNomeCasella, string sPercorsoDest, string sNomeOutput, ref ProgressBar ProgPercent, string sLogDest, string user, string pass, bool flagdate, bool folderflag, CheckedListBox folderlist, out string sErrorMessage)
        {
            // sErrorMessage is assigned only here, so callers always get an empty string; errors
            // reach the user only as message boxes.
            sErrorMessage = "";
            // These are declared outside the try so the finally block can dispose whatever was
            // created before a failure.
            Runspace runconn = null;
            PowerShell psconn = null;
            try
            {
                string username = user;
                SecureString secpasscon = new SecureString();
                string passwordDC = pass;
                foreach(char c in passwordDC)
                {
                    secpasscon.AppendChar(c);
                }

                string nomeserver = "server2012";
                string nomedominio = "testdomain.example";
                string exconnstring = @"http://" + nomeserver + "." + nomedominio + "/powershell";
                PSCredential credcon = new PSCredential(username, secpasscon);
                runconn = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault());
                runconn.Open();
                psconn = PowerShell.Create();
                psconn.Runspace = runconn;
                psconn.Streams.Error.Clear();
                psconn.Streams.Warning.Clear();
                psconn.AddCommand("Set-Variable");
                psconn.AddParameter("Name", "credenziali");
                psconn.AddParameter("Value", credcon);
                string filter = " ";
                // The folder filter applies only when folder selection is on and at least one
                // folder is checked; otherwise the whole mailbox is exported.
                if (folderflag == true && folderlist.CheckedItems.Count != 0)
                {
                    int log = folderlist.CheckedItems.Count;
                    string flag = "-IncludeFolders ";
                    string[] cartelle = new string[log];
                    for (int pas = 0; pas < log; pas++)
                    {
                        cartelle[pas] = "#" + Convert.ToString(folderlist.CheckedItems[pas]) + "#";
                    }
                    // The folder array goes in as $cartelle, so the text spliced into the script
                    // is only "-IncludeFolders $cartelle", never the names themselves; each name
                    // is wrapped in # marks, so "Inbox" is passed as "#Inbox#".
                    runconn.SessionStateProxy.SetVariable("cartelle", cartelle);
                    filter = flag + "$cartelle";
                }

                int pus = 0;
                runconn.SessionStateProxy.SetVariable("percentuale", pus);
                runconn.SessionStateProxy.SetVariable("casella", sNomeCasella);
                runconn.SessionStateProxy.SetVariable("filepst", sPercorsoDest + @"\" + sNomeOutput + ".pst");
                runconn.SessionStateProxy.SetVariable("cartellalog", sLogDest);

                // The script removes any existing export requests for the mailbox before creating
                // a new one. It then polls the request's statistics in a loop that ends when no
                // request is found, PercentComplete reaches 100 or the status is Failed. pre.txt,
                // percent.txt and post.txt in the log folder record the request output, each
                // polled percentage and the mailbox list.
                string PSScript = "Set-ExecutionPolicy RemoteSigned -Confirm:$false" + Environment.NewLine +
                "[void]($S = New-PSSession -Name SingleExport -ConfigurationName Microsoft.Exchange -ConnectionUri " + exconnstring + " -Authentication Kerberos -Credential $credenziali)" + Environment.NewLine +
                "[void](Import-PSSession $S)" + Environment.NewLine +
                "Get-MailboxExportRequest -mailbox $casella | Remove-MailboxExportRequest -Confirm:$false" + Environment.NewLine +
                "[void](New-MailboxExportRequest -Mailbox $casella " + filter + " -FilePath $filepst | Out-File ($cartellalog + '\\pre.txt'))" + Environment.NewLine +
                "$max = 100" + Environment.NewLine +
                "$data=get-date" + Environment.NewLine +
                "do {[void] ($ExportStats = (Get-MailboxExportRequest -Mailbox $casella | Get-MailboxExportRequestStatistics)); [SelroLia.varglobal]::Valore = $ExportStats.PercentComplete; Write-Output ($data,  [SelroLia.varglobal]::Valore) | Out-File ($cartellalog + '\\percent.txt') -Append} while ($ExportStats -ne $null -and [SelroLia.varglobal]::Valore -ne $max -and [string]$ExportStats.Status -ne 'Failed')" + Environment.NewLine +
                "Get-Mailbox | Out-File ($cartellalog + '\\post.txt')" + Environment.NewLine +
                "Remove-PSSession $S";
                psconn.AddScript(PSScript);
                IAsyncResult myasync = psconn.BeginInvoke();
                
                while (!myasync.IsCompleted)
                {
                    // The first poll that finds an error record shows every record and ends the
                    // method; the finally block still disposes the pipeline and runspace.
                    if (psconn.Streams.Error.Count() != 0)
                    {
                        int errorcount = psconn.Streams.Error.Count();
                        MessageBox.Show(errorcount.ToString() + " error counts");
                        foreach (var err in psconn.Streams.Error)
                        {
                            MessageBox.Show(err.ToString());
                        }
                        // Returns without EndInvoke; the pipeline is stopped when it is disposed.
                        return;
                    }
                    else 
                    {
                        // Valore is written by the script on the pipeline thread. PercentComplete
                        // runs from 0 to 100, matching the default ProgressBar range, and a value
                        // outside Minimum..Maximum would throw into the catch below.
                        ProgPercent.Value = varglobal.Valore;
                    }
                    
                    
                }
                psconn.EndInvoke(myasync);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
            finally
            {
                if (psconn != null) psconn.Dispose();
                if (runconn != null) runconn.Dispose();
            }
        }
    }
}
