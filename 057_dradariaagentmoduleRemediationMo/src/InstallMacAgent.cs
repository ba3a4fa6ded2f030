using System;
using System.IO;
using System.Collections.Generic;
using dradaria.agent.framework;
using dradaria.agent.framework.util;
using Renci.SshNet;
using Renci.SshNet.Common;
using System.Diagnostics;

namespace dradaria.agent.module.RemediationModule
{
    /// <summary>
    /// Drives a macOS agent install over SSH: removes any earlier agent, uploads the script and DMG
    /// to /tmp, stages them in /tmp/tmp-nagent, runs the script under sudo, then removes the
    /// staging folder.
    /// </summary>
    class InstallMacAgent
    {
        private const string SECRET_VALUE = "*****";

        /// <summary>
        /// Set once by the constructor; every log call assumes it is not null.
        /// </summary>
        private AgentLog _log = null;
        /// <summary>
        /// Starts as the uploaded file name and is replaced by the unpacked script name when the
        /// upload is the tar.gz package, so later calls on the same instance see the changed value.
        /// </summary>
        private string _installationScript = null;
        private string _installerDMG = null;
        /// <summary>
        /// Held in a field because the keyboard-interactive prompt handler has no other way to
        /// reach it; it must be assigned before Connect is called.
        /// </summary>
        private string _password;
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="logger">agent logger</param>
        /// <param name="installationScript">script for installation</param>
        /// <param name="installerDMG">name of the DMG installer file</param>
        public InstallMacAgent(AgentLog logger, string installationScript, string installerDMG)
        {
            this._log = logger;
            this._installationScript = installationScript;
            this._installerDMG = installerDMG;
        }

        /// <summary>
        /// Install agent, by copying the files and okick off the installation script
        /// </summary>
        /// <param name="probeCacheDMGFile">full path to the probe cache folder, DMG file</param>
        /// <param name="installScriptPathInProbeCache">Installation script full path in the probe cache folder</param>
        /// <param name="targetHost">Linux host name of IP address</param>
        /// <param name="activationKey">Activation key</param>
        /// <param name="username">User to perform the installation, sudo without askpass is required</param>
        /// <param name="password">User password to login Linux</param>
        /// <param name="installStatus">list of strings of installation status</param>
        /// <returns>true if the installation has done, mkdir, upload, unzip, install. false if any port of installation can't be done</returns>
        public bool RunInstallaton(string probeCacheDMGFile, string installScriptPathInProbeCache, string targetHost,
            string activationKey, string username, string password, List<string> installStatus)
        {
            // Stays false on any exception, so the caller gets false together with a "210" status
            // line.
            bool installed = false;
            // Keyboard-interactive is the only method offered, so login works only when the server
            // sends a prompt containing "Password:".
            var keybIntAuthMethod = new KeyboardInteractiveAuthenticationMethod(username);
            keybIntAuthMethod.AuthenticationPrompt += HandleKeyEvent;

            try
            {
                ConnectionInfo connectionInfo = new ConnectionInfo(targetHost, username, keybIntAuthMethod);
                // Assigned before the SshClient connects, because HandleKeyEvent answers the login
                // prompt from this field.
                _password = password;
                using (var sshExec = new SshClient(connectionInfo))
                {
                    sshExec.Connect();
                    // The uninstall result is overwritten by the install result further on; it
                    // only lets the old agent be removed before the new files arrive.
                    installed = UninstallAgent(sshExec, password);

                    // The SCP client shares the connection info, so it logs in again through the
                    // same prompt handler.
                    using (var scpClient = new ScpClient(connectionInfo))
                    {
                        scpClient.Connect();

                        //copy installation script and zip file 
                        _log.DebugFormat("InstallMacAgent.RunInstallaton: put {0} to device as /tmp/{1}", installScriptPathInProbeCache, _installationScript);
                        FileInfo ubuntuAI = new FileInfo(installScriptPathInProbeCache);
                        // The remote name comes from the local file name, not from
                        // _installationScript; the later mv and tar commands expect the two to
                        // match.
                        scpClient.Upload(ubuntuAI, "/tmp/" + ubuntuAI.Name);

                        _log.DebugFormat("InstallMacAgent.RunInstallaton: put {0} to device as /tmp/{1}", probeCacheDMGFile, _installerDMG);
                        FileInfo agenTAR = new FileInfo(probeCacheDMGFile);
                        // The DMG lands in /tmp under its local name, while
                        // RunMacAgentInstallScript moves /tmp/_installerDMG, so both names have to
                        // agree.
                        scpClient.Upload(agenTAR, "/tmp/" + agenTAR.Name);

                        scpClient.Disconnect();
                    }

                    // Errors are only logged; if the folder already exists, mkdir fails and the
                    // install carries on.
                    string mkdirCommand = "mkdir /tmp/tmp-nagent";
                    _log.DebugFormat("InstallMacAgent.RunInstallaton: {0}", mkdirCommand);
                    SshCommand mkdirResult = sshExec.RunCommand(mkdirCommand);
                    _log.DebugFormat("InstallMacAgent.RunInstallaton Out: {0}", mkdirResult.Result);
                    _log.DebugFormat("InstallMacAgent.RunInstallaton Error: {0}", mkdirResult.Error);

                    // list of scripts that needs to be extracted.
                    if (_installationScript == "dmg-install.sh.tar.gz")
                    {
                        // unzip if required ( if this is the .tar.gz package)
                        _log.Info("InstallAgentUsingSSH.Installation: Unpack installation file");
                        // Unpacks into /tmp/tmp-nagent, so this step has to run after the mkdir.
                        string untarCommand = string.Format("tar -zxvf /tmp/{0} -C /tmp/tmp-nagent", _installationScript);
                        SshCommand tarResult = sshExec.RunCommand(untarCommand);
                        _log.DebugFormat("InstallAgentUsingSSH.Installation: tar -zxvf /tmp/{0} -C /tmp/tmp-nagent", _installationScript);
                        _log.DebugFormat("InstallAgentUsingSSH.Installation Out: {0}", tarResult.Result);
                        _log.DebugFormat("InstallAgentUsingSSH.Installation Error: {0}", tarResult.Error);
                        // From this point on, the unpacked script name replaces the archive name
                        // for the mv, chmod and install steps.
                        _installationScript = "dmg-install.sh";
                    }

                    // This is the general package suffix for script to be extracted.
                    string moveCommand = string.Format("mv /tmp/{0} /tmp/tmp-nagent/", _installationScript);
                    _log.DebugFormat("InstallMacAgent.RunInstallaton: {0}", moveCommand);
                    SshCommand moveResult = sshExec.RunCommand(moveCommand);
                    _log.DebugFormat("Move  file to /tmp/tmp-nagent: {0}", moveResult.Result);
                    _log.DebugFormat("InstallMacAgent.RunMacAgentInstallScript Error: " + moveResult.Error);


                    string cmdChmd = string.Format("chmod +x /tmp/tmp-nagent/{0}", _installationScript);
                    _log.DebugFormat("InstallMacAgent.RunInstallaton: execute {0}", cmdChmd);

                    // The chmod result is not checked; a failure only shows up later as a nonzero
                    // exit from the install command.
                    SshCommand cmdResult = sshExec.RunCommand(cmdChmd);
                    _log.DebugFormat("InstallMacAgent.RunInstallaton Out: {0}", cmdResult);
                    _log.DebugFormat("InstallMacAgent.RunInstallaton Error: {0}", cmdResult);


                    // start installation using the inatallation script
                    installed = RunMacAgentInstallScript(sshExec, activationKey, password, _installationScript, installStatus);


                    // Cleanup runs whatever the install outcome, but an exception thrown earlier
                    // skips it.
                    string deleteFolder = "rm -fR /tmp/tmp-nagent";
                    SshCommand rm = sshExec.RunCommand(deleteFolder);
                    _log.DebugFormat("InstallMacAgent.RunMacAgentInstallScript: {0}", deleteFolder);
                    _log.DebugFormat("InstallMacAgent.RunInstallaton Out: {0}", rm.Result);
                    _log.DebugFormat("InstallMacAgent.RunInstallaton Error: {0}", rm.Error);

                    sshExec.Disconnect();
                    // Unhooked only on the success path; after an exception the handler stays
                    // attached to an object that is about to be dropped.
                    keybIntAuthMethod.AuthenticationPrompt -= HandleKeyEvent;
                }
            }
            catch (Exception ex)
            {
                // "210" prefixes every exception-based status entry in these installers.
                installStatus.Add("210 " + ex.Message);
                _log.Error("InstallMacAgent.RunInstallaton: 210 " + ex);
            }

            return installed;
        }

        /// <summary>
        /// Execution of MAC agent installation 
        /// </summary>
        /// <param name="sshExec">ssh connection client</param>
        /// <param name="activationKey">activation key</param>
        /// <param name="installationScript"> script to install MAC Agent</param>
        /// <param name="installStatus">installation status</param>
        /// <returns></returns>
        private bool RunMacAgentInstallScript(SshClient sshExec, string activationKey, string password, string installationScript, List<string> installStatus)
        {
            // Moves the DMG next to the script, because the install command reads it from
            // /tmp/tmp-nagent.
            bool installed = false;
            string moveCommand = string.Format("mv /tmp/{0} /tmp/tmp-nagent/", _installerDMG);
            SshCommand moveResult = sshExec.RunCommand(moveCommand);

            _log.DebugFormat("InstallMacAgent.RunMacAgentInstallScript Error: {0}", moveResult.Error);

            _log.Info("InstallMacAgent.RunMacAgentInstallScript: Install agent");
            // "-T" is passed only when the script came from the tar.gz package; any other script
            // gets "-I".
            string downtimeMode = installationScript == "dmg-install.sh"? "-T" : "-I";
            // The password goes to sudo -S on stdin. Both values are escaped for single quotes,
            // e.g. it's becomes it'\''s, so the quoting of the shell line stays intact.
            string installCmd = "echo '{0}' | sudo -S /tmp/tmp-nagent/{1} -k '{2}' {3} /tmp/tmp-nagent/{4}";
            string installCmdFormatted = string.Format(installCmd, InstallAgentUsingSSH.EscapeSingleQuoted(password), installationScript, InstallAgentUsingSSH.EscapeSingleQuoted(activationKey), downtimeMode, _installerDMG);
            SshCommand installResult = sshExec.RunCommand(installCmdFormatted);
            // Success is decided only by the exit status of the sudo pipeline; the output is
            // logged only on failure.
            if (installResult.ExitStatus == 0)
            {
                installed = true;
                installStatus.Add("Mac agent. " + NLocalMsg.Get_Exception_String("AG_ERR_REMI_024"));
                _log.Info("InstallMacAgent.RunMacAgentInstallScript: Mac agent installed");
            }
            else
            {
                _log.Error("InstallMacAgent.RunMacAgentInstallScript: Mac agent installation failed");

                // Output is trimmed to its last '|' part before logging, so the echoed password is
                // kept out of the log.
                _log.DebugFormat("InstallMacAgent.RunMacAgentInstallScript Out: {0}", RemovePassword(_log, installResult.Result, '|'));
                _log.DebugFormat("InstallMacAgent.RunMacAgentInstallScript Error: {0}", RemovePassword(_log, installResult.Error, '|'));
                installStatus.Add("Mac agent. " + NLocalMsg.Get_Exception_String("AG_ERR_REME_022"));
            }

            return installed;
        }

        /// <summary>
        /// Uninstall agent
        /// </summary>
        /// <param name="targetHost">Linux host name of IP address</param>
        /// <param name="username">User to perform the installation, sudo without askpass is required</param>
        /// <param name="password">User password to login Linux</param>
        /// <param name="installStatus">installation status</param>
        /// <returns></returns>
        public bool UnInstallation(string targetHost, string username, string password, List<string> installStatus)
        {
            // This is forced to true once the session closes, whatever the agent removal
            // returned.
            bool uninstalled = false;
            var keybIntAuthMethod = new KeyboardInteractiveAuthenticationMethod(username);
            // Created but never added to the connection info; only the keyboard-interactive method
            // is used.
            PasswordAuthenticationMethod PassAuthMethod = new PasswordAuthenticationMethod(username, System.Text.Encoding.ASCII.GetBytes(password));
            try
            {
                keybIntAuthMethod.AuthenticationPrompt += HandleKeyEvent;
                ConnectionInfo connectionInfo = new ConnectionInfo(targetHost, username, keybIntAuthMethod);
                _password = password;
                using (var sshExec = new SshClient(connectionInfo))
                {
                    sshExec.Connect();
                    uninstalled = UninstallAgent(sshExec, password);

                    sshExec.Disconnect();
                    // true means the SSH session worked, not that an agent was found and removed.
                    uninstalled = true;
                }
            }
            catch (Exception ex)
            {
                installStatus.Add("210 " + ex.Message);
                _log.Error("InstallMacAgent.RunInstallaton: 210 " + ex);
            }
            // Unhooked on both paths because it sits outside the try block.
            keybIntAuthMethod.AuthenticationPrompt -= HandleKeyEvent;
            return uninstalled;
        }
        /// <summary>
        /// Find existing agent installation, if any then try to uninstall it
        /// </summary>
        /// <param name="sshExec">ssh connection client</param>
        /// <param name="password">user password</param>
        /// <returns></returns>
        private bool UninstallAgent(SshClient sshExec, string password)
        {
            _password = password;
            bool uninstalled = false;

            // if new script was there, use this
            uninstalled = UninstallNewMacAgent(sshExec, password);

            //  uninstall / agent installation using new installation script
            if (uninstalled == false)
                uninstalled = UninstallAgent(sshExec, password, "/Applications/N-agent/usr/sbin/");

            if (uninstalled == false)
                uninstalled = UninstallAgent(sshExec, password, "/Applications/N-agent.app/Contents/Daemon/usr/sbin/");

            if (uninstalled == false)
                uninstalled = UninstallAgent(sshExec, password, "/Applications/Mac_Agent.app/Contents/Daemon/usr/sbin/");

            return uninstalled;
        }

        /// <summary>
        /// Uninstall agent
        /// </summary>
        /// <param name="sshExec">ssh connection client</param>
        /// <param name="password">user password</param>
        /// <returns></returns>
        private bool UninstallNewMacAgent(SshClient sshExec, string password)
        {
            _log.Debug("InstallMacAgent.UninstallNewMacAgent: Start");

            // uninstall MAC agent but doesn't remove cfgupdated jars
            string installCmd;
            // The trailing history -d drops the command, which contains the password, from the
            // shell history of the session.
            installCmd = "echo '{0}' | sudo -S '/Library/N-central Agent/uninstall.tool' y; history -d $((HISTCMD-1))";
            string installCmdFormatted = string.Format(installCmd, InstallAgentUsingSSH.EscapeSingleQuoted(password));
			SshCommand uninstalResult = sshExec.RunCommand(installCmdFormatted);
            // Logs the command with the password replaced by the mask instead of the real value.
            _log.DebugFormat("InstallMacAgent.UninstallAgent: echo '{0}' | sudo -S '/Library/N-central Agent/uninstall.tool' y; history -d $((HISTCMD-1))", SECRET_VALUE);

            _log.DebugFormat("InstallMacAgent.UninstallNewMacAgent ExitStatus: {0}", uninstalResult.ExitStatus);
            _log.DebugFormat("InstallMacAgent.UninstallNewMacAgent Error: {0}", RemovePassword(_log, uninstalResult.Error, '|'));
            _log.DebugFormat("InstallMacAgent.UninstallNewMacAgent: End. uninstalResult.ExitStatus: {0}", uninstalResult.ExitStatus);

            // A nonzero exit, including the one when the tool is missing, makes the caller fall
            // back to the legacy folders.
            return uninstalResult.ExitStatus == 0;
        }

        /// <summary>
        /// Uninstall agent
        /// </summary>
        /// <param name="sshExec">ssh connection client</param>
        /// <param name="password">user password</param>
        /// <param name="agentDir">path to the agent /usr/sbin/</param>
        /// <returns></returns>
        private bool UninstallAgent(SshClient sshExec, string password, string agentDir)
        {
            bool uninstalled = false;
            bool connected;

            // Check if agent directory is present
            string cmd = string.Format(" ls {0}", agentDir);
            SshCommand lsResult = sshExec.RunCommand(cmd);
            _log.DebugFormat("InstallMacAgent.UninstallAgent: ls {0}", agentDir);
            _log.DebugFormat("InstallMacAgent.UninstallAgent Out: {0}", lsResult.Result);
            _log.DebugFormat("InstallMacAgent.UninstallAgent Error: {0}", lsResult.Error);

            connected = sshExec.IsConnected;
            // A missing folder leaves Result empty, so the IndexOf check fails and nothing is run.
            if (connected && lsResult.Result.IndexOf("uninstall-nagent", StringComparison.OrdinalIgnoreCase) != -1)
            {
                _log.Info("InstallMacAgent.UninstallAgent: Previous version of agent found, try to uninstall");
                sshExec.RunCommand("echo 'Start uninstall-nagent y'");

                string uninstallNagentCmd = string.Format("echo '{0}' | sudo -S {1}uninstall-nagent y; history -d $((HISTCMD-1))", InstallAgentUsingSSH.EscapeSingleQuoted(password), agentDir);
                SshCommand uninstallNagentResult = sshExec.RunCommand(uninstallNagentCmd);
                _log.DebugFormat("InstallMacAgent.UninstallAgent: sudo -S {0}uninstall-nagent y", agentDir);
                _log.DebugFormat("InstallMacAgent.UninstallAgent Out: {0}", RemovePassword(_log, uninstallNagentResult.Result, '|'));
                _log.DebugFormat("InstallMacAgent.UninstallAgent Error: {0}", RemovePassword(_log, uninstallNagentResult.Error, '|'));

                // Only the output text counts here; the exit status is ignored.
                if (uninstallNagentResult.Result.IndexOf("Uninstall complete.", StringComparison.OrdinalIgnoreCase) != -1)
                {
                    uninstalled = true;
                }
            }

            return uninstalled;
        }

        /// <summary>
        /// event handler catches the key request and replies it.
        /// </summary>
        /// <param name="sender">sender of the request</param>
        /// <param name="e">the Renci.SshNet.Common.AuthenticationPromptEventArgs</param>
        private void HandleKeyEvent(Object sender, AuthenticationPromptEventArgs e)
        {
            foreach (AuthenticationPrompt prompt in e.Prompts)
            {
                if (prompt.Request.IndexOf("Password:", StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    prompt.Response = _password;
                }
            }
        }

        /// <summary>
        /// Attempt to remove password from logs sshResult in the comma separated format
        /// pa0ss;installer arg1;arg2;result|Some result coming back|sshResult as a message back from the installer. Remove the password.
        /// </summary>
        /// <param name="log">logger. can be null</param>
        /// <param name="sshResult">ssh result</param>
        /// <returns>result without password or the same param if any exception happens</returns>
        private string RemovePassword(IAgentLog logger, string sshResult, char separator)
        {
            try
            {
                if (!string.IsNullOrEmpty(sshResult))
                {
                    int indexResult = sshResult.LastIndexOf(separator);
                    if (indexResult > 0)
                    {
                        if (logger != null)
                            logger.DebugFormat("removing information");
                        return sshResult.Substring(indexResult);
                    }
                    else
                    {
                        if (logger != null)
                            logger.DebugFormat("[{0}] not found", separator);
                    }
                }
            }
            catch (Exception ex)
            {
                if (logger != null)
                    logger.ErrorFormat("RemovePassword {0}", ex);
            }
            return sshResult;
        }
    }
}
