/*
 * Supplies the Linux steps of the SSH install flow; the constructor sets the log, installer type
 * and package name that the base flow reads. After extraction the package name becomes the
 * expected folder name, which is checked against tar's listing and adjusted for RHEL builds. Then
 * install.sh runs through sudo in an interactive shell while output is scanned for a completion
 * marker. Uninstall looks for a fixed uninstall.sh and runs it the same way, succeeding only when
 * its finish marker appears.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using Renci.SshNet;
using dradaria.agent.framework;
using dradaria.agent.framework.util;
using System.Text.RegularExpressions;

namespace dradaria.agent.module.RemediationModule
{
    class InstallLinuxAgent : InstallAgentUsingSSH
    {
        /// <summary>
        /// Chooses which completion marker the install waits for.
        /// </summary>
        private Remediation.InstallerType installerType;

        public InstallLinuxAgent(AgentLog log, Remediation.InstallerType linuxAgentType, string productFileName)
        {
            this.log = log;
            this.installerType = linuxAgentType;
            this.installationTarGZ = productFileName;
        }

        protected override bool Installation(SshClient sshExec, SshCommand tarResult, string activationKey, string password, List<string> installStatus)
        {
            bool installed = false;

            bool connected;
            // Cuts at ".tar.gz", so nagent-rhel8_1_64.tar.gz gives nagent-rhel8_1_64. A name
            // without ".tar.gz" makes IndexOf return -1 and Substring throw, which the base
            // Installation turns into a 210 status.
            string shellExecFolderName = installationTarGZ.Substring(0, installationTarGZ.IndexOf(".tar.gz"));
            // This package extracts to a differently named folder, so the name is mapped before
            // the tar listing is searched.
            if (string.Compare(shellExecFolderName, "nagent-ubuntu16_18_64")==0)
            {
                log.DebugFormat("InstallLinuxAgent.Installation: current untar folder [{0}] changing for legacy upgrade compatibility", shellExecFolderName);
                shellExecFolderName = "nagent-ubuntu16_64";
                log.DebugFormat("InstallLinuxAgent.Installation: changed untar folder [{0}]", shellExecFolderName);
            }
            // Case-insensitive search of tar's verbose listing; without a hit the package is
            // reported bad and nothing runs.
            if (tarResult.Result.IndexOf(shellExecFolderName, StringComparison.OrdinalIgnoreCase) != -1) // to test all linux versions
            {
                connected = sshExec.IsConnected;
                if (connected)
                {
                    log.Info("InstallLinuxAgent.Installation: Install agent");

                    //RE to find rhel version in installationTarGZ
                    string match_pattern = "rhel";
                    //match_pattern of RHEL
                    string rhelPattern = match_pattern + "\\d+";
                    // Matched against the package name but applied to the folder name after the
                    // listing check. "rhel\d+" covers only the digits right after rhel, so
                    // nagent-rhel8_1_64 becomes nagent-rhel_1_64.
                    Match rhelMatchResult =Regex.Match(installationTarGZ, rhelPattern);
                    if (rhelMatchResult.Success) {
                        log.DebugFormat("InstallLinuxAgent.Installation: current untar folder [{0}] changing for legacy upgrade compatibility", shellExecFolderName);
                        //remove rhel version (for linux .tar.gz with rhel version, such as rhel7_7 and rhel8_1), say nagent-rhel8_1_64 and nagent-rhel7_7_64 will be changed into nagent-rhel_64
                        shellExecFolderName= Regex.Replace(shellExecFolderName, rhelPattern, match_pattern);
                        log.DebugFormat("InstallLinuxAgent.Installation: changed untar folder [{0}]", shellExecFolderName);
                    }else {
                        log.DebugFormat("InstallLinuxAgent.Installation: current untar Ubuntu folder [{0}]", shellExecFolderName);
                    }


                    // A shell stream keeps state between lines, so the cd carries over to the
                    // install command written after it.
                    ShellStream shellExec = sshExec.CreateShellStream("putty", 80, 24, 800, 600, 1024);

                    string changeDirCommand = string.Format("cd /tmp/tmp-nagent/{0}", shellExecFolderName);
                    shellExec.WriteLine(changeDirCommand);
                    // Waits up to one minute for the echoed cd line; this text is overwritten
                    // later.
                    string read = shellExec.Expect(changeDirCommand, new TimeSpan(0, 1, 0));

                    shellExec.WriteLine(string.Format("echo 'Start agent installation script with activation key {0}'", SECRET_VALUE));

                    // sudo -S reads the password from the pipe, both values are escaped for single
                    // quotes, and history -d $((HISTCMD-1)) deletes the history entry holding this
                    // line.
                    changeDirCommand = string.Format("echo '{0}' | sudo -S ./install.sh -k '{1}'; history -d $((HISTCMD-1))", EscapeSingleQuoted(password), EscapeSingleQuoted(activationKey));
                    shellExec.WriteLine(changeDirCommand);

                    string waitCommandResult = "setup script ended";
                    // Ubuntu installers end with a different line from the other Linux installers.
                    if (installerType == Remediation.InstallerType.UbuntuAgent)
                        waitCommandResult = "nagent started.";

                    // script seems to be running in a screen mode, even though the screen is closed in its last step. this was seen to go past 5 minutes, waiting for first two messages
                    // to be displayed, but if kept running, it rechecks the same log file for its end..

                    read = shellExec.Expect(waitCommandResult, new TimeSpan(0, 7, 0));

                    // small sleep time to let ubunut machines finish the intall procedure
                    Thread.Sleep(6000);
                    // Expect returns output up to and including the marker, or null after seven
                    // minutes, and the six-second pause runs either way. Empty means timeout, text
                    // with the marker means success, and anything else is an unknown outcome.
                    if (!string.IsNullOrEmpty(read))
                    {
                        // Only text from the last '|' on is logged, which keeps the piped command
                        // line out of the log.
                        log.DebugFormat("InstallLinuxAgent.Installation: {0}", RemovePassword(log, read, '|'));
                        if(read.Contains(waitCommandResult))
                        {
                            installed = true;
                            installStatus.Add("Linux agent. " + NLocalMsg.Get_Exception_String("AG_ERR_REMI_024"));
                            log.Info("InstallMacAgent.Installation: Linux agent installed");
                        }
                        else
                        {
                            installStatus.Add("Linux agent. " + NLocalMsg.Get_Exception_String("AG_ERR_REME_021"));
                            log.Error("InstallMacAgent.Installation: Linux agent installation failed. Status unknown");
                        }
                    }
                    else
                    {
                        installStatus.Add("Linux agent. " + NLocalMsg.Get_Exception_String("AG_ERR_REME_021"));
                        log.DebugFormat("InstallLinuxAgent.Installation: timeout");
                    }

                    shellExec.Close();
                }

            }
            else
            {
                // Reached when the listing lacks the folder, which includes an empty or failed
                // extraction.
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Bad or missing Install Package. {0}", installerType.ToString());

                // error code is 301, for Ubunut, this code is NOT allowed to be used for error, change to use AG_ERR_REME_023 for all linux category
                installStatus.Add("Linux agent. " + NLocalMsg.Get_Exception_String("AG_ERR_REME_023"));
            }
            return installed;
        }



        /// <summary>
        /// Only /home/nagent/uninstall.sh is tried.
        /// </summary>
        protected override bool UninstallAgent(SshClient sshExec, string password)
        {
            bool uninstalled = false;
            // if Linux is top new location, we can unintall using the generic uninstaller
            uninstalled = UninstallAgent(sshExec, password, "/home/nagent/uninstall.sh");

            return uninstalled;
        }

        /// <summary>
        /// ls decides whether anything runs: without "uninstall.sh" in its output the method
        /// returns false. Otherwise the script runs through sudo with argument y, and true requires
        /// "Finished agent uninstall" within five minutes.
        /// </summary>
        protected bool UninstallAgent(SshClient sshExec, string password, string unstallerScript)
        {
            bool uninstalled = false;

           // Check if agent directory is present
            string cmd = string.Format(" ls {0}", unstallerScript);
            SshCommand lsResult = sshExec.RunCommand(cmd);
            log.DebugFormat("InstallLinuxAgent.UninstallAgent: ls {0}", unstallerScript);
            log.DebugFormat("InstallLinuxAgent.UninstallAgent Out: {0}", lsResult.Result);
            log.DebugFormat("InstallLinuxAgent.UninstallAgent Error: {0}", lsResult.Error);

            bool connected = sshExec.IsConnected;
            if (connected && lsResult.Result.IndexOf("uninstall.sh", StringComparison.OrdinalIgnoreCase) != -1)
            {
                log.Info("InstallLinuxAgent.UninstallAgent: Previous version of agent found, try to uninstall");
                // The password is escaped for single quotes, and history -d removes the entry
                // holding it.
                string uninstallCmd = string.Format("echo '{0}' | sudo -S {1} y; history -d $((HISTCMD-1))", EscapeSingleQuoted(password), unstallerScript);

                ShellStream shellExec = sshExec.CreateShellStream("putty", 80, 24, 800, 600, 1024);
                shellExec.WriteLine("echo 'Start uninstall nagent'");
                shellExec.WriteLine(uninstallCmd);
                string waitCommandResult = "Finished agent uninstall";

                string read = shellExec.Expect(waitCommandResult, new TimeSpan(0, 5, 0));
                if (!string.IsNullOrEmpty(read))
                {
                    log.DebugFormat("InstallLinuxAgent.UninstallAgent: {0}", RemovePassword(log, read, '|'));
                    if(read.Contains(waitCommandResult))
                    {
                        uninstalled = true;
                    }
                }
                else
                {
                 log.DebugFormat("InstallLinuxAgent.UninstallAgent: timeout");
                }
                shellExec.Close();
            }

            return uninstalled;
        }
    }
}
