/*
 * Wraps the DAgent key agent. StartAgent creates and starts it, then feeds it private keys from
 * credentials marked for automatic loading and from a list of key file paths saved in the option
 * extension. AddKeyFromFile and AddKeyFromText turn DAgent's completion codes into messages. The
 * remove methods drop keys from the agent and their paths from that saved list, saving options
 * each time. Most public methods return at once when the agent is not running, so StartAgent has
 * to succeed before keys can be added or removed; GetAllKeys and the option-only methods skip that
 * check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Daldevel.Protocols;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using RemoteDesktopManager.AddOn;


namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class KeyAgentManager
    {

        /// <summary>
        /// Read from DAgent on every access rather than cached here.
        /// </summary>
        public static bool IsRunning => DAgent.IsRunning;

        /// <summary>
        /// Loads a key file into the agent. isSilent hides the messages for the already-added,
        /// unsupported-format and default error cases, but the invalid-password message and any
        /// exception message are shown regardless. Only a successful add with saveToOptions records
        /// the path in the saved list.
        /// </summary>
        public static void AddKeyFromFile(string fileName, bool saveToOptions, string password, bool isSilent)
        {
            // Both early returns are quiet: no message and no log when the agent is down or the
            // file does not exist.
            if (!IsRunning)
                return;

            if (!File.Exists(fileName))
                return;

            try
            {
                // A null or empty password is passed to DAgent as a null SecretString rather than
                // an empty one.
                SecretString pwd = null;
                if (!String.IsNullOrEmpty(password))
                {
                    pwd = SecretStringUtils.FromString(password);
                }

                var code = DAgent.AddKeyFromFile(fileName, pwd);
                // The result is compared as an int so the raw negative codes below can be matched
                // alongside CompletionCode.Success.
                switch ((int)code)
                {
                    case (int)CompletionCode.Success:
                        {
                            if (saveToOptions)
                                SaveKeyFileToOptions(fileName);
                            break;
                        }

                    // The -3004, -30 and default cases are logged at debug level and show their
                    // message only when isSilent is false.
                    case -3004:
                        {
                            LogManager.LogDebug("DAgent.AddKeyFromFile Code: " + code);

                            if (!isSilent)
                            {
                                UIService.MessageBox(MsgResources.ThePrivateKeyIsAlreadyAddedToTheKeyAgent);
                            }

                            break;
                        }

                    case -30:
                        {
                            LogManager.LogDebug("DAgent.AddKeyFromFile Code: " + code);
                            if (!isSilent)
                            {
                                UIService.MessageBox(MsgResources.ThePrivateKeyFormatIsNotSupportedByTheKeyAgent);
                            }

                            break;
                        }
                    // Unlike the other cases, this one is neither logged nor silenced, so a wrong
                    // password is reported even during StartAgent's silent loading.
                    case -32:
                        {
                            UIService.MessageBox(MsgResources.TheEnteredPasswordIsInvalid);
                            break;
                        }
                    default:
                        {
                            LogManager.LogDebug("DAgent.AddKeyFromFile Code: " + code);

                            if (!isSilent)
                            {
                                UIService.MessageBox(MsgResources.UnableToAddThePrivateKeyPleaseCheckTheLogs);
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // A thrown failure, unlike a returned error code, also drops the path from the
                // saved key file list before the error is logged and shown.
                RemoveKeyFileFromOptions(fileName);
                LogManager.LogSilentError(ex);
                UIService.MessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Adds a key from its text under the given name. It returns quietly on empty data or a
        /// stopped agent, has no silent flag so every non-success code shows a message, and writes
        /// nothing to options.
        /// </summary>
        public static void AddKeyFromText(string data, string name, string password)
        {
            if (!IsRunning)
                return;

            if (string.IsNullOrEmpty(data))
                return;
            try
            {
                SecretString pwd = null;
                if (!String.IsNullOrEmpty(password))
                {
                    pwd = SecretStringUtils.FromString(password);
                }

                var code = DAgent.AddKeyFromText(data, name, pwd);
                switch ((int)code)
                {
                    case (int)CompletionCode.Success:
                        break;
                    case -3004:
                        {
                            UIService.MessageBox(MsgResources.ThePrivateKeyIsAlreadyAddedToTheKeyAgent);
                            break;
                        }
                    case -30:
                        {
                            UIService.MessageBox(MsgResources.ThePrivateKeyFormatIsNotSupportedByTheKeyAgent);
                            break;
                        }
                    case -32:
                        {
                            UIService.MessageBox(MsgResources.TheEnteredPasswordIsInvalid);
                            break;
                        }
                    default:
                        LogManager.LogSilentError("DAgent.AddKeyFromFile Code: " + code);
                        UIService.MessageBox(MsgResources.UnableToAddThePrivateKeyPleaseCheckTheLogs);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                UIService.MessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Returns DAgent's key list without checking IsRunning.
        /// </summary>
        public static DAgent.Key[] GetAllKeys()
        {
            return DAgent.GetKeyList();
        }

        /// <summary>
        /// Clears only the saved paths; keys already in the agent stay loaded.
        /// </summary>
        public static void RemoveAllKeyFilesFromOptions()
        {
            OptionManager.OptionExtension.KeyAgentLoadedPrivateKeyFiles.Clear();
            OptionManager.SaveOptionExtension();
        }

        /// <summary>
        /// Empties the agent first, then the saved list of key files.
        /// </summary>
        public static void RemoveAllKeys()
        {
            if (!IsRunning)
                return;
            DAgent.RemoveAllKeys();
            RemoveAllKeyFilesFromOptions();
        }

        /// <summary>
        /// The saved-list entry is matched by the key's Path string, so it is removed only if that
        /// exact path was saved.
        /// </summary>
        public static void RemoveKey(DAgent.Key sshKey)
        {
            if (!IsRunning)
                return;
            DAgent.RemoveKey(sshKey);
            RemoveKeyFileFromOptions(sshKey.Path);
        }

        public static void RemoveKeyFileFromOptions(string fileName)
        {
            // Removing a path that is not in the list is harmless: the result is ignored and
            // options are saved either way.
            var removed = OptionManager.OptionExtension.KeyAgentLoadedPrivateKeyFiles.Remove(fileName);
            OptionManager.SaveOptionExtension();
        }

        /// <summary>
        /// Each key goes through RemoveKey, so options are saved once per key rather than once for
        /// the batch.
        /// </summary>
        public static void RemoveKeys(DAgent.Key[] sshKeys)
        {
            if (!IsRunning)
                return;
            foreach (var sshKey in sshKeys)
            {
                RemoveKey(sshKey);
            }
        }

        public static void SaveKeyFileToOptions(string fileName)
        {
            // Removing before adding keeps a repeated save of the same path from leaving two
            // entries.
            var removed = OptionManager.OptionExtension.KeyAgentLoadedPrivateKeyFiles.Remove(fileName);
            OptionManager.OptionExtension.KeyAgentLoadedPrivateKeyFiles.Add(fileName);
            OptionManager.SaveOptionExtension();
        }

        /// <summary>
        /// Creates, wires and starts the agent, then loads keys in two passes: auto-load
        /// credentials first, then the saved key files. Any exception stops and releases the agent.
        /// </summary>
        public static void StartAgent()
        {
            try
            {
                DAgent.Create();
                // Unsubscribing before subscribing keeps a second StartAgent call from attaching
                // the same handler twice.
                DAgent.NeedKeyPassword -= KeyAgentNeedPassword;
                DAgent.NeedKeyPassword += KeyAgentNeedPassword;
                DAgent.Log -= KeyAgentLog;
                DAgent.Log += KeyAgentLog;
                // The handlers are attached before Start, so password requests and log lines
                // raised while starting already reach them.
                DAgent.Start();

                // Start can return without the agent running; it is then released and no keys are
                // loaded.
                if (!DAgent.IsRunning)
                {
                    UIService.MessageBox(MsgResources.UnableToStartTheKeyAgent);
                    DAgent.Release();
                    return;
                }

                // Candidates are the current UI engine's credentials, the private engine's
                // credential and data entries, and the personal private-key and personal
                // credential templates when their creators return non-null.
                List<Connection> credentials = new List<Connection>();

                var globalCredentials = EngineCurrencyManager.CurrentUIEngine.Credentials;
                credentials.AddRange(globalCredentials);

                var privateCredentials = PrivateConnectionManager.Engine.CredentialsAndCredentialDataEntries;
                credentials.AddRange(privateCredentials);

                var privateSshKeyCredentials = TemplateManager.CreateMyPersonalPrivateKey(false);
                if (privateSshKeyCredentials != null)
                    credentials.Add(privateSshKeyCredentials);

                var privateNormalCredentials = TemplateManager.CreateMyPersonalCredentials(false);
                if (privateNormalCredentials != null)
                    credentials.Add(privateNormalCredentials);


                foreach (var cred in credentials)
                {

                    // Only credential entries of the Windows_PrivateKey type with
                    // PrivateKeyAutomaticallyLoadToKeyAgent set are loaded; all others are
                    // skipped.
                    if (cred.ConnectionType == ConnectionType.Credential)
                    {
                        // Load PKI if automatically load option is activated
                        if (cred.Credentials.CredentialType == CredentialResolverConnectionType.Windows_PrivateKey)
                        {
                            if (cred.Credentials.PrivateKeyAutomaticallyLoadToKeyAgent)
                            {
                                // Variables are applied first, and both the resolved key and the
                                // pass phrase passed below come from this expanded copy.
                                var resolvedConnection = VariableManager.ApplyVariables(false, false, cred);
                                var k = PrivateKeyManager.ResolvePrivateKey(resolvedConnection);
                                // A key that cannot be resolved is skipped; later credentials and
                                // the saved key files are still loaded.
                                if (k == null)
                                    continue;

                                System.Security.SecureString secureString = new System.Security.SecureString();
                                var pwd = k.PrivateKeyPassPhrase;
                                for (var i = 0; i < pwd.Length; i++)
                                {
                                    var c = pwd[i];
                                    secureString.AppendChar(c);
                                }

                                // A file name takes precedence. Inline key data is used only when
                                // there is no file name and the key type is Openssh; keys of other
                                // types with no file are not loaded.
                                if (!string.IsNullOrEmpty(k.PrivateKeyFileName))
                                {
                                    // saveToOptions is false because this key is found again
                                    // through its credential on each start, not through the saved
                                    // file list; errors other than a wrong password stay silent.
                                    KeyAgentManager.AddKeyFromFile(k.PrivateKeyFileName, false,
                                        resolvedConnection.Credentials.PrivateKeyPassPhrase, true);
                                }
                                else if (k.PrivateKeyType == PrivateKeyType.Openssh)
                                {
                                    if (!string.IsNullOrEmpty(k.PrivateKeyData))
                                    {
                                        // AddKeyFromText has no silent mode, so failures here show
                                        // messages during startup.
                                        KeyAgentManager.AddKeyFromText(k.PrivateKeyData, resolvedConnection.Name,
                                            resolvedConnection.Credentials.PrivateKeyPassPhrase);
                                    }
                                }
                            }
                        }
                    }
                }

                // Saved files are loaded last, silently, with no password, and without being saved
                // again.
                foreach (var privateKeyFile in OptionManager.OptionExtension.KeyAgentLoadedPrivateKeyFilesArray)
                {
                    KeyAgentManager.AddKeyFromFile(privateKeyFile, false, null, true);
                }
            }
            catch (Exception ex)
            {
                // Stopping and releasing here undoes a partial start before the error is logged
                // and shown.
                DAgent.Stop();
                DAgent.Release();
                LogManager.LogSilentError(ex);
                UIService.MessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Does nothing when the agent is not running; otherwise it stops the agent before
        /// releasing it.
        /// </summary>
        public static void StopAgent()
        {
            if (!IsRunning)
                return;
            DAgent.Stop();
            DAgent.Release();
        }

        /// <summary>
        /// KeyUsed entries go to a dedicated key-usage log; every other type is written as a debug
        /// line that includes its type name.
        /// </summary>
        private static void KeyAgentLog(object sender, LogType type, string message)
        {
            if (type == LogType.KeyUsed)
            {
                LogManager.LogKeyAgentKeyUsed(message);
            }
            else
            {
                LogManager.LogDebug("KeyAgent Log - " + type.ToString() + " - " + message);
            }
        }

        /// <summary>
        /// Handles DAgent's password requests. The prompt shows the file name, or the host name
        /// when there is no file name, and a null or empty answer returns null.
        /// </summary>
        private static SecretString KeyAgentNeedPassword(string fileName, string hostName)
        {
            var pwd = UIService.ShowKeyAgentKeyPassword(string.IsNullOrEmpty(fileName) ? hostName : fileName);
            if (string.IsNullOrEmpty(pwd))
                return null;

            return SecretStringUtils.FromString(pwd);
        }
    }
}
