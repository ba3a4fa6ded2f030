/*
 * Runs a test import of exported Hyper-V VMs on a remote server by building one PowerShell script
 * and running it asynchronously in a local runspace. The method first records status in varglobal
 * and the INI file, builds the list of "Virtual Machines" folders and passes credentials into the
 * runspace. The script reads and writes static fields on varglobal, and calls IniWriteVMReport and
 * ErrorLogIniWrite to record per-VM compare results or session errors. Afterwards the method
 * checks the error stream, stores a Compare-VM command in VMCompareScript, and sets Risultato to C
 * or E.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Text.RegularExpressions;

namespace FenteVio.OldCode
{
    public static class _oldTestBackup
    {
        public static void TestBKP(string sPercorsoDest, string user, string pass, string server, string nomedominio, string vm, string VHD_DEST, string NewID, bool IncludeStorage, string NetUser, string NetPass, string CallFromBkp)
        {

            try
            {
                // Status goes to C before the run, P once BeginInvoke returns, and F at the end or
                // on an exception; LastWrite is stamped alongside each INI update.
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));

                varglobal.toexport = vm.Split(',');
                varglobal.TestNum = varglobal.toexport.Length;
                // When not called from a backup, only one VM is tested however many names vm
                // holds, and the single path is sPercorsoDest\Virtual Machines. With "YES", for
                // example vm "A,B", TestNum is 2 and the paths are dest\A\Virtual Machines and
                // dest\B\Virtual Machines.
                if (CallFromBkp.ToUpper() != "YES")
                    varglobal.TestNum = 1;

                if (CallFromBkp.ToUpper() == "YES")
                {
                    // The script reads VMachinesPath by index from 0 to TestNum-1, so the entries
                    // must be added in the same order as toexport.
                    for (int j = 0; j < varglobal.TestNum; j++)
                        varglobal.VMachinesPath.Add(sPercorsoDest + @"\" + varglobal.toexport[j] + @"\Virtual Machines");
                }
                else
                    varglobal.VMachinesPath.Add(sPercorsoDest + @"\Virtual Machines");

                object sUser = user;
                string sPasswd = pass;
                SecureString securePwd;
                securePwd = new SecureString();
                // PSCredential needs a SecureString, so the plain password is copied into one
                // character by character.
                foreach (char item in sPasswd)
                {
                    securePwd.AppendChar(item);
                }
                PSCredential credenziali = new PSCredential((string)sUser, securePwd);
                string TestScript;
                Runspace rs = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault());
                rs.Open();

                Utility.log("Creazione e apertura Runspace");
                PowerShell ps = PowerShell.Create();
                ps.Runspace = rs;
                Utility.log("Creazione Powershell");

                ps.Streams.Error.Clear();
                ps.Streams.Warning.Clear();

                // Set-Variable defines $credenziali in the runspace so the script can pass it to
                // New-PSSession; it is queued in the same pipeline ahead of the script.
                ps.AddCommand("Set-Variable");
                ps.AddParameter("Name", "credenziali");
                ps.AddParameter("Value", credenziali);


                string GNI;
                string GNOI;
                string GNIS;
                string NU;
                string NUD;
                GNI = "";
                GNOI = "";
                GNIS = "";
                NU = "";
                NUD = "";
                // The NET USE mapping is added only when both network user and password are
                // non-empty. NUD starts with a semicolon so it can follow the loop's closing brace
                // and remove the mapping afterwards; otherwise both stay empty.
                if ((NetUser != "") && (NetPass != ""))
                {
                    NU = "Invoke-Command -Session $S -Script {NET USE \"" + EscapePsString(sPercorsoDest) + "\" \"" + EscapePsString(NetPass) + "\" /User:\"" + EscapePsString(NetUser) + "\" }";
                    NUD = ";Invoke-Command -Session $S -Script {NET USE \"" + EscapePsString(sPercorsoDest) + "\" /delete }";
                }

                if (VHD_DEST != "")
                    GNI = " -VHDDestinationPath \"" + EscapePsString(VHD_DEST) + "\" ";
                // NewID must be exactly lowercase "yes", unlike CallFromBkp, which is compared
                // case-insensitively.
                if (NewID == "yes")
                    GNOI = " -GenerateNewID ";
                if (IncludeStorage == true)
                    GNIS = " -IncludeStorage ";

                // WrongSessParam is set true before New-PSSession and cleared only after it
                // succeeds, so it stays true if session creation fails. For each path the script
                // finds the .xml or .vmcx file, records it in VMtoImport, and runs Compare-VM
                // -Copy remotely, keeping $report in the session. It then pulls each report field
                // back with its own Invoke-Command and hands them to WriteMethod with the VM
                // index. For 40010 incompatibilities it creates 32GB dynamic disks under the
                // expected names. For example, "d.avhdx" is created as "d.vhdx" and then renamed
                // back to "d.avhdx".
                TestScript = "$Error.Clear()" + Environment.NewLine + "[FenteVio.varglobal]::WrongSessParam = $true" + Environment.NewLine + "try {Set-ExecutionPolicy RemoteSigned -Confirm:$false" + Environment.NewLine + "[void]($S = New-PSSession -Name TestBKP -ComputerName \"" + EscapePsString(server) + "\" -Credential $credenziali -ErrorAction Stop)" + Environment.NewLine + "[FenteVio.varglobal]::WrongSessParam = $false" + Environment.NewLine + "[FenteVio.varglobal]::statesess = $S.State" + Environment.NewLine + "[FenteVio.varglobal]::sessavail = $S.Availability" + Environment.NewLine + "$VmNUM=[FenteVio.varglobal]::TestNum" + Environment.NewLine + "$PathLIST = [FenteVio.varglobal]::VMachinesPath" + Environment.NewLine + "$VoidString = \"\" " + Environment.NewLine + NU + Environment.NewLine + "for ($i=0; $i -lt $VmNUM; $i++) {[FenteVio.varglobal]::ErrTestFlag = $False;" + Environment.NewLine + "try {$filename = Invoke-Command -Session $S -ArgumentList $PathLIST[$i] -Script {(get-childitem \"$args\\*.*\" -include *.xml,*.vmcx).name}; [FenteVio.varglobal]::VMtoImport = \"$($PathLIST[$i])\\$($filename)\";Invoke-Command -Session $S -ArgumentList $PathLIST[$i],$filename -Script {$report = Compare-VM -Path \"$($args[0])\\$($args[1])\" -Copy " + GNOI + GNI + GNIS + " -ErrorAction Stop} -ErrorAction Stop;$RepVMname = Invoke-Command -Session $S -Script {$report.vm.name};$RepVMguid = Invoke-Command -Session $S -Script {$report.vm.id.guid};$RepVMdest = Invoke-Command -Session $S -Script {$report.destination};$RepVMpath = Invoke-Command -Session $S -Script {$report.path};$RepVMsnapPath = Invoke-Command -Session $S -Script {$report.snapshotpath};$RepVMvhdDest = Invoke-Command -Session $S -Script {$report.vhddestinationpath};$RepVMvhdSource = Invoke-Command -Session $S -Script {$report.vhdsourcepath};$RepVMcheckpath = Invoke-Command -Session $S -Script {$report.checkpointpath};$RepVMincomp = Invoke-Command -Session $S -Script {$report.incompatibilities.message -as [string[]]};$RepVMincompMessID = Invoke-Command -Session $S -Script {$report.incompatibilities.messageID -as [string[]]};[FenteVio.IniWriteVMReport]::WriteMethod($i,$RepVMname,$RepVMguid,$RepVMdest,$RepVMpath,$RepVMsnapPath,$RepVMvhdDest,$RepVMvhdSource,$RepVMcheckpath,$RepVMincomp, $RepVMincompMessID, $VoidString)" + Environment.NewLine + "if ($RepVMincomp -ne $null) {[FenteVio.varglobal]::incompfound = $true ;Invoke-Command -Session $S -Script {$incomps = $report.incompatibilities; $incompVHD = $incomps | where-object {$_.messageID -eq \"40010\"}; if ($incompVHD -ne $null) {$patharray = $incompVHD.source.path -as [string[]]; $filearray = new-object string[] $patharray.count; for ($i=0; $i -lt $patharray.count; $i++) {$filearray[$i] = split-path $patharray[$i] -leaf}; $vhdfolder = $report.vhdsourcepath;for ($j = 0;$j -lt $filearray.count ;$j++) {if ($filearray[$j].contains(\".avhdx\") -or $filearray[$j].contains(\".avhd\")) {$curr = $filearray[$j].replace(\".avhd\", \".vhd\"); new-vhd -path \"$($vhdfolder)\\$($curr)\" -sizebytes 32GB -dynamic; $PreName = get-item -path \"$($vhdfolder)\\$($curr)\"; $Post = $curr.replace(\".vhd\", \".avhd\"); $PostName = \"$($vhdfolder)\\$($Post)\"; rename-item $PreName $PostName} else {new-vhd -path \"$($vhdfolder)\\$($filearray[$j])\" -sizebytes 32GB -dynamic}}}}}}" + Environment.NewLine + "catch {[FenteVio.varglobal]::ErrTestFlag = $True; $VoidString = \"\" ;$TestERR = $Error[0];$ErrShow = $TestErr.Exception.Message; [FenteVio.IniWriteVMReport]::WriteMethod($i,$VoidString,$VoidString,$VoidString,$VoidString,$VoidString,$VoidString,$VoidString,$VoidString,$VoidString -as [string[]], $ErrShow)}}" + NUD + Environment.NewLine + "Remove-PSSession $S }" + Environment.NewLine + "catch {\"ERRORE\"; [FenteVio.varglobal]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + Environment.NewLine + "$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + Environment.NewLine + "for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT[$i]=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=$Err.exception[$i].message} ;" + Environment.NewLine + "[FenteVio.ErrorLogIniWrite]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}";

                // Inside the script, the per-VM catch sets ErrTestFlag and writes empty fields
                // plus the first error message, so one failing VM does not stop the loop. The
                // outer catch sets statusflag false and passes category, activity, reason, target,
                // position and message of each unique error to ErrorLogIniWrite.
                ps.AddScript(TestScript);

                Utility.log("Script TESBKP Caricato");

                // The handler is attached before BeginInvoke so that errors raised during the run
                // reach it.
                ps.Streams.Error.DataAdded += _oldPSErrorAdd.Error_DataAdded;

                Utility.log("Avvio Istruzione TESTBKP Powershell Invoke");

                IAsyncResult async = ps.BeginInvoke();

                Utility.log("Powershell Invoke TESTBKP Avviato");

                varglobal.status = "P";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));

                // The loop polls without waiting. Each pass walks the whole error collection, so a
                // record already seen is logged and stored again on later passes.
                while (!async.IsCompleted)
                {

                    if (ps.Streams.Error.Count<ErrorRecord>() != 0)
                    {
                        foreach (ErrorRecord item in ps.Streams.Error)
                        {
                            varglobal.ErrorID = "EXCEXPT. ERR IN PS";
                            varglobal.Error = item.ToString();
                            Utility.log(varglobal.ErrorID + ": " + varglobal.Error);
                            varglobal.Risultato = "E";
                        }

                    }

                }

                // EndInvoke waits for the pipeline and raises its failure as an exception, which
                // lands in the catch below.
                ps.EndInvoke(async);

                Utility.log("Powershell End Invoke TESTBKP Avviato");

                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));
                // VMtoImport holds the file of the last VM the script processed. $Si is not
                // defined here, so the stored command only works in a runspace where that session
                // variable already exists.
                varglobal.VMCompareScript = "Invoke-Command -Session $Si -Script {New-Variable -Name \"ImpRep\" -Value (Compare-VM -Path \"" + EscapePsString(varglobal.VMtoImport) + "\" -Copy " + GNOI + GNI + GNIS + " -ErrorAction Stop)}";
                // Any error record or a nonzero ErrorCounter takes this branch instead of marking
                // the run C.
                if ((ps.Streams.Error.Count<ErrorRecord>() != 0) || (varglobal.ErrorCounter != 0))
                {
                    foreach (ErrorRecord item in ps.Streams.Error)
                    {
                        varglobal.ErrorID = "EXCEXPT. ERR IN PS";
                        varglobal.Error = item.ToString();
                        Utility.log(varglobal.ErrorID + ": " + varglobal.Error);
                        varglobal.Risultato = "E";
                    }
                }
                else
                    varglobal.Risultato = "C";
                varglobal.status = "F";
            }
            catch (Exception exception1)
            {
                varglobal.ErrorID = "EXCEXPT_ERR";
                varglobal.Error = exception1.ToString();
                // Line breaks in the exception text are collapsed to spaces so the log entry stays
                // on one line.
                Utility.log(varglobal.ErrorID + ": " + Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                varglobal.status = "F";
                varglobal.Risultato = "E";
            }
        }

        /// <summary>
        /// Backticks are escaped first so the backticks added before quotes and $ are not doubled.
        /// For example, a"$b becomes a`"`$b, which stays literal inside a double-quoted PowerShell
        /// string. A null value is returned unchanged and concatenates as empty.
        /// </summary>
        private static string EscapePsString(string value)
        {
            if (value == null)
                return value;
            return value.Replace("`", "``").Replace("\"", "`\"").Replace("$", "`$");
        }
    }
}
