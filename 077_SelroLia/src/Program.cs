using System;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;

namespace SelroLia
{
    class Program
    {
        /// <summary>
        /// Reads parameters, opens the status file, runs one command, then writes the final status
        /// and result; any exception is only logged.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                varglobal.program_version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                bool CheckParameter = CommandLine.CheckParameters();
                varglobal.ini = new IniFile(CommandLine.Parameters.Statusfilename != "" ? CommandLine.Parameters.Statusfilename : varglobal.default_status_filename);

                if (CheckParameter && CommandLine.checkCMD(CommandLine.Parameters.Command))
                {
                    varglobal.ini.IniWriteValue("STARTING", "CHECK", "True");
                    varglobal.ini.IniWriteValue("STATUS", "Application Version", varglobal.program_version);
                    varglobal.ini.IniWriteValue("STATUS", "Command", CommandLine.Parameters.Command);
                    switch (CommandLine.Parameters.Command.ToUpper())
                    {
                        case "LIST":
                            RefreshMailList.RefreshList(CommandLine.Parameters.User, CommandLine.Parameters.Password,
                                                        CommandLine.Parameters.ServerName, CommandLine.Parameters.DomainName);
                            if (varglobal.Risultato == "O")
                            {
                                varglobal.ini.IniWriteValue("LIST", "Mailboxes", CommandLine.Parameters.Accounts);
                                varglobal.ini.IniWriteValue("LIST", "MailboxesDatabase", varglobal.maildatabase);
                                varglobal.ini.IniWriteValue("LIST", "TotalItemSize", varglobal.ItSize);
                                varglobal.ini.IniWriteValue("LIST", "DeletedItemSize", varglobal.DelItSize);
                                varglobal.ini.IniWriteValue("LIST", "ItemCount", varglobal.ItCount);
                                varglobal.ini.IniWriteValue("LIST", "DeletedItemCount", varglobal.DelItCount);
                                varglobal.ini.IniWriteValue("LIST", "DatabaseLogFolderPath", varglobal.DbLogfolderPath);
                                varglobal.ini.IniWriteValue("LIST", "EdbFilePath", varglobal.EdbFilePath);
                                varglobal.ini.IniWriteValue("LIST", "DatabaseNumber", varglobal.dbnum.ToString());
                            }
                            break;
                        case "BACKUP":
                            MultipleBackup.BackupMulti(CommandLine.Parameters.Folder, CommandLine.Parameters.User, CommandLine.Parameters.Password,
                                                       CommandLine.Parameters.ServerName, CommandLine.Parameters.DomainName,
                                                       CommandLine.Parameters.Accounts, CommandLine.Parameters.SingleThread);
                            for (int i = 0; varglobal.exportname != null && i < varglobal.exportname.Length; i++)
                            {
                                varglobal.ini.IniWriteValue("BACKUP", "Status_" + varglobal.exportname[i], varglobal.exportstatus[i] + "|" + varglobal.exportsize[i]);
                            }
                            break;
                        case "SINGLERESTORE":
                            import.ImportCasella(CommandLine.Parameters.SingleImportMailbox, CommandLine.Parameters.RestoreFolder,
                                                 CommandLine.Parameters.Folder, CommandLine.Parameters.User, CommandLine.Parameters.Password,
                                                 CommandLine.Parameters.ServerName, CommandLine.Parameters.DomainName);
                            break;
                        case "MULTIRESTORE":
                            MultipleImport.ImportMulti(CommandLine.Parameters.RestoreFolder, CommandLine.Parameters.Folder,
                                                       CommandLine.Parameters.User, CommandLine.Parameters.Password,
                                                       CommandLine.Parameters.ServerName, CommandLine.Parameters.DomainName);
                            break;
                    }

                    for (int i = 0; varglobal.flagfail && varglobal.flagged != null && i < varglobal.flagged.Length; i++)
                    {
                        varglobal.ini.IniWriteValue(CommandLine.Parameters.Command.ToUpper(), "Status_" + varglobal.flagged[i], "Failed|" + varglobal.failerror[i]);
                    }
                    varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                    varglobal.ini.IniWriteValue("STATUS", "Result", varglobal.Risultato);
                    if (varglobal.Risultato != "O" && !varglobal.abortcalled)
                    {
                        varglobal.ini.IniWriteValue("STATUS", "ErrorID", varglobal.ErrorID);
                        varglobal.ini.IniWriteValue("STATUS", "Error", (varglobal.Error != null) ? Regex.Replace(varglobal.Error, @"\r\n?|\n", " ") : "");
                    }
                    varglobal.ini.IniWriteValue("STATUS", "Release", "SI");
                }
                else
                {
                    Utility.log("CommandLine not valid");
                }
            }
            catch (Exception ex)
            {
                Utility.log("Exception catched in the main program.");
                Utility.log(ex.Message + "|" + ex.HResult);
            }
        }
    }
}
