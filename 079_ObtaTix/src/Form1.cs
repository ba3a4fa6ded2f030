/*
 * Runs as a command-line driven job behind a form. On load it reads the executable's file version,
 * parses the command line through CommandLine, and opens the status INI file in varglobal.ini. It
 * then dispatches the command (LIST, BACKUP, RESTORE or VSSDEL) to a static helper and closes the
 * form. Start, stop, result and error details are written to that INI through shared varglobal
 * fields, which the helpers fill in. varglobal.ini must exist before runProgramm runs, because
 * nearly every step writes to it. The two button handlers only validate the form fields in a fixed
 * order.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace ObtaTix
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes the start entries, runs the requested operation, then writes the stop entries,
        /// except for LIST. It ends by closing the form, so it runs once per process.
        /// </summary>
        private void runProgramm()
        {

            DateTime now = System.DateTime.Now;

            // write in Version
            varglobal.ini.IniWriteValue("PROGRAM", "Version", varglobal.program_version);
            varglobal.ini.IniWriteValue("STATUS", "Application Version", varglobal.program_version);
            varglobal.ini.IniWriteValue("STATUS", "Start application", now.ToString("dd-MM-yyyy HH:mm:sss.ffff"));
            varglobal.ini.IniWriteValue("STATUS", "Command", CommandLine.Parameters.Command);
            // LastWrite uses an unpadded hour, so 9:05:07 ends in "90507" while 14:05:07 ends in
            // "140507". It is rewritten after each later stage so the INI shows the latest
            // activity.
            varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHmmss"));

            // The command is upper-cased, so "backup" and "Backup" both match. A value that
            // matches no case runs nothing but still reaches the stop block below.
            switch (CommandLine.Parameters.Command.ToUpper())
            {
                case "LIST":
                    VMachineLIST.List();
                    break;
                case "BACKUP":
                {
                    // When IpSharedCopy is anything but "NO" in any letter case, the folder,
                    // domain, disk, snapshot, network-credential, temp-folder and list-path
                    // arguments are passed as empty strings. Only user, password, host, machines,
                    // IpSharedCopy and Volumes are forwarded.
                    if (CommandLine.Parameters.IpSharedCopy.ToUpper() != "NO") // from remote
                        MultipleBackup.BackupMulti(
                            "",
                            CommandLine.Parameters.User,
                            CommandLine.Parameters.Password,
                            CommandLine.Parameters.Host,
                            "", 
                            CommandLine.Parameters.VMachines,
                            "",
                            "",
                            "",
                            "",
                            "",
                            CommandLine.Parameters.IpSharedCopy,
                            "",CommandLine.Parameters.Volumes);

                        
                    else
                        MultipleBackup.BackupMulti(
                            CommandLine.Parameters.Folder,
                            CommandLine.Parameters.User,
                            CommandLine.Parameters.Password,
                            CommandLine.Parameters.Host,
                            CommandLine.Parameters.DomainName,
                            CommandLine.Parameters.VMachines,
                            CommandLine.Parameters.VMHDs,
                            CommandLine.Parameters.VMSnapshots,
                            CommandLine.Parameters.NETusername,
                            CommandLine.Parameters.NETpassword,
                            CommandLine.Parameters.TempFolder,
                            CommandLine.Parameters.IpSharedCopy,
                            CommandLine.Parameters.ListIniPath,CommandLine.Parameters.Volumes);
                    
                    // Writes one key per entry of VSSPathName, so two shadow copies become keys
                    // "0" and "1" with values "ID|path". VSSIDarray must hold at least as many
                    // entries as VSSPathName, since both are read at the same index.
                    for (int i = 0; i < varglobal.VSSPathName.Count(); i++)
                    {
                        varglobal.ini.IniWriteValue("SHADOW_COPIES", i.ToString(), varglobal.VSSIDarray[i] + "|" + varglobal.VSSPathName[i]);
                    }
                    varglobal.ini.IniWriteValue("BACKUP", "WrongSessParam", varglobal.WrongSessParam.ToString());   
                    break;
                }

                case "RESTORE":
                    // Import.ImportVM is expected to set varglobal.WrongSessParam, status and the
                    // result fields that are written afterwards.
                    Import.ImportVM(CommandLine.Parameters.Folder, CommandLine.Parameters.User, CommandLine.Parameters.Password, CommandLine.Parameters.Host, CommandLine.Parameters.DomainName, CommandLine.Parameters.NewIdFlag, CommandLine.Parameters.VHDdestination, CommandLine.Parameters.NETusername, CommandLine.Parameters.NETpassword, CommandLine.Parameters.TempFolder);
                    varglobal.ini.IniWriteValue("RESTORE", "WrongSessParam", varglobal.WrongSessParam.ToString());
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHmmss"));
                    break;
                case "VSSDEL":
                    // The shadow-copy GUIDs and paths come straight from the command line rather
                    // than from the SHADOW_COPIES section written by BACKUP.
                    VssDEL.ShadowCopyDel(CommandLine.Parameters.VSSguids, CommandLine.Parameters.VSSpaths, CommandLine.Parameters.User, CommandLine.Parameters.Password, CommandLine.Parameters.Host);
                    varglobal.ini.IniWriteValue("VSSDEL", "WrongSessParam", varglobal.WrongSessParam.ToString());
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHmmss"));
                    break;
            }

            // write in the log "stop"
            if (CommandLine.Parameters.Command.ToUpper() != "LIST")
            {
                // The timestamp is refreshed here so "Stop application" reflects the end of the
                // operation, not the start.
                now = System.DateTime.Now;
                varglobal.ini.IniWriteValue("STATUS", "Stop application", now.ToString("dd-MM-yyyy HH:mm:sss.ffff"));
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "Result", varglobal.Risultato);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHmmss"));
                varglobal.ini.IniWriteValue("STATUS", "Release", "SI");
                // Any Risultato value other than "O" also records ErrorID and Error and refreshes
                // LastWrite once more.
                if (varglobal.Risultato != "O")
                {
                    varglobal.ini.IniWriteValue("STATUS", "ErrorID", varglobal.ErrorID);
                    varglobal.ini.IniWriteValue("STATUS", "Error", varglobal.Error);
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHmmss"));
                }
            }
            this.Close();
        }

        /// <summary>
        /// The INI file is opened before the command is checked, so a failed check still leaves
        /// varglobal.ini set. If either check fails, the form closes without writing the status
        /// entries.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            bool res = false;
            varglobal.ini = null;

            // GetVersionInfo reads the version resource of the running assembly's file on disk.
            varglobal.program_version = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;

            res = CommandLine.CheckParameters();

            // An empty Statusfilename falls back to varglobal.default_status_filename.
            if (CommandLine.Parameters.Statusfilename != "")
            {
                varglobal.ini = new IniFile(CommandLine.Parameters.Statusfilename);
            }
            else
            {
                varglobal.ini = new IniFile(varglobal.default_status_filename);
            }

            // checkCMD runs only when CheckParameters succeeded, so res is true only if both pass.
            if (res == true)
                res = CommandLine.checkCMD(CommandLine.Parameters.Command);

            if (res == true)
            {
                // This comparison is case-sensitive, unlike the Command match: "YES" keeps the
                // window visible, while "yes" or an empty value hides it.
                if (CommandLine.Parameters.Show != "YES")
                    this.Hide();

                Utility.log("AVVIO");
                this.runProgramm();
            }
            else
                this.Close();
        }

        /// <summary>
        /// Each check shows its own message and returns at the first failure, so one click reports
        /// one problem. Both the log folder and the destination folder must already exist on disk.
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            if (ExportLogPathTextBox.Text == string.Empty)
            {
                MessageBox.Show("Non è stato inserito un percorso per il file di Log");
                return;
            }
            if (!Directory.Exists(ExportLogPathTextBox.Text))
            {
                MessageBox.Show("Percorso cartella file di log INESISTENTE");
                return;
            }
            if (txtNomeCasella.Text == string.Empty)
            {
                MessageBox.Show("Nome casella NON INSERITO");
                return;
            }
            if (txtPercorsoDest.Text == string.Empty)
            {
                MessageBox.Show("Percorso casella NON INSERITO");
                return;
            }
            if (!Directory.Exists(txtPercorsoDest.Text))
            {
                MessageBox.Show("Percorso casella INESISTENTE");
                return;
            }
            if (UsernameTextBox.Text == string.Empty)
            {
                MessageBox.Show("Username NON INSERITO");
                return;
            }
            if (PasswordTextBox.Text == string.Empty)
            {
                MessageBox.Show("Password NON INSERITA");
                return;
            }
        }

        /// <summary>
        /// Same pattern as btnBackup_Click, applied to the Restore tab fields and the shared
        /// credentials on the settings tab. When every check passes it shows "FINE".
        /// </summary>
        private void ImportButton_Click(object sender, EventArgs e)
        {
            if (ImportLogPathTextBox.Text == string.Empty)
            {
                MessageBox.Show("Non è stato inserito un percorso per il file di Log");
                return;
            }
            if (!Directory.Exists(ImportLogPathTextBox.Text))
            {
                MessageBox.Show("Percorso cartella file di log INESISTENTE");
                return;
            }
            if (nameImportTBox.Text == string.Empty)
            {
                MessageBox.Show("Nome casella NON INSERITO");
                return;
            }
            if (percorsoImportTBox.Text == string.Empty)
            {
                MessageBox.Show("Percorso file .pst NON INSERITO");
                return;
            }
            // Only the folder is checked for existence; the .pst file name in nomefileimportTbox
            // is checked only for being non-empty.
            if (!Directory.Exists(percorsoImportTBox.Text))
            {
                MessageBox.Show("Percorso file .pst INESISTENTE");
                return;
            }
            if (nomefileimportTbox.Text == string.Empty)
            {
                MessageBox.Show("Nome file .pst NON INSERITO");
                return;
            }
            if (UsernameTextBox.Text == string.Empty)
            {
                MessageBox.Show("Username NON INSERITO");
                return;
            }
            if (PasswordTextBox.Text == string.Empty)
            {
                MessageBox.Show("Password NON INSERITA");
                return;
            }
            MessageBox.Show("FINE");
        }
    }
}
