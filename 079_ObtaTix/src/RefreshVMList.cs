/*
 * Gets the list of virtual machines on a remote host by running one PowerShell script in a local
 * runspace. The script writes its results straight into static fields of varglobal, and the C#
 * code reads them back. RefreshVM records status "C", starts the script without waiting, records
 * "P", then spins until the pipeline completes while watching the session state the script
 * publishes. It then decides the outcome from those fields, the error stream and refreshcatch, and
 * sets status "F" and Risultato. On success it stores the VM names, joined with commas, in
 * CommandLine.Parameters.VMachines. PsEscape prepares caller values for splicing into
 * double-quoted script text.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Security;
using System.Management.Automation;
using System.Management.Automation.Runspaces;


namespace ObtaTix
{
    static class RefreshVMList
    {
        internal static void RefreshVM(string user, string pass, string server, string nomedominio)
        {
            try
            {                
                // Reset before each run because the script's catch block sets refreshcatch to
                // true, and the final outcome test treats a true value as a failed listing.
                varglobal.refreshcatch = false;
                // Status moves C (setting up), then P (running), then F (finished), and each
                // change is written to the STATUS section of the ini. The LastWrite pattern uses
                // H, so hours below 10 appear as a single digit.
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHmmss"));
                varglobal.statesess = "";
                varglobal.sessavail = "";
                var user0 = user;
                var pass0 = pass;
                // PSCredential takes the password only as a SecureString, so the plain text is
                // appended to one character by character.
                SecureString securePass = new SecureString();
                foreach (char c in pass0) securePass.AppendChar(c);
                PSCredential creds = new PSCredential(user0, securePass);
                // A default in-process runspace lets the script assign [ObtaTix.varglobal] fields
                // and call the ObtaTix ini writers directly, which is how every result reaches the
                // C# side.
                Runspace runspace = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault());
                runspace.Open();
                Utility.log("Creazione e apertura Runspace");
                PowerShell PS = PowerShell.Create();
                PS.Runspace = runspace;
                Utility.log("Creazione Powershell");
                PS.Streams.Error.Clear();
                PS.Streams.Warning.Clear();
                // Set-Variable is queued as the first command of the pipeline, so $Icredenziali
                // exists in the runspace when the script passes it to New-PSSession -Credential.
                PS.AddCommand("Set-Variable");
                PS.AddParameter("Name", "Icredenziali");
                PS.AddParameter("Value", creds);
                // Placeholders that never equal "Opened" or "Available", so the polling loop and
                // the outcome test treat the session as not open until the script assigns $S.State
                // and $S.Availability.
                varglobal.statesess = "Chiusa - Da inizializzare";
                varglobal.sessavail = "Non Disponibile - Da inizializzare";
                // WrongSessParam starts true and is cleared only after New-PSSession succeeds, so
                // it stays true when session creation throws. -ErrorAction Stop and the global
                // Stop preference turn failures into terminating errors for the script's catch.
                // That catch sets refreshcatch and clears statusflag. It also sends every distinct
                // $Error record to ErrorLogIniWrite.WriteError, split into parallel per-field
                // arrays. On success the VM count goes to dimensione and each VM name is appended
                // to stringarray.
                string machines = "$Error.Clear()" + System.Environment.NewLine +
                                  "[ObtaTix.varglobal]::WrongSessParam = $true" + System.Environment.NewLine +
                                  "try {Set-ExecutionPolicy RemoteSigned -Confirm:$false" + System.Environment.NewLine +
                                  "[void]($S = New-PSSession -Name RefreshVMList -ComputerName \"" + PsEscape(server) + "\" -Credential $Icredenziali -ErrorAction Stop)" + System.Environment.NewLine +
                                  "[ObtaTix.varglobal]::WrongSessParam = $false" + System.Environment.NewLine +
                                  "[ObtaTix.varglobal]::statesess = $S.State" + System.Environment.NewLine +
                                  "[ObtaTix.varglobal]::sessavail = $S.Availability" + System.Environment.NewLine +
                                  "[void](Enter-PSSession $S -ErrorAction Stop)" + System.Environment.NewLine +
                                  "$Global:ErrorActionPreference = \"Stop\"" + System.Environment.NewLine +
                                  "[void]($VMinfo = Get-VM)" + System.Environment.NewLine +
                                  "[void]($VMsnap = Get-VM | Get-VMSnapShot)" + System.Environment.NewLine +
                                  "[ObtaTix.varglobal]::dimensione = $Vminfo.count" + System.Environment.NewLine +
                                  "$dim = $VMinfo.count" + System.Environment.NewLine +
                                  "[ObtaTix.IniWriteVMInfo]::WriteInfo($VMinfo.name,$VMinfo.id.guid,$VMinfo.snapshotfilelocation,$VMinfo.state,$VMinfo.memoryassigned,$VMinfo.processorcount,$VMinfo.harddrives.path)" + System.Environment.NewLine +
                                  "for($i=0;$i -lt $dim;$i++) {$a=(get-vmsnapshot -vm $VMinfo[$i]).harddrives.path; New-Variable -Name \"VMlinkHD_$i\" -Value $a}" + System.Environment.NewLine +
                                  "$arrayA = @()" + System.Environment.NewLine +
                                  "$arrayB = @()" + System.Environment.NewLine +
                                  "for($i=0; $i -lt $dim; $i++) {[ObtaTix.varglobal]::stringarray += @($VMinfo[$i].name)}" + System.Environment.NewLine +
                                  "$a=($emailstats.totalitemsize.value -as [string[]]).TrimEnd(\" bytes)\").Split(\"(\")" + System.Environment.NewLine +
                                  "for($i=1; $i -lt $a.count; $i=$i+2) {$arrayA += $a[$i]}" + System.Environment.NewLine +
                                  "$arrayA=$arrayA.replace(\",\",\"\")" + System.Environment.NewLine +
                                  "$arrayA=($arrayA -as [string[]])" + System.Environment.NewLine +
                                  "$b=($emailstats.totaldeleteditemsize.value -as [string[]]).TrimEnd(\" bytes)\").Split(\"(\")" + System.Environment.NewLine +
                                  "for($i=1; $i -lt $a.count; $i=$i+2) {$arrayB += $b[$i]}" + System.Environment.NewLine +
                                  "$arrayB=$arrayB.replace(\",\",\"\")" + System.Environment.NewLine +
                                  "$arrayB=($arrayB -as [string[]])" + System.Environment.NewLine +
                                  "$c=($emailstats.itemcount -as [string[]])" + System.Environment.NewLine +
                                  "$d=($emailstats.deleteditemcount -as [string[]])" + System.Environment.NewLine +
                                  "$e=($email.database -as [string[]])" + System.Environment.NewLine +
                                  "$f=($emaildatabase.LogFolderPath -as [string[]])" + System.Environment.NewLine +
                                  "$g=($emaildatabase.EdbFilePath -as [string[]])" + System.Environment.NewLine +
                                  "[ObtaTix.IniWriteMailboxInfo]::WriteInfo($e,$arrayA,$arrayB,$c,$d,$f,$g)" + System.Environment.NewLine +
                                  "Remove-PSSession $S}" + System.Environment.NewLine +
                "catch {\"ERRORE\";[ObtaTix.varglobal]::refreshcatch = $true; [ObtaTix.varglobal]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + System.Environment.NewLine +
                "$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + System.Environment.NewLine +
                "for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT[$i]=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=$Err.exception[$i].message} ;" + System.Environment.NewLine +
                "[ObtaTix.ErrorLogIniWrite]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}";
                Utility.log("Caricamento Script");
                // AddScript appends the script after Set-Variable in the same pipeline; nothing
                // runs until BeginInvoke.
                PS.AddScript(machines);
                Utility.log("Script Caricato");
                Utility.log("Avvio Istruzione Powershell Invoke");
                // BeginInvoke returns at once, so the loop below polls the handle while the script
                // runs on another thread.
                var run = PS.BeginInvoke();
                Utility.log("Powershell Invoke Avviato");
                varglobal.status = "P";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                // Sflag keeps the logging branch of the loop active until the session has been
                // seen open; check starts true so the first pass logs the starting state.
                varglobal.Sflag = true;          
                varglobal.check = true;
                // firstflag limits this block to the first pass that sees Opened and Available, so
                // the open state is logged once and both flags are cleared once.
                bool firstflag=true;
                // Busy-wait with no delay; each pass rereads the static fields that the script
                // updates from the pipeline thread.
                while (run.IsCompleted == false)
                {
                    varglobal.FLAG = true;
                    if((varglobal.statesess=="Opened" && varglobal.sessavail=="Available") && firstflag==true)
                    {
                        Utility.log("STATO SESSIONE: " + varglobal.statesess);
                        Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);
                        varglobal.Sflag=false;
                        firstflag=false;
                        varglobal.check=false;                    
                    }
                    if (varglobal.Sflag)
                    {
                        // Logs the current state when check is set; the snapshot comparison below
                        // then normally clears check, so later passes stay quiet.
                        if (varglobal.check)
                        {
                            Utility.log("STATO SESSIONE: " + varglobal.statesess);
                            Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);                            
                        }          
                        var controlstatesess=varglobal.statesess;
                        var controlsessavail=varglobal.sessavail;
                        if(varglobal.statesess==controlstatesess && varglobal.sessavail==controlsessavail)
                        {                            
                            varglobal.check=false;
                        }
                        else
                        {
                            varglobal.check=true;
                        }
                    }                   
                }
                // Success needs all three conditions: the session reported Opened and Available,
                // the error stream is empty, and the script's catch never ran. A session that was
                // never created keeps the placeholder text and fails here.
                if ((varglobal.statesess=="Opened" && varglobal.sessavail == "Available") && ((System.Linq.Enumerable.Count<System.Management.Automation.ErrorRecord>(PS.Streams.Error) == 0) && varglobal.refreshcatch == false))
                {
                    Utility.log("Sessione Aperta con successo");
                    // Iterates up to dimensione, the count the script stored, so stringarray must
                    // hold at least that many names.
                    for(int i=0;i<varglobal.dimensione;i++)
                    {
                       Utility.log("MAIL["+i+"]= "+varglobal.stringarray[i]);
                    }
                    // Example: names VM1 and VM2 give "VM1,VM2".
                    CommandLine.Parameters.VMachines = string.Join(",", varglobal.stringarray);
                    varglobal.status = "F";
                    varglobal.Risultato = "O";
                }
                else if((varglobal.statesess=="Opened" && varglobal.sessavail == "Available") && ((System.Linq.Enumerable.Count<System.Management.Automation.ErrorRecord>(PS.Streams.Error) == 0)))
                {
                    Utility.log("Sessione Aperta, ma ci sono stati errori seguenti. Impossibile fare ottenere la lista mail. Controllare se l'utente è un amministratore");
                    varglobal.ErrorID = "NOADMINUSER_ERROR";
                    varglobal.status = "F";
                    varglobal.Risultato = "E";
                }
                else
                {
                    // Reached when the session never reported Opened and Available, or when the
                    // error stream holds records.
                    Utility.log("Sessione NON aperta, controllare eventuali errori. Impossibile fare ottenere la lista mail");
                    varglobal.ErrorID = "SESSION_ERROR";
                    varglobal.status = "F";
                    varglobal.Risultato = "E";
                }
                // EndInvoke runs after the outcome is set; if it throws, the catch below replaces
                // that outcome with EXCEXPT. ERR.
                PS.EndInvoke(run);
                Utility.log("Chiusura Invoke Powershell");
            }
            catch (Exception ex)
            {
                varglobal.ErrorID = "EXCEXPT. ERR";
                varglobal.Error = ex.ToString();
                // CRLF, lone CR and lone LF all become spaces, so the exception logs on one line;
                // "a\r\nb\nc" is logged as "a b c".
                Utility.log(varglobal.ErrorID + ": " + Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                varglobal.status = "F";
                varglobal.Risultato = "E";
            }
        }

        /// <summary>
        /// Backticks are doubled first, then " and $ each get a backtick, so the value stays
        /// literal inside a double-quoted PowerShell string. Doubling backticks last would also
        /// double the escapes just added. Example: a"$b becomes a`"`$b. Null is returned unchanged.
        /// </summary>
        private static string PsEscape(string value)
        {
            if (value == null) return value;
            return value.Replace("`", "``").Replace("\"", "`\"").Replace("$", "`$");
        }
    }
}
