/*
 * Exports Exchange mailboxes to PST files for a comma-separated list of accounts, and reports
 * progress and outcome through the shared static fields of varglobal and an INI file. BackupMulti
 * fills the per-account arrays and opens a local runspace. It passes credentials, paths and names
 * in as runspace variables, then starts one PowerShell script without waiting for it. The script
 * opens a remote Exchange session, creates the export requests and writes status, progress, file
 * sizes and failures back into varglobal. Meanwhile the C# side polls those fields, mirrors
 * progress to the INI file and watches for an abort request, then sorts the outcome into status,
 * ErrorID and Risultato.
 */
using System;
using System.Windows.Forms;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Text;

namespace SelroLia
{
    /// <summary>
    /// Holds no state of its own; everything the backup run produces goes through varglobal, so
    /// only one run at a time can report coherent results.
    /// </summary>
    public static class MultipleBackup
    {

        /// <summary>
        /// Builds a PowerShell single-quoted literal by wrapping the value in single quotes and
        /// doubling every single-quote character, including the typographic variants that
        /// PowerShell also accepts as quotes. Inside such a literal nothing is expanded, so the
        /// result reads back as the exact input text. For example, O'Brien becomes 'O''Brien', and
        /// null or an empty string becomes ''.
        /// </summary>
        private static string PsQuote(string value)
        {
            StringBuilder quoted = new StringBuilder("'");
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\'' || c == '\u2018' || c == '\u2019' || c == '\u201A' || c == '\u201B')
                    quoted.Append(c);
                quoted.Append(c);
            }
            return quoted.Append('\'').ToString();
        }

        /// <summary>
        /// Runs the whole backup synchronously on the calling thread and returns only after the
        /// script has finished. It returns nothing; callers read the result from varglobal.status,
        /// Risultato, ErrorID and Error. Any .NET exception, including one from a null argument, is
        /// caught at the end and reported as EXCEXPT_ERR instead of being rethrown.
        /// </summary>
        public static void BackupMulti(string sPercorsoDest, string user, string pass, string nomeserver, string nomedominio, string accounts, string singlethread)
        {
            try
            {
                //status 
                varglobal.status = "C";
                // Status C is written to the INI file before any work starts, so a reader of the
                // file can see the run has begun even if the runspace later fails to open.
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);

                // LastWrite serves as a heartbeat timestamp; the polling loop below refreshes it
                // while the script runs.
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));



                // Splitting does no trimming and drops no empty entries, so "a, b" yields " b" as
                // the second name, and an empty string yields a single empty name. IndexDim is
                // therefore at least 1, which decides whether the script takes its single-account
                // branch or its multi-account branch.
                varglobal.toexport = accounts.Split(',');
                varglobal.IndexDim = varglobal.toexport.Length;
                varglobal.statusflag = true;
                varglobal.exportstatusarray = new string[varglobal.IndexDim];
                // Only a case-insensitive YES selects sequential exports; any other text means all
                // requests are created at once. A null argument throws here and is caught by the
                // outer handler.
                if (singlethread.ToUpper() == "YES") { varglobal.singlethread = true; }
                else { varglobal.singlethread = false; }


                varglobal.exportstatus = new string[varglobal.IndexDim];
                varglobal.exportname = new string[varglobal.IndexDim];
                varglobal.exportsize = new string[varglobal.IndexDim];
                // Every slot starts as ToBeStarted with size 0 and the requested account name, so
                // a reader polling these arrays sees one entry per account even before the script
                // reports on it.
                for (int i = 0; i < varglobal.IndexDim; i++)
                {
                    varglobal.exportstatusarray[i] = "ToBeStarted";
                    varglobal.exportstatus[i] = "ToBeStarted";
                    varglobal.exportname[i] = varglobal.toexport[i];
                    varglobal.exportsize[i] = "0";
                }


                string usernameofadmin = user;
                string passwordofadmin = pass;
                // The URI is built as server name, a dot, the domain, then /powershell over plain
                // HTTP; the script uses it through $connUri with Kerberos authentication.
                string connectionUri = "http://" + nomeserver + "." + nomedominio + "/powershell";




                // The password is copied one character at a time into a SecureString because
                // PSCredential takes the password only in that form.
                SecureString securePassword = new SecureString();
                foreach (Char c in passwordofadmin)
                    securePassword.AppendChar(c);

                PSCredential Credenziali = new PSCredential(usernameofadmin, securePassword);


                Runspace runspace = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault());

                // The runspace must be open before SessionStateProxy is used below, because
                // variables can only be set on an opened runspace.
                runspace.Open();
                Utility.log("Creazione e apertura Runspace");

                PowerShell powerShellInstance = PowerShell.Create();
                powerShellInstance.Runspace = runspace;
                Utility.log("Creazione Powershell");

                // Clearing both streams means that the error count checked after the run reflects
                // only this invocation.
                powerShellInstance.Streams.Error.Clear();
                powerShellInstance.Streams.Warning.Clear();

                // Set-Variable and the script added later form one pipeline. Set-Variable does its
                // work in its process stage, while the script body runs in the end stage, so
                // $credenziali already exists when the script calls New-PSSession.
                powerShellInstance.AddCommand("Set-Variable").AddParameter("Name", "credenziali").AddParameter("Value", Credenziali);
                int prog = 0;
                // These starting values are what the result check compares against Opened and
                // Available; only the script overwrites them, and it does so after the session is
                // created. If the session never opens, they keep these values and the success
                // branches cannot match.
                varglobal.multibar = 0;
                varglobal.statesess = "Chiusa - Da inizializzare";
                varglobal.sessavail = "Non Disponibile - Da inizializzare";
                // These become script variables of the same names. Passing the account list and
                // destination this way keeps their text out of the script source.
                runspace.SessionStateProxy.SetVariable("percentuale", prog);
                runspace.SessionStateProxy.SetVariable("connUri", connectionUri);
                runspace.SessionStateProxy.SetVariable("serverName", nomeserver);
                runspace.SessionStateProxy.SetVariable("accountsArg", accounts);
                runspace.SessionStateProxy.SetVariable("destPath", sPercorsoDest);
                // The script runs inside the same process, so it reads and writes the static
                // fields of varglobal directly through [SelroLia.varglobal]::, and the polling
                // loop below sees those writes. WrongSessParam is set true first and cleared only
                // after New-PSSession succeeds, so a failure while opening the session leaves it
                // true for the result check. Only the server name is spliced into the text,
                // through PsQuote; the other inputs arrive as runspace variables, so quotes in
                // them cannot change the script.
                string ScriptSource =
                @"$Error.Clear()
[SelroLia.varglobal]::WrongSessParam = $true
try {Set-ExecutionPolicy RemoteSigned -Confirm:$false
[void]($Sm = New-PSSession -Name multiplebackup -ConfigurationName Microsoft.Exchange -ConnectionUri $connUri -Authentication Kerberos -Credential $credenziali -ErrorAction Stop)
[SelroLia.varglobal]::WrongSessParam = $false
[SelroLia.varglobal]::statesess = $Sm.State
[SelroLia.varglobal]::sessavail = $Sm.Availability
[void](Import-PSSession $Sm -AllowClobber -ErrorAction Stop)
$Global:ErrorActionPreference = ""Stop"""+@"

$infoexchange = Invoke-Command -session $Sm -script {get-exchangeserver -identity " + PsQuote(nomeserver) + @"}
[SelroLia.IniWriteExchangeInfo]::WriteInfo($infoexchange.name,$infoexchange.site,$infoexchange.serverRole,$infoexchange.edition,$infoexchange.AdminDisplayVersion)

$OldEX = $false ; if (((get-mailbox -Server ""$($serverName)"" | get-mailboxstatistics).isunlimited -eq $null) -or ((get-mailbox -Server ""$($serverName)"" | get-mailboxstatistics).isunlimited -eq """")) {$OldEX = $true}

$dim = [SelroLia.varglobal]::IndexDim
$largelimit = 50
$badlimit = 50
if ($dim -eq 1) {

Get-MailboxExportRequest -mailbox ""$($accountsArg)"" | Remove-MailboxExportRequest -Confirm:$false
if ($OldEX) {[void](New-MailboxExportRequest -name ""$($accountsArg)"" -Mailbox ""$($accountsArg)"" -FilePath ""$($destPath)\$($accountsArg).pst"" -BadItemLimit $badlimit)} else {[void](New-MailboxExportRequest -name ""$($accountsArg)"" -Mailbox ""$($accountsArg)"" -FilePath ""$($destPath)\$($accountsArg).pst"" -BadItemLimit $badlimit -LargeItemLimit $largelimit)}

$max = 100
$arrayperc = 0
$arraystatus = ""ToBeStarted""
$arrayname = ""$($accountsArg)""
$multiexport = ""$($accountsArg)""
$FlagErr = $false
if ($OldEX) {do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboxexportrequest | Remove-mailboxexportrequest -Confirm:$false; throw ""ABORT CALLED FROM USER"" };[void] ($ExportStats = (Get-MailboxExportRequest -name ""$($accountsArg)"" | Get-MailboxExportRequestStatistics)); [SelroLia.IniWriteExportState]::WriteMethod($ExportStats.Status,$ExportStats.name); if ($arrayperc -ne $max) {$arrayperc = $ExportStats.PercentComplete ; $arraystatus = $ExportStats.Status; if ($arraystatus -eq ""Failed"" -Or $arraystatus -eq ""Suspended"" -Or $arraystatus -eq ""AutoSuspended"") {$flagErr = $true; $arrayperc=100}; [SelroLia.varglobal]::multibar = $arrayperc}} while ([SelroLia.varglobal]::multibar -ne $max);

do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboxexportrequest | Remove-mailboxexportrequest -Confirm:$false; throw ""ABORT CALLED FROM USER"" };[void] ($ExportStats = (Get-MailboxExportRequest -name ""$($accountsArg)"" | Get-MailboxExportRequestStatistics)); [SelroLia.varglobal]::exportstatus[0] = $ExportStats.Status; [SelroLia.varglobal]::exportname[0] = $ExportStats.name; [SelroLia.IniWriteExportState]::WriteMethod($ExportStats.Status,$ExportStats.name)} while ([SelroLia.varglobal]::exportstatus -eq ""InProgress"" -or [SelroLia.varglobal]::exportstatus -eq ""Queued"" -or [SelroLia.varglobal]::exportstatus -eq ""CompletionInProgress"");

if ($ExportStats.Status -eq ""Failed"" -or $ExportStats.Status -eq ""Suspended"" -or $ExportStats.Status -eq ""AutoSuspended"") {$flagErr = $True}}


else {

do {if ([SelroLia.varglobal]::abortcalled -eq $true) { get-mailboxexportrequest | Remove-mailboxexportrequest -Confirm:$false; throw ""ABORT CALLED FROM USER"" };[void] ($ExportStats = (Get-MailboxExportRequest -name ""$($accountsArg)"" | Get-MailboxExportRequestStatistics)); [SelroLia.IniWriteExportState]::WriteMethod($ExportStats.Status.value,$ExportStats.name); if ($arrayperc -ne $max) {$arrayperc = $ExportStats.PercentComplete ; $arraystatus = $ExportStats.Status.value; if ($arraystatus -eq ""Failed"" -Or $arraystatus -eq ""Suspended"" -Or $arraystatus -eq ""AutoSuspended"") {$flagErr = $true; $arrayperc=100}; [SelroLia.varglobal]::multibar = $arrayperc}} while ([SelroLia.varglobal]::multibar -ne $max);

do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboxexportrequest | Remove-mailboxexportrequest -Confirm:$false; throw ""ABORT CALLED FROM USER"" };[void] ($ExportStats = (Get-MailboxExportRequest -name ""$($accountsArg)"" | Get-MailboxExportRequestStatistics)); [SelroLia.varglobal]::exportstatus[0] = $ExportStats.Status.value; [SelroLia.varglobal]::exportname[0] = $ExportStats.name; [SelroLia.IniWriteExportState]::WriteMethod($ExportStats.Status.value,$ExportStats.name)} while ([SelroLia.varglobal]::exportstatus -eq ""InProgress"" -or [SelroLia.varglobal]::exportstatus -eq ""Queued"" -or [SelroLia.varglobal]::exportstatus -eq ""CompletionInProgress"");

if ($ExportStats.Status.value -eq ""Failed"" -or $ExportStats.Status.value -eq ""Suspended"" -or $ExportStats.Status.value -eq ""AutoSuspended"") {$flagErr = $True}}

[SelroLia.varglobal]::statusflag = $FALSE
if (test-path (""$($destPath)\$($multiexport).pst"")) {[SelroLia.varglobal]::exportsize[0] = (get-item ""$($destPath)\$($multiexport).pst"").length} else {[SelroLia.varglobal]::exportsize[0] = ""NOT_FOUND""}


Remove-PSSession $Sm}
else {

$max = 100
$arrayperc = new-object int[] $dim
$arraystatus = new-object string[] $dim
$arrayname = new-object string[] $dim
$multiexport = @()
$st = [SelroLia.varglobal]::singlethread
$FlagErr = $false



Get-MailboxExportRequest | Remove-MailboxExportRequest -Confirm:$false

for ($i=0; $i -lt $dim; $i++) {$multiexport += @([SelroLia.varglobal]::toexport[$i])}



if ($st) {if ($OldEX) {$j=0; foreach($var in $multiexport) {New-MailboxExportRequest -Name ""$($var)"" -Mailbox ""$($var)"" -FilePath ""$($destPath)\$($multiexport[$j]).pst"" -BadItemLimit $badlimit | Out-Null;do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboxexportrequest | Remove-mailboxexportrequest -Confirm:$false; throw ""ABORT CALLED FROM USER""}; Start-Sleep -m 100; $Stats = Get-MailboxExportRequest -Name ""$($var)"" | Get-MailboxExportRequestStatistics; [SelroLia.varglobal]::exportstatus[$j] = $Stats.Status; [SelroLia.varglobal]::exportname[$j] = $Stats.name; [SelroLia.IniWriteExportState]::WriteMethod($Stats.Status,$Stats.name); $arrayperc[$j]=$Stats.percentcomplete; [SelroLia.varglobal]::multibar = ($arrayperc | Measure-Object -average).average} while (($stats.percentcomplete -ne 100) -and ($stats.statusdetail -ne ""Completed"") -and ([SelroLia.varglobal]::exportstatus[$j] -ne ""Failed"") -and ([SelroLia.varglobal]::exportstatus[$j] -ne ""Suspended"") -and ([SelroLia.varglobal]::exportstatus[$j] -ne ""AutoSuspended"")); do {$info = Get-MailboxExportRequest -Name ""$($var)"" | Get-MailboxExportRequestStatistics; [SelroLia.varglobal]::exportstatus[$j] = $info.Status; [SelroLia.varglobal]::exportname[$j] = $info.name; [SelroLia.IniWriteExportState]::WriteMethod($info.Status,$info.name)} while ([SelroLia.varglobal]::exportstatus[$j] -eq ""InProgress"" -or [SelroLia.varglobal]::exportstatus[$j] -eq ""Queued"" -or [SelroLia.varglobal]::exportstatus[$j] -eq ""CompletionInProgress"");$j++}
$k=0; foreach($var in $multiexport) {$test = Get-MailboxExportRequest -name ""$($var)"" | Get-MailboxExportRequestStatistics; [SelroLia.varglobal]::exportstatus[$k] = $test.Status; if($test.Status -eq ""Failed"" -or $test.Status -eq ""Suspended"" -or $test.Status -eq ""AutoSuspended"") {$flagErr = $True} ;$k++}}else {$j=0; foreach($var in $multiexport) {New-MailboxExportRequest -Name ""$($var)"" -Mailbox ""$($var)"" -FilePath ""$($destPath)\$($multiexport[$j]).pst"" -BadItemLimit $badlimit -LargeItemLimit $largelimit | Out-Null;do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboxexportrequest | Remove-mailboxexportrequest -Confirm:$false; throw ""ABORT CALLED FROM USER""}; Start-Sleep -m 100; $Stats = Get-MailboxExportRequest -Name ""$($var)"" | Get-MailboxExportRequestStatistics; [SelroLia.varglobal]::exportstatus[$j] = $Stats.Status.value; [SelroLia.varglobal]::exportname[$j] = $Stats.name; [SelroLia.IniWriteExportState]::WriteMethod($Stats.Status.value,$Stats.name); $arrayperc[$j]=$Stats.percentcomplete; [SelroLia.varglobal]::multibar = ($arrayperc | Measure-Object -average).average} while (($stats.percentcomplete -ne 100) -and ($stats.statusdetail.value -ne ""Completed"") -and ([SelroLia.varglobal]::exportstatus[$j] -ne ""Failed"") -and ([SelroLia.varglobal]::exportstatus[$j] -ne ""Suspended"") -and ([SelroLia.varglobal]::exportstatus[$j] -ne ""AutoSuspended"")); do {$info = Get-MailboxExportRequest -Name ""$($var)"" | Get-MailboxExportRequestStatistics; [SelroLia.varglobal]::exportstatus[$j] = $info.Status.value; [SelroLia.varglobal]::exportname[$j] = $info.name; [SelroLia.IniWriteExportState]::WriteMethod($info.Status.value,$info.name)} while ([SelroLia.varglobal]::exportstatus[$j] -eq ""InProgress"" -or [SelroLia.varglobal]::exportstatus[$j] -eq ""Queued"" -or [SelroLia.varglobal]::exportstatus[$j] -eq ""CompletionInProgress"");$j++}
$k=0; foreach($var in $multiexport) {$test = Get-MailboxExportRequest -name ""$($var)"" | Get-MailboxExportRequestStatistics; [SelroLia.varglobal]::exportstatus[$k] = $test.Status.value; if($test.Status.value -eq ""Failed"" -or $test.Status.value -eq ""Suspended"" -or $test.Status.value -eq ""AutoSuspended"") {$flagErr = $True} ;$k++}}}else {

if ($OldEX) {for ($j=0; $j -lt $dim; $j++) {[void](New-MailboxExportRequest -Name ""$($multiexport[$j])"" -Mailbox ""$($multiexport[$j])"" -FilePath ""$($destPath)\$($multiexport[$j]).pst"" -BadItemLimit $badlimit)}} else {for ($j=0; $j -lt $dim; $j++) {[void](New-MailboxExportRequest -Name ""$($multiexport[$j])"" -Mailbox ""$($multiexport[$j])"" -FilePath ""$($destPath)\$($multiexport[$j]).pst"" -BadItemLimit $badlimit -LargeItemLimit $largelimit)}}

if ($OldEX) {do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboxexportrequest | Remove-mailboxexportrequest -Confirm:$false; throw ""ABORT CALLED FROM USER"" };[void] ($ExportStats = (Get-MailboxExportRequest | Get-MailboxExportRequestStatistics)); for ($k=0; $k -lt $dim; $k++) {[SelroLia.IniWriteExportState]::WriteMethod($ExportStats.Status[$k],$ExportStats.name[$k]); if ($arrayperc[$k] -ne $max) {$arrayperc[$k] = $ExportStats.PercentComplete[$k] ; $arraystatus[$k] = $ExportStats.Status[$k]; if ($arraystatus[$k] -eq ""Failed"" -Or $arraystatus[$k] -eq ""Suspended"" -Or $arraystatus[$k] -eq ""AutoSuspended"") {$flagErr = $true; $arrayperc[$k]=100}}}; [SelroLia.varglobal]::multibar = ($arrayperc | Measure-Object -average).average} while ([SelroLia.varglobal]::multibar -ne $max);

do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboxexportrequest | Remove-mailboxexportrequest -Confirm:$false; throw ""ABORT CALLED FROM USER"" };[void] ($ExportStats = (Get-MailboxExportRequest | Get-MailboxExportRequestStatistics)); for ($j = 0; $j -lt $dim; $j++) {[SelroLia.varglobal]::exportstatus[$j] = $ExportStats.Status[$j]; [SelroLia.varglobal]::exportname[$j] = $ExportStats.name[$j]; [SelroLia.IniWriteExportState]::WriteMethod($ExportStats.Status[$j],$ExportStats.name[$j]) }} while ([SelroLia.varglobal]::exportstatus -contains ""InProgress"" -or [SelroLia.varglobal]::exportstatus -contains ""Queued"" -or [SelroLia.varglobal]::exportstatus -contains ""CompletionInProgress"");

if ($ExportStats.Status.value -contains ""Failed"" -or $ExportStats.Status.value -contains ""Suspended"" -or $ExportStats.Status.value -contains ""AutoSuspended"") {$flagErr = $True}}

else {

do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboxexportrequest | Remove-mailboxexportrequest -Confirm:$false; throw ""ABORT CALLED FROM USER"" };[void] ($ExportStats = (Get-MailboxExportRequest | Get-MailboxExportRequestStatistics)); for ($k=0; $k -lt $dim; $k++) {[SelroLia.IniWriteExportState]::WriteMethod($ExportStats.Status.value[$k],$ExportStats.name[$k]); if ($arrayperc[$k] -ne $max) {$arrayperc[$k] = $ExportStats.PercentComplete[$k] ; $arraystatus[$k] = $ExportStats.Status[$k].value; if ($arraystatus[$k] -eq ""Failed"" -Or $arraystatus[$k] -eq ""Suspended"" -Or $arraystatus[$k] -eq ""AutoSuspended"") {$flagErr = $true; $arrayperc[$k]=100}}}; [SelroLia.varglobal]::multibar = ($arrayperc | Measure-Object -average).average} while ([SelroLia.varglobal]::multibar -ne $max);do {if ([SelroLia.varglobal]::abortcalled -eq $true) {get-mailboxexportrequest | Remove-mailboxexportrequest -Confirm:$false; throw ""ABORT CALLED FROM USER"" };[void] ($ExportStats = (Get-MailboxExportRequest | Get-MailboxExportRequestStatistics)); for ($j = 0; $j -lt $dim; $j++) {[SelroLia.varglobal]::exportstatus[$j] = $ExportStats.Status.value[$j]; [SelroLia.varglobal]::exportname[$j] = $ExportStats.name[$j]; [SelroLia.IniWriteExportState]::WriteMethod($ExportStats.Status.value[$j],$ExportStats.name[$j]) }} while ([SelroLia.varglobal]::exportstatus -contains ""InProgress"" -or [SelroLia.varglobal]::exportstatus -contains ""Queued"" -or [SelroLia.varglobal]::exportstatus -contains ""CompletionInProgress"");if ($ExportStats.Status.value -contains ""Failed"" -or $ExportStats.Status.value -contains ""Suspended"" -or $ExportStats.Status.value -contains ""AutoSuspended"") {$flagErr = $True}}

}

[SelroLia.varglobal]::statusflag = $FALSE
for($j=0 ;$j -lt $dim; $j++) {if (test-path (""$($destPath)\$($multiexport[$j]).pst"")) {[SelroLia.varglobal]::exportsize[$j] = (get-item ""$($destPath)\$($multiexport[$j]).pst"").length} else {[SelroLia.varglobal]::exportsize[$j] = ""NOT_FOUND""}}




if ($flagErr) {[SelroLia.varglobal]::flagfail = $TRUE; $FailedExportStats = (Get-MailboxExportRequest -Status Failed | Get-MailboxExportRequestStatistics); [SelroLia.varglobal]::flagged = @(); [SelroLia.varglobal]::failerror = @(); for ($i=0;$i -lt $FailedExportStats.count ;$i++){[SelroLia.varglobal]::flagged += @($FailedExportStats.name[$i]);[SelroLia.varglobal]::failerror +=@($FailedExportStats.Message[$i].ToString())}}

Remove-PSSession $Sm -ErrorAction stop}}

catch {""ERRORE""; [SelroLia.varglobal]::statusflag = $FALSE; $Err = ($Error | select -unique); $ErrN = $Err.Count;
$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;

for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT[$i]=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=$Err.exception[$i].message } ;

[SelroLia.ErrorLogIniWrite]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}";




                // In the script, one account runs a single request with two polling loops: first
                // until progress reaches 100 (a Failed, Suspended or AutoSuspended status forces
                // 100), then until the status leaves InProgress, Queued or CompletionInProgress.
                // With several accounts, singlethread exports them one after another with 100 ms
                // polls; otherwise every request is created first and all are polled together,
                // with multibar as the average percentage. OldEX, detected from an empty
                // isunlimited statistic, chooses raw Status values and omits -LargeItemLimit.
                Utility.log("Caricamento Script");
                // After the exports, the script sets statusflag false, stores each PST file
                // length, or NOT_FOUND if the file is missing, in exportsize, and when any export
                // failed sets flagfail and fills flagged and failerror from the requests reported
                // as Failed. Every polling loop checks abortcalled on each pass; when it is set,
                // the loop removes all export requests and throws. The script's own catch then
                // writes the de-duplicated $Error records through ErrorLogIniWrite, so an abort
                // ends the pipeline normally instead of faulting it.
                powerShellInstance.AddScript(ScriptSource);
                Utility.log("Script Caricato");
                // The handler is attached before BeginInvoke so that error records written while
                // the script runs are delivered to it as they arrive.
                powerShellInstance.Streams.Error.DataAdded += PSErrorAdd.Error_DataAdded;
                Utility.log("Avvio Istruzione Powershell Invoke");
                // BeginInvoke returns at once; the loop below polls async.IsCompleted on this
                // thread while the script runs on the runspace's thread and writes to varglobal.
                IAsyncResult async = powerShellInstance.BeginInvoke();
                Utility.log("Powershell Invoke Avviato");


                // Status P marks that the script has been started, replacing the C written at the
                // beginning.
                varglobal.status = "P";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);

                varglobal.statusflag = true;
                varglobal.Sflag = true;
                varglobal.Pflag = true;
                varglobal.check = true;
                // p1 makes the session-open log happen once, and p2 and p3 make the final Progress
                // value of 100 be written once.
                bool p1 = true;
                bool p2 = true;
                bool p3 = true;
                bool abCha = false;
                varglobal.abortcalled = false;
                DateTime oldthreadinfo = DateTime.Now;
                // The loop has no sleep or wait, so it re-reads the INI file and varglobal
                // continuously until the pipeline completes.
                while (async.IsCompleted == false)
                {
                    DateTime nowthreadinfo = DateTime.Now;
                    // When the difference is large enough the heartbeat is rewritten, and the
                    // interval restarts from the current time.
                    if ((nowthreadinfo - oldthreadinfo).Seconds > 30)
                    {
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));
                        oldthreadinfo = nowthreadinfo;
                    }


                    varglobal.FLAG = true;
                    // An abort is requested by an Action value of AB in the INI file; abCha makes
                    // it take effect only once. Setting abortcalled lets the script's polling
                    // loops remove the export requests and throw. EndInvoke then blocks this
                    // thread until the script has finished.
                    if (varglobal.ini.IniReadValue("STATUS", "Action", "") == "AB" && abCha == false)
                    {
                        varglobal.abortcalled = true;
                        powerShellInstance.EndInvoke(async);
                        abCha = true;
                    };

                    //controllo status backend
                    if (varglobal.statesess == "Opened" && varglobal.sessavail == "Available" && p1)
                    {
                        Utility.log("STATO SESSIONE: " + varglobal.statesess);
                        Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);
                        varglobal.Sflag = false;
                        p1 = false;
                        varglobal.check = false;
                    }

                    // check decides whether the next pass logs the session fields again. It is set
                    // by comparing the fields with copies taken just before; the two differ only
                    // if the script writes them between the two reads.
                    if (varglobal.Sflag == true)
                    {
                        if (varglobal.check == true)
                        {
                            Utility.log("STATO SESSIONE: " + varglobal.statesess);
                            Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);
                        }

                        string x = varglobal.statesess;
                        string y = varglobal.sessavail;

                        if ((varglobal.statesess == x) && (varglobal.sessavail == y))
                        {
                            varglobal.check = false;
                        }
                        else
                        {
                            varglobal.check = true;
                        }
                    }



                    // Progress is copied to the INI file on every pass until multibar reaches 100.
                    // After that, 100 is written once, and p2 stays false, so later changes to
                    // multibar are not written.
                    if (varglobal.multibar != 100 && p2) { varglobal.ini.IniWriteValue("STATUS", "Progress", varglobal.multibar.ToString()); }
                    else
                    {
                        if (p3)
                        {
                            varglobal.ini.IniWriteValue("STATUS", "Progress", "100");
                            p2 = false;
                            p3 = false;
                        }
                    };

                }

                // Success needs all of these: no IfErr, a session that reached Opened and
                // Available, no record in the PowerShell error stream, and no failed export. For
                // example, a session that opened but left one record in the error stream skips
                // both success branches. Because IfErr is false, it also skips the session branch
                // and ends in CRITIC_FAILURE.
                if (!varglobal.IfErr && varglobal.statesess == "Opened" && varglobal.sessavail == "Available" && powerShellInstance.Streams.Error.Count == 0 && !varglobal.flagfail)
                {
                    Utility.log("Sessione Aperta con successo, Nessun Errore PS, Tutti gli Export conclusi con successo ");
                    Utility.log("Execution has stopped. The pipeline state: " + powerShellInstance.InvocationStateInfo.State);
                    //status
                    varglobal.status = "F";
                    varglobal.Risultato = "O";
                }
                else if (!varglobal.IfErr && varglobal.statesess == "Opened" && varglobal.sessavail == "Available" && powerShellInstance.Streams.Error.Count == 0 && varglobal.flagfail)
                {
                    Utility.log("Sessione Aperta con successo, Nessun Errore PS, UnoOpiuExportFalliti-CheckFileINI ");
                    Utility.log("Execution has stopped. The pipeline state: " + powerShellInstance.InvocationStateInfo.State);
                    //status
                    varglobal.status = "F";
                    varglobal.ErrorID = "EXP_ERR";
                    varglobal.Error = "One Or More Export failed. Check Error[i] parameter to see errors for each failed operation";
                    varglobal.Risultato = "E";
                }
                else if (varglobal.IfErr && varglobal.WrongSessParam)
                {
                    Utility.log("Sessione NON aperta, ci sono stati errori durante l'apertura. Controllare se i valori di dominio,user,password, sono corretti");
                    Utility.log("Execution has stopped. The pipeline state: " + powerShellInstance.InvocationStateInfo.State);
                    //status
                    varglobal.status = "F";
                    varglobal.ErrorID = "WRONG_SESS_PARAM";
                    varglobal.Risultato = "E";

                }
                else
                {
                    Utility.log("CRITIC_ERROR dovuto a utente senza permessi da amministratore");
                    varglobal.status = "F";
                    varglobal.ErrorID = "CRITIC_FAILURE";
                    varglobal.Risultato = "E";

                }


                // After the loop the pipeline has already completed, so this call returns without
                // waiting. Any exception it raises is handled by the outer catch.
                powerShellInstance.EndInvoke(async);
                varglobal.SflagText = true;

                Utility.log("Chiusura Invoke Powershell");



                // Each error record is logged in turn. ErrorID and Error are overwritten on each
                // pass, so afterwards they hold only the last record.
                if (powerShellInstance.Streams.Error.Count != 0)
                {                    
                        varglobal.Sflag = false;
                        varglobal.Pflag = false;
                        foreach (ErrorRecord err in powerShellInstance.Streams.Error)
                        {
                        varglobal.ErrorID = "EXCEXPT. ERR";
                        varglobal.Error = err.ToString();
                        Utility.log(varglobal.ErrorID + ": " + varglobal.Error);
                        }

                }






            }
            catch (Exception e)
            {
                varglobal.ErrorID = "EXCEXPT_ERR";
                varglobal.Error = e.ToString();
                // Line breaks in the exception text are replaced by spaces so that the whole
                // exception goes into one log line.
                Utility.log(varglobal.ErrorID + ": " + System.Text.RegularExpressions.Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                //status
                varglobal.status = "F";
                varglobal.Risultato = "E";

            }


        }




    }
}
