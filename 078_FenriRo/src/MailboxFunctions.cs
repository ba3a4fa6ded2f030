using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace FenriRo
{
    /// <summary>
    /// Holds no state of its own: the runspace, flags, progress and ini handle all live in
    /// varglobal. Two of these operations running at once would therefore replace each other's
    /// runspace and mix their ini entries.
    /// </summary>
    internal static class MailboxFunctions
    {
        /// <summary>
        /// Collects the server, database, mailbox and per-mailbox statistics data into the ini LIST
        /// and STATUS sections, so that Backup can later be driven from the same mailbox names and
        /// guids. The password is taken in clear text and only turned into a SecureString here.
        /// includechilddomains is compared case-insensitively with "YES".
        /// </summary>
        internal static void RefreshList(string user, string pass, string nomeserver, string nomedominio, string includechilddomains)
        {
            try
            {
                // Resets the shared flags and writes status "C" to STATUS/Status before anything
                // that can fail, so that a reader of the ini sees the run as started even if the
                // connection attempt throws.
                varglobal.refreshcatch = false;
                varglobal.status = "C";
                // LastWrite is stamped in yyyyMMddHHmmss form throughout this file before and
                // after each slow step, so its value shows how recently the process last made
                // progress.
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));

                string sUsername = user; //Username
                string sPassword = pass; //Password
                string serverTarget = "http://" + nomeserver + "." + nomedominio + "/powershell/";
                // This shell URI selects the Exchange remote PowerShell endpoint configuration
                // instead of the default PowerShell shell, so that the Exchange cmdlets used below
                // are available in the session.
                string shellUri = "http://schemas.microsoft.com/powershell/Microsoft.Exchange";

                // PSCredential takes only a SecureString password, so the clear-text string is
                // copied into one character by character. An empty password gives an empty
                // SecureString and no early failure.
                SecureString securePassword = new SecureString();
                foreach (char c in sPassword)
                {
                    securePassword.AppendChar(c);
                }

                PSCredential credential = new PSCredential(sUsername, securePassword);

                // Up to five connection redirects are followed, and the certificate authority and
                // name checks are switched off for this connection.
                WSManConnectionInfo connectionInfo = new WSManConnectionInfo(new Uri(serverTarget), shellUri, credential)
                {
                    MaximumConnectionRedirectionCount = 5,
                    SkipCACheck = true,
                    SkipCNCheck = true
                };

                // I'm not sure how much improvement they are but anyway.
                connectionInfo.AuthenticationMechanism = System.Management.Automation.Runspaces.AuthenticationMechanism.Kerberos;

                // The runspace is kept in varglobal rather than in a local so that the catch block
                // below can dispose it when anything after this line throws.
                varglobal.remoteRunspace = RunspaceFactory.CreateRunspace(connectionInfo);

                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                Utility.log("Opening connection to runspace");
                varglobal.remoteRunspace.Open();
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                // Runs before the role check; whatever it finds or records happens inside
                // PermissionFunctions, and its result is not used here.
                PermissionFunctions.CheckOrganizationManagement(varglobal.remoteRunspace, user);

                // Exporting and importing mailboxes needs the "Mailbox Import Export" role. When
                // the user lacks it, it is assigned now; when the user already has it,
                // PERMISSIONS/ImportExport is recorded as "True". This method never writes that
                // key on the assign path.
                if (!PermissionFunctions.GetManagementRoleAssignment(varglobal.remoteRunspace, "Mailbox Import Export", user, nomedominio))
                {
                    PermissionFunctions.SetManagementRoleAssignment(varglobal.remoteRunspace, "Mailbox Import Export", user);
                }
                else
                {
                    varglobal.ini.IniWriteValue("PERMISSIONS", "ImportExport", "True");
                }
                Utility.log("Gathering information about the Exchange server");
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                // Get-ExchangeServer is asked for this one server only, and each returned PSObject
                // is converted to ExchangeServer.
                Command getmailbox = new Command("Get-ExchangeServer");
                getmailbox.Parameters.Add("Identity", nomeserver);
                Pipeline pipeline = varglobal.remoteRunspace.CreatePipeline();
                pipeline.Commands.Add(getmailbox);
                Collection<PSObject> results = pipeline.Invoke();
                Utility.log("GetExchangeServer Pipeline called");
                List<ExchangeServer> mailboxes = new List<ExchangeServer>();
                foreach (PSObject result in results)
                {
                    ExchangeServer mbox = (ExchangeServer)result;
                    mailboxes.Add(mbox);
                }
                // Only the first returned server is used for the five STATUS fields, and each
                // field reads the same FirstOrDefault() result.
                varglobal.ini.IniWriteValue("STATUS", "ExchangeServerName", mailboxes.FirstOrDefault().name);
                varglobal.ini.IniWriteValue("STATUS", "ExchangeSiteName", mailboxes.FirstOrDefault().site);
                varglobal.ini.IniWriteValue("STATUS", "ExchangeServerRole", mailboxes.FirstOrDefault().serverrole);
                varglobal.ini.IniWriteValue("STATUS", "ExchangeEdition", mailboxes.FirstOrDefault().edition);
                varglobal.ini.IniWriteValue("STATUS", "ExchangeVersion", mailboxes.FirstOrDefault().admindisplayversion);

                // Any admindisplayversion containing the characters "14" sets IsExchange2010. This
                // is a looser test than the 14.0 to 14.3 checks in the other methods, and here the
                // flag is only ever set to true, never reset to false.
                if (mailboxes.FirstOrDefault().admindisplayversion.Contains("14"))
                {
                    varglobal.IsExchange2010 = true;
                }
                Utility.log("Information about Exchange Server gathered successfully");

                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                Utility.log("Listing Mailboxes databases");
                // Lists only the databases on this server. Their log folder and EDB paths are
                // written as two '|'-joined lists in the same order, so the k-th entry of each
                // belongs to the same database.
                Command getmailboxdatabase = new Command("Get-MailboxDatabase");
                getmailboxdatabase.Parameters.Add("server", nomeserver);
                pipeline = varglobal.remoteRunspace.CreatePipeline();
                pipeline.Commands.Add(getmailboxdatabase);
                results = pipeline.Invoke();
                List<ExchangeDatabase> databases = new List<ExchangeDatabase>();
                foreach (var result in results)
                {
                    ExchangeDatabase mbox = (ExchangeDatabase)result;
                    databases.Add(mbox);
                }

                // With two databases the result is "pathA|pathB", and DatabaseNumber is "2". With
                // none, both lists are empty strings and the count is "0".
                varglobal.ini.IniWriteValue("LIST", "DatabaseLogFolderPath", String.Join("|", databases.Select(m => m.logfolderpath)));
                varglobal.ini.IniWriteValue("LIST", "EdbFilePath", String.Join("|", databases.Select(m => m.edbfilepath)));
                varglobal.ini.IniWriteValue("LIST", "DatabaseNumber", databases.Count.ToString());
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                Utility.log("Databases gathered successfully");

                Utility.log("Include Child Domains option: " + includechilddomains);
                varglobal.ini.IniWriteValue("STATUS", "IncludeChildDomains", includechilddomains);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                // Set-AdServerSettings with ViewEntireForest widens the session's directory scope
                // to the whole forest, so the following Get-mailbox also returns mailboxes from
                // child domains. It affects only this runspace, so it must run after Open and
                // before the mailbox query.
                if (includechilddomains.ToUpper() == "YES")
                {
                    Command setadsettings = new Command("Set-AdServerSettings");
                    setadsettings.Parameters.Add("ViewEntireForest", true);
                    setadsettings.Parameters.Add("Confirm", false);
                    pipeline = varglobal.remoteRunspace.CreatePipeline();
                    pipeline.Commands.Add(setadsettings);
                    pipeline.Invoke();
                }

                Utility.log("Listing Mailboxes");
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                // A resultsize of "unlimited" lifts the cmdlet's default cap on returned objects.
                // The server parameter limits the list to mailboxes hosted on nomeserver.
                Command getmailboxes = new Command("Get-mailbox");
                getmailboxes.Parameters.Add("resultsize", "unlimited");
                getmailboxes.Parameters.Add("server", nomeserver);
                pipeline = varglobal.remoteRunspace.CreatePipeline();
                pipeline.Commands.Add(getmailboxes);
                results = pipeline.Invoke();
                List<Mailbox> listmailboxes = new List<Mailbox>();
                foreach (var result in results)
                {
                    Mailbox mbox = (Mailbox)result;
                    listmailboxes.Add(mbox);
                }

                // Sorting by name happens before any list is written. Names, guids, databases and
                // statistics below are all produced from this sorted list, so index k means the
                // same mailbox in every LIST key.
                listmailboxes.Sort((x, y) => String.Compare(x.name, y.name));
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                // Names are joined with '»' and guids with ','. Backup splits its accounts and
                // mailboxnames arguments on exactly these separators, and it fails if the two
                // counts differ. Two mailboxes give "A»B" and "g1,g2".
                varglobal.ini.IniWriteValue("LIST", "Mailboxes", String.Join("»", listmailboxes.Select(m => m.name)));
                varglobal.ini.IniWriteValue("LIST", "Guids", String.Join(",", listmailboxes.Select(m => m.guid)));
                varglobal.ini.IniWriteValue("LIST", "MailboxesDatabase", String.Join("|", listmailboxes.Select(m => m.database)));
                varglobal.ini.IniWriteValue("LIST", "MailboxNumber", listmailboxes.Count.ToString());
                Utility.log("Mailboxes listed successfully");

                Utility.log("Listing Mailboxes Statistics");
                var listStatistics = new List<MailboxStatistics>();

                // Issues one Get-MailboxStatistics call per mailbox, so this loop's run time grows
                // with the mailbox count.
                foreach (var mbox in listmailboxes)
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));

                    // Some mbox have very big delete item folder.. so let's don't ask for two times stuff.
                    pipeline = varglobal.remoteRunspace.CreatePipeline();
                    var getmboxstats = new Command("Get-MailboxStatistics");
                    getmboxstats.Parameters.Add("identity", mbox.name);
                    pipeline.Commands.Add(getmboxstats);
                    results = pipeline.Invoke();

                    // When no statistics come back, a zero entry is added instead of skipping.
                    // This keeps listStatistics the same length and order as listmailboxes, so the
                    // '|' lists below stay aligned with the Mailboxes list.
                    if (results.Count > 0)
                    {
                        var mbox2 = results.First();
                        listStatistics.Add((MailboxStatistics)mbox2);
                    }
                    else
                    {
                        var mbox1 = new MailboxStatistics { totalitemsize = "0", totaldeleteditemsize = "0", itemcount = 0, deleteditemcount = 0 };
                        listStatistics.Add(mbox1);
                    }

                    // Empties the pipeline's command list after use; the next iteration creates a
                    // new pipeline anyway.
                    pipeline.Commands.Clear();
                }
                // For three mailboxes where the middle one returned no statistics, ItemCount would
                // read like "120|0|45".
                varglobal.ini.IniWriteValue("LIST", "TotalItemSize", String.Join("|", listStatistics.Select(m => m.totalitemsize)));
                varglobal.ini.IniWriteValue("LIST", "DeletedItemSize", String.Join("|", listStatistics.Select(m => m.totaldeleteditemsize)));
                varglobal.ini.IniWriteValue("LIST", "ItemCount", String.Join("|", listStatistics.Select(m => m.itemcount)));
                varglobal.ini.IniWriteValue("LIST", "DeletedItemCount", String.Join("|", listStatistics.Select(m => m.deleteditemcount)));
                Utility.log("Mailboxes statistics gathered successfully");

                // The runspace is disposed before the final status is set; the success path ends
                // with status "F" and Risultato "O".
                varglobal.remoteRunspace.Dispose();
                varglobal.status = "F";
                varglobal.Risultato = "O";
                Utility.log("List of the mailboxes completed correctly");
            }
            catch (Exception ex)
            {
                // The runspace may still be null if the failure came before CreateRunspace, hence
                // the check before disposing it.
                if (varglobal.remoteRunspace != null)
                {
                    varglobal.remoteRunspace.Dispose();
                }
                varglobal.ErrorID = ex.StackTrace;
                varglobal.Error = ex.Message;
                // Line breaks in the message are folded into spaces so the log entry stays on one
                // line.
                Utility.log(varglobal.Error + ": " + Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                varglobal.status = "F";
                varglobal.Risultato = "E";
            }
        }

        /// <summary>
        /// Exports each selected mailbox to a PST file named after the mailbox in
        /// destinationFolder, or in a rotating copy folder when bkpType is "INC" or "DIFF".
        /// accounts holds ','-separated guids and mailboxnames holds '»'-separated names, in the
        /// layout written by RefreshList. A local destination is shared temporarily so the export
        /// can write to a UNC path. Progress, per-mailbox status and failures go to the ini, and
        /// the outcome goes to varglobal.status and varglobal.Risultato.
        /// </summary>
        internal static void Backup(string destinationFolder, string user, string pass, string nomeserver, string nomedominio, string accounts, string mailboxnames, string excludedeleteditems, string onlyinboxandsent, string includechilddomains, string dtFilter, string networkUser, string networkPass, string IMPusername, string IMPpassword, string bkpType, string NofCopies, string badItemsLimitInput, string domainController)
        {
            // numOfCopies stays 0 if NofCopies is not an integer, so "abc" behaves like "0" and
            // every incremental run wraps back to copy 0.
            int numOfCopies = 0;
            int.TryParse(NofCopies, out numOfCopies);

            try
            {
                //These statements are here because of the following: if Iperius is taking a lot of mailbox to export, the command line is reaching the length that is allowed, so the top
                //part of command line is saved into a .ini file and passed to this function.
                if (accounts.Contains("\\"))
                {
                    // An accounts value containing a backslash is treated as the path of a file,
                    // and the real name and guid lists are read from it in place of the arguments.
                    Utility.log("Iperius passed me temporary inipath for mailboxes to backup: " + accounts);
                    // The file is read as UTF-16 little-endian ("Unicode"), which must match how
                    // the file was written.
                    Encoding m_enc = System.Text.Encoding.GetEncoding("Unicode");
                    string m_contents;

                    using (StreamReader m_reader = new StreamReader(accounts, m_enc))
                    {
                        m_contents = m_reader.ReadToEnd();
                    }

                    IniFile iniFromPipe = new IniFile(accounts, false);
                    // Removing the "[LIST]" header together with the "Mailboxes=" key, and then
                    // the "Guids=" key, leaves just the two values, one per line. The removal only
                    // matches when the header and key are separated by Environment.NewLine.
                    m_contents = m_contents.Replace("[LIST]" + Environment.NewLine + "Mailboxes=", "");
                    m_contents = m_contents.Replace("Guids=", "");
                    // Splits on '\n' only, so any '\r' stays at the end of each piece.
                    var buf = m_contents.Split('\n');
                    var mailsubj = "";
                    var mailguid = "";

                    //We have to check if in the first line there's a new line char or not
                    if (String.IsNullOrEmpty(buf[0]) || buf[0] == "\r")
                    {
                        // If the header removal left an empty first line (or just "\r"), the names
                        // are on the second line and the guids on the third; otherwise they are on
                        // the first and second lines.
                        mailsubj = buf[1];
                        mailguid = buf[2];
                    }
                    else
                    {
                        mailsubj = buf[0];
                        mailguid = buf[1];
                    }
                    // From here on the file's values replace the original arguments, so the rest
                    // of the method cannot tell which source they came from.
                    accounts = mailguid;
                    mailboxnames = mailsubj;
                }

                // Starts the refresh clock that RefreshSession measures its interval against.
                varglobal.last_refresh = DateTime.Now;
                varglobal.refreshcatch = false;
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                // "g1,g2" and "A»B" give two guids and two names, which pair up by index. "g1,g2"
                // with "A»B»C" gives 2 against 3 and throws before any connection is made.
                string[] guids = accounts.Split(',');
                int guidsn = guids.Length;
                string[] boxnames = mailboxnames.Split('»');
                int boxnamesn = boxnames.Length;
                Utility.log("Mailboxes guids that will be backupped:" + accounts);
                Utility.log("Mailboxes names that will be backupped:" + mailboxnames);
                Utility.log("Splitted number of guids:" + guidsn.ToString());
                Utility.log("Splitted number of mailboxes names:" + boxnamesn.ToString());
                if (guidsn != boxnamesn)
                {
                    throw new System.Exception("Guids and mailboxes numbers are different.");
                }

                // Both options are compared with "YES" case-insensitively; any other value,
                // including an empty string, means off.
                var flagDeleteItems = (excludedeleteditems.ToUpper() == "YES");
                var flagOnlyInboxSent = (onlyinboxandsent.ToUpper() == "YES");

                #region Connction using SecureString instead clear text

                string sUsername = user; //Username
                string sPassword = pass; //Password
                string serverTarget = "http://" + nomeserver + "." + nomedominio + "/powershell/";
                string shellUri = "http://schemas.microsoft.com/powershell/Microsoft.Exchange";
                SecureString securePassword = new SecureString();
                foreach (char c in sPassword)
                {
                    securePassword.AppendChar(c);
                }

                PSCredential credential = new PSCredential(sUsername, securePassword);

                // Two connection infos are built from the same URI, shell and credential. The
                // local one gets the redirect and check settings plus Kerberos and is used for the
                // first Open and for the reconnect inside the polling loop. The copy in varglobal
                // is what RefreshSession reconnects with.
                WSManConnectionInfo connectionInfo = new WSManConnectionInfo(new Uri(serverTarget), shellUri, credential);
                varglobal.connectionInfo = new WSManConnectionInfo(new Uri(serverTarget), shellUri, credential);

                connectionInfo.MaximumConnectionRedirectionCount = 5;
                connectionInfo.SkipCACheck = true;
                connectionInfo.SkipCNCheck = true;

                // I'm not sure how much improvement they are but anyway.
                connectionInfo.AuthenticationMechanism = System.Management.Automation.Runspaces.AuthenticationMechanism.Kerberos;

                // Stored in varglobal so that RefreshSession and the catch block can replace or
                // dispose it.
                varglobal.remoteRunspace = RunspaceFactory.CreateRunspace(connectionInfo);

                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                Utility.log("Opening connection to runspace");
                varglobal.remoteRunspace.Open();

                //Network impersonation, do it now while Powershell is preparing for us
                //This network impersonation is different from the backup, better to check if credentials are the same or another.
                string impFlag = "";
                // Impersonation is requested only when both network user and password are
                // non-empty. The destination folder and both credential pairs are passed on, and
                // the out flag is not read afterwards.
                if (networkUser != "" && networkPass != "")
                {
                    Utility.log("Network credentials passed to Iperius Exchange. Connection will be created for destination path: " + destinationFolder);
                    NetworkUtility.getNetworkImpersonationRights(destinationFolder, IMPusername, IMPpassword, networkUser,
                        networkPass, out impFlag);
                }
                #endregion
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                Utility.log("Connection opened with success");

                // These keep their defaults for any bkpType other than "INC" or "DIFF". In that
                // case the destination is used as given, no content filter is derived, and no copy
                // bookkeeping is done at the end.
                int bkpCopyCount = 0;
                string lastSuccessfullBackupDate = "";
                bool overwriteOldestFile = false;

                string tempDestFolder = "";
                string fullBackupFolder = "";

                //BackupType implementation
                if (bkpType == "INC" || bkpType == "DIFF")
                {
                    // Trimming trailing backslashes avoids a doubled separator. "D:\Bk\" with
                    // server "ex01" gives "D:\Bk\ex01_IB_EXCHANGE".
                    destinationFolder = destinationFolder.TrimEnd('\\');
                    tempDestFolder = destinationFolder + "\\" + nomeserver + "_IB_EXCHANGE";
                    if (!Directory.Exists(tempDestFolder))
                    {
                        // First run for this server: the folder and its .ibe file are created with
                        // LastCopy "0". bkpCopyCount stays 0 and no filter date is set, so copy 0
                        // receives a full export.
                        Directory.CreateDirectory(tempDestFolder);

                        var iniF = new IniFile(tempDestFolder + "\\IBEX_" + nomeserver + ".ibe", false);
                        iniF.IniWriteValue("BACKUP", "Server", nomeserver);
                        iniF.IniWriteValue("BACKUP", "Domain", nomedominio);
                        iniF.IniWriteValue("BACKUP", "BackupType", bkpType);
                        iniF.IniWriteValue("BACKUP", "NumOfCopies", numOfCopies.ToString());
                        iniF.IniWriteValue("BACKUP", "LastCopy", "0");
                        iniF.IniWriteValue("BACKUP", "FirstExecution", DateTime.Now.ToString("yyyyMMddHHmmss"));

                    }
                    else
                    {
                        if (File.Exists(tempDestFolder + "\\IBEX_" + nomeserver + ".ibe"))
                        {
                            Utility.log("Ibhv file found: " + tempDestFolder + "\\IBEX_" + nomeserver + ".ibe");
                        }
                        var iniF = new IniFile(tempDestFolder + "\\IBEX_" + nomeserver + ".ibe", false);

                        // LastCopy holds the index of the last completed copy. The same index is
                        // also the name of an ini section whose BackupDate records when that copy
                        // finished.
                        lastSuccessfullBackupDate = iniF.IniReadValue("BACKUP", "LastCopy", "");
                        // With LastCopy "1", the next copy is 2 and the filter date is taken from
                        // section "1". A missing or non-numeric LastCopy restarts at copy 0 with
                        // no filter.
                        if (int.TryParse(lastSuccessfullBackupDate, out bkpCopyCount))
                        {
                            bkpCopyCount++;
                            lastSuccessfullBackupDate = iniF.IniReadValue(lastSuccessfullBackupDate, "BackupDate", "");
                        }
                        else
                        {
                            bkpCopyCount = 0;
                            lastSuccessfullBackupDate = "";
                        }
                    }

                    // Once the index passes NofCopies the rotation wraps. With NofCopies "3" and
                    // LastCopy "3", bkpCopyCount becomes 4, then resets to 0, and copy 0 is
                    // rebuilt as a full export with no date filter.
                    if (bkpCopyCount > numOfCopies)
                    {
                        bkpCopyCount = 0;
                        lastSuccessfullBackupDate = "";
                        overwriteOldestFile = true;
                    }

                    // The folder for this copy index is named by Utility.GetBackupFolderName from
                    // the server folder, server name and index.
                    fullBackupFolder = Utility.GetBackupFolderName(tempDestFolder, nomeserver, bkpCopyCount);

                    if (!Directory.Exists(fullBackupFolder))
                    {
                        Directory.CreateDirectory(fullBackupFolder);
                    }
                    else if (overwriteOldestFile == true)
                    {
                        // On a wrap, the old copy is moved aside to a temporary name rather than
                        // deleted. It is only deleted after all exports have run.
                        Directory.Move(fullBackupFolder, Utility.GetTempBackupFolderName(tempDestFolder, nomeserver, bkpCopyCount));
                        Directory.CreateDirectory(fullBackupFolder);
                    }
                    else
                    {
                        // An existing folder for an index that did not wrap comes from a run that
                        // never reached the LastCopy update at the end, so it is emptied and
                        // reused.
                        Directory.Delete(fullBackupFolder, true);
                        Directory.CreateDirectory(fullBackupFolder);
                    }


                    if (!String.IsNullOrEmpty(lastSuccessfullBackupDate))
                    {
                        // Converts the stored yyyyMMddHHmmss stamp into the MM/dd/yyyy text used
                        // by the ContentFilter below. ParseExact throws on any other layout, which
                        // sends the run to the catch block.
                        dtFilter = DateTime.ParseExact(lastSuccessfullBackupDate, "yyyyMMddHHmmss", CultureInfo.InvariantCulture).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                    }

                    // All PST files for this run now go into the copy folder.
                    destinationFolder = fullBackupFolder;
                }


                Utility.log("Gathering information about the Exchange server");
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                Command getmailbox = new Command("Get-ExchangeServer");
                getmailbox.Parameters.Add("Identity", nomeserver);
                Pipeline pipeline = varglobal.remoteRunspace.CreatePipeline();
                pipeline.Commands.Add(getmailbox);
                Collection<PSObject> results = pipeline.Invoke();
                List<ExchangeServer> exsrv = new List<ExchangeServer>();

                foreach (PSObject result in results)
                {
                    ExchangeServer mbox = (ExchangeServer)result;
                    exsrv.Add(mbox);
                }
                // Uses only the first returned server. The version decides whether LargeItemLimit
                // is added to each export request, and the result is also recorded in
                // STATUS/IsExchange2010.
                var exServerObj = exsrv.FirstOrDefault();
                if (exServerObj.admindisplayversion.Contains("14.0") || exServerObj.admindisplayversion.Contains("14.1") || exServerObj.admindisplayversion.Contains("14.2") || exServerObj.admindisplayversion.Contains("14.3"))
                {
                    varglobal.IsExchange2010 = true;
                    varglobal.ini.IniWriteValue("STATUS", "IsExchange2010", "Yes");
                }
                else
                {
                    varglobal.IsExchange2010 = false;
                    varglobal.ini.IniWriteValue("STATUS", "IsExchange2010", "No");
                }

                Utility.log("Include Child Domains option: " + includechilddomains);
                varglobal.ini.IniWriteValue("STATUS", "IncludeChildDomains", includechilddomains);

                // Widens the session to the whole forest so that guids from child domains resolve.
                // RefreshSession and the reconnect path repeat this, because the setting is lost
                // with the runspace.
                if (includechilddomains.ToUpper() == "YES")
                {
                    Command setadsettings = new Command("Set-AdServerSettings");
                    setadsettings.Parameters.Add("ViewEntireForest", true);
                    setadsettings.Parameters.Add("Confirm", false);
                    pipeline = varglobal.remoteRunspace.CreatePipeline();
                    pipeline.Commands.Add(setadsettings);
                    pipeline.Invoke();
                }

                // An empty or non-integer input falls back to varglobal.DefaultBadItemsLimit, so
                // "abc" uses the default and "20" uses 20.
                if (string.IsNullOrEmpty(badItemsLimitInput) || !Int32.TryParse(badItemsLimitInput, out int badItemsLimit))
                {
                    badItemsLimit = varglobal.DefaultBadItemsLimit;
                }
                varglobal.ini.IniWriteValue("STATUS", "BadItemLimit", badItemsLimit.ToString());

                //Sharing
                ManagementScope ntwScope = new ManagementScope(@"\\.\root\CIMV2");
                // The WMI scope addresses the root\CIMV2 namespace on the local machine, and both
                // creating and deleting the share go through it.
                string newShare = "";
                bool shDel = false;

                Utility.log("Destination folder is: " + destinationFolder);
                varglobal.ini.IniWriteValue("STATUS", "StartingDestFolder", destinationFolder);

                // Export FilePath must be a UNC path, so a local folder such as "D:\Bk" is shared
                // under a random GUID name. Paths already starting with "\\" are used unchanged.
                if (!destinationFolder.StartsWith(@"\\"))
                {
                    try
                    {
                        Utility.log("Starting sh process...");

                        Win32Share win32Share = new Win32Share(ntwScope);
                        newShare = Guid.NewGuid().ToString();
                        // Creates a disk share of the folder with a new GUID as its name. The
                        // Exchange server writes the PST through this share, which is why the
                        // "Exchange Trusted Subsystem" group is given permission on it next.
                        win32Share.Create(destinationFolder, newShare, Win32Share.Type.DiskDrive, 0, "", "");
                        var shAllowED = ShareUtilities.AddPermissions(newShare, "Exchange Trusted Subsystem");
                        // Waits five seconds after the permission change before the share path is
                        // used.
                        Thread.Sleep(5000);
                        if (shAllowED)
                        {
                            // From here the destination is \\<this machine>\<guid>, and shDel
                            // marks the share for removal at the end of a successful run.
                            destinationFolder = String.Format(@"\\{0}\{1}", Environment.MachineName, newShare);
                            Utility.log("Sh process done correctly: " + destinationFolder);
                            shDel = true;
                        }
                        else
                        {
                            throw new Exception("Error in sharing destination folder.");
                        }
                    }
                    catch (Exception exx)
                    {
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                        Utility.log("Error in sharing destination folder.");
                        Utility.log("ErrorMessage:" + Regex.Replace(exx.Message, @"\r\n?|\n", " "));
                        // Any failure while sharing, including the failed-permission case, is
                        // logged and rethrown as one generic message, which aborts the whole
                        // backup through the outer catch.
                        throw new Exception("Error in sharing destination folder.");
                    }
                }

                // Guids and names are paired by index. The guid identifies the mailbox for
                // Exchange, and the name is used for the request name, the PST file name and the
                // ini keys.
                for (int i = 0; i < guidsn; i++)
                {
                    Utility.log("Exporting Mailbox " + guids[i]);
                    Command exportmbox = new Command("New-MailboxExportRequest");
                    exportmbox.Parameters.Add("Mailbox", guids[i]);
                    // Appending the current time to the second gives each run its own request name
                    // for the same mailbox.
                    exportmbox.Parameters.Add("Name", boxnames[i] + "_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
                    if (!string.IsNullOrEmpty(domainController))
                    {
                        exportmbox.Parameters.Add("DomainController", domainController);
                    }
                    // '|' cannot appear in a Windows file name, so it is replaced with '_'. The
                    // name "A|B" is saved as "A_B.pst".
                    exportmbox.Parameters.Add("FilePath", destinationFolder + "\\" + boxnames[i].Replace('|', '_') + ".pst");
                    exportmbox.Parameters.Add("BadItemLimit", badItemsLimit);
                    exportmbox.Parameters.Add("ConflictResolutionOption", "KeepLatestItem");

                    // The two folder options exclude each other, and excluding deleted items wins.
                    // Setting one flag off also changes it for every later mailbox in this loop,
                    // since the flags are declared outside it.
                    if (flagDeleteItems)
                    {
                        exportmbox.Parameters.Add("ExcludeFolders", new string[] { "#DeletedItems#", "#JunkEmail#" });
                        exportmbox.Parameters.Add("ExcludeDumpster", true);
                        //override onlyinboxandsent setting
                        flagOnlyInboxSent = false;

                    }
                    if (flagOnlyInboxSent)
                    {
                        // The four folder names are sent exactly as written.
                        exportmbox.Parameters.Add("IncludeFolders", new string[] { "#Inbox#", "#SentItems#", "#Calendar", "#Contacts" });
                        exportmbox.Parameters.Add("ExcludeDumpster", true);
                        flagDeleteItems = false;
                    }

                    //ExchangeVersionCheck
                    if (!varglobal.IsExchange2010)
                    {
                        // Added only when the server is not Exchange 2010, and set to the same
                        // number as the bad item limit.
                        exportmbox.Parameters.Add("LargeItemLimit", badItemsLimit);
                        varglobal.ini.IniWriteValue("STATUS", "LargeItemLimit", badItemsLimit.ToString());
                    }

                    // A limit above 50 also requires AcceptLargeDataLoss, so 51 adds it and 50
                    // does not.
                    if (badItemsLimit > 50)
                    {
                        exportmbox.Parameters.Add("AcceptLargeDataLoss", true);
                        varglobal.ini.IniWriteValue("STATUS", "AcceptLargeDataLoss", "1");
                    }
                    if (!String.IsNullOrEmpty(dtFilter))
                    {
                        // The date is in MM/dd/yyyy and the filter language is en-US, so the
                        // comparison parses that order. Only items received on or after that day
                        // are exported.
                        exportmbox.Parameters.Add("ContentFilter", "Received -ge \"" + dtFilter + "\"");
                        exportmbox.Parameters.Add("ContentFilterLanguage", "en-US");
                    }

                    // Here for avoid errors we refresh the sessione, because most of the times the script take alot, it cause sesison error and stuck.
                    RefreshSession(varglobal.refreshInterval, includechilddomains);

                    // RefreshSession may have replaced the runspace, so the pipeline must be
                    // created after it. A pipeline created before the refresh would belong to a
                    // disposed runspace.
                    pipeline = varglobal.remoteRunspace.CreatePipeline();

                    // Execution to indepth analisys loops
                    pipeline.Commands.Add(exportmbox);
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    // A successful call returns the new request object. On failure nothing is
                    // returned, and the errors are left in pipeline.Error for the else branch
                    // further down.
                    var res = pipeline.Invoke();
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    // First controll: The POWERSHELL command "New-MailboxExportRequest" return object MailboxExportRequest, we use this to get the percentuale completed.
                    if (res != null && res.Count != 0)
                    {
                        // The request identity is kept in a reusable statistics command that is
                        // added to a new pipeline on every poll.
                        MailboxExportRequest mbreq = (MailboxExportRequest)res.FirstOrDefault();
                        Command mailboxstats = new Command("Get-MailboxExportRequestStatistics");
                        mailboxstats.Parameters.Add("Identity", mbreq.identity);
                        if (!string.IsNullOrEmpty(domainController))
                        {
                            mailboxstats.Parameters.Add("DomainController", domainController);
                        }

                        Pipeline stpipeline;

                        stpipeline = varglobal.remoteRunspace.CreatePipeline();
                        stpipeline.Commands.Clear();
                        stpipeline.Commands.Add(mailboxstats);

                        // The first status and percentage are written to both MAILBOXES_PROGRESS
                        // and BACKUP under "Status_" plus the mailbox name.
                        MailboxExportRequestStatistics mbstats =
                            (MailboxExportRequestStatistics)stpipeline.Invoke().FirstOrDefault();
                        varglobal.currExport_status = mbstats.Status;
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                        varglobal.ini.IniWriteValue("MAILBOXES_PROGRESS", "Status_" + boxnames[i], mbstats.Status + "|" + mbstats.PercentComplete);
                        varglobal.ini.IniWriteValue("BACKUP", "Status_" + boxnames[i], mbstats.Status + "|" + mbstats.PercentComplete);

                        // Polls while the request is still InProgress, Queued or
                        // CompletionInProgress. Any other status ends the loop, such as the
                        // completed and failed states.
                        while (mbstats.Status == "InProgress" || mbstats.Status == "Queued" || mbstats.Status == "CompletionInProgress")
                        {
                            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                            // Another process can request an abort by writing "AB" to
                            // STATUS/Action. The export request is removed, abortcalled is set,
                            // and the throw skips all remaining mailboxes; the catch block then
                            // records Risultato "A".
                            if (varglobal.ini.IniReadValue("STATUS", "Action", "").ToUpper() == "AB")
                            {
                                Pipeline abpipeline = varglobal.remoteRunspace.CreatePipeline();
                                abpipeline.Commands.Clear();
                                var abortAction = new Command("Remove-MailboxExportRequest");
                                abortAction.Parameters.Add("Identity", mbreq.identity);
                                abortAction.Parameters.Add("Confirm", false);
                                if (!string.IsNullOrEmpty(domainController))
                                {
                                    abortAction.Parameters.Add("DomainController", domainController);
                                }
                                abpipeline.Commands.Add(abortAction);
                                abpipeline.Invoke();
                                abpipeline.Dispose();

                                varglobal.abortcalled = true;
                                throw new Exception("Abort Called by user");

                            }
                            // Checked on every poll so that a long export does not outlive the
                            // session; a new runspace is made only once the interval has passed.
                            RefreshSession(varglobal.refreshInterval, includechilddomains);
                            Pipeline stpipeline2 = varglobal.remoteRunspace.CreatePipeline();
                            try
                            {
                                stpipeline2.Commands.Clear();
                                stpipeline2.Commands.Add(mailboxstats);

                                mbstats = (MailboxExportRequestStatistics)stpipeline2.Invoke().FirstOrDefault();
                                stpipeline2.Dispose();

                                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                                varglobal.ini.IniWriteValue("MAILBOXES_PROGRESS", "Status_" + boxnames[i], mbstats.Status + "|" + mbstats.PercentComplete);
                                varglobal.ini.IniWriteValue("BACKUP", "Status_" + boxnames[i], mbstats.Status + "|" + mbstats.PercentComplete);
                                // Overall progress counts earlier mailboxes as 100 each. For the
                                // second of four mailboxes (i = 1) at 50 percent it is (100 + 50)
                                // / 4, about 37.
                                varglobal.totalProgress = ((i * 100 + mbstats.PercentComplete) / guidsn);
                                varglobal.ini.IniWriteValue("STATUS", "Progress", varglobal.totalProgress.ToString());

                                // Waits 20 seconds between polls.
                                Thread.Sleep(20000);

                            }
                            catch (Exception exx)
                            {

                                #region Session error Handler, direct imput comamnd only if it's throw by a session error.
                                // A failed poll is logged with its HResult, and the session is
                                // then rebuilt from the local connection info instead of letting
                                // the backup fail.
                                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                                varglobal.ErrorID = exx.StackTrace;
                                varglobal.Error = exx.Message;
                                Utility.log("GetPercentErrorMessage:" + Regex.Replace(varglobal.Error, @"\r\n?|\n", " ") + "|" + exx.HResult);
                                // res_i counts reconnect attempts. Each attempt waits five
                                // seconds, disposes the old runspace and pipeline, opens a new
                                // runspace and, when requested, restores the forest-wide view.
                                // After a success, polling resumes with a new pipeline on the next
                                // iteration.
                                int res_i = 0;
                                while (true) {
                                    try {
                                        res_i++;
                                        Utility.log("Now will try to refresh session");

                                        Thread.Sleep(5000);
                                        // Destroy and create the session again.
                                        varglobal.remoteRunspace.Dispose();
                                        stpipeline2.Dispose();
                                        varglobal.remoteRunspace =
                                            RunspaceFactory.CreateRunspace(connectionInfo);

                                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                                        Utility.log("Re-Opening connection to runspace");
                                        varglobal.remoteRunspace.Open();
                                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                                        Utility.log("Connection refreshed with success");

                                        //child domain hack again
                                        Utility.log("Refreshing Child domain view too if necessary");
                                        if (includechilddomains.ToUpper() == "YES")
                                        {
                                            Command setadsettings = new Command("Set-AdServerSettings");
                                            setadsettings.Parameters.Add("ViewEntireForest", true);
                                            setadsettings.Parameters.Add("Confirm", false);
                                            pipeline = varglobal.remoteRunspace.CreatePipeline();
                                            pipeline.Commands.Add(setadsettings);
                                            pipeline.Invoke();
                                            Utility.log("Child domain view refreshed");
                                        }

                                        break;
                                    } catch (Exception exx1) {
                                        // The retry decision looks at the HResult of the poll
                                        // failure, not of the reconnect failure. A match with this
                                        // code allows a second attempt, and a second failure
                                        // rethrows the reconnect exception into the outer catch.
                                        if (exx.HResult == -2146233087) {
                                            varglobal.ErrorID = exx.StackTrace;
                                            varglobal.Error = exx.Message;
                                            Utility.log("Error in refreshing session - Attempt " + res_i + " :" + Regex.Replace(varglobal.Error, @"\r\n?|\n", " ") + "|" + exx.HResult);
                                            if (res_i < 2) {
                                                continue;
                                            } else {
                                                throw exx1;
                                            }
                                        }
                                        // For any other HResult, a failed reconnect leaves the
                                        // loop without rethrowing, and polling goes on with the
                                        // current runspace.
                                        break;
                                    }
                                }

                                #endregion
                            }

                        }
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                        Utility.log("Exiting from cycle. Now last pipeline will be called");
                        // Here last pipline called before stoping the script once done.

                        Pipeline laststpipeline = varglobal.remoteRunspace.CreatePipeline();
                        // Reads the final statistics once more after the loop so that the stored
                        // status reflects the finished state rather than the last in-progress
                        // poll.
                        laststpipeline.Commands.Clear();
                        laststpipeline.Commands.Add(mailboxstats);

                        mbstats =
                            (MailboxExportRequestStatistics)laststpipeline.Invoke().FirstOrDefault();
                        laststpipeline.Dispose();

                        Utility.log("Last pipeline called successfully and disposed");
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                        varglobal.ini.IniWriteValue("MAILBOXES_PROGRESS", "Status_" + boxnames[i], mbstats.Status + "|" + mbstats.PercentComplete);
                        varglobal.ini.IniWriteValue("BACKUP", "Status_" + boxnames[i], mbstats.Status + "|" + mbstats.PercentComplete);
                        varglobal.totalProgress = ((i * 100 + mbstats.PercentComplete) / guidsn);
                        varglobal.ini.IniWriteValue("STATUS", "Progress", varglobal.totalProgress.ToString());

                        long TotalMailboxSizeBytes = 0;
                        // Overwrites the BACKUP entry just written with the status and a size
                        // field of 0, because TotalMailboxSizeBytes is never assigned another
                        // value.
                        varglobal.ini.IniWriteValue("BACKUP", "Status_" + boxnames[i], mbstats.Status + "|" + TotalMailboxSizeBytes);
                        // A failed export is recorded in FAILED_MAILBOXES with failure code, type
                        // and message, and sets the shared flagfail. The loop then continues with
                        // the next mailbox.
                        if (mbstats.Status.ToUpper() == "FAILED")
                        {
                            Utility.log("Writing failed mailbox status...");
                            varglobal.ini.IniWriteValue("FAILED_MAILBOXES", "Status_" + boxnames[i], mbstats.Status + "|" + TotalMailboxSizeBytes + "|FAILURECODE:" + mbstats.FailureCode + "|" + mbstats.FailureType + "|" + mbstats.Message);
                            varglobal.ini.IniWriteValue("BACKUP", "Status_" + boxnames[i], mbstats.Status + "|" + TotalMailboxSizeBytes + "|" + mbstats.Message);
                            Utility.log("Status written successfully.");
                            varglobal.flagfail = true;
                        }

                        Utility.log("Export of Mailbox " + boxnames[i] + " completed with result: " + mbstats.Status);
                    }
                    else
                    {
                        // Reached when the export request could not be created. The first error
                        // record's exception message becomes the BACKUP entry as "Failed|message",
                        // with an empty message when the error count is 0. flagfail is set and the
                        // loop continues.
                        var error_i = pipeline.Error.Count;

                        Collection<ErrorRecord> Errors = new Collection<ErrorRecord>();
                        if (error_i == 1)
                        {
                            Errors.Add(pipeline.Error.Read() as ErrorRecord);

                            varglobal.flagfail = true;

                            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                            varglobal.ini.IniWriteValue("BACKUP", "Status_" + boxnames[i], "Failed|" + Errors.FirstOrDefault().Exception.Message);
                        }
                        else
                        {
                            Errors.Add(pipeline.Error.Read() as ErrorRecord);

                            varglobal.flagfail = true;

                            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                            varglobal.ini.IniWriteValue("BACKUP", "Status_" + boxnames[i], "Failed|" + (error_i == 0 ? "" : Errors.FirstOrDefault().Exception.Message));
                        }
                    }

                }


                // The runspace is disposed before the folder, ini and share cleanup, which need no
                // remote session.
                if (varglobal.remoteRunspace != null)
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    varglobal.remoteRunspace.Dispose();
                }

                // Only after all exports have run is the copy moved aside on a wrap deleted.
                if (overwriteOldestFile)
                {
                    Directory.Delete(Utility.GetTempBackupFolderName(tempDestFolder, nomeserver, bkpCopyCount), true);
                }

                if (bkpType == "INC" || bkpType == "DIFF")
                {
                    var iniF = new IniFile(tempDestFolder + "\\IBEX_" + nomeserver + ".ibe", false);

                    // Records this copy's finish time in a section named by its index and then
                    // marks it as LastCopy; the next INC or DIFF run uses this to pick its index
                    // and filter date. With bkpCopyCount 2 this writes [2] BackupDate and
                    // LastCopy=2.
                    iniF.IniWriteValue(bkpCopyCount.ToString(), "BackupDate", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    iniF.IniWriteValue("BACKUP", "LastCopy", bkpCopyCount.ToString());
                }

                if (shDel)
                {
                    // Looks up the temporary share by its GUID name through WMI and calls Delete
                    // on each match; an empty result does nothing.
                    ObjectQuery wmiQuery = new ObjectQuery(string.Format(CultureInfo.InvariantCulture, "SELECT * FROM {0} WHERE NAME='{1}'", "WIN32_Share", newShare));
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(ntwScope, wmiQuery))
                    using (ManagementObjectCollection coll = searcher.Get())
                    {
                        if (coll == null || coll.Count == 0)
                        { }
                        else
                        {
                            foreach (ManagementObject s in coll)
                            {
                                Utility.log("Delete hs for folder: \\\\localhost\\" + newShare);

                                // A return value of 0 means the share was deleted; the outcome is
                                // recorded under SHAREDEL with the share name as key.
                                uint r = (uint)s.InvokeMethod("Delete", null, null)["ReturnValue"];

                                if (r == 0)
                                {
                                    Utility.log("Hs deleted successfully");
                                    varglobal.ini.IniWriteValue("SHAREDEL", newShare, "True");
                                }
                                else
                                {
                                    varglobal.ini.IniWriteValue("SHAREDEL", newShare, "False");
                                    varglobal.Risultato = "E";
                                    // A failed delete turns the whole run into an error even
                                    // though the exports finished, because the throw goes to the
                                    // outer catch.
                                    throw new Exception("Error " + r + " while deleting share for folder: " + newShare);
                                }
                            }
                        }
                    }
                }

                // flagfail does not affect Risultato in this method; per-mailbox failures appear
                // only in the ini sections and in the shared flag.
                varglobal.status = "F";
                varglobal.Risultato = "O";
            }
            catch (Exception ex)
            {

                // The runspace state is logged only when it is Closed or Broken, to mark errors
                // that come from the remote session itself.
                if (varglobal.remoteRunspace != null && (varglobal.remoteRunspace.RunspaceStateInfo.State == RunspaceState.Closed || varglobal.remoteRunspace.RunspaceStateInfo.State == RunspaceState.Broken))
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    Utility.log("Error due to ruspace error. Runspace status: " + varglobal.remoteRunspace.RunspaceStateInfo.State.ToString());
                }

                if (varglobal.remoteRunspace != null)
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    varglobal.remoteRunspace.Dispose();
                }

                // abortcalled is set only by the abort branch above, so it separates a requested
                // stop ("A") from any other failure ("E").
                if (varglobal.abortcalled)
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    Utility.log("Abort Called by user");
                    varglobal.status = "F";
                    varglobal.Risultato = "A";
                }
                else
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    varglobal.ErrorID = ex.StackTrace;
                    varglobal.Error = ex.Message;
                    Utility.log("ErrorMessage:" + Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                    varglobal.status = "F";
                    varglobal.Risultato = "E";
                }
            }
        }

        private enum AccessFlags
        {
            FULL_CONTROL = 2032127,
            CHANGE = 1245631,
            READ = 1179785
        }

        /// <summary>
        /// Imports one PST file (sPercorsoDest) into the mailbox sNomeCasella, placing its content
        /// under the folder sCartella. Status goes to SINGLERESTORE and MAILBOXES_STATUS. Unlike
        /// Backup, this method does not refresh the session during polling and passes no
        /// DomainController.
        /// </summary>
        internal static void SingleRestore(string sNomeCasella, string sCartella, string sPercorsoDest, string user, string pass, string nomeserver, string nomedominio)
        {
            try
            {
                varglobal.refreshcatch = false;
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));

                string sUsername = user; //Username
                string sPassword = pass; //Password
                string serverTarget = "http://" + nomeserver + "." + nomedominio + "/powershell/";
                string shellUri = "http://schemas.microsoft.com/powershell/Microsoft.Exchange";

                SecureString securePassword = new SecureString();
                foreach (char c in sPassword)
                {
                    securePassword.AppendChar(c);
                }

                PSCredential credential = new PSCredential(sUsername, securePassword);

                WSManConnectionInfo connectionInfo = new WSManConnectionInfo(new Uri(serverTarget), shellUri, credential)
                {
                    MaximumConnectionRedirectionCount = 5,
                    SkipCACheck = true,
                    SkipCNCheck = true
                };

                // I'm not sure how much improvement they are but anyway.
                connectionInfo.AuthenticationMechanism = System.Management.Automation.Runspaces.AuthenticationMechanism.Kerberos;
                varglobal.remoteRunspace = RunspaceFactory.CreateRunspace(connectionInfo);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                Utility.log("Opening connection to runspace");
                varglobal.remoteRunspace.Open();
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                Utility.log("Connection opened with success");

                Utility.log("Gathering information about the Exchange server");
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                Command getmailbox = new Command("Get-ExchangeServer");
                getmailbox.Parameters.Add("Identity", nomeserver);
                Pipeline pipeline = varglobal.remoteRunspace.CreatePipeline();
                pipeline.Commands.Add(getmailbox);
                Collection<PSObject> results = pipeline.Invoke();
                List<ExchangeServer> exsrv = new List<ExchangeServer>();

                foreach (PSObject result in results)
                {
                    ExchangeServer mbox = (ExchangeServer)result;
                    exsrv.Add(mbox);
                }
                var exServerObj = exsrv.FirstOrDefault();
                if (exServerObj.admindisplayversion.Contains("14.0") || exServerObj.admindisplayversion.Contains("14.1") || exServerObj.admindisplayversion.Contains("14.2") || exServerObj.admindisplayversion.Contains("14.3"))
                {
                    varglobal.IsExchange2010 = true;
                    varglobal.ini.IniWriteValue("STATUS", "IsExchange2010", "Yes");
                }
                else
                {
                    varglobal.IsExchange2010 = false;
                    varglobal.ini.IniWriteValue("STATUS", "IsExchange2010", "No");
                }

                // The request name joins the mailbox and the current time to the second. The bad
                // item limit is fixed at 50 here, so no AcceptLargeDataLoss is needed.
                Command putmailbox = new Command("New-MailboxImportRequest");
                putmailbox.Parameters.Add("Mailbox", sNomeCasella);
                putmailbox.Parameters.Add("Name", sNomeCasella + "_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
                putmailbox.Parameters.Add("FilePath", sPercorsoDest);
                putmailbox.Parameters.Add("TargetRootFolder", sCartella);
                putmailbox.Parameters.Add("BadItemLimit", 50);

                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));

                // Execution to indepth analisys loops
                pipeline = varglobal.remoteRunspace.CreatePipeline();
                pipeline.Commands.Add(putmailbox);

                Collection<PSObject> res = pipeline.Invoke();
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                // First controll: The POWERSHELL command "New-MailboxImportRequest" return object MailboxImportRequest, we use this to get the percentuale completed.
                if (res != null && res.Count != 0)
                {
                    MailboxImportRequest mbreq = (MailboxImportRequest)res.FirstOrDefault();
                    Command mailboxstats = new Command("Get-MailboxImportRequestStatistics");
                    mailboxstats.Parameters.Add("Identity", mbreq.identity);

                    Pipeline stpipeline =
                        varglobal.remoteRunspace.CreatePipeline();
                    stpipeline.Commands.Clear();
                    stpipeline.Commands.Add(mailboxstats);

                    MailboxImportRequestStatistics mbstats =
                        (MailboxImportRequestStatistics)stpipeline.Invoke().FirstOrDefault();
                    varglobal.currExport_status = mbstats.Status;
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    varglobal.ini.IniWriteValue("SINGLERESTORE", "Status_" + sNomeCasella, mbstats.Status);
                    varglobal.ini.IniWriteValue("MAILBOXES_STATUS", "Restore_" + sNomeCasella, mbstats.Status + "|" + mbstats.PercentComplete + "|" + mbstats.Message);

                    // The polls follow each other with no delay between them, and each one uses a
                    // new pipeline that is disposed afterwards.
                    while (mbstats.Status == "InProgress" || mbstats.Status == "Queued" || mbstats.Status == "CompletionInProgress")
                    {
                        // Same abort protocol as Backup: "AB" in STATUS/Action removes the import
                        // request and throws, and the catch block sets Risultato "A".
                        if (varglobal.ini.IniReadValue("STATUS", "Action", "").ToUpper() == "AB")
                        {
                            Pipeline abpipeline = varglobal.remoteRunspace.CreatePipeline();
                            abpipeline.Commands.Clear();
                            var abortAction = new Command("Remove-MailboxImportRequest");
                            abortAction.Parameters.Add("Identity", mbreq.identity);
                            abortAction.Parameters.Add("Confirm", false);
                            abpipeline.Commands.Add(abortAction);
                            abpipeline.Invoke();
                            abpipeline.Dispose();

                            varglobal.abortcalled = true;
                            throw new Exception("Abort Called by user");

                        }

                        Pipeline stpipeline2 = varglobal.remoteRunspace.CreatePipeline();
                        stpipeline2.Commands.Clear();
                        stpipeline2.Commands.Add(mailboxstats);

                        mbstats = (MailboxImportRequestStatistics)stpipeline2.Invoke().FirstOrDefault();
                        stpipeline2.Dispose();
                        //Second Controll: The POWERSHELL command "Get-MailboxImportRequestStatistics" return object MailboxImportRequestStatistics. 
                        // we use this to get the percentuale completed on the procedure.
                        varglobal.ini.IniWriteValue("MAILBOXES_STATUS", "Restore_" + sNomeCasella, mbstats.Status + "|" + mbstats.PercentComplete + "|" + mbstats.Message);
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                        varglobal.ini.IniWriteValue("SINGLERESTORE", "Status_" + sNomeCasella, mbstats.Status);
                        // With a single mailbox, overall progress equals the request's
                        // PercentComplete.
                        varglobal.ini.IniWriteValue("STATUS", "Progress", mbstats.PercentComplete.ToString());
                    }

                    Utility.log("Export of Mailbox " + sNomeCasella + " completed: " + mbstats.Status);
                }
                else
                {
                    // A request that could not be created is written as "Failed|100|message": the
                    // 100 fills the percentage field so that readers of MAILBOXES_STATUS still
                    // find three '|' fields.
                    var error_i = pipeline.Error.Count;

                    Collection<ErrorRecord> Errors = new Collection<ErrorRecord>();
                    if (error_i == 1)
                    {
                        Errors.Add(pipeline.Error.Read() as ErrorRecord);

                        varglobal.flagfail = true;

                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                        varglobal.ini.IniWriteValue("SINGLERESTORE", "Status_" + sNomeCasella, "Failed");
                        varglobal.ini.IniWriteValue("MAILBOXES_STATUS", "Restore_" + sNomeCasella, "Failed" + "|100|" + Errors.FirstOrDefault().Exception.Message);
                    }
                    else
                    {
                        Errors.Add(pipeline.Error.Read() as ErrorRecord);

                        varglobal.flagfail = true;

                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                        varglobal.ini.IniWriteValue("SINGLERESTORE", "Status_" + sNomeCasella, "Failed");
                        varglobal.ini.IniWriteValue("MAILBOXES_STATUS", "Restore_" + sNomeCasella, "Failed" + "|100|" + (error_i == 0 ? "" : Errors.FirstOrDefault().Exception.Message));
                    }

                    // Only this failure branch disposes the runspace before the result is set.
                    if (varglobal.remoteRunspace != null)
                    {
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                        varglobal.remoteRunspace.Dispose();
                    }
                }

                // The result follows the shared flagfail, which is set in the failure branch
                // above.
                if (varglobal.flagfail)
                {
                    varglobal.status = "F";
                    varglobal.Risultato = "E";
                }
                else
                {
                    varglobal.status = "F";
                    varglobal.Risultato = "O";
                }

            }
            catch (Exception ex)
            {
                // Same cleanup as Backup: the runspace state is logged when it is Closed or
                // Broken, the runspace is disposed, and Risultato becomes "A" or "E" depending on
                // abortcalled.
                if (varglobal.remoteRunspace != null && (varglobal.remoteRunspace.RunspaceStateInfo.State == RunspaceState.Closed || varglobal.remoteRunspace.RunspaceStateInfo.State == RunspaceState.Broken))
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    Utility.log("Error due to ruspace error. Runspace status: " + varglobal.remoteRunspace.RunspaceStateInfo.State.ToString());
                }

                if (varglobal.remoteRunspace != null)
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    varglobal.remoteRunspace.Dispose();
                }

                if (varglobal.abortcalled)
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    Utility.log("Abort Called by user");
                    varglobal.status = "F";
                    varglobal.Risultato = "A";
                }
                else
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    varglobal.ErrorID = ex.StackTrace;
                    varglobal.Error = ex.Message;
                    Utility.log(varglobal.Error + ": " + Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                    varglobal.status = "F";
                    varglobal.Risultato = "E";
                }
            }
        }

        /// <summary>
        /// Imports every *.pst file found directly in sPercorsoDest, one request per file, into the
        /// mailbox named after the file. Each import is polled to the end before the next one
        /// starts. Results are keyed by mailbox in MULTIRESTORE and MAILBOXES_STATUS.
        /// </summary>
        internal static void MultipleRestore(string sCartella, string sPercorsoDest, string user, string pass, string nomeserver, string nomedominio)
        {
            try
            {
                varglobal.refreshcatch = false;
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));

                // Only the top folder is searched. With no PST files n is 0, the loop below does
                // nothing, and the run still ends with "F" and a result taken from flagfail.
                string[] pstfiles = System.IO.Directory.GetFiles(sPercorsoDest, "*.pst");
                int n = pstfiles.Length;
                string[] mailboxes = new string[n];
                for (int i = 0; i < n; i++)
                {
                    // The file name without extension is used as the mailbox identity, so
                    // "\\srv\bk\mbx01.pst" is imported into mailbox "mbx01".
                    mailboxes[i] = Path.GetFileNameWithoutExtension(pstfiles[i]);
                }

                string sUsername = user; //Username
                string sPassword = pass; //Password
                string serverTarget = "http://" + nomeserver + "." + nomedominio + "/powershell/";
                string shellUri = "http://schemas.microsoft.com/powershell/Microsoft.Exchange";

                SecureString securePassword = new SecureString();
                foreach (char c in sPassword)
                {
                    securePassword.AppendChar(c);
                }

                PSCredential credential = new PSCredential(sUsername, securePassword);

                WSManConnectionInfo connectionInfo = new WSManConnectionInfo(new Uri(serverTarget), shellUri, credential)
                {
                    MaximumConnectionRedirectionCount = 5,
                    SkipCACheck = true,
                    SkipCNCheck = true
                };

                // I'm not sure how much improvement they are but anyway.
                connectionInfo.AuthenticationMechanism = System.Management.Automation.Runspaces.AuthenticationMechanism.Kerberos;
                varglobal.remoteRunspace = RunspaceFactory.CreateRunspace(connectionInfo);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                Utility.log("Opening connection to runspace");
                varglobal.remoteRunspace.Open();
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                Utility.log("Connection opened with success");

                Utility.log("Gathering information about the Exchange server");
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                Command getmailbox = new Command("Get-ExchangeServer");
                getmailbox.Parameters.Add("Identity", nomeserver);
                Pipeline pipeline = varglobal.remoteRunspace.CreatePipeline();
                pipeline.Commands.Add(getmailbox);
                Collection<PSObject> results = pipeline.Invoke();
                List<ExchangeServer> exsrv = new List<ExchangeServer>();

                foreach (PSObject result in results)
                {
                    ExchangeServer mbox = (ExchangeServer)result;
                    exsrv.Add(mbox);
                }
                var exServerObj = exsrv.FirstOrDefault();
                if (exServerObj.admindisplayversion.Contains("14.0") || exServerObj.admindisplayversion.Contains("14.1") || exServerObj.admindisplayversion.Contains("14.2") || exServerObj.admindisplayversion.Contains("14.3"))
                {
                    varglobal.IsExchange2010 = true;
                    varglobal.ini.IniWriteValue("STATUS", "IsExchange2010", "Yes");
                }
                else
                {
                    varglobal.IsExchange2010 = false;
                    varglobal.ini.IniWriteValue("STATUS", "IsExchange2010", "No");
                }
                // Processes the files in the order Directory.GetFiles returned them, and progress
                // is computed from that index.
                for (int i = 0; i < n; i++)
                {
                    Utility.log("Importing Mailbox " + pstfiles[i]);
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    Command putmailbox = new Command("New-MailboxImportRequest");
                    // Unlike SingleRestore, no TargetRootFolder is passed, so the target folder in
                    // the mailbox is left to the cmdlet.
                    putmailbox.Parameters.Add("Mailbox", mailboxes[i]);
                    putmailbox.Parameters.Add("Name", mailboxes[i] + "_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
                    putmailbox.Parameters.Add("FilePath", pstfiles[i]);
                    putmailbox.Parameters.Add("BadItemLimit", 50);
                    pipeline = varglobal.remoteRunspace.CreatePipeline();

                    // Execution to indepth analisys loops
                    pipeline.Commands.Add(putmailbox);

                    Collection<PSObject> res = pipeline.Invoke();

                    // First controll: The POWERSHELL command "New-MailboxImportRequest" return object MailboxImportRequest, we use this to get the percentuale completed.
                    if (res != null && res.Count != 0)
                    {
                        MailboxImportRequest mbreq = (MailboxImportRequest)res.FirstOrDefault();
                        Command mailboxstats = new Command("Get-MailboxImportRequestStatistics");
                        mailboxstats.Parameters.Add("Identity", mbreq.identity);
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));

                        Pipeline stpipeline = varglobal.remoteRunspace.CreatePipeline();
                        stpipeline.Commands.Clear();
                        stpipeline.Commands.Add(mailboxstats);
                        MailboxImportRequestStatistics mbstats =
                            (MailboxImportRequestStatistics)stpipeline.Invoke().FirstOrDefault();
                        varglobal.currExport_status = mbstats.Status;
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                        varglobal.ini.IniWriteValue("MULTIRESTORE", "Status_" + mailboxes[i], mbstats.Status);
                        varglobal.ini.IniWriteValue("MAILBOXES_STATUS", "Restore_" + mailboxes[i], mbstats.Status + "|" + mbstats.PercentComplete + "|" + mbstats.Message);

                        // Same polling as SingleRestore, again with no delay between polls, and
                        // with the abort check before each poll.
                        while (mbstats.Status == "InProgress" || mbstats.Status == "Queued" || mbstats.Status == "CompletionInProgress")
                        {
                            if (varglobal.ini.IniReadValue("STATUS", "Action", "").ToUpper() == "AB")
                            {
                                Pipeline abpipeline = varglobal.remoteRunspace.CreatePipeline();
                                abpipeline.Commands.Clear();
                                var abortAction = new Command("Remove-MailboxImportRequest");
                                abortAction.Parameters.Add("Identity", mbreq.identity);
                                abortAction.Parameters.Add("Confirm", false);
                                abpipeline.Commands.Add(abortAction);
                                abpipeline.Invoke();
                                abpipeline.Dispose();

                                varglobal.abortcalled = true;
                                throw new Exception("Abort Called by user");

                            }

                            Pipeline stpipeline2 = varglobal.remoteRunspace.CreatePipeline();
                            stpipeline2.Commands.Clear();
                            stpipeline2.Commands.Add(mailboxstats);

                            mbstats = (MailboxImportRequestStatistics)stpipeline2.Invoke().FirstOrDefault();
                            stpipeline2.Dispose();
                            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                            //Second Controll: The POWERSHELL command "Get-MailboxImportRequestStatistics" return object MailboxImportRequestStatistics. 
                            // we use this to get the percentuale completed on the procedure.
                            varglobal.ini.IniWriteValue("MULTIRESTORE", "Status_" + mailboxes[i], mbstats.Status);
                            varglobal.ini.IniWriteValue("MAILBOXES_STATUS", "Restore_" + mailboxes[i], mbstats.Status + "|" + mbstats.PercentComplete + "|" + mbstats.Message);
                            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));

                            // Earlier files count as 100 each. For the third of five files (i = 2)
                            // at 40 percent this is (200 + 40) / 5 = 48.
                            varglobal.totalProgress = ((i * 100 + mbstats.PercentComplete) / n);
                            varglobal.ini.IniWriteValue("STATUS", "Progress", varglobal.totalProgress.ToString());

                        }

                        Utility.log("Import of Mailbox " + pstfiles[i] + " completed: " + mbstats.Status);
                    }
                    else
                    {
                        // A failure to create the request does not stop the run: it is recorded
                        // with flagfail set, and the loop continues with the next file.
                        var error_i = pipeline.Error.Count;

                        Collection<ErrorRecord> Errors = new Collection<ErrorRecord>();
                        if (error_i == 1)
                        {
                            Errors.Add(pipeline.Error.Read() as ErrorRecord);

                            varglobal.flagfail = true;
                            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                            varglobal.ini.IniWriteValue("MULTIRESTORE", "Status_" + pstfiles[i], "Failed");
                            varglobal.ini.IniWriteValue("MAILBOXES_STATUS", "Restore_" + mailboxes[i], "Failed" + "|100|" + Errors.FirstOrDefault().Exception.Message);
                        }
                        else
                        {
                            Errors.Add(pipeline.Error.Read() as ErrorRecord);

                            varglobal.flagfail = true;
                            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                            varglobal.ini.IniWriteValue("MULTIRESTORE", "Status_" + pstfiles[i], "Failed");
                            varglobal.ini.IniWriteValue("MAILBOXES_STATUS", "Restore_" + mailboxes[i], "Failed" + "|100|" + (error_i == 0 ? "" : Errors.FirstOrDefault().Exception.Message));
                        }
                    }

                }


                if (varglobal.remoteRunspace != null)
                {
                    varglobal.remoteRunspace.Dispose();
                }
                varglobal.status = "F";
                // Any failed file sets flagfail and makes the final result "E" while the other
                // imports still run; otherwise it is "O".
                varglobal.Risultato = varglobal.flagfail ? "E" : "O";
            }
            catch (Exception ex)
            {
                // Same cleanup as the other methods, with "A" when abortcalled was set and "E" for
                // any other exception.
                if (varglobal.remoteRunspace != null && (varglobal.remoteRunspace.RunspaceStateInfo.State == RunspaceState.Closed || varglobal.remoteRunspace.RunspaceStateInfo.State == RunspaceState.Broken))
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    Utility.log("Error due to ruspace error. Runspace status: " + varglobal.remoteRunspace.RunspaceStateInfo.State.ToString());
                }

                if (varglobal.remoteRunspace != null)
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    varglobal.remoteRunspace.Dispose();
                }

                if (varglobal.abortcalled)
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    Utility.log("Abort Called by user");
                    varglobal.status = "F";
                    varglobal.Risultato = "A";
                }
                else
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    varglobal.ErrorID = ex.StackTrace;
                    varglobal.Error = ex.Message;
                    Utility.log(varglobal.Error + ": " + Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                    varglobal.status = "F";
                    varglobal.Risultato = "E";
                }
            }
        }

        /// <summary>
        /// Maps pipeline states to one shared flag: IsPipelineRunning is true only while the state
        /// is Running, and any other state clears it.
        /// </summary>
        private static void Pipeline_StateChanged(object sender, PipelineStateEventArgs e)
        {
            if (e.PipelineStateInfo.State == PipelineState.Running)
            {
                varglobal.IsPipelineRunning = true;
            }
            else
            {
                varglobal.IsPipelineRunning = false;
            }

        }

        /// <summary>
        /// Replaces the shared runspace once more than refreshInterval has passed since
        /// varglobal.last_refresh, and does nothing before that. Callers must create pipelines only
        /// after calling it, because the old runspace is disposed. It relies on
        /// varglobal.connectionInfo, which Backup sets before its first call.
        /// </summary>
        private static void RefreshSession(TimeSpan refreshInterval, string includechilddomains)
        {
            //Ok, everything worked but check interval updated
            if (DateTime.Now - varglobal.last_refresh > refreshInterval)
            {
                // Errors during the refresh are swallowed. last_refresh is only advanced after a
                // successful Open, so the next call tries again.
                try
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    Utility.log("Refresh interval has elapsed. Now will try to refresh session");

                    // The old runspace is disposed before the new one is created, so any pipeline
                    // still tied to it cannot be used afterwards.
                    if (varglobal.remoteRunspace != null)
                    {
                        varglobal.remoteRunspace.Dispose();
                    }

                    // Sets Kerberos on the shared connection info on every refresh, matching the
                    // first connection made in Backup.
                    varglobal.connectionInfo.AuthenticationMechanism = System.Management.Automation.Runspaces.AuthenticationMechanism.Kerberos;

                    varglobal.remoteRunspace =
                        RunspaceFactory.CreateRunspace(varglobal.connectionInfo);

                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    Utility.log("Re-Opening connection to runspace");
                    varglobal.remoteRunspace.Open();
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    Utility.log("Connection refreshed with success");

                    // Resetting the clock here starts the next interval from the moment the
                    // reconnect succeeded.
                    varglobal.last_refresh = DateTime.Now;

                    //child domain hack again
                    Utility.log("Refreshing Child domain view too if necessary");
                    // The forest-wide directory view is per session, so it is set again on the new
                    // runspace when includechilddomains is "YES".
                    if (includechilddomains.ToUpper() == "YES")
                    {
                        Command setadsettings = new Command("Set-AdServerSettings");
                        setadsettings.Parameters.Add("ViewEntireForest", true);
                        setadsettings.Parameters.Add("Confirm", false);
                        Pipeline pipeline = varglobal.remoteRunspace.CreatePipeline();
                        pipeline.Commands.Add(setadsettings);
                        pipeline.Invoke();
                        Utility.log("Child domain view refreshed");
                    }


                }
                catch (System.Exception)
                {

                }

            }
        }
    }
}
