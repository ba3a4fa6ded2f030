/*
 * Entry point that runs one command per process and reports its progress and outcome through an
 * INI status file. It records the start time and version, checks the command line, opens the
 * status file named on the command line or the default one, and, if the parameters and command are
 * valid, writes start details and hands LIST, BACKUP, SINGLERESTORE or MULTIRESTORE to
 * MailboxFunctions. Those calls share state with Main through varglobal: flagfail, Risultato,
 * status, Error and the failure arrays are read afterwards to write the final STATUS entries. An
 * exception anywhere is logged and ends Main, and any status entries not yet written are skipped.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.Text.RegularExpressions;

namespace FenriRo
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                #region Log_Setup

                // Captured first, so the recorded start time comes before parsing and status file
                // setup.
                varglobal.start_app = DateTime.Now;
                varglobal.ini = null;
                #endregion

                // Read from the executable's file version resource; it is later written to both
                // the PROGRAM and the STATUS sections.
                varglobal.program_version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                // Parsed before the status file is chosen, because its name comes from the
                // parameters; the status file is opened even when this check fails.
                bool CheckParameter = CommandLine.CheckParameters();
                // CHECK STATUS FILE NAME
                if (CommandLine.Parameters.Statusfilename != "")
                {
                    Utility.log(CommandLine.Parameters.Statusfilename);
                    // A status file named on the command line takes the place of
                    // varglobal.default_status_filename.
                    varglobal.ini = new IniFile(CommandLine.Parameters.Statusfilename, true);
                    Thread.Sleep(500);
                }
                else
                {
                    varglobal.ini = new IniFile(varglobal.default_status_filename, true);
                }

                // The command name is checked only if the general parameter check passed; either
                // failure skips all work and produces only a log entry.
                if (CheckParameter)
                {
                    CheckParameter = CommandLine.checkCMD(CommandLine.Parameters.Command);
                }

                if (CheckParameter)
                {
                    // STARTING/CHECK is written first, so the file shows that the command was
                    // accepted before any other entries appear.
                    varglobal.ini.IniWriteValue("STARTING", "CHECK", "True");
                    Thread.Sleep(500);
                    Utility.log("AVVIO");
                    varglobal.ini.IniWriteValue("PROGRAM", "Version", varglobal.program_version);
                    varglobal.ini.IniWriteValue("STATUS", "Application Version", varglobal.program_version);
                    varglobal.ini.IniWriteValue("STATUS", "Start application", varglobal.start_app.ToString("dd-MM-yyyy HH:mm:sss.ffff"));
                    varglobal.ini.IniWriteValue("STATUS", "Command", CommandLine.Parameters.Command);
                    // LastWrite is refreshed with a compact yyyyMMddHHmmss stamp after each
                    // significant step and serves as a marker of last activity.
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    // Matching ignores case through ToUpper; a command that passes checkCMD but
                    // has no case here does no work and still gets the final status entries.
                    switch (CommandLine.Parameters.Command.ToUpper())
                    {
                        case "LIST":
                            #region LIST

                            MailboxFunctions.RefreshList(CommandLine.Parameters.User, CommandLine.Parameters.Password,
                                                         CommandLine.Parameters.ServerName, CommandLine.Parameters.DomainName,
                                                         CommandLine.Parameters.IncludeChildDomains);
                            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));

                            break;
                        #endregion

                        case "BACKUP":

                            #region BACKUP

                            // Both backup filter options are copied into STATUS before the backup
                            // starts.
                            varglobal.ini.IniWriteValue("STATUS", "ExcludeDeletedItems", CommandLine.Parameters.ExcludeDeletedItems);
                            varglobal.ini.IniWriteValue("STATUS", "OnlyInboxAndSent", CommandLine.Parameters.OnlyInboxAndSent);

                            MailboxFunctions.Backup(CommandLine.Parameters.Folder,
                                                    CommandLine.Parameters.User,
                                                    CommandLine.Parameters.Password,
                                                    CommandLine.Parameters.ServerName,
                                                    CommandLine.Parameters.DomainName,
                                                    CommandLine.Parameters.Accounts,
                                                    CommandLine.Parameters.MailboxNames,
                                                    CommandLine.Parameters.ExcludeDeletedItems,
                                                    CommandLine.Parameters.OnlyInboxAndSent,
                                                    CommandLine.Parameters.IncludeChildDomains,
                                                    CommandLine.Parameters.DtFilter,
                                                    CommandLine.Parameters.NETusername,
                                                    CommandLine.Parameters.NETpassword, 
                                                    CommandLine.Parameters.IMPusername,
                                                    CommandLine.Parameters.IMPpassword,
                                                    CommandLine.Parameters.BkpType,
                                                    CommandLine.Parameters.NofCopies,
                                                    CommandLine.Parameters.BadItemsLimit,
                                                    CommandLine.Parameters.DomainController);

                            // A failure flagged during the backup sets Risultato to E, which,
                            // unless an abort was called, also brings about the ErrorID and Error
                            // entries below.
                            if (varglobal.flagfail)
                            {
                                varglobal.Risultato = "E";
                            }

                            break;
                        #endregion

                        case "SINGLERESTORE":

                            #region SINGLERESTORE

                            Utility.log("SingleImportMailbox parameter is: \"" + CommandLine.Parameters.SingleImportMailbox + "\"");
                           
                            MailboxFunctions.SingleRestore(CommandLine.Parameters.SingleImportMailbox, 
                                                            CommandLine.Parameters.RestoreFolder,
                                                            CommandLine.Parameters.Folder,
                                                            CommandLine.Parameters.User, 
                                                            CommandLine.Parameters.Password,
                                                            CommandLine.Parameters.ServerName, 
                                                            CommandLine.Parameters.DomainName);
                            
                            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                            break;
                        #endregion

                        case "MULTIRESTORE":
                            
                            #region MULTIRESTORE

                            MailboxFunctions.MultipleRestore(CommandLine.Parameters.RestoreFolder,
                                                            CommandLine.Parameters.Folder, CommandLine.Parameters.User,
                                                            CommandLine.Parameters.Password, CommandLine.Parameters.ServerName,
                                                            CommandLine.Parameters.DomainName);

                            // Writes Status_<name> = Failed|<error> for each flagged entry;
                            // flagged and failerror are indexed together, so failerror needs at
                            // least as many items as flagged.
                            if (varglobal.flagfail)
                            {
                                for (int i = 0; i < varglobal.flagged.Length; i++)
                                {
                                    varglobal.ini.IniWriteValue("MULTIRESTORE", "Status_" + varglobal.flagged[i], "Failed|" + varglobal.failerror[i]);
                                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                                    Utility.log("Trovati Export Falliti, Sospesi o Autosospesi, Controllare INI");
                                }
                                // Writes the number of failerror entries under
                                // BACKUP/FailOpNumber.
                                varglobal.ini.IniWriteValue("BACKUP", "FailOpNumber", varglobal.failerror.Count().ToString());
                            }
                            // WrongSessParam is recorded whether or not any failures occurred.
                            varglobal.ini.IniWriteValue("MULTIRESTORE", "WrongSessParam", varglobal.WrongSessParam.ToString());
                            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                            break;
                        #endregion
                    }

                    // The stop time, status text, result code and Release=SI are written for every
                    // command that reaches this point.
                    varglobal.ini.IniWriteValue("STATUS", "Stop application", DateTime.Now.ToString("dd-MM-yyyy HH:mm:sss.ffff"));
                    varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                    varglobal.ini.IniWriteValue("STATUS", "Result", varglobal.Risultato);
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    varglobal.ini.IniWriteValue("STATUS", "Release", "SI");

                    // Error details are written only for a result other than O and only when no
                    // abort was called. Any \r\n, \r or \n in Error becomes a space so the value
                    // stays on one INI line, so a\r\nb becomes a b.
                    if (varglobal.Risultato != "O" && !varglobal.abortcalled)
                    {
                        varglobal.ini.IniWriteValue("STATUS", "ErrorID", varglobal.ErrorID);
                        varglobal.ini.IniWriteValue("STATUS", "Error", (varglobal.Error != null) ? Regex.Replace(varglobal.Error, @"\r\n?|\n", " ") : "");
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    }

                }
                else
                {
                        // An invalid command line produces only this log entry, and Main writes no
                        // STATUS values.
                        Utility.log("CommandLine not valid");
                }
            }
            catch (Exception ex)
            {
                Utility.log("Exception catched in the main program.");
                // The message and HResult are joined with a pipe, followed by the stack trace on
                // its own log line.
                Utility.log(ex.Message+"|"+ex.HResult);
                Utility.log(ex.StackTrace);
            }
        }
    }
}
