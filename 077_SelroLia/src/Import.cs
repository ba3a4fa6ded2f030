/*
 * Runs one mailbox import from a PST path through a remote Exchange PowerShell session and reports
 * progress and outcome through the static fields of varglobal and its INI file. ImportCasella
 * builds a credential, opens a local runspace, passes its inputs as runspace variables and starts
 * a PowerShell script asynchronously. The script writes back into varglobal, while the C# loop
 * polls those fields and the INI Action key until the script ends. A chain of checks on IfErr, the
 * session state and availability, the error stream and flagfail then sets Risultato and ErrorID.
 * An exception in the C# code is turned into status F with EXCEXPT_ERR.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Windows.Forms;



namespace SelroLia
{
    /// <summary>
    /// Keeps no state of its own: every input arrives as a parameter, and every result is left in
    /// varglobal for the caller to read.
    /// </summary>
    public static class import
    {
        /// <summary>
        /// sCartella becomes -TargetRootFolder and sPercorsoDest becomes -FilePath, and the PST
        /// size is read from that same path. nomeserver and nomedominio form the session URI, and
        /// nomeserver alone is passed to get-exchangeserver. The method returns nothing; callers
        /// read varglobal.status, Risultato, ErrorID and Error afterwards.
        /// </summary>
        public static void ImportCasella(string sNomeCasella,
                                         string sCartella,
                                         string sPercorsoDest,
                                         string user,
                                         string pass,
                                         string nomeserver,
                                         string nomedominio)
        {

          
            try
            {
                
                // Status C is written before any remote work begins, so a reader of the INI file
                // sees that the job has started. It becomes P once the script is running and F on
                // each exit path, including the catch.
                varglobal.status = "C";
               
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                // The LastWrite timestamp records when the status above was written.
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHmmss"));

                //utilizzata per la stringa di status
                varglobal.importstatus = "ToBeStarted";
                // statusflag stays true while the import runs; the script sets it false both at
                // normal completion and in its catch block.
                varglobal.statusflag = true;


                // Get credentials
                string user1 = user;
                string pass1 = pass;
                string uri = "http://" + nomeserver + "." + nomedominio + "/powershell";

                // PSCredential takes the password only as a SecureString, so the plain string is
                // copied into one character by character; an empty password yields an empty
                // SecureString.
                SecureString oSS = new System.Security.SecureString();
                foreach (char c in pass1)
                {
                    oSS.AppendChar(c);
                }

                
                System.Management.Automation.PSCredential Icredenziali = new System.Management.Automation.PSCredential(user1, oSS);
               
                // The variables are set on the runspace before the script is added, so the script
                // can read $ImpNomeCasella, $ImpCartella, $ImpPercorsoDest, $ImpNomeServer and
                // $ImpUri as plain session variables.
                Runspace runSpace = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault());
                runSpace.Open();
                runSpace.SessionStateProxy.SetVariable("ImpNomeCasella", sNomeCasella);
                runSpace.SessionStateProxy.SetVariable("ImpCartella", sCartella);
                runSpace.SessionStateProxy.SetVariable("ImpPercorsoDest", sPercorsoDest);
                runSpace.SessionStateProxy.SetVariable("ImpNomeServer", nomeserver);
                runSpace.SessionStateProxy.SetVariable("ImpUri", uri);

                // Binding c_ps to runSpace is what makes the variables above visible to the
                // script; a PowerShell object without this assignment would run in its own
                // runspace.
                PowerShell c_ps = PowerShell.Create();
                c_ps.Runspace = runSpace;
                c_ps.Streams.Error.Clear();
                c_ps.Streams.Warning.Clear();

                // Set-Variable runs in the same pipeline as the script added later and provides
                // $Icredenziali to New-PSSession, so the password never appears in the script
                // text.
                c_ps.AddCommand("Set-Variable");
                c_ps.AddParameter("Name", "Icredenziali");
                c_ps.AddParameter("Value", Icredenziali);

                // These placeholders stay in place unless the script gets past New-PSSession.
                // Because the final success checks require "Opened" and "Available", keeping them
                // sends the outcome to an error branch.
                varglobal.statesess = "Chiusa - Da inizializzare";
                varglobal.sessavail = "Non Disponibile - Da inizializzare";

                // The script reads its inputs from the runspace variables set above and reports
                // back by assigning the static fields of SelroLia.varglobal. WrongSessParam is set
                // true before New-PSSession and false right after it, so it stays true only when
                // opening the remote session fails. The old-server branch is taken when
                // AdminDisplayVersion contains "14". It reads Status directly and omits
                // -LargeItemLimit, while the other branch reads Status.Value. Each branch polls
                // twice. The first loop runs until PercentComplete reaches $maximport (100), and a
                // Failed, Suspended or AutoSuspended status forces multibar to 100 so the loop can
                // end. The second loop keeps polling while the status is InProgress, Queued or
                // CompletionInProgress, writing "status|size of archive" each time. Every poll
                // first checks abortcalled, and when it is set the script removes all import
                // requests and throws.
                string newKids = "$Error.Clear()" + Environment.NewLine +
                                    "[SelroLia.varglobal]::WrongSessParam = $true" + Environment.NewLine +
                                    "try {Set-ExecutionPolicy RemoteSigned -Confirm:$false" + Environment.NewLine +
                                    "[void]($Si = New-PSSession" +
                                        " -Name Import" +
                                        " -ConfigurationName Microsoft.Exchange" +
                                        " -ConnectionUri $ImpUri" +
                                        " -Authentication Kerberos" +
                                        " -Credential $Icredenziali -ErrorAction Stop)" + Environment.NewLine +
                                    "[SelroLia.varglobal]::WrongSessParam = $false" + Environment.NewLine +
                                    "[SelroLia.varglobal]::statesess = $Si.State" + Environment.NewLine +
                                    "[SelroLia.varglobal]::sessavail = $Si.Availability" + Environment.NewLine +
                                    "[void](Import-PSSession $Si -AllowClobber -ErrorAction Stop)" + Environment.NewLine +
                                    "$Global:ErrorActionPreference = \"Stop\"" + Environment.NewLine +
                                    "$infoexchange = get-exchangeserver -Identity \"$ImpNomeServer\"" + Environment.NewLine +
                                    "[SelroLia.IniWriteExchangeInfo]::WriteInfo($infoexchange.name,$infoexchange.site,$infoexchange.serverRole,$infoexchange.edition,$infoexchange.AdminDisplayVersion)" + Environment.NewLine +
                                    "$sizePST = (get-item \"$ImpPercorsoDest\").length" + Environment.NewLine +
                                    "$OldEX = $false ; if ($infoexchange.AdminDisplayVersion.contains(\"14\")) {$OldEX = $true}" + Environment.NewLine +
                                    "Get-MailboxImportRequest | Remove-MailboxImportRequest -Confirm:$false" + Environment.NewLine +
                                    "$largelimit = 50" + Environment.NewLine +
                                    "$badlimit = 50" + Environment.NewLine +
                                    "if ($OldEX) {[void](New-MailboxImportRequest -Name \"$ImpNomeCasella\" -Mailbox \"$ImpNomeCasella\" -FilePath \"$ImpPercorsoDest\" -TargetRootFolder \"$ImpCartella\" -BadItemLimit $badlimit )} else {[void](New-MailboxImportRequest -Name \"$ImpNomeCasella\" -Mailbox \"$ImpNomeCasella\" -FilePath \"$ImpPercorsoDest\" -TargetRootFolder \"$ImpCartella\" -LargeItemLimit $largelimit -BadItemLimit $badlimit )}" + Environment.NewLine +
                                    "$maximport = 100" + Environment.NewLine +
                                    "$FlagErr = $false" + Environment.NewLine +
                                    "if ($OldEX) {do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboximportrequest | Remove-mailboximportrequest -Confirm:$false; throw \"ABORT CALLED FROM USER\" };[void] ($ImportStats = (Get-MailboxImportRequest -Mailbox \"$ImpNomeCasella\" | Get-MailboxImportRequestStatistics)); [SelroLia.IniWriteExportState]::WriteMethod($ImportStats.Status,$ImportStats.name); [SelroLia.varglobal]::multibar = $ImportStats.PercentComplete; [SelroLia.varglobal]::importstatus = $ImportStats.Status; if ([SelroLia.varglobal]::importstatus -eq \"Failed\" -Or [SelroLia.varglobal]::importstatus -eq \"Suspended\" -Or [SelroLia.varglobal]::importstatus -eq \"AutoSuspended\") {$flagErr = $true; [SelroLia.varglobal]::multibar=100} } while ([SelroLia.varglobal]::multibar -ne $maximport);" + Environment.NewLine +
                                    "do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboximportrequest | Remove-mailboximportrequest -Confirm:$false; throw \"ABORT CALLED FROM USER\" };[void] ($ImportStats = (Get-MailboxImportRequest -Mailbox \"$ImpNomeCasella\" | Get-MailboxImportRequestStatistics)); [SelroLia.varglobal]::importstatus = $ImportStats.Status;[SelroLia.IniWriteExportState]::WriteMethod($ImportStats.Status+\"|\"+$sizePST,$ImportStats.name)} while ([SelroLia.varglobal]::importstatus -contains \"InProgress\" -or [SelroLia.varglobal]::importstatus -contains \"Queued\" -or [SelroLia.varglobal]::importstatus -contains \"CompletionInProgress\");" + Environment.NewLine +
                                    "if ($ImportStats.Status -contains \"Failed\" -or $ImportStats.Status -contains \"Suspended\" -or $ImportStats.Status -contains \"AutoSuspended\") {$flagErr = $True}} else {do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboximportrequest | Remove-mailboximportrequest -Confirm:$false; throw \"ABORT CALLED FROM USER\" };[void] ($ImportStats = (Get-MailboxImportRequest -Mailbox \"$ImpNomeCasella\" | Get-MailboxImportRequestStatistics)); [SelroLia.IniWriteExportState]::WriteMethod($ImportStats.Status.value,$ImportStats.name); [SelroLia.varglobal]::multibar = $ImportStats.PercentComplete; [SelroLia.varglobal]::importstatus = $ImportStats.Status.Value; if ([SelroLia.varglobal]::importstatus -eq \"Failed\" -Or [SelroLia.varglobal]::importstatus -eq \"Suspended\" -Or [SelroLia.varglobal]::importstatus -eq \"AutoSuspended\") {$flagErr = $true; [SelroLia.varglobal]::multibar=100} } while ([SelroLia.varglobal]::multibar -ne $maximport);" + Environment.NewLine +
                                    "do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboximportrequest | Remove-mailboximportrequest -Confirm:$false; throw \"ABORT CALLED FROM USER\" };[void] ($ImportStats = (Get-MailboxImportRequest -Mailbox \"$ImpNomeCasella\" | Get-MailboxImportRequestStatistics)); [SelroLia.varglobal]::importstatus = $ImportStats.Status.Value;[SelroLia.IniWriteExportState]::WriteMethod($ImportStats.Status.value+\"|\"+$sizePST,$ImportStats.name)} while ([SelroLia.varglobal]::importstatus -contains \"InProgress\" -or [SelroLia.varglobal]::importstatus -contains \"Queued\" -or [SelroLia.varglobal]::importstatus -contains \"CompletionInProgress\");" + Environment.NewLine +
                                    "if ($ImportStats.Status.value -contains \"Failed\" -or $ImportStats.Status.value -contains \"Suspended\" -or $ImportStats.Status.value -contains \"AutoSuspended\") {$flagErr = $True}}" + Environment.NewLine +
                                    "[SelroLia.varglobal]::statusflag = $FALSE" + Environment.NewLine +
                                    "if ($flagErr) {[SelroLia.varglobal]::flagfail = $TRUE; $FailedImportStats = (Get-MailboxImportRequest -Status Failed | Get-MailboxExportImportStatistics); [SelroLia.varglobal]::flagged = @(); [SelroLia.varglobal]::failerror = @(); for ($i=0;$i -lt $FailedImportStats.count ;$i++){[SelroLia.varglobal]::flagged += @($FailedImportStats.name[$i]);[SelroLia.varglobal]::failerror +=@($FailedImportStats.Message[$i].ToString())}}" + Environment.NewLine +
                                    "[SelroLia.varglobal]::Sflag = $false" + Environment.NewLine +
                                    "Remove-PSSession $Si -ErrorAction stop}" + Environment.NewLine +
                                    "catch {\"ERRORE\"; [SelroLia.varglobal]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + Environment.NewLine +
                                    "$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + Environment.NewLine +
                                    "for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT[$i]=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=$Err.exception[$i].message} ;" + Environment.NewLine +
                                    "[SelroLia.ErrorLogIniWrite]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}";



                Utility.log("Caricamento Script");
                // On normal completion the script clears statusflag and Sflag. When a failure
                // status was seen, it sets flagfail and fills flagged and failerror from the
                // failed requests. Its catch block outputs "ERRORE", clears statusflag and passes
                // each distinct $Error entry to ErrorLogIniWrite, so a caught script failure is
                // written there rather than to the error stream.
                c_ps.AddScript(newKids);
                Utility.log("Script Caricato");
                // The handler is attached before BeginInvoke so that error records from the very
                // start of the run reach PSErrorAdd.
                c_ps.Streams.Error.DataAdded += PSErrorAdd.Error_DataAdded;

                Utility.log("Avvio Istruzione Powershell Invoke");
                // BeginInvoke returns at once; the loop below does all monitoring until the
                // pipeline completes.
                IAsyncResult result = c_ps.BeginInvoke();
                Utility.log("Powershell Invoke Avviato");
                // Status P in the INI file marks the point where the script has been started.
                varglobal.status = "P";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);


                // Sflag stays true until the session is seen open, either in the loop or when the
                // script finishes. Pflag is cleared further down only when the error stream holds
                // records.
                varglobal.statusflag = true;
                varglobal.Sflag = true;
                varglobal.Pflag = true;
                varglobal.check = true;

                // flag1 limits the session log lines to one. flag2 and flag3 make the final "100"
                // progress value be written only once. flagpopen stops the abort request from
                // being handled twice.
                bool flag1 = true, flag2 = true, flag3 = true, flagpopen = false;
                // abortcalled is cleared before polling, because the script checks it on every
                // poll and a leftover true would abort at the first iteration.
                varglobal.abortcalled = false;

                // Each pass checks for an abort request, logs the session state once it opens and
                // copies multibar into the INI Progress key.
                while (!result.IsCompleted)
                {
                    varglobal.FLAG = true;


                    // An Action value of "AB" sets abortcalled. On its next poll the script
                    // removes every import request and throws into its own catch. EndInvoke blocks
                    // until that happens, after which IsCompleted is true and the loop ends.
                    if (varglobal.ini.IniReadValue("STATUS", "Action", "") == "AB" && !flagpopen)
                    {
                        varglobal.abortcalled = true;
                        c_ps.EndInvoke(result);
                        flagpopen = true;
                    }
                    

                    // The script assigns statesess and sessavail right after New-PSSession
                    // succeeds. The first pass that sees both values logs them and stops the
                    // pre-session logging below.
                    if (varglobal.statesess == "Opened" && varglobal.sessavail == "Available" && flag1)
                    {
                        Utility.log("STATO SESSIONE: " + varglobal.statesess);
                        Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);
                        varglobal.Sflag = false;
                        flag1 = false;
                        varglobal.check = false;


                    }

                    if (varglobal.Sflag == true)
                    {




                        // check starts true, so the current session values are logged on the first
                        // pass that reaches here.
                        if (varglobal.check == true)
                        {
                            Utility.log("STATO SESSIONE: " + varglobal.statesess);
                            Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);

                        }
                        // The values are captured just before the comparison, so check is set
                        // false and the log lines above are not repeated on later passes.
                        String savedsessopen = varglobal.statesess;
                        String savedsessavail = varglobal.sessavail;
                        if (varglobal.statesess == savedsessopen && varglobal.sessavail == savedsessavail)
                        {
                            varglobal.check = false;
                        }
                        else
                        {
                            varglobal.check = true;
                        }
                    }

                    // multibar comes from PercentComplete. A value of 42, for example, writes
                    // "42". When multibar reaches 100, either by completion or because the script
                    // forced it on Failed, Suspended or AutoSuspended, "100" is written once.
                    // After that flag2 and flag3 block any further Progress writes.
                    if ((varglobal.multibar != 100) && flag2==true)
                    {
                        varglobal.ini.IniWriteValue("STATUS", "Progress", varglobal.multibar.ToString());
                    }
                    
                    else
                        if(flag3==true)
                        {
                            varglobal.ini.IniWriteValue("STATUS", "Progress", "100");
                            flag2 = false;
                            flag3 = false;
                        }

                }//while


                // Success requires IfErr false, an opened and available session, an empty error
                // stream and flagfail still false, giving Risultato O.
                if ((varglobal.IfErr == false)
                    && varglobal.statesess == "Opened"
                    && varglobal.sessavail == "Available"
                    && c_ps.Streams.Error.Count() == 0
                    && varglobal.flagfail==false)
                {
                    Utility.log("Sessione Aperta con successo, Nessun Errore PS, Import concluso con successo ");
                    Utility.log("Execution has stopped. The pipeline state: " + c_ps.InvocationStateInfo.State);
                    varglobal.status = "F";
                    varglobal.Risultato = "O";


                }
                else
                    if ((varglobal.IfErr == false)
                    && varglobal.statesess == "Opened"
                    && varglobal.sessavail == "Available"
                    && c_ps.Streams.Error.Count() == 0
                    && varglobal.flagfail == true)
                {
                    Utility.log("Sessione Aperta con successo, Nessun Errore PS, Import Fallito");
                    Utility.log("Execution has stopped. The pipeline state: " + c_ps.InvocationStateInfo.State);
                    varglobal.status = "F";
                    varglobal.ErrorID = "IMP_ERR";
                    varglobal.Error = "Import failed. Check Error parameter to see error message";
                    varglobal.Risultato = "E";


                }

                else
                    if (varglobal.IfErr == true && varglobal.WrongSessParam == true)
                {
                    Utility.log("Sessione NON aperta, ci sono stati errori durante l'apertura. Controllare se i valori di dominio,user,password, sono corretti");
                    Utility.log("Execution has stopped. The pipeline state: " + c_ps.InvocationStateInfo.State);
                    varglobal.status = "F";
                    varglobal.ErrorID = "WRONG_SESS_PARAM";
                    varglobal.Risultato = "E";
                }
                else
                {

                    Utility.log("CRITIC_ERROR");
                    varglobal.status = "F";
                    varglobal.ErrorID = "CRITIC_FAILURE";
                    varglobal.Risultato = "E";
                }

                // EndInvoke collects the pipeline's end. An exception raised here goes to the
                // catch below, which replaces ErrorID and Error with EXCEXPT_ERR and sets
                // Risultato E.
                c_ps.EndInvoke(result);
                varglobal.SflagText = true;
                Utility.log("Chiusura Invoke Powershell");


                // Any error record replaces the ErrorID chosen above with PS_ERR, but Risultato
                // keeps its value. Each record is logged, and Error ends up holding the text of
                // the last one.
                if (c_ps.Streams.Error.Count() != 0)
                {
                    varglobal.Sflag = false;
                    varglobal.Pflag = false;
                    foreach (ErrorRecord er in c_ps.Streams.Error)
                    {
                        varglobal.ErrorID = "PS_ERR";
                        varglobal.Error = er.ToString();
                        Utility.log(varglobal.ErrorID + ": " + varglobal.Error);
                    }
                }

            }

            catch (Exception e)
            {

                // Reached for failures in the C# code itself, such as opening the runspace. The
                // full exception text, including the stack trace, is kept in Error.
                varglobal.ErrorID = "EXCEXPT_ERR";
                varglobal.Error = e.ToString();
                // Replacing CRLF, CR and LF with spaces keeps the multi-line exception text on a
                // single log line.
                Utility.log(varglobal.ErrorID + ": " + System.Text.RegularExpressions.Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));

                varglobal.status = "F";
                varglobal.Risultato = "E";
            }

        }//importCasella
    }
}
