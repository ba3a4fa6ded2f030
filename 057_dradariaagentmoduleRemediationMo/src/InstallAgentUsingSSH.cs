/*
 * Installs an agent on a remote host over SSH and SCP with a password login. It first runs an
 * uninstall pass on its own connection. It then uploads the package to /tmp, creates
 * /tmp/tmp-nagent, extracts the package there with tar, runs a platform step and deletes the
 * temporary files. The platform steps are virtual hooks that return false here, so a derived class
 * supplies them and must also set log and installationTarGZ, which this class never assigns.
 * Outcomes reach the caller as a bool and as lines appended to installStatus, with failures
 * starting with 210.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Renci.SshNet;
using dradaria.agent.framework;
using dradaria.agent.framework.util;

namespace dradaria.agent.module.RemediationModule
{
    public class InstallAgentUsingSSH
    {
        /// <summary>
        /// Placeholder echoed into the remote shell in place of the activation key.
        /// </summary>
        protected const string SECRET_VALUE = "*****";

        protected AgentLog log = null;
        /// <summary>
        /// Package file name on the target: it is uploaded as /tmp/&lt;name&gt;, extracted and
        /// removed from there, and derived classes parse it to find the extracted folder.
        /// </summary>
        protected string installationTarGZ = null;

        /// <summary>
        /// Each remote step runs only if the session still reports connected. The return value is
        /// the hook's result. If anything throws, '210 ' plus the message is appended and whatever
        /// had been set is returned.
        /// </summary>
        public bool Installation(string agentInstallerFilePath, string targetHost, string activationKey, string username, string password, List<string> installStatus)
        {
            bool installed = false;
            try
            {
                {
                    // try to uninstall previous installations first
                    UnInstallation(targetHost, username, password, installStatus);

                    var keyAuthMethod = new KeyboardInteractiveAuthenticationMethod(username);
                    var passAAuthMethod = new PasswordAuthenticationMethod(username, Encoding.ASCII.GetBytes(password));
                    ConnectionInfo connectionInfo = new ConnectionInfo(targetHost, username, passAAuthMethod);
                    using (var sshExec = new SshClient(connectionInfo))
                    {
                        sshExec.Connect();

                        bool connected = sshExec.IsConnected;

                        // copy file to Linux host
                        if (connected)
                        {
                            using (var scpClient = new ScpClient(connectionInfo))
                            {
                                scpClient.Connect();
                                // The remote name comes from installationTarGZ, not the local file
                                // name, so the later tar and rm commands find it.
                                scpClient.Upload(new FileInfo(agentInstallerFilePath), "/tmp/" + installationTarGZ);
                                log.InfoFormat("InstallAgentUsingSSH.Installation: put {0} to device as /tmp/{1}", agentInstallerFilePath, installationTarGZ);
                                scpClient.Disconnect();
                            }
                        }

                        // mkdir /tmp/tmp-nagent
                        connected = sshExec.IsConnected;
                        if (connected)
                        {
                            log.Info("InstallAgentUsingSSH.Installation: Create installation directory");
                            SshCommand mkdirResult = sshExec.RunCommand("mkdir /tmp/tmp-nagent");
                            log.Debug("InstallAgentUsingSSH.Installation: mkdir /tmp/tmp-nagent");
                            log.DebugFormat("InstallAgentUsingSSH.Installation Out: {0}", mkdirResult.Result);
                            log.DebugFormat("InstallAgentUsingSSH.Installation Error: {0}", mkdirResult.Error);
                        }

                        // try to unzip
                        connected = sshExec.IsConnected;
                        if (connected)
                        {
                            log.Info("InstallAgentUsingSSH.Installation: Unpack installation file");
                            // The -v flag makes tar list every extracted path, and the hook
                            // searches that listing for the expected folder.
                            string untarCommand = string.Format("tar -zxvf /tmp/{0} -C /tmp/tmp-nagent", installationTarGZ);
                            SshCommand tarResult = sshExec.RunCommand(untarCommand);
                            log.DebugFormat("InstallAgentUsingSSH.Installation: tar -zxvf /tmp/{0} -C /tmp/tmp-nagent", installationTarGZ);
                            log.DebugFormat("InstallAgentUsingSSH.Installation Out: {0}", tarResult.Result);
                            log.DebugFormat("InstallAgentUsingSSH.Installation Error: {0}", tarResult.Error);

                            installed = Installation(sshExec, tarResult, activationKey, password, installStatus);
                        }

                        // delete files
                        connected = sshExec.IsConnected;
                        if (connected)
                        {
                            log.Info("InstallAgentUsingSSH.Installation: Delete temporary files");
                            string deleteFiles = string.Format("rm -f /tmp/{0}", installationTarGZ);
                            SshCommand rm = sshExec.RunCommand(deleteFiles);
                            log.DebugFormat("InstallAgentUsingSSH.Installation: {0}", deleteFiles);
                            log.DebugFormat("InstallAgentUsingSSH.Installation Out: {0}", rm.Result);
                            log.DebugFormat("InstallAgentUsingSSH.Installation Error: {0}", rm.Error);

                            SshCommand rmDirExists = sshExec.RunCommand("rm -fR /tmp/tmp-nagent");
                            log.DebugFormat("InstallMacAgent.Installation: {0}", deleteFiles);
                            log.DebugFormat("InstallAgentUsingSSH.Installation Out: {0}", rmDirExists.Result);
                            log.DebugFormat("InstallAgentUsingSSH.Installation Error: {0}", rmDirExists.Error);
                        }

                        // connected holds the check taken just before cleanup, so this reports a
                        // session lost at any point up to then.
                        if (!connected)
                        {
                            installStatus.Add("210 " + NLocalMsg.Get_Exception_String("AG_ERR_SOLE_003"));
                            if (log.IsErrorEnabled)
                                log.Error("210 SSH disconnected");
                        }

                        // close connection
                        sshExec.Disconnect();
                    }
                }
            }
            catch (Exception ex)
            {
                installStatus.Add("210 " + ex.Message);
                log.Error("InstallAgentUsingSSH.Installation: 210 " + ex);
            }
            return installed;
        }

        /// <summary>
        /// Hook called with the open session and the tar result after extraction. It returns true
        /// only when the agent installed and adds its own status text.
        /// </summary>
        protected virtual bool Installation(SshClient sshExec, SshCommand tarResult, string activationKey, string password, List<string> installStatus)
        {
            return false;
        }

        /// <summary>
        /// Opens its own password session. The result becomes true once disconnect completes,
        /// whatever UninstallAgent returned, so false only means connecting or removal threw.
        /// </summary>
        public bool UnInstallation(string targetHost, string username, string password, List<string> installStatus)
        {
            bool installed = false;
            try
            {
                var keyAuthMethod = new KeyboardInteractiveAuthenticationMethod(username);
                var passAAuthMethod = new PasswordAuthenticationMethod(username, Encoding.ASCII.GetBytes(password));
                ConnectionInfo connectionInfo = new ConnectionInfo(targetHost, username,  passAAuthMethod);
                using (var sshExec = new SshClient(connectionInfo))
                {
                    sshExec.Connect();
                    installed = UninstallAgent(sshExec, password);
                    sshExec.Disconnect();
                    installed = true;   
                }
            }
            catch (Exception ex)
            {
                installStatus.Add("210 " + ex.Message);
                log.Error("InstallMacAgent.UnInstallation: 210 " + ex);
            }

            return installed;
        }

        /// <summary>
        /// Hook for removing an existing agent over an open session; the default returns false.
        /// </summary>
        protected virtual bool UninstallAgent(SshClient sshExec, string password)
        {
            return false;
        }

        /// <summary>
        /// Keeps only the text from the last separator on, separator included: for "abc|done" the
        /// '|' is at index 3 and "|done" is returned. Null, empty, no separator, a separator only
        /// at index 0, or an exception all return the input unchanged.
        /// </summary>
        protected string RemovePassword(IAgentLog logger, string sshResult, char separator)
        {
            try
            {
                if(!string.IsNullOrEmpty(sshResult))
                {
                    int indexResult = sshResult.LastIndexOf(separator);
                    if(indexResult > 0)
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
            catch(Exception ex)
            {
                if(logger != null)
                    logger.ErrorFormat("RemovePassword {0}", ex);
            }
            return sshResult;
        }

        /// <summary>
        /// Prepares a value for single quotes in a shell command by closing the quote, adding an
        /// escaped quote and reopening it, so it's becomes it'\''s; null is returned as null.
        /// </summary>
        internal static string EscapeSingleQuoted(string value)
        {
            if (value == null)
                return value;
            return value.Replace("'", "'\\''");
        }
    }
}
