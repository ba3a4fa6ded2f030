/*
 * Imports a Hyper-V virtual machine on a local or remote server through a PowerShell session, and
 * reports progress and outcome through static fields of varglobal and the STATUS section of its
 * INI file. ImportVM first runs TestBackup.TestBKP and stops if that test, or compatibility code
 * 24004, reports a problem. It then drives one PowerShell instance through two asynchronous
 * scripts. The first opens the session, compares the VM and measures its files.
 * CopySpeedTest.speedtest then runs, and its result becomes an estimated time. The second script
 * imports the VM as a job. Both scripts write straight into [ObtaTix.varglobal], and the C#
 * polling loops read those same fields back.
 */
using System;
using System.Linq;
using System.Security;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Text.RegularExpressions;
using System.Diagnostics;


namespace ObtaTix
{
    /// <summary>
    /// Stateless entry point: everything it reads or produces passes through varglobal, the INI
    /// file and the log.
    /// </summary>
    public static class Import
    {


        /// <summary>
        /// Runs the whole import in order: status and test, the first script, the speed test, the
        /// second script, then classification. It never throws; any exception ends in the catch
        /// below with status "F" and Risultato "E". sPercorsoDest is the folder holding "Virtual
        /// Machines" and "Virtual Hard Disks". NetUser and NetPass, when both are non-empty, are
        /// used to map that folder inside the remote session.
        /// </summary>
        public static void ImportVM(string sPercorsoDest, string user, string pass, string server, string nomedominio, string NewID, string VHD_DEST, string NetUser, string NetPass, string tempfolder)
        {
            try
            {
                // Status "C" and a LastWrite timestamp are written before any check, so an early
                // exception still leaves a status that the catch then overwrites with "F".
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);

                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));





                varglobal.importstatus = "ToBeStarted";
                varglobal.statusflag = true; //setto uguale a true la variabile. Quando l'utente seleziona il bottone di uscita o se la virtual machine si importa con errori, in base alla situazione la funzione destroy di PowerShell cancella tutto e setta a false questo flag prima di chiudere l'applicazione		


                // VmachPath is built before the trailing backslash is trimmed. An input of
                // "D:\Exp\" gives "D:\Exp\\Virtual Machines" here, while every later use gets
                // "D:\Exp". The scripts read this value back as $Vmach.
                varglobal.VmachPath = sPercorsoDest + "\\Virtual Machines";

                sPercorsoDest = sPercorsoDest.TrimEnd('\\');

                string script1 = "";
                string script3 = "";
                bool NetFlag = false;


                // Only when both network credentials are given do script1 and script3 get text: a
                // NET USE mapping before the comparison, and its removal at the end of the second
                // script. Otherwise both stay empty and add only blank lines to the scripts.
                if (NetUser != "" && NetPass != "")
                {
                    script1 = "Invoke-Command -Session $Si -ArgumentList $percorsoDest, $netPassword, $netUtente -Script {NET USE $args[0] $args[1] (\"/User:\" + $args[2]) }";
                    script3 = ";Invoke-Command -Session $Si -ArgumentList $percorsoDest -Script {NET USE $args[0] /delete }";
                }


                //creazione delle credenziali per accedere con l'utente richiesto sulla powershell remota
                string nome_utente = user;


                string temp = pass;
                // PSCredential takes its password as a SecureString, so the plain string is copied
                // into one character by character.
                System.Security.SecureString password1 = new SecureString();
                foreach (char c in temp)
                {
                    password1.AppendChar(c);
                }

                PSCredential credenziali = new PSCredential(nome_utente, password1);


                // The preliminary test reports back only through varglobal.Risultato and
                // varglobal.ErrTestFlag, which are checked next. An "E" result or the flag aborts
                // before any runspace is created.
                TestBackup.TestBKP(sPercorsoDest, user, pass, server, nomedominio, "", VHD_DEST, NewID, false, NetUser, NetPass, "no");
                if ((varglobal.Risultato == "E") || varglobal.ErrTestFlag)
                {
                    throw (new Exception("Preliminary Test of the VM failed. Cannot Import the selected VM, check Log file for errors."));
                }


                // incompID is checked for null first, because the test may leave it unset. Any
                // value containing "24004" aborts here with its own message.
                if ((varglobal.incompID != null) && (varglobal.incompID.Contains("24004")))
                {
                    throw (new Exception("Error 24004 - The virtual machine you're trying to import uses specific features of the processor that are not supported in this PC. To allow the migration of this VM in physical computers with different CPUs, please change the settings of the VM in order to limitate the processor features used by the machine"));
                }





                var runspace = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault());
                runspace.Open();
                Utility.log("Creazione e apertura Runspace");

                // The same instance and runspace serve both scripts. Variables such as $Si,
                // $Vmach, $NoIncmp and $postRP survive from the first invocation into the second,
                // so the two must run in this order on this instance.
                var PowerShellInstance = PowerShell.Create();
                PowerShellInstance.Runspace = runspace;
                Utility.log("Creazione Powershell");




                // These Set-Variable commands create $credenziali, $nomeserver, $percorsoDest,
                // $netUtente and $netPassword in the runspace. The scripts refer to them by
                // exactly these names.
                PowerShellInstance.Streams.Error.Clear();
                PowerShellInstance.Streams.Warning.Clear();
                PowerShellInstance.AddCommand("Set-Variable");
                PowerShellInstance.AddParameter("Name", "credenziali");
                PowerShellInstance.AddParameter("Value", credenziali);

                PowerShellInstance.AddCommand("Set-Variable");
                PowerShellInstance.AddParameter("Name", "nomeserver");
                PowerShellInstance.AddParameter("Value", server);

                PowerShellInstance.AddCommand("Set-Variable");
                PowerShellInstance.AddParameter("Name", "percorsoDest");
                PowerShellInstance.AddParameter("Value", sPercorsoDest);

                PowerShellInstance.AddCommand("Set-Variable");
                PowerShellInstance.AddParameter("Name", "netUtente");
                PowerShellInstance.AddParameter("Value", NetUser);

                PowerShellInstance.AddCommand("Set-Variable");
                PowerShellInstance.AddParameter("Name", "netPassword");
                PowerShellInstance.AddParameter("Value", NetPass);



                // NetFlag is initialised to false above and not changed, so this block, and with
                // it $NAScredenziali, depends on that value.
                if (NetFlag)
                {
                    string nome_utente1 = NetUser;

                    string temp1 = NetPass;
                    System.Security.SecureString password2 = new SecureString();
                    foreach (char c in temp1)
                    {
                        password2.AppendChar(c);
                    }

                    PSCredential NAScredenziali = new PSCredential(nome_utente1, password2);

                    PowerShellInstance.AddCommand("Set-Variable");
                    PowerShellInstance.AddParameter("Name", "NAScredenziali");
                    PowerShellInstance.AddParameter("Value", NAScredenziali);
                }


                // The session fields get placeholder texts before the script starts. The polling
                // loop's check for "Opened" and "Available" therefore cannot match a value left
                // over from an earlier run.
                varglobal.multibar = 0;
                varglobal.statesess = "Chiusa - Da inizializzare";
                varglobal.sessavail = "Non Disponibile - Da inizializzare";

                string MPpath = "";

                // For any server name other than "localhost" (in any letter case), the first
                // script reads $env:temp inside the remote session into varglobal.tempFolder. For
                // localhost, the tempfolder argument is used directly. The speed test later
                // receives that folder.
                if (server.ToUpper() != "LOCALHOST")
                {
                    MPpath = "[ObtaTix.varglobal]::tempFolder = Invoke-Command -Session $Si -Scriptblock {$env:temp}" + Environment.NewLine;

                }
                else 
                {
                    varglobal.tempFolder = tempfolder;
                }




                // WrongSessParam is set to true before New-PSSession and to false only after it
                // succeeds, so a failed session leaves it true for the final classification. The
                // remote blocks read $ImpRep, which VMCompareScript is expected to leave in $Si.
                // If incompatibilities exist, any with messageID 33012 trigger
                // Disconnect-VMNetworkAdapter on their sources, and compare-vm then runs again
                // into $postRP. The script also sums the length of every file under the folder
                // into totalsize. It picks the first "Virtual Hard Disks" entry over 1,000,000,000
                // bytes as filetotest. The catch clears statusflag and passes each unique error,
                // split into parallel string arrays, to ErrorLogIniWrite.WriteError.
                string importScript = "try {" +
                                        "$Error.Clear()" + Environment.NewLine +
                                        "[ObtaTix.varglobal]::WrongSessParam = $true" + Environment.NewLine + //each time restore the variable to true, if kerberos has problems I should not start the import process and go in the exit catch
                                        "Set-ExecutionPolicy RemoteSigned -Confirm:$false" + Environment.NewLine +
                                        "[void]($Si = New-PSSession -Name ImportVM -ComputerName $nomeserver -Credential $credenziali -ErrorAction Stop)" + Environment.NewLine +
                                        "[ObtaTix.varglobal]::WrongSessParam = $false" + Environment.NewLine + // this variables will be used in order to determine which try/catch block I should enter upon Import-End execution
                                        "[ObtaTix.varglobal]::statesess = $Si.State" + Environment.NewLine +
                                        "[ObtaTix.varglobal]::sessavail = $Si.Availability" + Environment.NewLine +

                                        "$Vmach = [ObtaTix.varglobal]::VmachPath" + Environment.NewLine +
                                        script1 + Environment.NewLine +
                                        varglobal.VMCompareScript + Environment.NewLine  +
                                        "Invoke-Command -Session $Si -Scriptblock {New-Variable -Name \"Incmp\" -Value $ImpRep.incompatibilities}" + Environment.NewLine +

                                        "Invoke-Command -Session $Si -Scriptblock {if ($Incmp -ne $null) {$NoIncmp = $false; $NetIncmp = $Incmp | where-object {$_.messageID -eq \"33012\"}; if ($NetIncmp -ne $null) {for ($i;$i -lt $NetIncmp.count ;$i++) {$NetIncmp.source | Disconnect-VMnetworkadapter}}; New-Variable -name \"postRP\" -value (compare-vm $ImpRep -ErrorAction STOP); if ($postRP.incompatibilities -eq $null) {$ImportOK = $True} else {$ImportOK = $False}} else {$NoIncmp = $true}}" + Environment.NewLine +
                                        "$colItems = Invoke-Command -Session $Si -ArgumentList $percorsoDest -Scriptblock {(Get-ChildItem $args[0] -recurse | Measure-Object -property length -sum)}" + Environment.NewLine +
                                        "$colItems = $colItems.sum;" + Environment.NewLine +
                                        "$colItems = $colItems -as [Int64]" + Environment.NewLine +
                                        "[ObtaTix.varglobal]::totalsize = $colItems" + Environment.NewLine +

                                        "$testitems = Invoke-Command -Session $Si -ArgumentList $percorsoDest -Scriptblock {(Get-ChildItem ($args[0] + \"\\Virtual Hard Disks\"))}" + Environment.NewLine +
                                        "$selectitem = ($testitems | where-object {$_.length -gt 1000000000})[0]" + Environment.NewLine +
                                        "[ObtaTix.varglobal]::filetotest = $selectitem.name" + Environment.NewLine +

                                        MPpath +
                                        "}" + Environment.NewLine +
                                        "catch {\"ERRORE\"; [ObtaTix.varglobal]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + Environment.NewLine +
                                        "$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + Environment.NewLine +
                                        "for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT[$i]=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=$Err.exception[$i].message} ;" + Environment.NewLine +
                                        "[ObtaTix.ErrorLogIniWrite]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}";


                Utility.log("Caricamento Script");
                PowerShellInstance.AddScript(importScript);
                Utility.log("Script Caricato");

                // PSErrorAdd.Error_DataAdded is called for each error record as the script adds
                // it, alongside the logging done by the loops below.
                PowerShellInstance.Streams.Error.DataAdded += PSErrorAdd.Error_DataAdded;

                Utility.log("Avvio Istruzione Powershell Invoke IMPORT");
                // The script runs asynchronously. This thread polls varglobal, which the script
                // updates through [ObtaTix.varglobal].
                IAsyncResult asyncResult1 = PowerShellInstance.BeginInvoke();

                Utility.log("Powershell IMPORT Invoke Avviato");


                // Status "P" is persisted only after the script has started, so "C" in the INI
                // means the run has not reached this point yet.
                varglobal.status = "P";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);


                // Sflag and check drive the session-state logging in the loop below. ok guards
                // against the "Opened/Available" branch firing more than once. loggedErr counts
                // error records already logged.
                varglobal.statusflag = true;
                varglobal.Sflag = true;
                varglobal.Pflag = true;
                varglobal.check = true;
                bool ok = true;
                int loggedErr = 0;
                varglobal.abortcalled = false;



                while (!asyncResult1.IsCompleted)
                {

                    // Records are read by index from loggedErr upward, so each one is logged once
                    // even though the loop runs this check on every pass. The first record also
                    // sets Risultato to "E".
                    if (PowerShellInstance.Streams.Error.Count() != 0)
                    {
                        varglobal.Risultato = "E";
                        for (; loggedErr < PowerShellInstance.Streams.Error.Count; loggedErr++)
                        {
                            var error1 = PowerShellInstance.Streams.Error[loggedErr];

                            varglobal.ErrorID = "EXCEXPT. ERR IN PS";
                            varglobal.Error = error1.ToString();
                            Utility.log(varglobal.ErrorID + ": " + varglobal.Error);

                        }

                    }



                    // "Opened" and "Available" are the string forms of $Si.State and
                    // $Si.Availability after a successful New-PSSession. The first time both
                    // appear, they are logged once, and Sflag is turned off so the block below
                    // stops running.
                    if ((varglobal.statesess == "Opened") && (varglobal.sessavail == "Available") && (ok))
                    {
                        Utility.log("STATO SESSIONE: " + varglobal.statesess);
                        Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);
                        varglobal.Sflag = false;
                        ok = false;
                        varglobal.check = false;
                    }


                    if (varglobal.Sflag)
                    {
                        if (varglobal.check)
                        {
                            Utility.log("STATO SESSIONE: " + varglobal.statesess);
                            Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);
                        }


                        // The cache is taken from the same fields it is compared with, so the
                        // comparison sees the values as they stand at this moment.
                        string statesesscache = varglobal.statesess;
                        string sessavailcache = varglobal.sessavail;

                        if ((varglobal.statesess == statesesscache) && (varglobal.sessavail == sessavailcache))
                        {
                            varglobal.check = false;
                        }
                        else
                        {
                            varglobal.check = true;
                        }
                    }


                }



                // EndInvoke collects the result. An exception it raises goes to the outer catch,
                // so the speed test and the second script do not run.
                PowerShellInstance.EndInvoke(asyncResult1);
                varglobal.SflagText = true;

                Utility.log("Chiusura Invoke Powershell");


                // All error records, including those already logged inside the loop, are logged
                // again here under "PS_ERR".
                if (PowerShellInstance.Streams.Error.Count() != 0)
                {
                    foreach (var error1 in PowerShellInstance.Streams.Error)
                    {
                        varglobal.ErrorID = "PS_ERR";
                        varglobal.Error = error1.ToString();
                        Utility.log(varglobal.ErrorID + ": " + varglobal.Error);
                    }

                }


                // Clearing the commands keeps the Set-Variable calls and the first script from
                // running again with the next BeginInvoke. The runspace variables stay in place.
                PowerShellInstance.Commands.Clear();




                // The file under test is the one the first script stored in filetotest. The speed
                // test reports through varglobal.speedrate, which is read next.
                CopySpeedTest.speedtest(varglobal.tempFolder, sPercorsoDest + "\\Virtual Hard Disks\\" + varglobal.filetotest, server, user, pass, NetUser, NetPass, varglobal.tempFolder);

                Int64 totalsizecalc, speedrate2;
                totalsizecalc = varglobal.totalsize;
                // speedrate is scaled by 1024*1024 to get bytes per second, and both results are
                // clamped to at least 1. With speedrate 50, the rate is 52,428,800, and a
                // totalsize of 10,485,760,000 gives approxTime 200 seconds. The clamp keeps the
                // script's multibar division by approxTime from dividing by zero. Integer division
                // drops any remainder.
                speedrate2 = Math.Max(1L, (Convert.ToInt64(varglobal.speedrate) * 1024) * 1024);
                varglobal.approxTime = Math.Max(1L, (totalsizecalc / speedrate2));



                // The total size in bytes and the estimated time in seconds are persisted for
                // whatever reads the SPEED_TEST section.
                varglobal.ini.IniWriteValue("SPEED_TEST", "Tsize", totalsizecalc.ToString());
                varglobal.ini.IniWriteValue("SPEED_TEST", "Ttime", varglobal.approxTime.ToString());

                // This script reuses $Si and $Vmach from the first invocation. It collects the
                // .xml and .vmcx names in the Virtual Machines folder, then imports $postRP if
                // incompatibilities were found and $ImpRep otherwise. Import-VM runs as a remote
                // job timed by a stopwatch. Every 100 ms the script copies the job state and
                // elapsed seconds into varglobal and sets multibar to elapsed*100/approxTime: 100
                // s of 200 gives 50, and past the estimate the value exceeds 100. Any final state
                // other than "Completed" throws the job's error into the catch. After a completed
                // job, script3 and Remove-PSSession run.
                string importScript1 = "try {" + 
                                       "Invoke-Command -Session $Si -Argumentlist $Vmach -script {test-path $args}" + Environment.NewLine +
                                       "[ObtaTix.varglobal]::statesess = $Si.State" + Environment.NewLine +
                                       "[ObtaTix.varglobal]::sessavail = $Si.Availability" + Environment.NewLine +
                                       "New-Variable -Name \"Vmachine\" -Value (Invoke-Command -Session $Si -ArgumentList $Vmach -Scriptblock {(get-childitem \"$args\\*.*\" -include *.xml,*.vmcx).name})" + Environment.NewLine +
                                       "New-Variable -Name \"VPath\" -Value (\"$Vmach\\$Vmachine\") " + Environment.NewLine +
                                       "$prova = $Vpath" + Environment.NewLine+
                                       "Invoke-Command -Session $Si -Scriptblock {if ($NoIncmp -eq $false) {$toImp = $postRP} else {$toImp = $ImpRep} }" +Environment.NewLine +
                                       "Invoke-Command -Session $Si -Scriptblock {$importjob = Import-VM -CompatibilityReport $toImp -asjob -Erroraction Stop; $Time = [System.Diagnostics.Stopwatch]::StartNew()}" + Environment.NewLine +
                                       "do {[ObtaTix.varglobal]::importstatus = Invoke-Command -Session $Si -Scriptblock {$importJob.State}; [ObtaTix.varglobal]::elapsTime = Invoke-Command -Session $Si -Scriptblock {$Time.elapsed.totalseconds -as [Int64]};[ObtaTix.varglobal]::multibar =  [ObtaTix.varglobal]::elapsTime * 100 / [ObtaTix.varglobal]::approxTime; Start-Sleep -m 100} while (([ObtaTix.varglobal]::importstatus -eq \"Running\") -or ([ObtaTix.varglobal]::importstatus -eq \"NotStarted\") -or ([ObtaTix.varglobal]::importstatus -eq \"ToBeStarted\"))" + Environment.NewLine +
                                       "[ObtaTix.varglobal]::importstatus = Invoke-Command -Session $Si -Scriptblock {$importJob.State}" + Environment.NewLine +
                                       "if ((Invoke-Command -Session $Si -Scriptblock {$ImportJob.State}) -ne \"Completed\") {throw $ImportJob.Error}" + Environment.NewLine +
                                       script3 + Environment.NewLine +
                                       "Remove-PSSession $Si -ErrorAction stop}" + Environment.NewLine +
                                       "catch {\"ERRORE\"; [ObtaTix.varglobal]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + Environment.NewLine +
                                       "$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + Environment.NewLine +
                                       "for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT[$i]=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=$Err.exception[$i].message} ;" + Environment.NewLine +
                                       "[ObtaTix.ErrorLogIniWrite]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}";


                Utility.log("Caricamento Script2");
                PowerShellInstance.AddScript(importScript1);
                Utility.log("Script Caricato");

                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));
                // The handler is attached again before the second invocation on the same instance.
                PowerShellInstance.Streams.Error.DataAdded += PSErrorAdd.Error_DataAdded;

                Utility.log("Avvio Istruzione Powershell Invoke IMPORT");
                IAsyncResult asyncResult2 = PowerShellInstance.BeginInvoke();

                Utility.log("Powershell IMPORT Invoke Avviato");

                // LastWrite is refreshed once the Seconds part of the elapsed span passes 30, and
                // the span restarts from that moment. This works as a heartbeat for readers of the
                // INI.
                DateTime IMPbackup = DateTime.Now;
                // loggedErr starts at the current count, so records from the first script are not
                // logged a second time in this loop.
                loggedErr = PowerShellInstance.Streams.Error.Count;
                while (!asyncResult2.IsCompleted)
                {
 
                    // The progress, job state and elapsed time written here are the values the
                    // script's do-while loop last stored in varglobal.
                    varglobal.ini.IniWriteValue("STATUS", "Progress", varglobal.multibar.ToString());


                    varglobal.ini.IniWriteValue("STATUS", "ImportState", varglobal.importstatus);
                    varglobal.ini.IniWriteValue("STATUS", "ImportElapsedTime", varglobal.elapsTime.ToString());

                    DateTime nowIMP = DateTime.Now;
                    TimeSpan diffIMP = nowIMP - IMPbackup;
                    if (diffIMP.Seconds > 30)
                    {
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));
                        IMPbackup = nowIMP;
                    }


                    if (PowerShellInstance.Streams.Error.Count() != 0)
                    {
                        for (; loggedErr < PowerShellInstance.Streams.Error.Count; loggedErr++)
                        {
                            var error1 = PowerShellInstance.Streams.Error[loggedErr];

                            varglobal.ErrorID = "EXCEXPT. ERR IN PS";
                            varglobal.Error = error1.ToString();
                            Utility.log(varglobal.ErrorID + ": " + varglobal.Error);

                        }

                    }


                }



                // As with the first script, an exception raised here skips the classification and
                // lands in the outer catch.
                PowerShellInstance.EndInvoke(asyncResult2);

                if (PowerShellInstance.Streams.Error.Count() != 0)
                {
                    foreach (var error1 in PowerShellInstance.Streams.Error)
                    {
                        varglobal.ErrorID = "EXCEXPT. ERR IN PS";
                        varglobal.Error = error1.ToString();
                        Utility.log(varglobal.ErrorID + ": " + varglobal.Error);
                    }

                }




                // The two success-path branches require no flagged error, a session last seen as
                // Opened and Available, and an empty error stream. flagfail then separates a
                // completed import (Risultato "O") from a failed one (IMP_ERR). IfErr, flagfail
                // and WrongSessParam are only read here. A failed session is reported as
                // WRONG_SESS_PARAM only when IfErr is also set. Every other combination becomes
                // CRITIC_FAILURE.
                if (!varglobal.IfErr && varglobal.statesess == "Opened" && varglobal.sessavail == "Available" && PowerShellInstance.Streams.Error.Count() == 0 && !varglobal.flagfail)
                {
                    Utility.log("Sessione Aperta con successo, Nessun Errore PS, Import concluso con successo ");
                    Utility.log("Execution has stopped. The pipeline state: " + PowerShellInstance.InvocationStateInfo.State);

                    varglobal.status = "F";
                    varglobal.Risultato = "O";
                }
                else if (!varglobal.IfErr && varglobal.statesess == "Opened" && varglobal.sessavail == "Available" && PowerShellInstance.Streams.Error.Count() == 0 && varglobal.flagfail)
                {
                    Utility.log("Sessione Aperta con successo, Nessun Errore PS, Import Fallito");
                    Utility.log("Execution has stopped. The pipeline state: " + PowerShellInstance.InvocationStateInfo.State);


                    varglobal.status = "F";
                    varglobal.ErrorID = "IMP_ERR";
                    varglobal.Error = "Import failed. Check Error parameter to see error message";
                    varglobal.Risultato = "E";
                }
                else if (varglobal.IfErr && varglobal.WrongSessParam)
                {
                    Utility.log("Sessione NON aperta, ci sono stati errori durante l'apertura. Controllare se i valori di dominio,user,password, sono corretti");
                    Utility.log("Execution has stopped. The pipeline state: " + PowerShellInstance.InvocationStateInfo.State);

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
            catch (Exception exc5)
            {
                varglobal.ErrorID = "EXCEXPT_ERR";
                // Line breaks in the exception text are replaced with spaces, so the error,
                // including its stack trace, stays on a single line.
                varglobal.Error = Regex.Replace(exc5.ToString(), @"\r\n?|\n", " ");
                Utility.log(varglobal.ErrorID + ": " + Regex.Replace((varglobal.Error), @"\r\n?|\n", " ") );
                varglobal.status = "F";
                varglobal.Risultato = "E";

            }


        }

    }
}
