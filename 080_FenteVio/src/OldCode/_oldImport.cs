/*
 * Imports a Hyper-V virtual machine through PowerShell remoting, on a named server or on
 * localhost. ImportVM first runs a preliminary check through _oldTestBackup.TestBKP. It then runs
 * two scripts in a single runspace, and both use the remote session $Si: the first opens the
 * session, runs the compatibility comparison, measures the VM folder and picks a large disk file.
 * Between the scripts, _oldCopySpeedTest.speedtest measures a copy rate that sets the expected
 * duration, and the second script runs Import-VM as a job and polls it. The scripts write static
 * fields of varglobal through [type]::field assignments, which the C# loops poll and copy into the
 * INI status file, while _oldPSErrorAdd marks failure in the same globals whenever an error record
 * arrives.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;

namespace FenteVio.OldCode
{
    //Classe responsabile dell'importazione del macchina virtuale
    class _oldImport
    {
        //Rende un valore sicuro dentro una stringa PowerShell tra doppi apici
        private static string EscapePs(string value)
        {
            // A null value becomes an empty string, so callers can concatenate the result without
            // a separate check.
            if (value == null)
            {
                return "";
            }
            // Backticks are doubled first, so the backticks added for quotes and dollars are not
            // escaped again; for example a"$b becomes a`"`$b, which keeps the value literal inside
            // a double-quoted PowerShell string instead of ending it or expanding a variable.
            return value.Replace("`", "``").Replace("\"", "`\"").Replace("$", "`$");
        }

        //Metodo principale, esegue lo script PS che importa la VM
        public static void ImportVM(string sPercorsoDest, string user, string pass, string server, string nomedominio, string NewID, string VHD_DEST, string NetUser, string NetPass, string tempfolder)
        {
            // Every failure thrown inside this block, including the deliberate throws after the
            // preliminary test, ends in the catch below, which sets status F and Risultato E
            // instead of propagating.
            try
            {
                //Write status flag setup
                varglobal.status = "C";
                // The status and a LastWrite timestamp go to the INI file before any work starts,
                // so a reader of that file can see the import has begun.
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));


                //Inizializzazione delle variabili Globali usate nello Script PowerShell
                varglobal.importstatus = "ToBeStarted";
                varglobal.statusflag = true;
                // VmachPath is built from the path as given, before trailing backslashes are
                // trimmed; the first script copies it into $Vmach for the second script.
                varglobal.VmachPath = sPercorsoDest + @"\Virtual Machines";
                // Trailing backslashes are removed so the later concatenations with \Virtual Hard
                // Disks and the NET USE target have a single separator.
                sPercorsoDest = sPercorsoDest.TrimEnd('\\');

                string VHDparam = "";

                if (VHD_DEST != "")
                {
                    VHDparam = (" -VHDDestinationPath \"" + VHD_DEST + "\" ");
                }

                string mountnas = "";
                string unmountnas = "";
                bool NasFlag = false;

                // The NET USE mount and delete commands are built only when both a network user
                // and a network password are given; otherwise both strings stay empty and
                // contribute only blank lines to the scripts.
                if (NetUser != "" && NetPass != "")
                {
                    // All values inside the quoted NET USE arguments pass through EscapePs, so a
                    // quote or dollar in the password stays part of the literal.
                    mountnas = "Invoke-Command -Session $Si -Script {NET USE \"" + EscapePs(sPercorsoDest) + "\" \"" + EscapePs(NetPass) + "\" /User:\"" + EscapePs(NetUser) + "\" }";
                    unmountnas = ";Invoke-Command -Session $Si -Script {NET USE \"" + EscapePs(sPercorsoDest) + "\" /delete }";
                }

                //Prepare To Test Machine
                string targetUser = user;
                string targetPWD = pass;

                //Convert Password string in SecureString
                SecureString SecpwrdTarget = new SecureString();
                // Each character of the plain password is appended to a SecureString, because
                // PSCredential takes the password in that form.
                foreach (char c in targetPWD)
                {
                    SecpwrdTarget.AppendChar(c);
                }
                //PSCredential object for PowerShell script
                PSCredential Credenziali = new PSCredential(targetUser, SecpwrdTarget);
                // The preliminary test leaves its outcome in shared globals, and the two checks
                // below read Risultato, ErrTestFlag and incompID from there.
                _oldTestBackup.TestBKP(sPercorsoDest, user, pass, server, nomedominio, "", VHD_DEST, NewID, false, NetUser, NetPass, "no");

                // A failed preliminary test aborts before any runspace is created, so no remote
                // session is opened.
                if (varglobal.Risultato == "E" || varglobal.ErrTestFlag)
                {
                    throw new Exception("Preliminary Test of the VM failed. Cannot Import the selected VM, check Log file for errors.");
                }

                if (varglobal.incompID != null && varglobal.incompID.Contains("24004"))
                {
                    throw new Exception("Error 24004 - The virtual machine you're trying to import uses specific features of the processor that are not supported in this PC. To allow the migration of this VM in physical computers with different CPUs, please change the settings of the VM in order to limitate the processor features used by the machine");
                }

                //Create and open Runspace
                Runspace runspace = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault());
                // The runspace must be open before it is assigned to the PowerShell object and
                // invoked.
                runspace.Open();
                Utility.log("Creazione e apertura Runspace");

                //Create Powershell object
                PowerShell ps = PowerShell.Create();
                ps.Runspace = runspace;
                Utility.log("Creazione Powershell");

                // The error and warning streams start empty, so the count checks in the polling
                // loops see only errors from this import.
                ps.Streams.Error.Clear();
                ps.Streams.Warning.Clear();

                //Pass variable to PowerShell processor
                ps.AddCommand("Set-Variable");
                // Set-Variable defines $credenziali in the runspace, and the first script reads it
                // when it calls New-PSSession.
                ps.AddParameter("Name", "credenziali");
                ps.AddParameter("Value", Credenziali);

                if (NasFlag)
                {
                    string targetUserNas = NetUser;
                    string targetPWDNas = NetPass;
                    //Convert Password string in SecureString
                    SecureString SecpwrdTargetNas = new SecureString();
                    foreach (char c in targetPWDNas)
                    {
                        SecpwrdTargetNas.AppendChar(c);
                    }
                    PSCredential CredenzialiNas = new PSCredential(targetUserNas, SecpwrdTargetNas);

                    //Pass variable to PowerShell processor
                    ps.AddCommand("Set-Variable");
                    ps.AddParameter("Name", "NAScredenziali");
                    ps.AddParameter("Value", CredenzialiNas);
                }

                //Inizializzazione delle variabili Globali usate nello Script PowerShell
                varglobal.multibar = 0;
                // These placeholder texts differ from Opened and Available, so the session is not
                // reported as ready until the first script overwrites them with the real $Si.State
                // and $Si.Availability.
                varglobal.statesess = "Chiusa - Da inizializzare";
                varglobal.sessavail = "Non Disponibile - Da inizializzare";


                string GetTempfolder = "";

                // The comparison ignores case, so localhost in any casing uses the temp folder
                // passed in; any other server gets its temp folder read remotely from $env:temp by
                // the first script.
                if (server.ToUpper() != "LOCALHOST")
                {
                    GetTempfolder = "[" + typeof(varglobal).FullName + "]::tempFolder = Invoke-Command -Session $Si -Scriptblock {$env:temp}" + Environment.NewLine;
                }
                else
                {
                    varglobal.tempFolder = tempfolder;
                }

                // WrongSessParam is set true before New-PSSession and false only after it
                // succeeds, so if opening the session throws, it stays true for the final
                // classification. The file size sum goes to totalsize, and filetotest is the name
                // of the first file in Virtual Hard Disks larger than 1000000000 bytes. The catch
                // collects the unique errors into parallel string arrays and passes them to
                // ErrorLogIniWrite.WriteError.
                string script = "try {" +
                            "$Error.Clear()" + Environment.NewLine +
                        "["+typeof(varglobal).FullName+"]::WrongSessParam = $true" + Environment.NewLine +
                        "Set-ExecutionPolicy RemoteSigned -Confirm:$false" + Environment.NewLine +
                        "[void]($Si = New-PSSession -Name ImportVM -ComputerName \"" + EscapePs(server) + "\" -Credential $credenziali -ErrorAction Stop)" + Environment.NewLine +                
                        "[" + typeof(varglobal).FullName + "]::WrongSessParam = $false" + Environment.NewLine +
                        "["+typeof(varglobal).FullName+"]::statesess = $Si.State" + Environment.NewLine +
                        "["+typeof(varglobal).FullName+"]::sessavail = $Si.Availability" + Environment.NewLine +
                        "$Vmach = ["+typeof(varglobal).FullName+"]::VmachPath" + Environment.NewLine +
                        mountnas + Environment.NewLine +
                        varglobal.VMCompareScript + Environment.NewLine +
                        "Invoke-Command -Session $Si -Scriptblock {New-Variable -Name \"Incmp\" -Value $ImpRep.incompatibilities}"+Environment.NewLine +
                        "Invoke-Command -Session $Si -Scriptblock {if ($Incmp -ne $null) {$NoIncmp = $false; $NetIncmp = $Incmp | where-object {$_.messageID -eq \"33012\"}; if ($NetIncmp -ne $null) {for ($i;$i -lt $NetIncmp.count ;$i++) {$NetIncmp.source | Disconnect-VMnetworkadapter}}; New-Variable -name \"postRP\" -value (compare-vm $ImpRep -ErrorAction STOP); if ($postRP.incompatibilities -eq $null) {$ImportOK = $True} else {$ImportOK = $False}} else {$NoIncmp = $true}}"+Environment.NewLine +
                        "$colItems = Invoke-Command -Session $Si -Scriptblock {(Get-ChildItem \"" + EscapePs(sPercorsoDest) + "\" -recurse | Measure-Object -property length -sum)}" + Environment.NewLine +
                        "$colItems = $colItems.sum;"+Environment.NewLine +
                        "$colItems = $colItems -as [Int64]"+Environment.NewLine +
                        "["+typeof(varglobal).FullName+"]::totalsize = $colItems" + Environment.NewLine +
                        "$testitems = Invoke-Command -Session $Si -Scriptblock {(Get-ChildItem \"" + EscapePs(sPercorsoDest) + "\\Virtual Hard Disks\")}"+Environment.NewLine +
                        "$selectitem = ($testitems | where-object {$_.length -gt 1000000000})[0]" + Environment.NewLine +
                        "["+typeof(varglobal).FullName+"]::filetotest = $selectitem.name" + Environment.NewLine +
                        GetTempfolder +
                        "}" + Environment.NewLine +
                        "catch {\"ERRORE\"; ["+typeof(varglobal).FullName+"]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + Environment.NewLine +
                        "$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + Environment.NewLine +
                        "for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT[$i]=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=$Err.exception[$i].message} ;" + Environment.NewLine +
                        "["+typeof(ErrorLogIniWrite).FullName+"]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}";

                Utility.log("Caricamento Script");
                // AddScript appends the script after Set-Variable in the same pipeline, so the
                // variables are set before the script body runs.
                ps.AddScript(script);

                Utility.log("Script Caricato");

                // The handler fires for every error record written to the stream and marks the run
                // as failed through the globals.
                ps.Streams.Error.DataAdded += new EventHandler<DataAddedEventArgs>(_oldPSErrorAdd.Error_DataAdded);

                Utility.log("Avvio Istruzione Powershell Invoke IMPORT");

                // The script runs asynchronously, so this thread can poll the globals that the
                // script writes while it runs.
                IAsyncResult result = ps.BeginInvoke();

                Utility.log("Powershell IMPORT Invoke Avviato");

                varglobal.status = "P";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.statusflag = true;

                
                varglobal.Sflag = true;
                varglobal.Pflag = true;
                varglobal.check = true;
                bool first = true;
                varglobal.abortcalled = false;

                // This loop spins without sleeping until the first script ends. On each pass it
                // logs any error records present, and once the script has written Opened and
                // Available into the statics, it logs the session state one time and clears Sflag.
                while (!result.IsCompleted)
                {
                    if (ps.Streams.Error.Count > 0)
                    {
                        varglobal.Risultato = "E";
                        foreach (var error in ps.Streams.Error)
                        {
                            varglobal.ErrorID = "EXCEXPT. ERR IN PS";
                            varglobal.Error = error.ToString();
                            Utility.log(varglobal.ErrorID  + ": " + varglobal.Error);
                        }
                    }
                    // The first flag keeps the Opened/Available log lines from repeating on later
                    // passes.
                    if ((varglobal.statesess == "Opened" && varglobal.sessavail == "Available") & first)
                    {
                        Utility.log("STATO SESSIONE: " + varglobal.statesess);
                        Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);
                        varglobal.Sflag = false;
                        first = false;
                        varglobal.check = false;
                    }

                    
                    if (varglobal.Sflag)
                    {
                        if (varglobal.check == true)
                        {
                            Utility.log("STATO SESSIONE: " + varglobal.statesess);
                            Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);
                        }
                        string prev = varglobal.statesess;
                        string prev2 = varglobal.sessavail;
                        if (varglobal.statesess == prev && varglobal.sessavail == prev2)
                        {
                            varglobal.check = false;
                        }
                        else
                        {
                            varglobal.check = true;
                        }
                    }
                }

                //End Invoke before starting the import
                ps.EndInvoke(result);
                varglobal.SflagText = true; //flag to stop Visualization of Divs
                Utility.log("Chiusura Invoke Powershell");

                if (ps.Streams.Error.Count > 0)
                {
                    foreach (var error in ps.Streams.Error)
                    {
                        varglobal.ErrorID = "PS_ERR";
                        varglobal.Error = error.ToString();
                        Utility.log(varglobal.ErrorID + ": " + varglobal.Error);
                    }
                }

                // Clearing the commands keeps the runspace, so $Si, $Vmach and the session-side
                // variables from the first script remain available to the second script.
                ps.Commands.Clear();

                // The file chosen by the first script, under Virtual Hard Disks, is the sample for
                // the copy test, which leaves its rate in varglobal.speedrate.
                _oldCopySpeedTest.speedtest(varglobal.tempFolder, sPercorsoDest + "\\Virtual Hard Disks\\" + varglobal.filetotest, server, user, pass, NetUser, NetPass, varglobal.tempFolder);
                long size = varglobal.totalsize;
                // speedrate is scaled by 1024*1024 before the integer division: with totalsize
                // 10737418240 and speedrate 100, the divisor is 104857600 and approxTime is 102. A
                // zero rate makes the long division throw, and the outer catch handles it.
                long speedrateB = Convert.ToInt64(varglobal.speedrate) * 1024 * 1024;
                varglobal.approxTime = size / speedrateB;
                
                varglobal.ini.IniWriteValue("SPEED_TEST", "Tsize", size.ToString());
                varglobal.ini.IniWriteValue("SPEED_TEST", "Ttime", varglobal.approxTime.ToString());

                // The second script selects $postRP when incompatibilities were found and
                // re-checked, otherwise $ImpRep, and starts Import-VM as a remote job. Every 100
                // ms it copies the job state and elapsed seconds into the statics and sets
                // multibar to elapsTime*100/approxTime, so 51 s against 102 gives 50. When the
                // loop ends in a state other than Completed, the job error is thrown into the
                // catch. Otherwise the NAS share is unmounted and the session removed.
                string script2 = "try {Invoke-Command -Session $Si -Argumentlist $Vmach -script {test-path $args}" + Environment.NewLine +
                    "["+typeof(varglobal).FullName+"]::statesess = $Si.State" + Environment.NewLine +
                    "["+typeof(varglobal).FullName+"]::sessavail = $Si.Availability" + Environment.NewLine +
                    "New-Variable -Name \"Vmachine\" -Value (Invoke-Command -Session $Si -ArgumentList $Vmach -Scriptblock {(get-childitem \"$args\\*.*\" -include *.xml,*.vmcx).name})" + Environment.NewLine +
                    "New-Variable -Name \"VPath\" -Value (\"$Vmach\\$Vmachine\") " + Environment.NewLine +
                    "$prova = $Vpath" + Environment.NewLine +

                    "Invoke-Command -Session $Si -Scriptblock {if ($NoIncmp -eq $false) {$toImp = $postRP} else {$toImp = $ImpRep} }" + Environment.NewLine +
                    "Invoke-Command -Session $Si -Scriptblock {$importjob = Import-VM -CompatibilityReport $toImp -asjob -Erroraction Stop; $Time = [System.Diagnostics.Stopwatch]::StartNew()}" + Environment.NewLine +
                    "do {["+ typeof(varglobal).FullName+"]::importstatus = Invoke-Command -Session $Si -Scriptblock {$importJob.State}; ["+typeof(varglobal).FullName+"]::elapsTime = Invoke-Command -Session $Si -Scriptblock {$Time.elapsed.totalseconds -as [Int64]};["+typeof(varglobal).FullName+"]::multibar =  ["+typeof(varglobal).FullName+"]::elapsTime * 100 / ["+typeof(varglobal).FullName+"]::approxTime; Start-Sleep -m 100} while ((["+typeof(varglobal).FullName+"]::importstatus -eq \"Running\") -or (["+typeof(varglobal).FullName+"]::importstatus -eq \"NotStarted\") -or (["+typeof(varglobal).FullName+"]::importstatus -eq \"ToBeStarted\"))" + Environment.NewLine +
                    "[" + typeof(varglobal).FullName + "]::importstatus = Invoke-Command -Session $Si -Scriptblock {$importJob.State}" + Environment.NewLine +
                    "if ((Invoke-Command -Session $Si -Scriptblock {$ImportJob.State}) -ne \"Completed\") {throw $ImportJob.Error}" + Environment.NewLine +
                    unmountnas  + Environment.NewLine +
                    "Remove-PSSession $Si -ErrorAction stop}" + Environment.NewLine +
                    "catch {\"ERRORE\"; [FenteVio.varglobal]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + Environment.NewLine +
                    "$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + Environment.NewLine +
                        "for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT[$i]=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=$Err.exception[$i].message} ;" + Environment.NewLine +
                        "["+typeof(ErrorLogIniWrite).FullName+"]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}";
                Utility.log("Caricamento Script2");
                ps.AddScript(script2);

                Utility.log("Script Caricato");

                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));

                // The same handler is registered again on the same stream; its assignments give
                // the same result however many times it runs.
                ps.Streams.Error.DataAdded += new EventHandler<DataAddedEventArgs>(_oldPSErrorAdd.Error_DataAdded);

                Utility.log("Avvio Istruzione Powershell Invoke IMPORT");

                IAsyncResult result2 = ps.BeginInvoke();

                Utility.log("Powershell IMPORT Invoke Avviato");

                DateTime ctime = DateTime.Now;

                // While the import job runs, this loop copies progress, job state and elapsed time
                // from the statics into the INI file on every pass, and refreshes LastWrite when
                // the seconds component of the span since the previous write is above 30.
                while (!result2.IsCompleted)
                {
                    varglobal.ini.IniWriteValue("STATUS", "Progress", varglobal.multibar.ToString());
                    varglobal.ini.IniWriteValue("STATUS", "ImportState", varglobal.importstatus);
                    varglobal.ini.IniWriteValue("STATUS", "ImportElapsedTime", varglobal.elapsTime.ToString());
                    DateTime ctime2 = DateTime.Now;
                    if ((ctime2 - ctime).Seconds > 30)
                    {
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));
                        ctime = ctime2;
                    }
                    if (ps.Streams.Error.Count > 0)
                    {
                        foreach (var error in ps.Streams.Error)
                        {
                            varglobal.ErrorID = "EXCEXPT. ERR IN PS";
                            varglobal.Error = error.ToString();
                            Utility.log(varglobal.ErrorID + ": " + varglobal.Error);
                        }
                    }
                }

                //End Invoke
                ps.EndInvoke(result2);

                // Error records still present after completion are logged, and their count also
                // decides the outcome branch below.
                if (ps.Streams.Error.Count > 0)
                {
                    foreach (var error in ps.Streams.Error)
                    {
                        varglobal.ErrorID = "EXCEXPT. ERR IN PS";
                        varglobal.Error = error.ToString();
                        Utility.log(varglobal.ErrorID + ": " + varglobal.Error);
                    }
                }


                //F
                if (!varglobal.IfErr && varglobal.statesess == "Opened" && varglobal.sessavail == "Available" && ps.Streams.Error.Count == 0 && !varglobal.flagfail)
                {
                    Utility.log("Sessione Aperta con successo, Nessun Errore PS, Import concluso con successo ");
                    Utility.log("Execution has stopped. The pipeline state: " + ps.InvocationStateInfo.State); //Debug of the Error
                    varglobal.status = "F";
                    varglobal.Risultato = "O";
                }
                else if (!varglobal.IfErr && varglobal.statesess == "Opened" && varglobal.sessavail == "Available" && ps.Streams.Error.Count == 0 && varglobal.flagfail)
                {
                    Utility.log("Sessione Aperta con successo, Nessun Errore PS, Import Fallito");
                    Utility.log("Execution has stopped. The pipeline state: " + ps.InvocationStateInfo.State); //Debug of the Error
                    varglobal.status = "F";
                    varglobal.ErrorID = "IMP_ERR";
                    varglobal.Error = "Import failed. Check Error parameter to see error message";
                    varglobal.Risultato = "E";
                }

                //E
                else if (varglobal.IfErr == true && varglobal.WrongSessParam == true)
                {
                    Utility.log("Sessione NON aperta, ci sono stati errori durante l'apertura. Controllare se i valori di dominio,user,password, sono corretti");
                    Utility.log("Execution has stopped. The pipeline state: " + ps.InvocationStateInfo.State); //Debug of the Error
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
            }

            //Log any Exception of this method
            catch (Exception e)
            {
                varglobal.ErrorID = "EXCEXPT_ERR";
                // Line breaks in the exception text become spaces, so the stored error and its log
                // entry each stay on one line.
                varglobal.Error = System.Text.RegularExpressions.Regex.Replace(e.ToString(), @"\r\n?|\n", " ");
                Utility.log(varglobal.ErrorID + ": " + System.Text.RegularExpressions.Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                varglobal.status = "F";
                varglobal.Risultato = "E";
                
            }
        }
    }

    //Prende eventuali flussi di Errori provenienti dalle pipeline PowerShell e li Logga
    class _oldPSErrorAdd
    {
        /// <summary>
        /// Only flags are set here; the error record itself is not read, and the polling loops log
        /// it from ps.Streams.Error. Clearing Sflag also stops the session-state logging in the
        /// first loop.
        /// </summary>
        internal static void Error_DataAdded(object sender, DataAddedEventArgs e)
        {
            varglobal.Pflag = false;
            varglobal.Sflag = false;
            varglobal.Risultato = "PowerShellCodeFAIL";
        }
    }
    //////FINE SEZIONE PER GESTIRE AGGIUNTA DI ERRORI/////////////
}
