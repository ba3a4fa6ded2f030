/*
 * Imports each PST file in a folder into the Exchange mailbox that has the same name, by running
 * one PowerShell script asynchronously and coordinating with it through static varglobal fields.
 * ImportMulti lists the files, writes status C, sizes the per-file arrays, passes the credential
 * to the script and starts it with BeginInvoke. The script opens a remote session, creates and
 * polls import requests, and reports back through varglobal, IniWriteExportState and
 * ErrorLogIniWrite. Meanwhile the C# loop watches the INI file for an abort and mirrors progress.
 * When the script ends, the loop turns the shared flags into a final status, result and error ID.
 */
namespace SelroLia
{
    using System.Linq;
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;
    using System.Security;
    using System.Management.Automation.Runspaces;
    using System.Collections;
    using System.IO;
    using System.Text.RegularExpressions;

    class MultipleImport
    {
        /// <summary>
        /// Prepares a value for a double-quoted PowerShell string. Backticks are doubled first so
        /// that the backticks added before $ and " are not doubled again: a$b"c becomes a`$b`"c,
        /// and null becomes an empty string.
        /// </summary>
        private static string EscapePs(string value)
        {
            if (value == null) { return ""; }
            return value.Replace("`", "``").Replace("$", "`$").Replace("\"", "`\"");
        }

        internal static void ImportMulti(string sCartella, string sPercorsoDest, string user, string pass, string nomeserver, string nomedominio)
        {
            try
            {
                // The extension match is case-sensitive, so a file ending in ".PST" is skipped,
                // and subfolders are searched; the script later builds its own list from the top
                // folder alone with gci.
                List<string> folderPST = Directory.GetFiles(sPercorsoDest, "*.*", SearchOption.AllDirectories)
                                 .Where(file => new string[] { ".pst" }
                                 .Contains(Path.GetExtension(file))).ToList();
                // Status C is written before anything can fail, so the INI file shows that the run
                // has started.
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));

                // IndexDim starts as this recursive file count; the script overwrites it with its
                // own file count.
                varglobal.IndexDim = folderPST.Count();

                varglobal.statusflag = true;
                varglobal.flagfail = false;

                // These arrays get placeholders now and are filled by the script: toimport
                // receives the matched mailbox names, while importstatusmulti and importnamemulti
                // receive the polled status and name of each request.
                varglobal.importstatusmulti = new string[varglobal.IndexDim];
                varglobal.importnamemulti = new string[varglobal.IndexDim];
                varglobal.toimport = new string[varglobal.IndexDim];

                for (int i = 0; i < varglobal.IndexDim; i++)
                { varglobal.importstatusmulti[i] = "ToBeStarted"; varglobal.toimport[i] = "Initialization"; varglobal.importnamemulti[i] = folderPST[i]; }

                var username = user;
                var password = pass;//Set values for remote PSSession
                var domainName = "http://" + nomeserver + "." + nomedominio + "/powershell";

                // The password is copied one character at a time into a SecureString because
                // PSCredential needs one; a null password throws here and lands in the outer
                // catch.
                SecureString psPassword = new SecureString();
                foreach (char c in password)
                {
                    psPassword.AppendChar(c);
                }
                PSCredential credential = new PSCredential(username, psPassword);
                InitialSessionState iss = InitialSessionState.CreateDefault();
                Runspace runspace = RunspaceFactory.CreateRunspace(iss);
                runspace.Open();

                PowerShell shell = PowerShell.Create();
                shell.Runspace = runspace;
                shell.Streams.Error.Clear();
                shell.Streams.Warning.Clear();

                // Set-Variable runs in the same runspace as the script added later, so the script
                // can use the credential as $Icredenziali for New-PSSession.
                shell.AddCommand("Set-Variable");
                shell.AddParameter("Name", "Icredenziali");                              // Choose variable name
                shell.AddParameter("Value", credential);

                // These three fields are reset before the script starts. The script replaces
                // multibar with the average import percentage, and statesess and sessavail with
                // the remote session's State and Availability, which the loop below compares with
                // "Opened" and "Available".
                varglobal.multibar = 0;
                varglobal.statesess = "Chiusa - Da inizializzare";
                varglobal.sessavail = "Non Disponibile - Da inizializzare";
                // WrongSessParam is set to true before New-PSSession and cleared only after it
                // succeeds, so a failure while opening the session leaves it true. Each PST base
                // name is kept only if a mailbox on the server has that name; the others are
                // written as MAILBOXNOTFOUND|size, and a single file is handled separately because
                // the names are then one plain string. With no match the script throws. All
                // existing import requests are removed before new ones are created, and
                // LargeItemLimit is passed only when AdminDisplayVersion does not contain "14".
                string ImportScript =	  "$Error.Clear()" + Environment.NewLine +
                                          "[SelroLia.varglobal]::WrongSessParam = $true" + Environment.NewLine +
                                          "try {Set-ExecutionPolicy RemoteSigned -Confirm:$false" + Environment.NewLine +
                                          "[void]($Si = New-PSSession -Name MultiImport -ConfigurationName Microsoft.Exchange -ConnectionUri \"" + EscapePs(domainName) + "\" -Authentication Kerberos -Credential $Icredenziali -ErrorAction Stop)" + Environment.NewLine +
                                          "[SelroLia.varglobal]::WrongSessParam = $false" + Environment.NewLine +
                                          "[SelroLia.varglobal]::statesess = $Si.State" + Environment.NewLine +
                                          "[SelroLia.varglobal]::sessavail = $Si.Availability" + Environment.NewLine +
                                          "[void](Import-PSSession $Si -AllowClobber -ErrorAction Stop)" + Environment.NewLine +
                                          "$Global:ErrorActionPreference = \"Stop\"" + Environment.NewLine +
                                          "$infoexchange = get-exchangeserver -Identity \"" + EscapePs(nomeserver) + "\"" + Environment.NewLine +
                                          "[SelroLia.IniWriteExchangeInfo]::WriteInfo($infoexchange.name,$infoexchange.site,$infoexchange.serverRole,$infoexchange.edition,$infoexchange.AdminDisplayVersion)" + Environment.NewLine +
                                          "$OldEX = $false ; if ($infoexchange.AdminDisplayVersion.contains(\"14\")) {$OldEX = $true}" + Environment.NewLine +
                                          "$importmulti = @()" + Environment.NewLine +
                                          "$files = gci \"" + EscapePs(sPercorsoDest) + "\" | where {$_.extension -eq \".pst\"}" + Environment.NewLine +
                                          "$PSTfiles = $files.name.replace(\".pst\",\"\")" + Environment.NewLine +
                                          "$nPST = $PSTfiles.count" + Environment.NewLine +
                                          "$arraydim = new-object int[] $nPST" + Environment.NewLine +
                                          "$ImportPstSize = @()" + Environment.NewLine +
                                          "$ImportPstSize = $ImportPstSize -as [int[]]" + Environment.NewLine +
                                          "for ($i=0;$i -lt $files.count; $i++) {$arraydim[$i] = $files[$i].length}" + Environment.NewLine +
                                          "$mails = (get-mailbox -Server \"" + EscapePs(nomeserver) + "\").name" + Environment.NewLine +
                                          "if ($nPST -eq 1) {if ($mails.contains($PSTfiles)) {$importmulti += @($pstfiles); $ImportPstSize += @($arraydim)} else {[SelroLia.IniWriteExportState]::WriteMethod(\"MAILBOXNOTFOUND\"+\"|\"+$arraydim,$pstfiles)}} else {" + Environment.NewLine +
                                          "$pstfiles = $pstfiles -as [System.Collections.ArrayList]" + Environment.NewLine +
                                          "for ($j=0; $j -lt $nPST; $j++) {if ($mails.contains($PSTfiles[$j])) {$importmulti += @($pstfiles[$j]); $ImportPstSize += @($arraydim[$j])} else {[SelroLia.IniWriteExportState]::WriteMethod(\"MAILBOXNOTFOUND\"+\"|\"+$arraydim[$j],$pstfiles[$j])}}}" + Environment.NewLine +
                                          "[SelroLia.varglobal]::IndexDim = $nPST" + Environment.NewLine +
                                          "$dim = $importmulti.count " + Environment.NewLine +
                                          "if ($dim -eq 0) {throw \"No PST-Associated Mail has been found\"} " + Environment.NewLine +
                                          "$max = 100" + Environment.NewLine +
                                          "$arrayperc = new-object int[] $dim" + Environment.NewLine +
                                          "$arraystatus = new-object string[] $dim" + Environment.NewLine +
                                          "$arrayname = new-object string[] $dim" + Environment.NewLine +
                                          "$largelimit = 50" + Environment.NewLine +
                                          "$badlimit = 50" + Environment.NewLine +
                                          "$FlagErr = $false" + Environment.NewLine +
                                          "Get-MailboxImportRequest | Remove-MailboxImportRequest -Confirm:$false" + Environment.NewLine +
                                          "for ($i=0; $i -lt $dim; $i++) {[SelroLia.varglobal]::toimport[$i] = $importmulti[$i]}" + Environment.NewLine +
                                          "if ($OldEX) {for ($j=0; $j -lt $dim; $j++) {[void](New-MailboxImportRequest -Name \"$($importmulti[$j])\" -Mailbox \"$($importmulti[$j])\" -FilePath \"" + EscapePs(sPercorsoDest) + "\\$($importmulti[$j]).pst\" -TargetRootFolder \"" + EscapePs(sCartella) + "\" -BadItemLimit $badlimit)};" + Environment.NewLine +
                                          "do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboximportrequest | Remove-mailboximportrequest -Confirm:$false; throw \"ABORT CALLED FROM USER\" };[void] ($ImportStats = (Get-MailboxImportRequest | Get-MailboxImportRequestStatistics)); for ($k=0; $k -lt $dim; $k++) {[SelroLia.IniWriteExportState]::WriteMethod(($ImportStats.Status -as [string[]])[$k],($ImportStats.name -as [string[]])[$k]); if ($arrayperc[$k] -ne $max) {$arrayperc[$k] = $ImportStats.PercentComplete[$k] ; $arraystatus[$k] = ($ImportStats.Status -as [string[]])[$k]; if ($arraystatus[$k] -eq \"Failed\" -Or $arraystatus[$k] -eq \"Suspended\" -Or $arraystatus[$k] -eq \"AutoSuspended\") {$flagErr = $true; $arrayperc[$k]=100}}}; [SelroLia.varglobal]::multibar = ($arrayperc | Measure-Object -average).average} while ([SelroLia.varglobal]::multibar -ne $max);" + Environment.NewLine +
                                          "do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboximportrequest | Remove-mailboximportrequest -Confirm:$false; throw \"ABORT CALLED FROM USER\" };[void] ($ImportStats = (Get-MailboxImportRequest | Get-MailboxImportRequestStatistics)); for ($j = 0; $j -lt $dim; $j++) {[SelroLia.varglobal]::importstatusmulti[$j] = ($ImportStats.Status -as [string[]])[$j]; [SelroLia.varglobal]::importnamemulti[$j] = ($ImportStats.name -as [string[]])[$j]; [SelroLia.IniWriteExportState]::WriteMethod(($ImportStats.Status -as [string[]])[$j]+\"|\"+$ImportPstSize[$j],($ImportStats.name -as [string[]])[$j]) }} while ([SelroLia.varglobal]::importstatusmulti -contains \"InProgress\" -or [SelroLia.varglobal]::importstatusmulti -contains \"Queued\" -or [SelroLia.varglobal]::importstatusmulti -contains \"CompletionInProgress\");" + Environment.NewLine +
                                          "if ($ImportStats.Status -contains \"Failed\" -or $ImportStats.Status -contains \"Suspended\" -or $ImportStats.Status -contains \"AutoSuspended\") {$flagErr = $True}} else {for ($j=0; $j -lt $dim; $j++) {[void](New-MailboxImportRequest -Name \"$($importmulti[$j])\" -Mailbox \"$($importmulti[$j])\" -FilePath \"" + EscapePs(sPercorsoDest) + "\\$($importmulti[$j]).pst\" -TargetRootFolder \"" + EscapePs(sCartella) + "\" -BadItemLimit $badlimit -LargeItemLimit $largelimit)};" + Environment.NewLine +
                                          "do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboximportrequest | Remove-mailboximportrequest -Confirm:$false; throw \"ABORT CALLED FROM USER\" };[void] ($ImportStats = (Get-MailboxImportRequest | Get-MailboxImportRequestStatistics)); for ($k=0; $k -lt $dim; $k++) {[SelroLia.IniWriteExportState]::WriteMethod(($ImportStats.Status.value -as [string[]])[$k],($ImportStats.name -as [string[]])[$k]); if ($arrayperc[$k] -ne $max) {$arrayperc[$k] = $ImportStats.PercentComplete[$k] ; $arraystatus[$k] = ($ImportStats.Status.value -as [string[]])[$k]; if ($arraystatus[$k] -eq \"Failed\" -Or $arraystatus[$k] -eq \"Suspended\" -Or $arraystatus[$k] -eq \"AutoSuspended\") {$flagErr = $true; $arrayperc[$k]=100}}}; [SelroLia.varglobal]::multibar = ($arrayperc | Measure-Object -average).average} while ([SelroLia.varglobal]::multibar -ne $max);" + Environment.NewLine +
                                          "do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboximportrequest | Remove-mailboximportrequest -Confirm:$false; throw \"ABORT CALLED FROM USER\" };[void] ($ImportStats = (Get-MailboxImportRequest | Get-MailboxImportRequestStatistics)); for ($j = 0; $j -lt $dim; $j++) {[SelroLia.varglobal]::importstatusmulti[$j] = ($ImportStats.Status.value -as [string[]])[$j]; [SelroLia.varglobal]::importnamemulti[$j] = ($ImportStats.name -as [string[]])[$j]; [SelroLia.IniWriteExportState]::WriteMethod(($ImportStats.Status.value -as [string[]])[$j]+\"|\"+$ImportPstSize[$j],($ImportStats.name -as [string[]])[$j]) }} while ([SelroLia.varglobal]::importstatusmulti -contains \"InProgress\" -or [SelroLia.varglobal]::importstatusmulti -contains \"Queued\" -or [SelroLia.varglobal]::importstatusmulti -contains \"CompletionInProgress\");" + Environment.NewLine +
                                          "if ($ImportStats.Status.value -contains \"Failed\" -or $ImportStats.Status.value -contains \"Suspended\" -or $ImportStats.Status.value -contains \"AutoSuspended\") {$flagErr = $True}}" + Environment.NewLine +
                                          "[SelroLia.varglobal]::statusflag = $FALSE" + Environment.NewLine +
                                          "if ($flagErr) {[SelroLia.varglobal]::flagfail = $TRUE; $FailedImportStats = (Get-MailboxImportRequest -Status Failed | Get-MailboxImportRequestStatistics); [SelroLia.varglobal]::flagged = @(); [SelroLia.varglobal]::failerror = @(); for ($i=0;$i -lt $FailedImportStats.count ;$i++){[SelroLia.varglobal]::flagged += @($FailedImportStats.name[$i]);[SelroLia.varglobal]::failerror +=@($FailedImportStats.Message[$i].ToString())}}" + Environment.NewLine +
                                          "Remove-PSSession $Si -ErrorAction stop}" + Environment.NewLine +
                                          "catch {\"ERRORE\"; [SelroLia.varglobal]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + Environment.NewLine +
                                          "$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + Environment.NewLine +
                                          "for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT[$i]=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=$Err.exception[$i].message} ;" + Environment.NewLine +
                                          "[SelroLia.ErrorLogIniWrite]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}";
                Utility.log("Caricamento Script");
                // The script polls in two stages. First it repeats until the average of the
                // request percentages reaches 100; a Failed, Suspended or AutoSuspended request is
                // pinned at 100 and sets $flagErr, so requests at 100 and 50 give a multibar of
                // 75. Then it repeats while any status is InProgress, Queued or
                // CompletionInProgress, writing status|size for each mailbox. Afterwards it clears
                // statusflag and, if $flagErr is set, sets flagfail and lists the failed names and
                // messages. PowerShell names ignore case, so $FlagErr and $flagErr are one
                // variable.
                shell.AddScript(ImportScript);// Adds command to the script
                Utility.log("Script Caricato");
                // Any record on the error stream makes PSErrorAdd clear Pflag and Sflag, which
                // ends the progress and session loops, and set Risultato to PowerShellCodeFAIL.
                // The handler must be attached before BeginInvoke to see records raised during the
                // run.
                shell.Streams.Error.DataAdded += new EventHandler<DataAddedEventArgs>(PSErrorAdd.Error_DataAdded); //AddError Handler.

                

                Utility.log("Avvio Istruzione Powershell Invoke");
                // BeginInvoke returns at once; the script runs on its own while the loop below
                // polls IsCompleted.
                IAsyncResult pipelineObject = shell.BeginInvoke();
                Utility.log("Powershell Invoke Avviato");
                // Status P marks the script as started. The flags that follow keep the
                // ProgressThread and SessionStateThread loop conditions true, and check makes the
                // first session state get logged.
                varglobal.status = "P";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);


                varglobal.statusflag = true;
                varglobal.Sflag = true;
                varglobal.Pflag = true;
                varglobal.check = true;

                bool flag = true;
                bool flag2 = true;
                bool flag3 = true;
                bool flagEnd = false;

                // Every polling loop in the script reads abortcalled; when it is true, the script
                // removes all import requests and throws "ABORT CALLED FROM USER".
                varglobal.abortcalled = false;
                // Polls continuously until the script ends; FLAG is kept true so the
                // ProgressThread loop condition holds.
                while (!pipelineObject.IsCompleted)
                {
                    varglobal.FLAG = true;

                    // An Action value of AB in the INI STATUS section requests an abort.
                    // abortcalled tells the script to stop, EndInvoke then blocks until it has
                    // stopped, and flagEnd keeps the abort from being issued twice. Once the
                    // session is open, the script's catch calls WriteError, which sets IfErr while
                    // WrongSessParam is false, so an abort ends in the CRITIC_FAILURE branch
                    // below.
                    if (varglobal.ini.IniReadValue("STATUS", "Action", "") == "AB" && !flagEnd)
                    { varglobal.abortcalled = true; shell.EndInvoke(pipelineObject); flagEnd = true;}
                    // The first time the session reports Opened and Available, its state is logged
                    // once and Sflag is cleared, which also ends the SessionStateThread loop;
                    // clearing flag keeps this from repeating.
                    if ((varglobal.statesess == "Opened" & varglobal.sessavail == "Available") & flag == true)
                    {
                        Utility.log("STATO SESSIONE: " + varglobal.statesess);
                        Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);
                        varglobal.Sflag = false;flag = false;varglobal.check = false;
                    }
                    // Before that point, the state is logged while check is set, and check is then
                    // cleared unless the values change between the two reads.
                    if (varglobal.Sflag)
                    {
                        if (varglobal.check) { Utility.log("STATO SESSIONE: " + varglobal.statesess); Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail); }
                        string prevsess = varglobal.statesess; string prevavail = varglobal.sessavail;
                        if (varglobal.statesess == prevsess && varglobal.sessavail == prevavail) { varglobal.check = false; }
                        else { varglobal.check = true; }
                    }
                    // Copies multibar to the INI Progress key while it differs from 100; once it
                    // reaches 100, "100" is written one time and flag2 and flag3 stop any later
                    // writes.
                    if (varglobal.multibar != 100 & flag2 == true) { varglobal.ini.IniWriteValue("STATUS", "Progress", varglobal.multibar.ToString()); }
                    else if (flag3 == true)
                    {
                        varglobal.ini.IniWriteValue("STATUS", "Progress", "100");
                        flag2 = false;
                        flag3 = false;
                    }
                }

                // The outcome comes from the shared flags: an opened and available session, no
                // error records, no script error (IfErr) and no failed import give status F with
                // result O.
                if (!varglobal.IfErr && varglobal.statesess == "Opened" && varglobal.sessavail == "Available" && shell.Streams.Error.Count == 0 && !varglobal.flagfail)
                {
                    Utility.log("Sessione Aperta con successo, Nessun Errore PS, Tutti gli Import conclusi con successo ");
                    Utility.log("Execution has stopped. The pipeline state: " + shell.InvocationStateInfo.State);
                    varglobal.status = "F";
                    varglobal.Risultato = "O";

                }
                else if (!varglobal.IfErr && varglobal.statesess == "Opened" && varglobal.sessavail == "Available" && shell.Streams.Error.Count == 0 && varglobal.flagfail)
                {
                    // The conditions are the same as above except that the script set flagfail:
                    // the run finished, but at least one import failed, and the details are in
                    // flagged and failerror.
                    Utility.log("Sessione Aperta con successo, Nessun Errore PS, UnoOpiuImportFalliti-CheckFileINI ");
                    Utility.log("Execution has stopped. The pipeline state: " + shell.InvocationStateInfo.State);
                    varglobal.status = "F";
                    varglobal.ErrorID = "IMP_ERR";
                    varglobal.Error = "One Or More Import failed. Check Error[i] parameter to see errors for each failed operation";
                    varglobal.Risultato = "E";

                }
                else if (varglobal.IfErr && varglobal.WrongSessParam)
                {
                    // Reached when WriteError ran while WrongSessParam was still true, meaning the
                    // script failed before New-PSSession succeeded.
                    Utility.log("Sessione NON aperta, ci sono stati errori durante l'apertura. Controllare se i valori di dominio,user,password, sono corretti");
                    Utility.log("Execution has stopped. The pipeline state: " + shell.InvocationStateInfo.State);
                    varglobal.status = "F";
                    varglobal.ErrorID = "WRONG_SESS_PARAM";
                    varglobal.Risultato = "E";

                }
                else
                {
                    // Every other case ends as CRITIC_FAILURE, including a user abort, a session
                    // that never reported Opened and Available, and an error record without a
                    // session-opening failure.
                    Utility.log("CRITIC_ERROR");
                    varglobal.status = "F";
                    varglobal.ErrorID = "CRITIC_FAILURE";
                    varglobal.Risultato = "E";
                }

                // The loop has already waited for IsCompleted, so this only ends the asynchronous
                // call.
                shell.EndInvoke(pipelineObject);
                varglobal.SflagText = true;
                Utility.log("Chiusura Invoke Powershell");
                // Error records replace the ErrorID chosen above with PS_ERR; each record is
                // logged, and varglobal.Error ends up holding the last one.
                if (shell.Streams.Error.Count != 0)
                {
                    varglobal.Sflag = false;
                    varglobal.Pflag = false;

                    foreach (ErrorRecord error in shell.Streams.Error)
                    {
                        varglobal.ErrorID = "PS_ERR";
                        varglobal.Error = error.ToString();
                        Utility.log(varglobal.ErrorID + ": " + varglobal.Error);
                    }
                }



            }
            catch (Exception ex)
            {
                // Any .NET exception lands here, such as a missing PST folder in
                // Directory.GetFiles or a null password. The logged text has its line breaks
                // collapsed, while varglobal.Error keeps the full text.
                varglobal.ErrorID = "EXCEXPT_ERR";
                varglobal.Error = ex.ToString();
                Utility.log(varglobal.ErrorID + ": " + Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                varglobal.status = "F";
                varglobal.Risultato = "E";
            }
        }
    }
}
