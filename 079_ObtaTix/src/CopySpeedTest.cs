/*
 * Runs a timed copy on a remote server and publishes its speed. speedtest builds a PowerShell
 * script, starts it asynchronously in a local runspace and polls varglobal while it runs. The
 * script opens a remote session with the given credentials, optionally maps the destination with
 * NET USE, and starts a background job there that copies the files matching the source path. It
 * keeps storing the average rate the job reports in varglobal.speedrate. The C# loop mirrors that
 * rate into SPEED_TEST/Rate in the ini file and logs error records, and afterwards IfErr,
 * flagfail, WrongSessParam and the error stream decide the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace ObtaTix

{
    public static class CopySpeedTest
    {

        /// <summary>
        /// Prepares a value for insertion between double quotes in the generated script. The
        /// backtick escape character is doubled first, so the backticks added by the later
        /// replacements are not doubled again. Then $, the ASCII double quote and the typographic
        /// quotes U+201C, U+201D and U+201E, which PowerShell also treats as double quotes, each
        /// get a backtick. For example a$b"c becomes a`$b`"c, and null becomes an empty string.
        /// </summary>
        private static string PsEscape(string value)
        {
            if (value == null) return "";
            return value.Replace("`", "``")
                        .Replace("$", "`$")
                        .Replace("\"", "`\"")
                        .Replace("\u201C", "`\u201C")
                        .Replace("\u201D", "`\u201D")
                        .Replace("\u201E", "`\u201E");
        }

        /// <summary>
        /// Blocks until the script has finished and reports only through varglobal fields, the log
        /// and the ini file, not through a return value or an exception: every exception raised in
        /// the body is caught below and recorded as EXCEXPT_ERR.
        /// </summary>
        public static void speedtest(string sPercorsoDest, string source, string server, string user, string pass, string NetUser, string NetPass, string temp)
        {
            try
            {
                // The ini file shows the test as started, with Status C, before any remote work
                // begins.
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                // H is not zero-padded, so the hour takes one or two digits: 9:05:07 ends the
                // stamp in 90507 and 19:05:07 in 190507.
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));
                varglobal.statusflag = true;
                string snet = "";
                string snetclose = "";

                // Reset before the script starts, because the first polling pass writes the
                // initial Rate only while speedrate reads 0.
                varglobal.speedrate = 0;

                // The NET USE lines are built only when neither value is the empty string;
                // otherwise snet and snetclose stay empty and the script gets blank lines in their
                // place.
                if (NetUser != "" && NetPass != "")
                {
                    // With destination \\h\s, password p$1 and user u, the remote command is NET
                    // USE "\\h\s" "p`$1" /User:"u", run on the server inside session $St;
                    // snetclose removes the same mapping before the session is closed.
                    snet = "Invoke-Command -Session $St -Script {NET USE \"" + PsEscape(sPercorsoDest) + "\" \"" + PsEscape(NetPass) + "\" /User:\"" + PsEscape(NetUser) + "\" }";
                    snetclose = @";Invoke-Command -Session $St -Script {NET USE """ + PsEscape(sPercorsoDest) + @""" /delete }";
                }





                //SEGNAPOSTO PASSWORD IN SECURESTRING
                string sDomain = user;
                // The password is copied character by character into a SecureString because
                // PSCredential takes one; a null pass makes the foreach throw, which the outer
                // catch reports as EXCEXPT_ERR.
                string PsWord = pass;
                SecureString ssPW = new SecureString();
                foreach (Char CPw in PsWord) { ssPW.AppendChar(CPw); }
                PSCredential credenziali = new PSCredential(sDomain, ssPW)

                //APERTURA RUNSPACE ED INIZIALIZZAZIONE POWERSHELL
                ;





                Runspace runspace = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault())
                ;
                runspace.Open();

                Utility.log("Creazione e apertura Runspace");

                PowerShell ps = PowerShell.Create();
                ps.Runspace = runspace;
                Utility.log("Creazione Powershell");
                ps.Streams.Error.Clear();
                ps.Streams.Warning.Clear();
                // Set-Variable runs in the same pipeline as the script added later, so the script
                // can read the credential as $credenziali when it calls New-PSSession.
                ps.AddCommand("Set-Variable");
                ps.AddParameter("Name", "credenziali");
                ps.AddParameter("Value", credenziali);




                //CODICE POWERHEll INVIATO ALLA ISTANZA CORRENTE
                varglobal.multibar = 0;
                // Placeholders until the script copies $St.State and $St.Availability into these
                // fields; they keep these values if the session never opens.
                varglobal.statesess = "Chiusa - Da inizializzare";
                varglobal.sessavail = "Non Disponibile - Da inizializzare";
                // In the script, WrongSessParam is $true from the start of the try until
                // New-PSSession, run with -ErrorAction Stop, has returned. It is therefore still
                // $true in the outcome check only when an error reached the catch before the
                // session was open. The catch outputs ERRORE, sets statusflag to $false and passes
                // the distinct entries of $Error to ErrorLogIniWrite.WriteError, which sets IfErr.
                // The file deleted at the end is temp\ plus varglobal.filetotest as read when the
                // script reaches that line.
                ;




                // The script writes back into the static fields of varglobal through
                // [ObtaTix.varglobal]::, so their names must stay in step with that class.
                string pScript = Environment.NewLine +
                          @"try {$Error.Clear()" + Environment.NewLine +
                           @"[ObtaTix.varglobal]::WrongSessParam = $true" + Environment.NewLine +
                            @"Set-ExecutionPolicy RemoteSigned -Confirm:$false" + Environment.NewLine +
                            @"[void]($St = New-PSSession -Name ImportVM -ComputerName """ + PsEscape(server) + @""" -Credential $credenziali -ErrorAction Stop)" + Environment.NewLine +
                            @"[ObtaTix.varglobal]::WrongSessParam = $false" + Environment.NewLine +
                            @"[ObtaTix.varglobal]::statesess = $St.State" + Environment.NewLine +
                            @"[ObtaTix.varglobal]::sessavail = $St.Availability" + Environment.NewLine +
                            @"[ObtaTix.varglobal]::speedrate = 0; $jobstate = """";" + Environment.NewLine +
                            @"$destpath = """ + PsEscape(sPercorsoDest) + @"""" + Environment.NewLine +
                            @"$destpath = $destpath.trimend('\')" + Environment.NewLine +
                            @"$sourcepath  = """ + PsEscape(source) + @"""" + Environment.NewLine +
                            snet + Environment.NewLine +
                            @"$lim = [ObtaTix.varglobal]::IndexDim" + Environment.NewLine +

                            @"Invoke-Command -Session $St -argumentlist $sourcepath,$destpath -scriptblock  {(get-job | remove-job);$Ipath=$args[0]; $dest = $args[1] ;$CopyJob = start-job -Arg $Ipath,$dest -name ""COPY"" -scriptblock {param($path,$dest) function Copy-File {param([string]$Path, [string]$Destination, [bool]$Overwrite, [int]$cycInd)" + Environment.NewLine +
            "$files = Get-ChildItem $Path -File" + Environment.NewLine +
            "$source = (Resolve-Path(Split-Path $Path)).ProviderPath" + Environment.NewLine +
            "$Destination = (Resolve-Path $Destination).ProviderPath" + Environment.NewLine +
            "[long]$allbytes = ($files | measure -Sum length).Sum" + Environment.NewLine +
            "[long]$total1 = 0" + Environment.NewLine +
            "$index = 0" + Environment.NewLine +
            "$filescount = $files.Count" + Environment.NewLine +
            "$sw1 = [System.Diagnostics.Stopwatch]::StartNew()" + Environment.NewLine +
            "foreach ($file in $files) {" + Environment.NewLine +
            "$filefullname = $file.fullname" + Environment.NewLine +
            "$index++" + Environment.NewLine +
            "$destdir = Join-Path $Destination $($(Split-Path $filefullname).Replace($source, ''))" + Environment.NewLine +
            "if (!(Test-Path $destdir)) {" + Environment.NewLine +
            "$null = md $destdir" + Environment.NewLine +
            "}" + Environment.NewLine +
            "$num = 1" + Environment.NewLine +
            @"$base = $file.name -replace ""$($file.extension)$""" + Environment.NewLine +
            "$ext = $file.extension" + Environment.NewLine +
            @"$destfile = Join-Path $destdir ""$base$ext""" + Environment.NewLine +
            "if (!$overwrite) {" + Environment.NewLine +
            @"while (Test-Path $destfile) {if (test-path (Join-Path $destdir ""$base$ext.ibtemp"")) {remove-item (Join-Path $destdir ""$base$ext.ibtemp"")}" + Environment.NewLine +
            @"rename-item $destfile ""$base$ext.ibtemp""" + Environment.NewLine +
            "}}" + Environment.NewLine +
            "$ffile = [io.file]::OpenRead($filefullname)" + Environment.NewLine +
            "$DestinationFile = [io.file]::Create($destfile)" + Environment.NewLine +
            "$sw2 = [System.Diagnostics.Stopwatch]::StartNew()" + Environment.NewLine +
            "[byte[]]$buff = New-Object byte[] (4096 * 1024)" + Environment.NewLine +
            "[long]$total2 = [long]$count = 0" + Environment.NewLine +
            "do {" + Environment.NewLine +
            "$count = $ffile.Read($buff, 0, $buff.Length)" + Environment.NewLine +
            "$DestinationFile.Write($buff, 0, $count)" + Environment.NewLine +
            "$total2 += $count" + Environment.NewLine +
            "$total1 += $count" + Environment.NewLine +
            "if ($ffile.Length -gt 1) {" + Environment.NewLine +
            "$pctcomp2 = $total2 / $ffile.Length * 100" + Environment.NewLine +
            "} else {" + Environment.NewLine +
            "$pctcomp2 = 100" + Environment.NewLine +
            "}" + Environment.NewLine +
            "[int]$secselapsed2 = [int]($sw2.elapsedmilliseconds.ToString()) / 1000" + Environment.NewLine +
            "if ($secselapsed2 -ne 0) {" + Environment.NewLine +
            "[single]$xferrate = $total2 / $secselapsed2 / 1mb" + Environment.NewLine +
            "} else {" + Environment.NewLine +
            "[single]$xferrate = 0.0" + Environment.NewLine +
            "}" + Environment.NewLine +


            "if ($total % 1mb -eq 0) {" + Environment.NewLine +
            "if ($pctcomp2 -gt 0) {" + Environment.NewLine +
            "[int]$secsleft2 = $secselapsed2 / $pctcomp2 * 100 - $secselapsed2" + Environment.NewLine +
            "} else {" + Environment.NewLine +
            "[int]$secsleft2 = 0" + Environment.NewLine +
            "}" + Environment.NewLine +
            "$pctcomp1 = $total1 / $allbytes * 100" + Environment.NewLine +
            "[int]$secselapsed1 = [int]($sw1.elapsedmilliseconds.ToString()) / 1000" + Environment.NewLine +
            "if ($pctcomp1 -gt 0) {" + Environment.NewLine +
            "[int]$secsleft1 = $secselapsed1 / $pctcomp1 * 100 - $secselapsed1" + Environment.NewLine +
            "} else {" + Environment.NewLine +
            "[int]$secsleft1 = 0" + Environment.NewLine +
            "}" + Environment.NewLine +
          "$WrPrgParam1 = @{" + Environment.NewLine +
            "Id = 1" + Environment.NewLine +
            @"Activity = ""$('{0:N2}' -f $pctcomp1)% $index of $filescount ($($filescount - $index) left)""" + Environment.NewLine +
            "Status = $filefullname" + Environment.NewLine +
            "PercentComplete = $pctcomp1" + Environment.NewLine +
            "SecondsRemaining = $secsleft1" + Environment.NewLine +
            "}" + Environment.NewLine +
            "$WPparams2 = @{" + Environment.NewLine +
            "Id = 2" + Environment.NewLine +
            "Activity = (('{0:N2}' -f $pctcomp2) + '% Copying file @ ' + '{0:n2}' -f $xferrate + ' MB/s')" + Environment.NewLine +
            "Status = $destfile" + Environment.NewLine +
            "PercentComplete = $pctcomp2" + Environment.NewLine +
            "SecondsRemaining = $secsleft2" + Environment.NewLine +
            "}" + Environment.NewLine +
            "if ($total2 -gt 1000000000) {break};" + Environment.NewLine +
            "}; Write-Output ($xferrate)" + Environment.NewLine +
            "} while ($count -gt 0)" + Environment.NewLine +
            "$sw2.Stop()" + Environment.NewLine +
            "$sw2.Reset()" + Environment.NewLine +
            "$ffile.Close()" + Environment.NewLine +
            "$DestinationFile.Close()" + Environment.NewLine +
            "}" + Environment.NewLine +
            "$sw1.Stop()" + Environment.NewLine +
            "$sw1.Reset()" + Environment.NewLine +
            "}" + Environment.NewLine +
            ";copy-file $path $dest $false}};" + Environment.NewLine +
                "do {Invoke-Command -Session $St -Scriptblock {$a = receive-job -name COPY; $b= ($a | Measure-Object -average).average -as [string]}; " +
                        @"$c = Invoke-Command -Session $St -Scriptblock {$b | where-object {($_ -ne $null) -and ($_ -ne """")}};" +
                @"if (($c -ne """") -and ($c -ne $null)) {[ObtaTix.varglobal]::speedrate = $c} ;" +
                @"$jobstate = Invoke-Command -session $St -Scriptblock { (get-job -name COPY).state};[ObtaTix.varglobal]::CopyJobState = $jobstate; if ($jobstate -eq ""Failed"") {[ObtaTix.varglobal]::flagfail = $true} " +
                @"} while (($jobstate -ne ""Completed"") -and ($jobstate -ne ""Failed""));[ObtaTix.varglobal]::completedFLAG = $true;" + Environment.NewLine +

            "$fname = split-path $sourcepath -leaf;" + Environment.NewLine +
            @"$todelpath = """ + PsEscape(temp) + @"\"" + ""$([ObtaTix.varglobal]::filetotest)"";" + Environment.NewLine +
           @"Invoke-Command -Session $St -ArgumentList $todelpath -Scriptblock {Remove-Item $args}"+ Environment.NewLine +
                             snetclose + Environment.NewLine +
                       @"Remove-PSSession $St -ErrorAction stop}" + Environment.NewLine +

                        @"catch {""ERRORE""; " +
                                 "[ObtaTix.varglobal]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + Environment.NewLine +
                                 @"$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + Environment.NewLine +
                                 @"for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT[$i]=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=$Err.exception[$i].message} ;" + Environment.NewLine +
                                 "[ObtaTix.ErrorLogIniWrite]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}";


                // On the server the script removes every existing job, then starts job COPY. COPY
                // copies each file matching the source path (Get-ChildItem -File, not recursive)
                // with a 4096 * 1024 = 4,194,304-byte buffer, and an existing target such as
                // a.vhdx is first renamed to a.vhdx.ibtemp, replacing any older .ibtemp. After
                // every read the job outputs its rate in MB/s: 209715200 bytes after 4 s gives 50,
                // and while the elapsed time rounds to 0 s it gives 0. The local do loop ends on
                // state Completed or Failed, and sets flagfail on Failed.
                ps.AddScript(pScript);
                Utility.log("Script Test Copy Caricato");

                 // Attached before BeginInvoke so that no record written by the script is missed;
                 // the handler only marks the run failed, and the loop below does the logging.
                 ps.Streams.Error.DataAdded += new EventHandler<DataAddedEventArgs>(PSErrorAdd.Error_DataAdded);
                Utility.log("Avvio Istruzione Test Copy Powershell Invoke");
                // Reset before BeginInvoke because the script may overwrite these fields from its
                // first statements on. In the shown code IfErr becomes true only in WriteError, so
                // a value left from an earlier run would otherwise decide the outcome below.
                varglobal.currInCopy = "Init";
                varglobal.CopyJobState = "ToBeStarted";
                varglobal.IfErr = false;


                // BeginInvoke returns at once; the script runs on another thread and writes the
                // varglobal fields that this thread polls below.
                IAsyncResult ar = ps.BeginInvoke();
                Utility.log("Powershell Invoke Test Copy Avviato");

                List<string> speedTestArray = new List<string>();
                // Becomes true once the initial Rate of 0 has been written; from then on every
                // pass rewrites Rate.
                Boolean iniflag = false;
                int loggedErr = 0;

                // Polls until the script ends. The script replaces speedrate with the average of
                // the rates the job emitted since its previous receive-job and leaves it unchanged
                // when none arrived, so the ini value can repeat across passes.
                while (!ar.IsCompleted)
                {
                    #region SpeedTest_Progress_Status_Info

                    if ((varglobal.speedrate.ToString() == "0") && (!iniflag)) { varglobal.ini.IniWriteValue("SPEED_TEST", "Rate", varglobal.speedrate.ToString()); iniflag = true; }

                    if (iniflag)
                    {
                        if ((varglobal.speedrate.ToString() != null) && (varglobal.speedrate.ToString() != ""))
                        {

                            #region IfOneLasVar 

                             // Both branches write the same Rate; the completedFLAG branch also
                             // clears the flag the script sets once the job has stopped.
                             if (varglobal.completedFLAG) {varglobal.ini.IniWriteValue("SPEED_TEST", "Rate", varglobal.speedrate.ToString());varglobal.completedFLAG = false;}
                              else { varglobal.ini.IniWriteValue("SPEED_TEST", "Rate", varglobal.speedrate.ToString()); }

                            #endregion

                        }
                    }

                    #endregion
                    // Each error record is logged once, on the first poll that sees it.
                    if (ps.Streams.Error.Count() != 0)
                    {
                        

                        for (; loggedErr < ps.Streams.Error.Count; loggedErr++)
                        {
                            ErrorRecord errff = ps.Streams.Error[loggedErr];
                            // varglobal.Error is left holding the text of the latest record
                            // logged.
                            varglobal.ErrorID = "EXCEXPT. ERR IN PS";
                            varglobal.Error = errff.ToString();
                            Utility.log(varglobal.ErrorID + ": " + varglobal.Error);
                        }

                    }



                }
                // The script has already completed, so EndInvoke does not wait; a failure of the
                // invocation itself surfaces here as an exception, which the outer catch records
                // as EXCEXPT_ERR.
                ps.EndInvoke(ar);

                Utility.log("Chiusura Invoke Powershell Test Copy");

                // Outcomes are checked in order. No IfErr, no flagfail and an empty error stream
                // mean success and leave Risultato unchanged. flagfail without IfErr means the
                // copy job failed, and IfErr with WrongSessParam means the session did not open.
                // Anything else is CRITIC_FAILURE, for example IfErr false and flagfail false with
                // two records in the error stream.
                if ((!varglobal.IfErr) && (!varglobal.flagfail) && (ps.Streams.Error.Count() == 0))
                {
                    Utility.log("SpeedTest Completed without errors ");

                    Utility.log("Execution has stopped. The pipeline state: " + ps.InvocationStateInfo.State);
                }
                else
                {
                    if ((!varglobal.IfErr) && (varglobal.flagfail))
                    {
                        
                        Utility.log("Errors in Speed Rate Test");
                        Utility.log("Execution has stopped. The pipeline state: " + ps.InvocationStateInfo.State);
                        varglobal.ErrorID = "SpeedTest_FAILURE";
                        varglobal.Error = "SpeedTest Failed";
                        varglobal.Risultato = "E";
                    }

                    else


                    {
                        if ((varglobal.IfErr) && (varglobal.WrongSessParam))
                        {
                            Utility.log("Sessione NON aperta, ci sono stati errori durante l'apertura. Controllare se i valori di dominio,user,password, sono corretti");
                            Utility.log("Execution has stopped. The pipeline state: " + ps.InvocationStateInfo.State);
                            varglobal.Error = "Errore nell'apertura della sessione. Credenziali errate o sessione remota non disponibile o non abilitata";
                            varglobal.ErrorID = "WRONG_SESS_PARAM";
                            varglobal.Risultato = "E";
                        }
                        else
                        {
                            Utility.log("CRITIC_ERROR");
                            varglobal.Error = "Errore critico. Verificare che l'utente abbia permessi da amministratore per la gestione di HyperV";
                            varglobal.ErrorID = "CRITIC_FAILURE";
                            varglobal.Risultato = "E";

                        }


                    }
                }
                // Only the exception path below changes status, to "F"; on this path it stays "C"
                // from the start of the method.
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));
            }

            catch (Exception Ve)
            {

                varglobal.ErrorID = "EXCEXPT_ERR";
                // Line breaks (\r\n, \r or \n) become spaces so the exception text, stack trace
                // included, fits on one log line.
                varglobal.Error = Regex.Replace(Ve.ToString(), @"\r\n?|\n", " ");
                Utility.log(varglobal.ErrorID + ": " + Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));
                // status "F" is set in memory only; this catch writes LastWrite but not
                // STATUS/Status.
                varglobal.status = "F";
                
                varglobal.Risultato = "E";



            }

        }
    }
}
