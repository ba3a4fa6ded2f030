/*
 * Fetches the mailbox names and per-mailbox statistics of one Exchange server over a remote
 * PowerShell session, after checking that the account has the needed permissions. RefreshList
 * records status C in the INI file, opens a local runspace and starts one long script
 * asynchronously. The script opens a Kerberos session and probes three permissions. Only if all
 * three pass does it collect names, sizes, item counts, database paths and server details into
 * varglobal, IniWriteMailboxInfo and IniWriteExchangeInfo. Meanwhile the C# loop polls the session
 * fields and the error stream. At the end it writes the permission flags, chooses one of three
 * outcomes and publishes the names to CommandLine.Parameters.Accounts.
 */
using System;
using System.IO;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Management.Automation.Language;

namespace SelroLia
{
    static class RefreshMailList
    {
        internal static void RefreshList(string user, string pass, string nomeserver, string nomedominio)
        {
            try
            {
                // The script sets refreshcatch in every catch block and never clears it, so it
                // must be reset here or a failure from an earlier run would mark this run as
                // failed.
                varglobal.refreshcatch = false;
                    
                // The INI status moves from C here to P once the script starts; the final F is
                // kept only in varglobal.status, as this method writes no later Status entry.
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                // The H specifier gives single-digit hours before 10, so the stamp is 13
                // characters long then and 14 otherwise.
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));

                varglobal.statesess = "";
                varglobal.sessavail = "";
                // Inserimento variabili per aprire la connessione remota a Powershell:
                string username = user;
                string password = pass;
                string exconnstring = @"http://" + nomeserver + "." + nomedominio + "/powershell";
                // The server name is escaped into a single-quoted PowerShell literal before being
                // spliced into the script several times, so a quote in the name cannot end the
                // literal: ab'c becomes 'ab''c'.
                string serverliteral = "'" + CodeGeneration.EscapeSingleQuotedStringContent(nomeserver) + "'";

                SecureString secpasscon = new SecureString();

                foreach (char c in password)
                {
                    secpasscon.AppendChar(c);
                }
            
                // Avvio sessione remota su Powershell:
                PSCredential credcon = new PSCredential(username, secpasscon);
                Runspace runconn = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault());
                runconn.Open();
                // This is set on the runspace before the pipeline runs, so the script reads the
                // URI as $exconnuri instead of having it spliced into its text.
                runconn.SessionStateProxy.SetVariable("exconnuri", exconnstring);
                Utility.log("Creazione e apertura Runspace");
                PowerShell psconn = PowerShell.Create();
                psconn.Runspace = runconn;

                Utility.log("Creazione Powershell");

                // Ripulisco le precedenti istruzioni di Powershell:
                psconn.Streams.Error.Clear();
                psconn.Streams.Warning.Clear();

                // Caricamento dei parametri requisiti da Powershell:
                psconn.AddCommand("Set-Variable");
                // Set-Variable shares the pipeline with the script, which is how the credential
                // becomes the $Icredenziali used by New-PSSession.
                psconn.AddParameter("Name", "Icredenziali");
                psconn.AddParameter("Value", credcon);

                // These placeholders differ from "Opened" and "Available", so the poll loop and
                // the final checks treat the session as not open until the script writes its real
                // State and Availability.
                varglobal.statesess = "Chiusa - Da inizializzare";
                varglobal.sessavail = "Non Disponibile - Da inizializzare";

                // Caricamento dello script di Powershell utilizzato per ottenere la lista emails:
                string PSScript = "$Error.Clear()" + Environment.NewLine +
                                  "[SelroLia.varglobal]::WrongSessParam = $true" + Environment.NewLine +
                                  "try {Set-ExecutionPolicy RemoteSigned -Confirm:$false" + Environment.NewLine +
                                  "[void]($S = New-PSSession -Name RefreshMailList -ConfigurationName Microsoft.Exchange -ConnectionUri $exconnuri -Authentication Kerberos -Credential $Icredenziali -ErrorAction Stop)" + Environment.NewLine +
                                  "[SelroLia.varglobal]::WrongSessParam = $false" + Environment.NewLine +
                                  "[SelroLia.varglobal]::statesess = $S.State" + Environment.NewLine +
                                  "[SelroLia.varglobal]::sessavail = $S.Availability" + Environment.NewLine +
                                  "Import-PSSession $S -AllowClobber -ErrorAction Stop" + Environment.NewLine +
                                  "$Global:ErrorActionPreference = \"Stop\"" + Environment.NewLine +
                                  "try {Invoke-Command -Session $S -Scriptblock {get-mailbox -Server " + serverliteral + " | get-mailboxstatistics -erroraction Stop}; $GetMailStatsRight = $true}" + Environment.NewLine +
                                  "catch {\"ERRORE\";$GetMailStatsRight = $false ;" + "[SelroLia.varglobal]::refreshcatch = $true; [SelroLia.varglobal]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + Environment.NewLine +
                                  "$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + Environment.NewLine +
                                  "for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=\"User has no permissions to get Mailbox Statistics Info\"} ;" + Environment.NewLine +
                                  "[SelroLia.ErrorLogIniWrite]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}" + Environment.NewLine +
                                  "$Error.Clear()" + Environment.NewLine +
                                  "try {Invoke-Command -Session $S -Scriptblock {get-exchangeserver -Identity " + serverliteral + " -ErrorAction Stop}; $ServerInfoRight = $true}" + Environment.NewLine +
                                  "catch {\"ERRORE\";$ServerInfoRight = $false ;" + "[SelroLia.varglobal]::refreshcatch = $true; [SelroLia.varglobal]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + Environment.NewLine +
                                  "$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + Environment.NewLine +
                                  "for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=\"User has no permissions to get Exchange Server Info\"} ;" + Environment.NewLine +
                                  "[SelroLia.ErrorLogIniWrite]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}" + Environment.NewLine +
                                  "$Error.Clear()" + Environment.NewLine +
                                  "try {$commands = Invoke-Command -Session $S -Scriptblock {get-command}; $test = $commands.name -contains (\"Get-MailboxExportRequest\");if ($test -eq $true) {$ImpExpRight = $true} else {$ImpExpRight = $false;throw \"Import/Export Not Allowed\"}}" + Environment.NewLine +
                                  "catch {\"ERRORE\";$ImpExpRight = $false ;" + "[SelroLia.varglobal]::refreshcatch = $true; [SelroLia.varglobal]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + Environment.NewLine +
                                  "$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + Environment.NewLine +
                                  "for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=\"User has no permissions to Import/Export Mailboxes\"} ;" + Environment.NewLine +
                                  "[SelroLia.ErrorLogIniWrite]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}" + Environment.NewLine +
                                  "$Error.Clear()" + Environment.NewLine +
                                  "[SelroLia.varglobal]::ImpExpRight = $ImpExpRight" + Environment.NewLine +
                                  "[SelroLia.varglobal]::ServerInfoRight = $ServerInfoRight" + Environment.NewLine +
                                  "[SelroLia.varglobal]::GetMailStatsRight = $GetMailStatsRight" + Environment.NewLine +
                                  "if ( ($ServerInfoRight -eq $false) -or ($GetMailStatsRight -eq $false) -or ($ImpExpRight -eq $false) ) {$Error.Clear();throw \"Not Enough Permissions\"}" + Environment.NewLine +

                                  "$OldEX = $false" + Environment.NewLine + Environment.NewLine +
                                  "if (((get-mailbox -Server " + serverliteral + " | get-mailboxstatistics).isunlimited -eq $null) -or ((get-mailbox -Server " + serverliteral + " | get-mailboxstatistics).isunlimited -eq \"\") ) {$OldEX = $true}" + Environment.NewLine +

                                  "$email = Invoke-Command -session $S -script {Get-Mailbox -Server " + serverliteral + " }" + Environment.NewLine +
                                  "$emailstats = Get-Mailbox -Server " + serverliteral + " | Get-MailboxStatistics" + Environment.NewLine +
                                  "$emaildatabase = Get-MailboxDatabase -Server " + serverliteral + Environment.NewLine +
                                  "$guidMB = $email.exchangeguid.guid" + Environment.NewLine +
                                  "$guidMS = $emailstats.mailboxguid.guid" + Environment.NewLine +
                                  "$guidarray = (compare-object $guidMB $guidMS).inputobject -as [string[]]" + Environment.NewLine +
                                  "if ($guidarray -ne $null) {$email = $email | where-object {$guidarray.contains($_.exchangeguid.guid) -eq $false}}" + Environment.NewLine +
                                  "$dim = $email.name.count" + Environment.NewLine +
                                  "[SelroLia.varglobal]::dbnum = $emaildatabase.name.count" + Environment.NewLine +
                                  "[SelroLia.varglobal]::stringarray = @()" + Environment.NewLine +
                                  "[SelroLia.varglobal]::dimensione = $dim" + Environment.NewLine +
                                  "$arrayA = @()" + Environment.NewLine +
                                  "$arrayB = @()" + Environment.NewLine +
                                  "for($i=0; $i -lt $dim; $i++) {[SelroLia.varglobal]::stringarray += @(($email.name -as [string[]])[$i])}" + Environment.NewLine +
                                  "$infoexchange = Invoke-Command -session $S -script {get-exchangeserver -identity " + serverliteral + "}" + Environment.NewLine +
                                  "[SelroLia.IniWriteExchangeInfo]::WriteInfo($infoexchange.name,$infoexchange.site,$infoexchange.serverRole,$infoexchange.edition,$infoexchange.AdminDisplayVersion)" + Environment.NewLine +
                                  "if ($OldEX) {$a=($emailstats.totalitemsize -as [string[]]).TrimEnd(\" bytes)\").Split(\"(\")} else {$a=($emailstats.totalitemsize.value -as [string[]]).TrimEnd(\" bytes)\").Split(\"(\")}" + Environment.NewLine +
                                  "for($i=1; $i -lt $a.count; $i=$i+2) {$arrayA += $a[$i]}" + Environment.NewLine +
                                  "$arrayA=$arrayA.replace(\",\",\"\")" + Environment.NewLine +
                                  "$arrayA=($arrayA -as [string[]])" + Environment.NewLine +
                                  "if ($OldEX) {$b=($emailstats.totaldeleteditemsize -as [string[]]).TrimEnd(\" bytes)\").Split(\"(\")} else {$b=($emailstats.totaldeleteditemsize.value -as [string[]]).TrimEnd(\" bytes)\").Split(\"(\")}" + Environment.NewLine +
                                  "for($i=1; $i -lt $a.count; $i=$i+2) {$arrayB += $b[$i]}" + Environment.NewLine +
                                  "$arrayB=$arrayB.replace(\",\",\"\")" + Environment.NewLine +
                                  "$arrayB=($arrayB -as [string[]])" + Environment.NewLine +
                                  "$c=($emailstats.itemcount -as [string[]])" + Environment.NewLine +
                                  "$d=($emailstats.deleteditemcount -as [string[]])" + Environment.NewLine +
                                  "$e=($email.database -as [string[]])" + Environment.NewLine +
                                  "$f=($emaildatabase.LogFolderPath -as [string[]])" + Environment.NewLine +
                                  "$g=($emaildatabase.EdbFilePath -as [string[]])" + Environment.NewLine +
                                  "[SelroLia.IniWriteMailboxInfo]::WriteInfo($e,$arrayA,$arrayB,$c,$d,$f,$g,$guidarray)" + Environment.NewLine +
                                  "Remove-PSSession $S}" + Environment.NewLine +
                                  "catch {\"ERRORE\";" + " [SelroLia.varglobal]::refreshcatch = $true; [SelroLia.varglobal]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + Environment.NewLine +
                                  "$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + Environment.NewLine +
                                  "for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=$Err.exception[$i].message} ;" + Environment.NewLine +
                                  "[SelroLia.ErrorLogIniWrite]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}";
            
                // The script sets WrongSessParam to true and clears it only after New-PSSession
                // succeeds. With errors made terminating, it runs three probes: mailbox
                // statistics, server details, and whether Get-MailboxExportRequest is among the
                // session's commands. Each failed probe logs its unique errors through
                // ErrorLogIniWrite.WriteError with a fixed permission message and sets
                // refreshcatch. If any of the three rights is false the script throws, so the
                // outer catch, which logs the real exception messages, skips all data collection.
                Utility.log("Caricamento Script");

                // Caricamento dello script dentro Powershell:
                psconn.AddScript(PSScript);

                // Mailboxes whose ExchangeGuid matches no statistics MailboxGuid are dropped, so
                // names, sizes and counts line up, and the differing GUIDs also go to WriteInfo.
                // When IsUnlimited reads null or empty, $OldEX takes sizes from TotalItemSize
                // itself rather than its Value. A size such as "1.5 MB (1,572,864 bytes)" loses
                // trailing characters from the set " bytes)" and splits at "(" into "1.5 MB " and
                // "1,572,864". The odd positions, stripped of commas, give "1572864".
                Utility.log("Script Caricato");

                // BeginInvoke returns at once, leaving this thread free to poll the fields the
                // script writes.
                Utility.log("Avvio Istruzione Powershell Invoke");

                // Inizia l'invocazione di PowerShell senza sincronizzarsi con la struttura restante:
                IAsyncResult psinvokeALL = psconn.BeginInvoke();

                Utility.log("Powershell Invoke Avviato");


                // The INI shows P only for a refresh whose script is already running.
                varglobal.status = "P";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);

                // Sflag keeps session-state logging active until the session opens or an error
                // arrives; check set to true makes the first pass log the placeholders.
                varglobal.Sflag = true;
                varglobal.check = true;

                // Controlla se ci sono errori di PowerShell durante il tempo di attesa dell'esecuzione dello script, e segnala eventuali errori:
                bool InitialCheckCompleted = true;
                // loggedErrors counts the records already logged, so each error is logged once
                // even though the stream keeps growing between passes: with 3 logged and 5
                // present, only indices 3 and 4 are logged next.
                int loggedErrors = 0;

                // The loop has no wait; it re-reads static fields that the script assigns from the
                // pipeline thread until the invocation completes.
                while (!psinvokeALL.IsCompleted)
                {
                    varglobal.FLAG = true;

                    // InitialCheckCompleted lets this branch run once: the first time the script
                    // reports an open, available session, the state is logged and both flags are
                    // cleared, which ends all further state logging.
                    if ( (varglobal.statesess == "Opened" && varglobal.sessavail == "Available") && InitialCheckCompleted)
                    {
                        Utility.log("STATO SESSIONE: " + varglobal.statesess);
                        Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);

                        varglobal.Sflag = false;

                        InitialCheckCompleted = false;

                        varglobal.check = false;
                    }
                    
                    if (varglobal.Sflag)
                    {
                        if (varglobal.check)
                        {
                            Utility.log("STATO SESSIONE: " + varglobal.statesess);
                            Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);
                        }

                        // The snapshot is compared right away, so check turns true only if the
                        // script changes either field between the copy and the comparison; the
                        // next pass then logs the state again.
                        string statesessloop = varglobal.statesess;
                        string sessavailloop = varglobal.sessavail;

                        if (varglobal.statesess == statesessloop && varglobal.sessavail == sessavailloop)
                        {
                            varglobal.check = false;
                        }
                        else
                        {
                            varglobal.check = true;
                        }
                    }

                    // Any error record stops state logging and sets Risultato to E, though each
                    // outcome branch after the loop sets Risultato again.
                    if (psconn.Streams.Error.Count() != 0)
                    {
                        varglobal.Sflag = false;
                        int errCount = psconn.Streams.Error.Count;
                        for (; loggedErrors < errCount; loggedErrors++)
                        {
                            var err = psconn.Streams.Error[loggedErrors];
                            varglobal.ErrorID = "PSWHILE_ERR";
                            varglobal.Error = err.ToString();

                            // Line breaks become spaces so each record fills one log line;
                            // "a\r\nb" is logged as "a b".
                            Utility.log(varglobal.ErrorID + ": " + Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));

                            varglobal.Risultato = "E";
                        }
                    }
                }

                // These are written whatever the outcome; if the script never reached its
                // assignments, the fields keep the values of an earlier run or their defaults.
                varglobal.ini.IniWriteValue("PERMISSIONS", "ImportExport", varglobal.ImpExpRight.ToString());
                varglobal.ini.IniWriteValue("PERMISSIONS", "MailStats", varglobal.GetMailStatsRight.ToString());
                varglobal.ini.IniWriteValue("PERMISSIONS", "ServerInfo", varglobal.ServerInfoRight.ToString());

                // Success needs an open, available session, an empty error stream and no catch
                // taken in the script. An open session where some script catch ran gives
                // NOADMINUSER_ERROR, and anything else gives SESSION_ERROR.
                if (varglobal.statesess == "Opened" && varglobal.sessavail == "Available" && psconn.Streams.Error.Count() == 0 && !varglobal.refreshcatch)
                {
                    Utility.log("Sessione Aperta con successo");

                    // dimensione and stringarray are static and the script resets them only while
                    // collecting data, so after a failure these lines and the join below may show
                    // names from an earlier run.
                    for (int pas = 0; pas < varglobal.dimensione; pas++)
                    {
                        Utility.log("MAIL[" + pas + "]= " + varglobal.stringarray[pas]);
                    }
                    // With the null case skipped, the names are joined with commas, so ["a", "b"]
                    // becomes "a,b".
                    if (varglobal.stringarray != null)
                    {
                        CommandLine.Parameters.Accounts = string.Join(",", varglobal.stringarray);
                    }

                    varglobal.status = "F";
                    // Risultato O is set only on this path.
                    varglobal.Risultato = "O";
                }
                else if (varglobal.statesess == "Opened" && varglobal.sessavail == "Available" && psconn.Streams.Error.Count() == 0)
                {
                    Utility.log("Sessione Aperta, ma ci sono stati errori seguenti. Impossibile fare ottenere la lista mail. Controllare se l'utente è un amministratore");
                    if (varglobal.ErrorID != "NOADMINUSER_ERROR") { varglobal.ErrorID = "NOADMINUSER_ERROR"; }
                    varglobal.status = "F";
                    varglobal.Risultato = "E";
                    
                    for (int pas = 0; pas < varglobal.dimensione; pas++)
                    {
                        Utility.log("MAIL[" + pas + "]= " + varglobal.stringarray[pas]);
                    }

                    if (varglobal.stringarray != null)
                    {
                        CommandLine.Parameters.Accounts = string.Join(",", varglobal.stringarray);
                    }
                }
                else
                {
                    // This is reached when the session never reported Opened and Available or the
                    // error stream holds records, so it overwrites any PSWHILE_ERR set during the
                    // loop.
                    Utility.log("Sessione NON aperta, controllare eventuali errori. Impossibile fare ottenere la lista mail");

                    if (varglobal.ErrorID != "SESSION_ERROR") { varglobal.ErrorID = "SESSION_ERROR"; }
                    varglobal.status = "F";
                    varglobal.Risultato = "E";
                    
                    for (int pas = 0; pas < varglobal.dimensione; pas++)
                    {
                        Utility.log("MAIL[" + pas + "]= " + varglobal.stringarray[pas]);
                    }

                    if (varglobal.stringarray != null)
                    {
                        CommandLine.Parameters.Accounts = string.Join(",", varglobal.stringarray);
                    }
                }

                // If EndInvoke throws, the catch below replaces the outcome already set with
                // status F, result E and ErrorID EXCEXPT. ERR.
                psconn.EndInvoke(psinvokeALL);

                Utility.log("Chiusura Invoke Powershell");
            }
            catch (Exception ex)
            {
                // Any exception, from opening the runspace onward, is logged on one line and
                // leaves status F and result E, while the INI Status entry keeps its last written
                // value, C or P.
                varglobal.ErrorID = "EXCEXPT. ERR"; varglobal.Error = ex.ToString();
                Utility.log(varglobal.ErrorID + ": " + Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));

                varglobal.status = "F";
                varglobal.Risultato = "E";
            }
        }
    }
}
