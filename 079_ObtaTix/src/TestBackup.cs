/*
 * Runs a trial import check of exported virtual machines on a remote Hyper-V host and records the
 * results. TestBKP builds the export folder list in varglobal.VMachinesPath and turns its options
 * into Compare-VM switches. It then runs one PowerShell script in a local runspace, which opens a
 * remote session and can map the share with NET USE. For each folder the script runs Compare-VM
 * -Copy and writes the report or the error through IniWriteVMReport.WriteMethod. Status goes C, P,
 * then F, while the method polls until the pipeline ends. Afterwards Risultato becomes C or E, and
 * VMCompareScript holds a Compare-VM command for the last folder checked.
 */
namespace ObtaTix
{
    public static class TestBackup
    {
        /// <summary>
        /// vm is a comma list of names. CallFromBkp equal to YES in any letter case means one
        /// export folder per name under sPercorsoDest; any other value treats sPercorsoDest as a
        /// single export. NewID must be exactly lower-case "yes" to add -GenerateNewID.
        /// </summary>
        public static void TestBKP(string sPercorsoDest, string user, string pass, string server, string nomedominio, string vm, string VHD_DEST, string NewID, bool IncludeStorage, string NetUser, string NetPass, string CallFromBkp)
        {
            try
            {
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHmmss"));
                // Example: vm "A,B" gives TestNum 2, but when CallFromBkp is not YES the count is
                // forced to 1, so only the first path is checked.
                varglobal.toexport = vm.Split(',');
                varglobal.TestNum = (varglobal.toexport).Length;
                if (CallFromBkp.ToUpper() != "YES")
                {
                    varglobal.TestNum = 1;
                }
                if (CallFromBkp.ToUpper() == "YES") {
                    // Example: sPercorsoDest D:\Bk and vm "A,B" add D:\Bk\A\Virtual Machines and
                    // D:\Bk\B\Virtual Machines. The script reads this list by index, so entries
                    // follow the order of toexport.
                    for (int i = 0; i < varglobal.TestNum; i++) {
                        varglobal.VMachinesPath.Add(sPercorsoDest + "\\" + varglobal.toexport[i] + "\\Virtual Machines");
                    }
                }
                else {
                    varglobal.VMachinesPath.Add(sPercorsoDest + "\\Virtual Machines");
                }
                var aa = user;
                var bb = pass;
                // PSCredential accepts the password only as a SecureString, so the plain text is
                // copied in character by character.
                System.Security.SecureString dd = new System.Security.SecureString();
                foreach (char c in bb) dd.AppendChar(c);
                System.Management.Automation.PSCredential credenziali = new System.Management.Automation.PSCredential(aa, dd);
                System.Management.Automation.Runspaces.Runspace runspace = System.Management.Automation.Runspaces.RunspaceFactory.CreateRunspace(System.Management.Automation.Runspaces.InitialSessionState.CreateDefault());
                runspace.Open();
                Utility.log("Creazione e apertura Runspace");
                System.Management.Automation.PowerShell PS = System.Management.Automation.PowerShell.Create();
                PS.Runspace = runspace;
                Utility.log("Creazione Powershell");
                PS.Streams.Error.Clear();
                PS.Streams.Warning.Clear();
                // Queued ahead of the script so $credenziali is defined when New-PSSession
                // receives it.
                PS.AddCommand("Set-Variable");
                PS.AddParameter("Name", "credenziali");
                PS.AddParameter("Value", credenziali);
                string VHDD0 = "";
                string IncludeStorageString0 = "";
                string IncludeStorageString = "";
                string netuses = "";
                string netusee = "";
                // Both NET USE fragments are built only when user and password are both non-empty.
                // Each runs inside the remote session: the mapping before the per-VM loop and the
                // delete after it. netusee starts with a semicolon because it is appended right
                // after the loop's closing brace.
                if (NetUser != "" && NetPass != "") {
                    netuses = "Invoke-Command -Session $S -Script {NET USE \"" + PsEscape(sPercorsoDest) + "\" \"" + PsEscape(NetPass) + "\" /User:\"" + PsEscape(NetUser) + "\" }";
                    netusee = ";Invoke-Command -Session $S -Script {NET USE \"" + PsEscape(sPercorsoDest) + "\" /delete }";
                }
                // Each enabled option becomes a space-padded switch fragment and stays empty
                // otherwise. The fragments are concatenated into the Compare-VM command here and
                // again in VMCompareScript.
                if (VHD_DEST != "") {
                    VHDD0 = " -VHDDestinationPath \"" + PsEscape(VHD_DEST) + "\" ";
                }
                if (NewID == "yes") {
                    IncludeStorageString0 = " -GenerateNewID ";
                }
                if (IncludeStorage == true) {
                    IncludeStorageString = " -IncludeStorage ";
                }
                // For each path, the remote folder's .xml or .vmcx name is joined to the path in
                // VMtoImport. Compare-VM -Copy stores $report in session $S, and later
                // Invoke-Command calls on $S read it field by field for WriteMethod row $i. When
                // there are incompatibilities, incompfound is set, and each source disk listed
                // under messageID 40010 is recreated empty, as a 32GB dynamic disk in
                // vhdsourcepath. For example, a.avhdx is created as a.vhdx and then renamed back.
                // A failure sets ErrTestFlag and writes a row with empty fields plus the latest
                // $Error message, and the loop continues.
                string testbackup = "$Error.Clear()" + System.Environment.NewLine +
                 "[ObtaTix.varglobal]::WrongSessParam = $true" + System.Environment.NewLine +
                 "try {Set-ExecutionPolicy RemoteSigned -Confirm:$false" + System.Environment.NewLine +
                 "[void]($S = New-PSSession -Name TestBKP -ComputerName \"" + PsEscape(server) + "\" -Credential $credenziali -ErrorAction Stop)" + System.Environment.NewLine +
                 "[ObtaTix.varglobal]::WrongSessParam = $false" + System.Environment.NewLine +
                 "[ObtaTix.varglobal]::statesess = $S.State" + System.Environment.NewLine +
                 "[ObtaTix.varglobal]::sessavail = $S.Availability" + System.Environment.NewLine +
                 "$VmNUM=[ObtaTix.varglobal]::TestNum" + System.Environment.NewLine +
                 "$PathLIST = [ObtaTix.varglobal]::VMachinesPath" + System.Environment.NewLine +
                 "$VoidString = \"\" " + System.Environment.NewLine +
                 netuses + System.Environment.NewLine +
                 "for ($i=0; $i -lt $VmNUM; $i++) {[ObtaTix.varglobal]::ErrTestFlag = $False;" + System.Environment.NewLine +
                 "try {$filename = Invoke-Command -Session $S -ArgumentList $PathLIST[$i] -Script {(get-childitem \"$args\\*.*\" -include *.xml,*.vmcx).name}; [ObtaTix.varglobal]::VMtoImport = \"$($PathLIST[$i])\\$($filename)\";Invoke-Command -Session $S -ArgumentList $PathLIST[$i],$filename -Script {$report = Compare-VM -Path \"$($args[0])\\$($args[1])\" -Copy " + IncludeStorageString0 + VHDD0 + IncludeStorageString + " -ErrorAction Stop} -ErrorAction Stop;" +
                                "$RepVMname = Invoke-Command -Session $S -Script {$report.vm.name};$RepVMguid = Invoke-Command -Session $S -Script {$report.vm.id.guid};$RepVMdest = Invoke-Command -Session $S -Script {$report.destination};$RepVMpath = Invoke-Command -Session $S -Script {$report.path};$RepVMsnapPath = Invoke-Command -Session $S -Script {$report.snapshotpath};$RepVMvhdDest = Invoke-Command -Session $S -Script {$report.vhddestinationpath};$RepVMvhdSource = Invoke-Command -Session $S -Script {$report.vhdsourcepath};$RepVMcheckpath = Invoke-Command -Session $S -Script {$report.checkpointpath};$RepVMincomp = Invoke-Command -Session $S -Script {$report.incompatibilities.message -as [string[]]};$RepVMincompMessID = Invoke-Command -Session $S -Script {$report.incompatibilities.messageID -as [string[]]};[ObtaTix.IniWriteVMReport]::WriteMethod($i,$RepVMname,$RepVMguid,$RepVMdest,$RepVMpath,$RepVMsnapPath,$RepVMvhdDest,$RepVMvhdSource,$RepVMcheckpath,$RepVMincomp, $RepVMincompMessID, $VoidString)" + System.Environment.NewLine +
                                "if ($RepVMincomp -ne $null) {[ObtaTix.varglobal]::incompfound = $true ;Invoke-Command -Session $S -Script {$incomps = $report.incompatibilities; $incompVHD = $incomps | where-object {$_.messageID -eq \"40010\"}; if ($incompVHD -ne $null) {$patharray = $incompVHD.source.path -as [string[]]; $filearray = new-object string[] $patharray.count; for ($i=0; $i -lt $patharray.count; $i++) {$filearray[$i] = split-path $patharray[$i] -leaf}; $vhdfolder = $report.vhdsourcepath;for ($j = 0;$j -lt $filearray.count ;$j++) {if ($filearray[$j].contains(\".avhdx\") -or $filearray[$j].contains(\".avhd\")) {$curr = $filearray[$j].replace(\".avhd\", \".vhd\"); new-vhd -path \"$($vhdfolder)\\$($curr)\" -sizebytes 32GB -dynamic; $PreName = get-item -path \"$($vhdfolder)\\$($curr)\"; $Post = $curr.replace(\".vhd\", \".avhd\"); $PostName = \"$($vhdfolder)\\$($Post)\"; rename-item $PreName $PostName} else {new-vhd -path \"$($vhdfolder)\\$($filearray[$j])\" -sizebytes 32GB -dynamic}}}}}}" + System.Environment.NewLine +
                 "catch {[ObtaTix.varglobal]::ErrTestFlag = $True; $VoidString = \"\" ;$TestERR = $Error[0];$ErrShow = $TestErr.Exception.Message; [ObtaTix.IniWriteVMReport]::WriteMethod($i,$VoidString,$VoidString,$VoidString,$VoidString,$VoidString,$VoidString,$VoidString,$VoidString,$VoidString -as [string[]],$VoidString -as [string[]], $ErrShow)}}" + netusee + System.Environment.NewLine +
                "Remove-PSSession $S }" + System.Environment.NewLine;
                // This text opens with catch and completes the try begun in testbackup, so the two
                // strings are valid only when joined in that order. It clears statusflag and
                // passes every distinct $Error record, split into parallel field arrays, to
                // ErrorLogIniWrite.WriteError.
                string testbackuperror = "catch {\"ERRORE\"; [ObtaTix.varglobal]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + System.Environment.NewLine +
                 "$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + System.Environment.NewLine +
                 "for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT[$i]=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=$Err.exception[$i].message} ;" + System.Environment.NewLine +
                 "[ObtaTix.ErrorLogIniWrite]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}";
                PS.AddScript(testbackup + testbackuperror);
                Utility.log("Script TESBKP Caricato");
                // Attached before BeginInvoke so the handler is registered for error records the
                // pipeline adds while it runs.
                PS.Streams.Error.DataAdded += new System.EventHandler<System.Management.Automation.DataAddedEventArgs>(PSErrorAdd.Error_DataAdded);
                Utility.log("Avvio Istruzione TESTBKP Powershell Invoke");
                var run = PS.BeginInvoke();
                Utility.log("Powershell Invoke TESTBKP Avviato");
                varglobal.status = "P";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHmmss"));
                // Busy-wait with no delay. Each pass logs every record in the error stream and
                // sets Risultato to E, so a record added early is logged again on each later pass
                // until the pipeline ends.
                while (run.IsCompleted == false)
                {
                    if (System.Linq.Enumerable.Count<System.Management.Automation.ErrorRecord>(PS.Streams.Error) != 0)
                    {
                        foreach (System.Management.Automation.ErrorRecord err in PS.Streams.Error)
                        {
                            varglobal.ErrorID = "EXCEXPT. ERR IN PS";
                            varglobal.Error = err.ToString();
                            Utility.log(varglobal.ErrorID + ": " + varglobal.Error);
                            varglobal.Risultato = "E";
                        }
                    }
                }
                // The pipeline has already completed here; EndInvoke throws if it failed, which
                // sends control to the catch below.
                PS.EndInvoke(run);
                Utility.log("Powershell End Invoke TESTBKP Avviato");
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHmmss"));
                // Built after the run, so VMtoImport holds the file path from the last path
                // processed. It reuses the same switch fragments and targets a session variable
                // named $Si.
                varglobal.VMCompareScript = "Invoke-Command -Session $Si -Script {New-Variable -Name \"ImpRep\" -Value (Compare-VM -Path \"" + varglobal.VMtoImport +
                    "\" -Copy " + IncludeStorageString0 + VHDD0 + IncludeStorageString + " -ErrorAction Stop)}";
                // Any record in the error stream, or a non-zero ErrorCounter, counts as failure.
                // Risultato C marks success for this operation, while RefreshVM uses O.
                if (System.Linq.Enumerable.Count<System.Management.Automation.ErrorRecord>(PS.Streams.Error) != 0 || varglobal.ErrorCounter != 0)
                {
                    foreach (System.Management.Automation.ErrorRecord err in PS.Streams.Error)
                    {
                        varglobal.ErrorID = "EXCEXPT. ERR IN PS";
                        varglobal.Error = err.ToString();
                        Utility.log(varglobal.ErrorID + ": " + varglobal.Error);
                        varglobal.Risultato = "E";
                    }
                }
                else
                {
                    varglobal.Risultato = "C";
                }
                varglobal.status = "F";
            }
            catch (System.Exception ex)
            {
                varglobal.ErrorID = "EXCEXPT_ERR";
                varglobal.Error = ex.ToString();
                // Collapses every CRLF, CR or LF to a space so the full exception fits on one log
                // line.
                Utility.log(varglobal.ErrorID + ": " + System.Text.RegularExpressions.Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                varglobal.status = "F";
                varglobal.Risultato = "E";
            }
        }

        /// <summary>
        /// Doubles backticks first, then escapes " and $, so the value stays literal inside a
        /// double-quoted PowerShell string; for example C:\My $Dir becomes C:\My `$Dir.
        /// </summary>
        private static string PsEscape(string value)
        {
            if (value == null) return value;
            return value.Replace("`", "``").Replace("\"", "`\"").Replace("$", "`$");
        }
    }
}
