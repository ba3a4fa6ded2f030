/*
 * Runs a timed test copy from a source folder to a destination through a remote PowerShell session
 * and records the measured transfer rate and the outcome. speedtest builds a credential and an
 * in-process runspace, injects the paths and accounts as variables, and composes one script. It
 * then starts that script asynchronously and polls while it runs. The script and the C# loop share
 * state only through static members of FenteVio.varglobal, which the script reads and sets through
 * [FenteVio.varglobal]::. The C# code writes the rate to the INI file as it changes and, once the
 * script ends, turns the shared flags into ErrorID, Error and Risultato.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using Microsoft.Win32;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace FenteVio.OldCode
{
    public static class _oldCopySpeedTest

    {
        /// <summary>
        /// Returns nothing: results go to varglobal fields and to the INI file. NetUser and NetPass
        /// are used only to map the destination with NET USE on the remote side. temp is the folder
        /// from which the file named by varglobal.filetotest is removed after the copy.
        /// </summary>
        public static void speedtest(string sPercorsoDest, string source, string server, string user, string pass, string NetUser, string NetPass, string temp)
        {
            // Declared outside the try so the finally block can dispose whatever was created
            // before a failure.
            Runspace rs = null;
            PowerShell ps = null;
            try
            {

                // Status "C" is written together with a timestamp. The single H in the format
                // gives a one-digit hour before 10, so the stamp's length varies.
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHmmss"));
                varglobal.statusflag = true;
                // Resetting to 0 is what lets the polling loop below make its first INI write.
                varglobal.speedrate = 0;
        
                string logonNET="";
                string logoutNET="";
                
                // Both values must be non-empty; otherwise logonNET and logoutNET stay empty and
                // their script lines are blank. The argument order (destination, password, user)
                // matches $args[0], $args[1] and $args[2] inside the remote block.
                if ((NetUser != "")&&(NetPass != "")){
                    
                    logonNET = "Invoke-Command -Session $St -ArgumentList $hvpDestPath,$hvpNetPass,$hvpNetUser -Script {NET USE $args[0] $args[1] \"/User:$($args[2])\" }";
                    // The leading semicolon keeps the unmap call a separate statement from
                    // whatever precedes it on the script line.
                    logoutNET = ";Invoke-Command -Session $St -ArgumentList $hvpDestPath -Script {NET USE $args[0] /delete }";
                    
                }

                //------------------------ Create Credentials ---------------------------------
                string username = user;
                string password = pass;

                // PSCredential takes a SecureString, so the plain password is copied into one
                // character by character; an empty pass gives an empty SecureString.
                SecureString secpass = new SecureString();

                foreach (char c in password)
                {
                    secpass.AppendChar(c);
                }

                PSCredential cred = new PSCredential(username, secpass);

                //PowerShell Runspace
                rs = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault());
                // The runspace must be open before SessionStateProxy can set variables and before
                // the PowerShell instance can run in it.
                rs.Open();
                 Utility.log("Creazione e apertura Runspace");

                //Create the PowerShell Instance and Add Commands and Scripts
                
                ps = PowerShell.Create();
                // Binding to rs makes the hvp* variables set through SessionStateProxy visible to
                // the script.
                ps.Runspace = rs;
                
                 Utility.log("Creazione Powershell");

                ps.Streams.Error.Clear();
                ps.Streams.Warning.Clear();

                // Defines $credenziali in the runspace as the first pipeline command;
                // New-PSSession in the script reads it.
                ps.AddCommand("Set-Variable");
                ps.AddParameter("Name", "credenziali");
                ps.AddParameter("Value", cred);

                // These placeholder texts stay in place if the session never opens; after a
                // successful New-PSSession the script overwrites them with the session's State and
                // Availability.
                varglobal.multibar = 0;
                varglobal.statesess = "Chiusa - Da inizializzare";
                varglobal.sessavail = "Non Disponibile - Da inizializzare";

                rs.SessionStateProxy.SetVariable("hvpServer", server);
                rs.SessionStateProxy.SetVariable("hvpDestPath", sPercorsoDest);
                rs.SessionStateProxy.SetVariable("hvpSourcePath", source);
                rs.SessionStateProxy.SetVariable("hvpNetUser", NetUser);
                rs.SessionStateProxy.SetVariable("hvpNetPass", NetPass);
                rs.SessionStateProxy.SetVariable("hvpTemp", temp);

                string nl = Environment.NewLine;

                // WrongSessParam is set true just before New-PSSession and false right after it,
                // so it stays true only if opening the session throws. After starting the remote
                // COPY job, a local do-loop keeps running receive-job. It averages the rates the
                // job has emitted and stores any non-empty average in speedrate. It stops when the
                // job state is Completed or Failed, and Failed sets flagfail. After the loop,
                // completedFLAG is set, the test file under hvpTemp is removed, the drive is
                // unmapped and the session is closed. The catch block sets statusflag false and
                // passes each unique error's fields to ErrorLogIniWrite.WriteError.
                string scriptCopy = nl +
                    "try {$Error.Clear()" + nl +
                    "[FenteVio.varglobal]::WrongSessParam = $true" + nl +
                    "Set-ExecutionPolicy RemoteSigned -Confirm:$false" + nl +
                    "[void]($St = New-PSSession -Name ImportVM -ComputerName $hvpServer -Credential $credenziali -ErrorAction Stop)" + nl +
                    "[FenteVio.varglobal]::WrongSessParam = $false" + nl +
                    "[FenteVio.varglobal]::statesess = $St.State" + nl +
                    "[FenteVio.varglobal]::sessavail = $St.Availability" + nl +
                    "[FenteVio.varglobal]::speedrate = 0; $jobstate = \"\";" + nl +
                    "$destpath = $hvpDestPath" + nl +
                    "$destpath = $destpath.trimend('\\')" + nl +
                    "$sourcepath  = $hvpSourcePath" + nl +
                    logonNET + nl +
                    "$lim = [FenteVio.varglobal]::IndexDim" + nl +
                    "Invoke-Command -Session $St -argumentlist $sourcepath,$destpath -scriptblock  {(get-job | remove-job);$Ipath=$args[0]; $dest = $args[1] ;$CopyJob = start-job -Arg $Ipath,$dest -name \"COPY\" -scriptblock {param($path,$dest) function Copy-File {param([string]$Path, [string]$Destination, [bool]$Overwrite, [int]$cycInd)" + nl +
                    "$files = Get-ChildItem $Path -File" + nl +
                    "$source = (Resolve-Path(Split-Path $Path)).ProviderPath" + nl +
                    "$Destination = (Resolve-Path $Destination).ProviderPath" + nl +
                    "[long]$allbytes = ($files | measure -Sum length).Sum" + nl +
                    "[long]$total1 = 0" + nl +
                    "$index = 0" + nl +
                    "$filescount = $files.Count" + nl +
                    "$sw1 = [System.Diagnostics.Stopwatch]::StartNew()" + nl +
                    "foreach ($file in $files) {" + nl +
                    "$filefullname = $file.fullname" + nl +
                    "$index++" + nl +
                    "$destdir = Join-Path $Destination $($(Split-Path $filefullname).Replace($source, ''))" + nl +
                    "if (!(Test-Path $destdir)) {" + nl +
                    "$null = md $destdir" + nl +
                    "}" + nl +
                    "$num = 1" + nl +
                    "$base = $file.name -replace \"$($file.extension)$\"" + nl +
                    "$ext = $file.extension" + nl +
                    "$destfile = Join-Path $destdir \"$base$ext\"" + nl +
                    "if (!$overwrite) {" + nl +
                    "while (Test-Path $destfile) {if (test-path (Join-Path $destdir \"$base$ext.ibtemp\")) {remove-item (Join-Path $destdir \"$base$ext.ibtemp\")}" + nl +
                    "rename-item $destfile \"$base$ext.ibtemp\"" + nl +
                    "}}" + nl +
                    "$ffile = [io.file]::OpenRead($filefullname)" + nl +
                    "$DestinationFile = [io.file]::Create($destfile)" + nl +
                    "$sw2 = [System.Diagnostics.Stopwatch]::StartNew()" + nl +
                    "[byte[]]$buff = New-Object byte[] (4096 * 1024)" + nl +
                    "[long]$total2 = [long]$count = 0" + nl +
                    "do {" + nl +
                    "$count = $ffile.Read($buff, 0, $buff.Length)" + nl +
                    "$DestinationFile.Write($buff, 0, $count)" + nl +
                    "$total2 += $count" + nl +
                    "$total1 += $count" + nl +
                    "if ($ffile.Length -gt 1) {" + nl +
                    "$pctcomp2 = $total2 / $ffile.Length * 100" + nl +
                    "} else {" + nl +
                    "$pctcomp2 = 100" + nl +
                    "}" + nl +
                    "[int]$secselapsed2 = [int]($sw2.elapsedmilliseconds.ToString()) / 1000" + nl +
                    "if ($secselapsed2 -ne 0) {" + nl +
                    "[single]$xferrate = $total2 / $secselapsed2 / 1mb" + nl +
                    "} else {" + nl +
                    "[single]$xferrate = 0.0" + nl +
                    "}" + nl +
                    "if ($total % 1mb -eq 0) {" + nl +
                    "if ($pctcomp2 -gt 0) {" + nl +
                    "[int]$secsleft2 = $secselapsed2 / $pctcomp2 * 100 - $secselapsed2" + nl +
                    "} else {" + nl +
                    "[int]$secsleft2 = 0" + nl +
                    "}" + nl +
                    "$pctcomp1 = $total1 / $allbytes * 100" + nl +
                    "[int]$secselapsed1 = [int]($sw1.elapsedmilliseconds.ToString()) / 1000" + nl +
                    "if ($pctcomp1 -gt 0) {" + nl +
                    "[int]$secsleft1 = $secselapsed1 / $pctcomp1 * 100 - $secselapsed1" + nl +
                    "} else {" + nl +
                    "[int]$secsleft1 = 0" + nl +
                    "}" + nl +
                    "$WrPrgParam1 = @{" + nl +
                    "Id = 1" + nl +
                    "Activity = \"$('{0:N2}' -f $pctcomp1)% $index of $filescount ($($filescount - $index) left)\"" + nl +
                    "Status = $filefullname" + nl +
                    "PercentComplete = $pctcomp1" + nl +
                    "SecondsRemaining = $secsleft1" + nl +
                    "}" + nl +
                    "$WPparams2 = @{" + nl +
                    "Id = 2" + nl +
                    "Activity = (('{0:N2}' -f $pctcomp2) + '% Copying file @ ' + '{0:n2}' -f $xferrate + ' MB/s')" + nl +
                    "Status = $destfile" + nl +
                    "PercentComplete = $pctcomp2" + nl +
                    "SecondsRemaining = $secsleft2" + nl +
                    "}" + nl +
                    "if ($total2 -gt 1000000000) {break};" + nl +
                    "}; Write-Output ($xferrate)" + nl +
                    "} while ($count -gt 0)" + nl +
                    "$sw2.Stop()" + nl +
                    "$sw2.Reset()" + nl +
                    "$ffile.Close()" + nl +
                    "$DestinationFile.Close()" + nl +
                    "}" + nl +
                    "$sw1.Stop()" + nl +
                    "$sw1.Reset()" + nl +
                    "}" + nl +
                    ";copy-file $path $dest $false}};" + nl +
                    "do {Invoke-Command -Session $St -Scriptblock {$a = receive-job -name COPY; $b= ($a | Measure-Object -average).average -as [string]}; $c = Invoke-Command -Session $St -Scriptblock {$b | where-object {($_ -ne $null) -and ($_ -ne \"\")}};if (($c -ne \"\") -and ($c -ne $null)) {[FenteVio.varglobal]::speedrate = $c} ;$jobstate = Invoke-Command -session $St -Scriptblock { (get-job -name COPY).state};[FenteVio.varglobal]::CopyJobState = $jobstate; if ($jobstate -eq \"Failed\") {[FenteVio.varglobal]::flagfail = $true} } while (($jobstate -ne \"Completed\") -and ($jobstate -ne \"Failed\"));[FenteVio.varglobal]::completedFLAG = $true;" + nl +
                    "$fname = split-path $sourcepath -leaf;" + nl +
                    "$todelpath = $hvpTemp + \"\\\" + \"$([FenteVio.varglobal]::filetotest)\";" + nl +
                    "Invoke-Command -Session $St -ArgumentList $todelpath -Scriptblock {Remove-Item $args}" + nl +
                    logoutNET + nl +
                    "Remove-PSSession $St -ErrorAction stop}" + nl +
                    //Catch generale per errori
                    "catch {\"ERRORE\"; [FenteVio.varglobal]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + nl +
                    "$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + nl +
                    "for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=$Err.exception[$i].message} ;" + nl +
                    "[FenteVio.ErrorLogIniWrite]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}";

                // The remote block first removes every existing job, then starts job COPY. The job
                // copies the top-level files of the source (Get-ChildItem -File, no recursion) in
                // 4 MB reads (4096*1024 bytes). Because Overwrite is false, an existing target
                // file is first renamed to .ibtemp, replacing any earlier .ibtemp. The rate is
                // bytes copied divided by whole seconds elapsed, divided by 1 MB. Example: 8388608
                // bytes after 2 s gives 8388608/2/1048576 = 4 MB/s. A file stops being copied once
                // more than 1,000,000,000 bytes of it have been read.
                ps.AddScript(scriptCopy);

                Utility.log("Script Test Copy Caricato");

                // Subscribed before BeginInvoke so error records raised during the run reach the
                // handler. The finally block removes it with a new delegate to the same static
                // method, which compares equal and so unsubscribes.
                ps.Streams.Error.DataAdded += new EventHandler<DataAddedEventArgs>(_oldPSErrorAdd.Error_DataAdded);

                Utility.log("Avvio Istruzione Test Copy Powershell Invoke");
                 

                  // These are reset before the run because the script and the error handler set
                  // them during it. Values left from an earlier call would otherwise steer the
                  // outcome checks below.
                  varglobal.currInCopy = "Init";
                  varglobal.CopyJobState = "ToBeStarted";
                  varglobal.IfErr = false;
                  varglobal.flagfail = false;



                // BeginInvoke returns at once, so this thread can keep polling the shared fields
                // while the script runs.
                IAsyncResult async = ps.BeginInvoke();
                 
                Utility.log("Powershell Invoke Test Copy Avviato");
                List<String> CopyErrors = new List<string>();

                bool SpeedWritten = false;
                // This loop has no delay: it spins and rewrites the INI file on every pass until
                // the pipeline finishes.
                while (!async.IsCompleted) // Test Copia
                {

                    
                    // Nothing is written until one pass sees the rate as "0". The reset at the
                    // start makes that the value at entry, so Rate begins at 0 in the INI.
                    if ((varglobal.speedrate.ToString() == "0")&&(!SpeedWritten)) { varglobal.ini.IniWriteValue("SPEED_TEST", "Rate", varglobal.speedrate.ToString()); SpeedWritten = true; }

                    // After the first write, every pass rewrites Rate with the current value. The
                    // completedFLAG branch writes the same value and also clears the flag the
                    // script set after its polling loop.
                    if (SpeedWritten)
                    {
                        if (varglobal.speedrate.ToString() != null)
                        {
                            if (varglobal.speedrate.ToString() != "")
                            {
                                if (varglobal.completedFLAG)
                                {
                                    varglobal.ini.IniWriteValue("SPEED_TEST", "Rate", varglobal.speedrate.ToString());
                                    varglobal.completedFLAG = false;
                                }
                                else

                                {
                                    varglobal.ini.IniWriteValue("SPEED_TEST", "Rate", varglobal.speedrate.ToString());
                                }
                            }
                        }

                    }
                    // The error stream is never cleared here, so each record is logged again on
                    // every later pass. ErrorID and Error end up holding the last record seen.
                    if (ps.Streams.Error.Count() != 0)
                    {
                        foreach (ErrorRecord line2 in ps.Streams.Error)
                        {

                            varglobal.ErrorID = "EXCEXPT. ERR IN PS";


                            varglobal.Error = line2.ToString();
                            Utility.log(varglobal.ErrorID + ": " + varglobal.Error);

                        }

                    }

                }

                // EndInvoke waits for completion and raises an exception if the pipeline itself
                // failed; that exception lands in the catch block below.
                ps.EndInvoke(async);
                Utility.log("Chiusura Invoke Powershell Test Copy");



                // Success needs no handler error (IfErr), no failed job (flagfail) and an empty
                // error stream. For example, with IfErr and flagfail both false but one error
                // record present, none of the first three branches match and the critical branch
                // runs.
                if ((varglobal.IfErr == false) && (varglobal.flagfail == false) && (ps.Streams.Error.Count() == 0))
                {
                    Utility.log("SpeedTest Completed without errors ");
                    Utility.log("Execution has stopped. The pipeline state: " + ps.InvocationStateInfo.State.ToString());

                }
                else if ((varglobal.IfErr == false)&&(varglobal.flagfail)){

                    Utility.log("Errors in Speed Rate Test");


                    Utility.log("Execution has stopped. The pipeline state: " + ps.InvocationStateInfo.State.ToString());

                
                    varglobal.ErrorID = "SpeedTest_FAILURE";

                    varglobal.Error = "SpeedTest Failed";


                    varglobal.Risultato = "E";
                }


                ////Errore connessione sessione
                else if ((varglobal.IfErr == true)&&(varglobal.WrongSessParam == true))
                {
                    Utility.log("Sessione NON aperta, ci sono stati errori durante l'apertura. Controllare se i valori di dominio,user,password, sono corretti");

                    Utility.log("Execution has stopped. The pipeline state: " + ps.InvocationStateInfo.State.ToString());
                    

                    varglobal.Error = "Errore nell'apertura della sessione. Credenziali errate o sessione remota non disponibile o non abilitata";
                    varglobal.ErrorID = "WRONG_SESS_PARAM";
                    varglobal.Risultato = "E";

                }
                else{
                    Utility.log("CRITIC_ERROR");


                    varglobal.Error = "Errore critico. Verificare che l'utente abbia permessi da amministratore per la gestione di HyperV";
                    varglobal.ErrorID = "CRITIC_FAILURE";
                    varglobal.Risultato = "E";

                }


                // LastWrite is refreshed whichever result branch ran; status is left at "C" here
                // and is changed to "F" only in the catch block.
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHmmss"));

            }
            catch (Exception ex)
            {
                // Any exception from setup, invocation or EndInvoke ends here with status "F" and
                // Risultato "E".
                varglobal.ErrorID = "EXCEXPT_ERR";
                // Line breaks of every style are turned into spaces so the exception text fits on
                // one log line; for example "a\r\nb" becomes "a b".
                varglobal.Error = Regex.Replace(ex.ToString(), @"\r\n?|\n", " ");
                Utility.log(varglobal.ErrorID + ": " + Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHmmss"));
                varglobal.status = "F";
                varglobal.Risultato = "E";
            }
            finally
            {
                // Disposal runs on success and on failure alike; the null checks cover an
                // exception thrown before either object was created.
                if (ps != null)
                {
                    ps.Streams.Error.DataAdded -= new EventHandler<DataAddedEventArgs>(_oldPSErrorAdd.Error_DataAdded);
                    ps.Dispose();
                }
                if (rs != null)
                {
                    rs.Dispose();
                }
            }
        }
    }
}
