/*
 * Carries out remediation tasks that install or uninstall the agent or probe on a Windows, Mac or
 * Linux target, and reports the outcome as a single action report. Execute picks Install or
 * Uninstall from the ActionType parameter. A remote Windows install first checks for and installs
 * the .NET 4.5.x framework over the ADMIN$ share and the native InstallMSI export, then
 * InstallProduct downloads the product, runs it and confirms the result by polling the service and
 * comparing installed versions. Uninstall finds the product's uninstall string in the registry
 * through WMI and runs msiexec on the target. Status lines build up in a shared list, and three
 * static locks serialize cache checks and downloads across concurrent tasks in the process.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using System.Management;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;
using System.ServiceProcess;
using System.Diagnostics;

using dradaria.agent.framework;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.util;
using dradaria.agent.framework.wmi.common;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.rpc;


namespace dradaria.agent.module.RemediationModule
{
    ///<summary>
    /// Module to install and uninstall agents and probes on target devices.
    /// </summary>
    /// 
    public class Remediation : NBaseModule
    {
        //----------------------------------------------
        #region Wmi Constants
		#region internal
        private const String QUERY_NAMESPACE = @"root\cimv2";
        /// <summary>
        /// WMI namespace for the registry connections read through RegistryCommand; QUERY_NAMESPACE
        /// is used for the WQL class queries on Win32_OperatingSystem, Win32_Product and
        /// Win32_Processor.
        /// </summary>
        private const String REGISTRY_NAMESPACE = @"root\default";
        private const String KEY_SERVERIP = @"ServerIP";
        private const String ACTION_INSTALL = @"Install";
        /// <summary>
        /// Also used as the name of the WMI method invoked on each Win32_Product object in the
        /// dual-uninstall branch of Uninstall.
        /// </summary>
        private const String ACTION_UNINSTALL = @"Uninstall";  
        /// <summary>
        /// ActionStatus text written by GenerateResponseData: TASK_COMPLETE when the boolean result
        /// is true, TASK_FAILED otherwise.
        /// </summary>
        private const String TASK_COMPLETE = "COMPLETED";
        private const String TASK_FAILED = "FAILED";
        /// <summary>
        /// Service names passed to ServiceController. InstallProduct polls the agent or probe
        /// service to confirm an install, and StopAgentService stops the maintenance service first
        /// and the agent service second.
        /// </summary>
        private const String AGENT_SERVICENAME = "Windows Agent Service";
        private const String PROBE_SERVICENAME = "Windows Software Probe Service";
        /// <summary>
        /// Image names passed to taskkill /IM when StopAgentService cannot stop the services
        /// through the service controller.
        /// </summary>
        private const String AGENT_APPNAME = "agent.exe";
        private const String AGENTMAINT_APPNAME = "AgentMaint.exe";
        private const String AGENTMAINT_SERVICENAME = "Windows Agent Maintenance Service";
        private const String DISPLAYNAME_ATTR = "DisplayName";
        /// <summary>
        /// Appended to what is left of the registry uninstall string after the "msiexec.exe" prefix
        /// is cut off, so the remote msiexec runs with no UI and with reboot suppression requested.
        /// </summary>
        private const String UNINSTALLATION_COMMAND_PARAMS = @" /qn REBOOT=R";
        /// <summary>
        /// Format string for the product installer command line. {0} receives the space-separated
        /// PROPERTY=value list, placed inside /v"..." after /qn. Example: the list
        /// "AGENTACTIVATIONKEY=k REBOOT=R CLEARDATA=1" becomes ` /s /v"/qn AGENTACTIVATIONKEY=k
        /// REBOOT=R CLEARDATA=1 "`.
        /// </summary>
        private const String PRODUCT_INSTALL_ARGUMENTS = @" /s /v""/qn {0} """;
        private const String NET2FRAMEWORK_INSTALL_ARGUMENTS = @" /q:a /c:""install.exe /qn REBOOT=R""";
        /// <summary>
        /// Arguments given to InstallMSI with the cached framework installer: quiet mode and no
        /// restart. A required reboot then comes back as exit code 3010 and is not triggered.
        /// </summary>
        private const String NET4FRAMEWORK_INSTALL_ARGUMENTS = @" /q /norestart";
		#endregion

		#region web proxy
		#endregion
		
		#region remediation task
		#region external required
        /// <summary>
        /// The version of this DLL under the target's system32 or SysWOW64 folder on ADMIN$ is
        /// checked against 3.1 before the framework is installed.
        /// </summary>
        private const String MSI_DLL = @"msi.dll";
        /// <summary>
        /// Task parameter keys looked up in the request Hashtable. Each one is read with
        /// ParseStringParameter (which throws when the key is missing or blank) or with the
        /// default-taking parsers.
        /// </summary>
        private const String KEY_TARGETURI = @"TargetURI";
        /// <summary>
        /// Value is in seconds and is multiplied by 1000 before it reaches InstallMSI. A missing or
        /// unparsable value falls back to DEFAULT_FRAMEWORK_INSTALLATION_TIMEOUT.
        /// </summary>
        private const String KEY_FRAMEWORK_INSTALLATION_TIMEOUT = @"FrameworkInstallationTimeout";
        private const String KEY_FRAMEWORK452_FILENAME = "Framework452Filename";
        private const String KEY_FRAMEWORK452_SHA1DIGEST = "Framework452Checksum";
        /// <summary>
        /// URL of the framework installer. Its last path segment is also the file name used in the
        /// local cache folders.
        /// </summary>
        private const String KEY_DEFAULT_FRAMEWORK452_URI = "Default_Framework452_Uri";
        /// <summary>
        /// Seconds allowed for the product install. InstallProduct raises it to at least 60 when an
        /// older agent is already present on the target.
        /// </summary>
        private const String KEY_PRODUCT_INSTALLATION_TIMEOUT = @"AgentInstallationTimeout";
        private const String KEY_INSTALLER_DOWNLOAD_URI = @"DownloadURI";
        private const String KEY_INSTALLER_FILENAME = @"Filename";
        /// <summary>
        /// Expected SHA-1 of the product installer. ValidateFile compares it with the file hash
        /// after both pass through CleanChecksum.
        /// </summary>
        private const String KEY_INSTALLER_SHA1DIGEST = @"SHA1Digest";
        /// <summary>
        /// Its value is mapped to InstallerType by ParseInstallerType, which throws
        /// InvalidParameterException for an unrecognised value.
        /// </summary>
        private const String KEY_INSTALLTYPE = @"InstallerType";
        /// <summary>
        /// Activation key passed as the AGENTACTIVATIONKEY property for Windows, or handed to the
        /// Mac or Linux installer classes.
        /// </summary>
        private const String KEY_ACTIVATIONKEY = @"Option1Value";
        /// <summary>
        /// Parsed with ParseBooleanParameter and a default of false, so only the text "True" in any
        /// letter case turns reboot on.
        /// </summary>
        private const String KEY_ALLOWREBOOT = @"Option4Value";
        /// <summary>
        /// Values of the installer-type parameter, matched case-insensitively. KEY_AGENT and
        /// KEY_PROBE also serve as productName in InstallProduct, where productName is compared
        /// with KEY_AGENT to switch on the agent-only version checks.
        /// </summary>
        private const String KEY_AGENT = "Agent";
        private const String KEY_PROBE = "Probe";
        private const String KEY_MACAGENT = "MacAgent";
        private const String KEY_RHELAGENT = "rhelAgent";
        private const String KEY_UBUNTUAGENT = "ubuntuAgent";
        /// <summary>
        /// Folder names appended to the ADMIN$ share path or to the system directory. SysWOW64 is
        /// chosen when the target is detected as 64-bit.
        /// </summary>
        private const String KEY_SYSWOW64 = "SysWOW64";
        private const String KEY_SYSTEM32 = "system32";
        
        /// <summary>
        /// Default framework install timeout in seconds (one hour), used when the request gives no
        /// value or an unparsable one.
        /// </summary>
        private const int DEFAULT_FRAMEWORK_INSTALLATION_TIMEOUT = 3600;
        /// <summary>
        /// Default product install timeout in seconds (15 minutes).
        /// </summary>
        private const int DEFAULT_PRODUCT_INSTALLATION_TIMEOUT = 900;
        /// <summary>
        /// Seconds to poll for the installed service after a remote install that was allowed to
        /// reboot the target, which gives the machine time to restart.
        /// </summary>
        private const int DEFAULT_REBOOT_TIMEOUT = 600;
        /// <summary>
        /// Poll window in seconds used by IsServiceRunning and after InstallMSI reports a timeout.
        /// WaitForRunningService checks every 10 seconds, so this is about 30 checks.
        /// </summary>
        private const int FiveMinutesInSeconds = 300;
        
        private const bool DEFAULT_ALLOW_REBOOT = false;
        /// <summary>
        /// Uninstall reads the product type under this key rather than under KEY_INSTALLTYPE. Both
        /// go through ParseInstallerType.
        /// </summary>
        private const String KEY_UNINSTALLTYPE = @"UninstallerType";
        /// <summary>
        /// Uninstall registry roots. The Wow6432Node variant is chosen whenever the target reports
        /// an x64 OS through WMI.
        /// </summary>
        private const String UNINSTALL_REGKEY =  @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        private const String UNINSTALL_REGKEY64 =  @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
        /// <summary>
        /// Subkey names read under the uninstall root in Uninstall, in addition to the
        /// DisplayName-based lookup.
        /// </summary>
        private const String LEGACY_AGENT_REGKEY = @"Branovik Technologies Inc. Windows Agent";
        /// <summary>
        /// Compared with each uninstall entry's DisplayName by exact, case-sensitive string
        /// equality in GetInstallerKey.
        /// </summary>
        private const String AGENT_DISPLAY_NAME = @"Windows Agent"; //Product name used in wmi
        private const String LEGACY_PROBE_REGKEY = @"Branovik Technologies Inc. Windows Probe";
        private const String PROBE_DISPLAY_NAME = @"Windows Software Probe"; //Product name used in wmi
        /// <summary>
        /// Matched as a case-insensitive substring of each candidate entry's Publisher value.
        /// </summary>
        private const String AGENT_PROBE_VENDOR = @"Branovik Technologies";       
        /// <summary>
        /// Registry value that holds the command used to remove an installed product.
        /// GetInstallerKey returns it and Uninstall parses it.
        /// </summary>
        private const String UNINSTALL_ATTRIBUTE = @"UninstallString";
        //defaults:
        private const int DEFAULT_UNINSTALL_PRODUCT_TIMEOUT = 15; //DWN-28184 changed to 15 minutes instead of 3 minutes
        #endregion
		#region for linux & mac login credential
		/// <summary>
		/// SSH credentials for Mac and Linux targets. They replace the Windows agent credentials
		/// before the installer classes are called.
		/// </summary>
		private const String KEY_SSHUSERNAME  = "Option3Value";
        private const String KEY_SSHPASSWORD = "Option4Value";
		#endregion

		#region for Mac remediation script
		/// <summary>
		/// When the request contains the FilenameDMG key, InstallProduct downloads the DMG named
		/// here with its own checksum, plus a separate install script named by FilenameScript.
		/// </summary>
		private const String KEY_INSTALLER_FILENAME_DMG = "FilenameDMG";
        private const String KEY_INSTALLER_SHA1DIGEST_DMG = "SHA1DigestDMG";
        private const String KEY_INSTALLER_FILENAME_SCRIPT = "FilenameScript";
        private const String KEY_INSTALLER_SIZE_SCRIPT = "FilesizeScript";
        private const String KEY_SCRIPT_DOWNLOAD_URI = "ScriptDownloadURI";
        /// <summary>
        /// If the script file name equals this archive name, the script is fetched from the product
        /// download URI rather than from ScriptDownloadURI.
        /// </summary>
        public const string  KEY_OLD_AGENT_INSTALL_SCRIPT_ARCHIVE = "dmg-install.sh.tar.gz";
		#endregion
		#endregion
        #endregion
        /// <summary>
        /// Static, so it is shared by every Remediation instance in the process. It serializes the
        /// framework installer download so concurrent tasks do not write the same cache file at
        /// once.
        /// </summary>
        private static Object frameworkDownloadLock = new Object();
        /// <summary>
        /// Shared outer lock around the product installer and script downloads in InstallProduct.
        /// </summary>
        private static Object productDownloadLock = new Object();
        /// <summary>
        /// Inner lock taken by every GetServerResource call. Cache checks, validation and downloads
        /// therefore run one at a time even when the caller holds one of the outer locks.
        /// </summary>
        private static Object objectLock = new Object();
        /// <summary>
        /// Product kinds that ParseInstallerType can produce. Agent and Probe take the Windows MSI
        /// path, and the others are sent to the Mac or Linux installer classes.
        /// </summary>
        public enum InstallerType
        {
            Agent,
            Probe,
            MacAgent,
            RhelAgent,
            UbuntuAgent
        };
        /// <summary>
        /// Picks the WMI fallback read in GetRemoteRegKeyValue: a string read, or a DWORD read
        /// whose value is returned as decimal text.
        /// </summary>
        public enum RegType
        {
            KeyValueString,
            KeyValueDWORD
        };
        /// <summary>
        /// Native export that runs an installer on the given server with the given credentials,
        /// with a timeout in milliseconds. Callers treat 0 and 3010 as success, -1 as a timeout,
        /// and any other value as a Win32 error code.
        /// </summary>
        [DllImport("RemoteServiceInterface.dll", EntryPoint = "InstallMSI", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern int InstallMSI(string server, string agentInstallFile, string arguments, string username, string password, int logOptions, ref string resumeData, int iTimeout);
        //----------------------------------------------
        public Remediation()
        {
            // moduleName prefixes the begin and end debug log lines written in Execute.
            this.moduleName = "RemediationModule.dll";
        }
        //----------------------------------------------
        public override DTOResponse Execute(DTORequest taskParameter)
        {
            DTOResponse response = null;
            // A missing or blank ActionType falls back to "", which matches neither action and
            // produces the "102 Invalid action type" result.
            string actionType = ParseStringParameter(taskParameter.getTaskParameter(), Keys.ActionType, "");
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug(moduleName + ": begin: " + actionType);
            }
            // Both comparisons ignore case, so "install" and "INSTALL" both reach Install.
            if (String.Compare(actionType, RemediationModule.Remediation.ACTION_INSTALL, true) == 0)
            {
                response = Install(taskParameter);
            }
            else if (String.Compare(actionType, RemediationModule.Remediation.ACTION_UNINSTALL, true) == 0)
            {
                response = Uninstall(taskParameter);
            }
            else
            {
                string taskID = taskParameter.getTaskParameter()[Keys.TASK_ID].ToString();
                // The "102" prefix is the same code Uninstall uses for an
                // InvalidParameterException, so the caller sees a consistent invalid-parameter
                // status.
                String[] installResult = new String[1] {
                    "102 Invalid action type " + actionType
                };
                response = GenerateResponseData(
                        taskID,
                        installResult,
                        false);
            }
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug(moduleName + ": end");
            }
            return response;
        }
        //----------------------------------------------
        public int GetServicePackNumber(String ServicePackStr)
        {
            // Returns -1 when the input is null or empty, or when no integer is left after the
            // "service pack" text is removed.
            int SPNumber = -1;
            string SPStr = "Service Pack";
            try
            {
                if (!String.IsNullOrEmpty(ServicePackStr))
                {
                    // Worked example: "Service Pack 3" lowercases to "service pack 3". Removing
                    // "service pack" leaves " 3", and Int32.TryParse accepts the leading space,
                    // giving 3. An input such as "Service Pack 1a" leaves " 1a", which fails to
                    // parse and returns -1.
                    ServicePackStr = ServicePackStr.ToLower();
                    SPStr = SPStr.ToLower();
                    ServicePackStr = ServicePackStr.Replace(SPStr, "");
                    int result = -1;
                    if (Int32.TryParse(ServicePackStr, out result))
                    {
                        SPNumber = result;
                    }
                }
            }
            catch(Exception ex)
            {
                if (Logger.IsInfoEnabled)
                {
                    Logger.Info("GetServicePackNumber failed:" + ex.Message);
                }
            }
            return SPNumber;
        }
        //----------------------------------------------
        String MeetsDotNet4Requirements(string targetIP, string username, string password, int OsSKU, ref int majorVersion, ref int minorVersion, ref string requirementsString)
        {
            // Returns an error-message key, or null when the target meets the service-pack rules
            // checked here, and fills requirementsString with readable text. Versions are read
            // from the remote CurrentVersion registry value, so "5.1" gives major 5, minor 1.
            String Net4FailureString = null;
            majorVersion = -1; minorVersion = -1;
            GetRemoteMajorMinorVersion(targetIP, username, password, ref majorVersion, ref minorVersion);
            String servicePack = GetServicePack(targetIP, username, password);
            // A null service pack is turned into "" so the Trim and ToLower calls below cannot
            // throw, and GetServicePackNumber then returns -1.
            if (servicePack == null)
            {
                servicePack = string.Empty;
            }
            //detect SPS
            int ServicePackNumber = GetServicePackNumber(servicePack);
            if (Logger.IsInfoEnabled)
            {
                Logger.Info("Detected ServicePack#:" + ServicePackNumber);
            }
            //client 
            if (majorVersion == 5 && minorVersion == 1) //xp
            {
                // Needs an exact match of the trimmed, lowercased text, so any CSDVersion string
                // other than "service pack 3" sets the failure key for this version.
                if (servicePack.Trim().ToLower().CompareTo("service pack 3") != 0)
                {
                    Net4FailureString = "AG_ERR_REME_025";
                    requirementsString = "SP3 is required to install .NET4 Framework.";                           
                }
            }
            else if (majorVersion == 5 && minorVersion == 2) //windows 2003
            {
                if (servicePack.Trim().ToLower().CompareTo("service pack 2") != 0)
                {
                    Net4FailureString = "AG_ERR_REME_026";
                    requirementsString = "SP2 is required to install .NET4 Framework.";                
                }
            }
            else if (majorVersion == 6 && minorVersion == 0) //winvista
            {
                try
                {
                    //OsSKU
                    if (OsSKU < 7)
                    {
                        //not server 2008
                        if (ServicePackNumber > 0)
                        {
                            if (Logger.IsInfoEnabled)
                            {
                                Logger.Info("Vista with SP > 0 - meets min. requirements.");
                            }
                        }
                        else
                        {
                            Net4FailureString = "AG_ERR_REME_027";
                            requirementsString = "SP1 is required to install .NET4 Framework.";                     
                        }
                    }
                }
                catch(Exception ex)
                {
                    if (Logger.IsInfoEnabled)
                    {
                        Logger.Info("Vista SP detection failed:" + ex.Message);
                    }
                }
            }
            return Net4FailureString;
        }
        //----------------------------------------------
        private DTOResponse Install(DTORequest taskParameter)
        {
            // Collects the human-readable status lines. DetectAndInstallNet45xFramework and
            // InstallProduct both append to it, and it becomes ResultsDetail in the response.
            List<String> installResult = new List<string>();
            bool installResults = false;
            string address = null;
            string taskID = null;
            try
            {
                // Agent credentials from configuration, used both for the ADMIN$ share connection
                // and for WMI and remote registry access on the target.
                string username = CredentialsConfig.Instance.AgentUserName;
                string password = CredentialsConfig.Instance.AgentPassword;
                Hashtable parameters = taskParameter.getTaskParameter();
                taskID = ParseStringParameter(parameters, Keys.TASK_ID);
                //SUP-42425
                if(Logger.IsWarnEnabled)
                {
                    Logger.WarnFormat("Received taskID:{0}", taskID);
                }
                address = ParseStringParameter(parameters, KEY_TARGETURI);
                bool bLocalInstall = Utility.IsLocalHost(address);
                if (bLocalInstall)
                {
                    //------------------
                    //BZ71074: clear username password fields
                    username =  null;
                    password =  null;
                    address = "127.0.0.1";
                }
                if (Logger.IsInfoEnabled)
                {
                    Logger.InfoFormat("Remediate::Install: targetIP:{0} username:{1} ", address, String.IsNullOrWhiteSpace(username) ? "null" : username);
                }
                if (Logger.IsDebugEnabled)
                {
                    LogPassedInData(parameters);
                }

                // Precondition - we do not install .NET4.5 when installing the agent on a remote mac or linux device. The .tar.gz extension is
                //                part of the validation in the download area of n-central to ensure only mac/linux can install agents there.
                if (!bLocalInstall && !ParseStringParameter(parameters, KEY_INSTALLER_FILENAME).Contains(".tar.gz"))
                {
                    try
                    {
                        // When the first attempt throws with AG_ERR_REME_028 in its message, the
                        // whole framework step runs once more. An exception from that second run,
                        // or any other exception, reaches the outer catch and stops the product
                        // install.
                        DetectAndInstallNet45xFramework(parameters, address, username, password, installResult);
                    }
                    catch (Exception ex)
                    {
                        //BUG-49956
                        if (ex.Message.Contains("AG_ERR_REME_028"))
                        {
                            Logger.InfoFormat("=========Retrying DetectAndInstallNet45xFramework");
                            DetectAndInstallNet45xFramework(parameters, address, username, password, installResult);
                        }
                        else
                        {
                            throw ex;
                        }
                    }
                }
                // The product install runs whenever the framework step returns without throwing.
                // That includes the reboot-required outcome and the case where a bad installer was
                // deleted.
                installResults = InstallProduct(parameters, address, username, password, installResult);
            }
            catch (Exception ex)
            {
                // Any exception from the steps above becomes a "210 " status line, and
                // installResults stays false, so the report is marked FAILED.
                installResult.Add("210 " + ex.Message);
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("210 " + ex.ToString());
                }
            }
            if (Logger.IsWarnEnabled)
            {
                Logger.WarnFormat("Finished installing on {0}", address);
            }
            // If reading TASK_ID threw, taskID is still null here. Convert.ToInt32 of a null
            // string gives 0, so the report is built with action ID 0.
            return GenerateResponseData(
                taskID,
                installResult.ToArray(),
                installResults);
        }
        //----------------------------------------------
        private void DetectAndInstallNet45xFramework(Hashtable parameters, string targetIP, string username, string password, List<string> installStatus)
        {
            //.Net4.5.2 pre-req.
            string strLog = "DetectAndInstallNet45xFramework:";
            // Parsed once in seconds and converted to milliseconds only when the framework is
            // actually missing.
            int frameworkInstallationTimeout = ParseIntParameter(parameters, KEY_FRAMEWORK_INSTALLATION_TIMEOUT, DEFAULT_FRAMEWORK_INSTALLATION_TIMEOUT);
            string url = string.Empty;
            bool OnWin64 = false;
            WNetConnection connection = null;
            String reboot = null;
            bool isInstalled = false;
            int installationTimeout = -1;
            try
            {
                if (Logger.IsInfoEnabled)
                {
                    Logger.Info(strLog + " Checking for .Net4 installation on: " + targetIP);
                }
                // UNC path of the target's ADMIN$ share. The connection stays open for the whole
                // method, so that Is64Bit and the msi.dll version read can reach files under the
                // share, and it is closed in the finally block.
                string adminSharePath = @"\\" + targetIP + "\\ADMIN$";
                connection = new WNetConnection(username, password, adminSharePath);
                try
                {
                    connection.Connect();
                }
                catch (Exception ex)
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat(strLog + " WMI connect failed on {0} with user {1}. Check the credentials!", targetIP, username);
                    }
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.Error(strLog + " exception caught: " + ex.Message);
                    }
                    // A failed share connection is logged and rethrown. The finally block then
                    // finds the connection not connected and skips Disconnect.
                    throw;
                }
                //-------------------------------------------
                //Check if .net4.5.2 already installed on target:
                isInstalled = IsDotNet45FrameworkInstalled(targetIP, username, password);
                //------------------------------------------
                if (!isInstalled)
                {
                    if (Logger.IsInfoEnabled)
                    {
                        Logger.Info(strLog + " .Net4.5.2 framework not installed");
                    }
                    try
                    {
                        // Only the default URI is kept, in url. The file name and checksum keys
                        // are parsed only to confirm they are present, and parse errors here are
                        // logged and ignored.
                        if (parameters.ContainsKey(KEY_FRAMEWORK452_FILENAME))
                        {
                            ParseStringParameter(parameters, RemediationModule.Remediation.KEY_FRAMEWORK452_FILENAME);
                        }
                        if (parameters.ContainsKey(KEY_FRAMEWORK452_SHA1DIGEST))
                        {
                            ParseStringParameter(parameters, RemediationModule.Remediation.KEY_FRAMEWORK452_SHA1DIGEST);
                        }
                        if (parameters.ContainsKey(KEY_DEFAULT_FRAMEWORK452_URI))
                        {
                            url = ParseStringParameter(parameters, RemediationModule.Remediation.KEY_DEFAULT_FRAMEWORK452_URI);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (Logger.IsWarnEnabled)
                        {
                            Logger.WarnFormat(strLog + "Error when parsing Net4 Data; will use default values: {0}", ex.Message);
                        }
                    }
                    //first check platform requirements!
                    int OsSKU = 0;
                    try
                    {
                        // SKU detection failures, including a returned 0, are only logged; the
                        // install continues either way.
                        OsSKU = WMIHelper.GetOSSKU(targetIP, username, password);
                        if (OsSKU == 0)
                        {
                            if (Logger.IsErrorEnabled)
                            {
                                Logger.Error("Failed to detect OSSKU.");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.ErrorFormat("Failed to detect OSSKU:{0}", ex.Message);
                        }
                    }

                    #region Platform checks
                    // Asks WMI for the OS architecture. If that comes back Unknown, it falls back
                    // to testing for a SysWOW64 folder on the admin share.
                    OnWin64 = Is64Bit(adminSharePath, targetIP, username, password);
                    Logger.InfoFormat("Device is64bit:{0}", OnWin64);
                    if (Logger.IsInfoEnabled)
                    {
                        Logger.InfoFormat("OsSKU={0}", OsSKU);
                    }
                    string systemDir = null;
                    // Seconds to milliseconds for InstallMSI: the default 3600 becomes 3,600,000.
                    installationTimeout = frameworkInstallationTimeout * 1000;
                    // On a 64-bit target the msi.dll checked is the one in SysWOW64; otherwise it
                    // is the one in system32.
                    if (OnWin64)
                    {
                        systemDir = KEY_SYSWOW64;
                    }
                    else
                    {
                        systemDir = KEY_SYSTEM32;
                    }
                    if (Logger.IsWarnEnabled)
                    {
                        Logger.InfoFormat(strLog + " URI:{0} systemDir:{1}", url, systemDir);
                    }
                    string LocalSys32Folder = Path.Combine(adminSharePath, systemDir);
                    string msiPath = Path.Combine(LocalSys32Folder, MSI_DLL); //do not check for AppName(.exe) file, but for DLL

                    // GetFileVersion throws GenericException when the file or its version
                    // information cannot be read, which ends the framework step.
                    System.Version installedMsiVersion = GetFileVersion(msiPath);
                    //---------------------------------------------
                    // Windows Installer 3.1 or higher is required to install the .NET Framework.
                    //---------------------------

                    if (installedMsiVersion < new Version(3, 1, 0, 0)) //BZ80339///DWN-22734
                    {
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.Error(strLog + " Cannot install .NET4.5.2 Framework. Requires Windows Installer 3.1 or higher.");
                        }
                        throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REME_034"));
                    }
                    //---------------------------------------------
                    #endregion
                }
                //-------------
                //Use URI to get the installer name

                if (!isInstalled)
                {
                    // The cache file name is the last segment of the URL.
                    // GetLocallyCachedDotNet4Installer returns the first cache folder that already
                    // holds the file, or the first folder as the download target.
                    string netFrameworkFileName = Path.GetFileName(url);
                    string localPath = GetLocallyCachedDotNet4Installer(netFrameworkFileName);
                    #region Bug 72582  : Multiple remote remediation agent installations happen concurrently
                    bool lockTaken = false;
                    try
                    {
                        // Enter with a ref flag, paired with the lockTaken check in finally,
                        // releases the monitor only if it was actually acquired.
                        Monitor.Enter(frameworkDownloadLock, ref lockTaken);
                        // No checksum is passed. For an http URL an existing cached file is
                        // accepted without validation; for a server-relative path ValidateFile
                        // checks only that the file exists, since the size is -1 and the checksum
                        // is null.
                        if (!GetServerResource(url, localPath, null))
                        {
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.Warn(strLog + " Unable to retrieve .Net4 Framework installer or invalid file - trying n-central download");
                            }
                            //DWN-42863: use url once again as it is original input
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.InfoFormat("{0} Downloading from:{1}", strLog, url);
                            }
                            // A second download with the same URL. If it also fails, the
                            // GenericException leaves the method and Install sees it.
                            if (!GetServerResource(url, localPath, null))
                            {
                                if (Logger.IsErrorEnabled)
                                {
                                    Logger.Error(strLog + " Unable to retrieve .Net4.5.2 Framework installer from: " + url);
                                }

                                throw new GenericException(strLog + " Unable to retrieve .Net Framework installer or invalid file");
                            }
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(frameworkDownloadLock);
                        }
                    }
                    #endregion
                    //----------------------------------------------------------------------
                    FileInfo finfo = new FileInfo(localPath);
                    Logger.InfoFormat("{0} Installer size:{1}", strLog, finfo.Length);//DWN-42883
                    if (Logger.IsInfoEnabled)
                    {
                        Logger.InfoFormat(strLog + " Executing: {0} {1}", netFrameworkFileName, NET4FRAMEWORK_INSTALL_ARGUMENTS);
                    }

                    //--

                    string rd = "";
                    // Runs the cached installer on the target with the quiet, no-restart
                    // arguments. installationTimeout is already in milliseconds.
                    int instRes = InstallMSI(targetIP, localPath, NET4FRAMEWORK_INSTALL_ARGUMENTS, username, password, 3, ref rd, installationTimeout);

                    //---
                    if (Logger.IsInfoEnabled)
                    {
                        Logger.InfoFormat(strLog + " Execution returned: {0} ({1})", instRes.ToString(), GetWin32Message(instRes));
                    }
                    // An exit code of 0 is not taken on its own: the registry Release value is
                    // checked again to confirm the framework is really present.
                    if (instRes == 0)
                    {
                        //DWN-27461
                        if (IsDotNet45FrameworkInstalled(targetIP, username, password))
                        {
                            if (Logger.IsInfoEnabled)
                            {
                                Logger.Info(".NET4 Framework installation succeeded");
                            }
                            installStatus.Add(NLocalMsg.Get_Exception_String("AG_ERR_REME_032"));
                        }
                        else
                        {
                            //DWN-42925
                            if (!IsWICInstalled(targetIP, username, password))
                            {
                                if (Logger.IsErrorEnabled)
                                {
                                    Logger.Error("\"Windows Imaging Component\" is not installed.");
                                }
                            }
                            if (Logger.IsErrorEnabled)
                            {
                                Logger.Error(strLog + "Failed to install .NET4 Framework but Installation returncode is success. Reason could be either the installer is incomplete or corrupt or wrong platform.");
                            }
                            // Deletes the cached installer from all four cache folders, so the
                            // next task downloads a fresh copy. The method then returns without
                            // adding a status line and without throwing.
                            DeleteInstaller(localPath);
                        }
                    }
                    else if (instRes == -1)
                    {
                        string err = strLog + "Failed to install .NET4 Framework, execution timed out.";
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.Error(err);
                        }
                        throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REME_005"));
                    }
                    else if (instRes == 3010)//ERROR_SUCCESS_REBOOT_REQUIRED
                    {
                        reboot = ".net4";
                        if (Logger.IsInfoEnabled)
                        {
                            Logger.Info(strLog + "A reboot is required after installing: " + reboot);
                        }
                        installStatus.Add(NLocalMsg.Get_Exception_String("AG_ERR_REME_031"));
                    }
                    else if (instRes == 5100) //setup: machine does not meet system requirements
                    {
                        Win32Exception win32Exception = new Win32Exception(instRes);
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.ErrorFormat(strLog + "Failed to install .NET4 Framework: Machine doesn't meet minimum requirements: ex:{0}", win32Exception.Message);
                        }
                        throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REME_029"));
                    }
                    else
                    {
                        Win32Exception win32Exception = new Win32Exception(instRes);
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.ErrorFormat(strLog + "Failed to install .NET4 Framework: {0}", win32Exception.Message);
                        }
                        throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REME_030"));
                    }
                }
                else
                {
                    if (Logger.IsInfoEnabled)
                    {
                        Logger.Info(strLog + ".NET4 Framework already installed.");
                    }
                    // The already-installed path adds a status line with the ".NET4 " prefix and
                    // performs no download or install.
                    installStatus.Add(".NET4 " + NLocalMsg.Get_Exception_String("AG_ERR_REMI_022", 3));
                }
            }
            finally
            {
                // Disconnects only a connection that was actually established, which also covers a
                // connect that threw.
                if (connection != null && connection.Connected)
                {
                    connection.Disconnect();
                }
            }
        }
        //----------------------------------------------
        private void DeleteInstaller(string frameworkFileName)
        {
            // Removes a bad framework installer by file name from every cache folder. A failure on
            // one path is logged at debug level and the remaining paths are still tried; any other
            // failure is logged and swallowed.
            try
            {
                if (Logger.IsWarnEnabled)
                {
                    Logger.InfoFormat("Deleting bad installer {0}", frameworkFileName);
                }
                FileInfo finfo = new FileInfo(frameworkFileName);
                if (Logger.IsWarnEnabled)
                {
                    Logger.InfoFormat("Bad installer's size: {0}", finfo.Length);
                }

                //DWN-42868
                string netFrameworkFileName = Path.GetFileName(frameworkFileName);
                // Only the file name is kept, so the delete covers copies in all cache folders and
                // not just the path that was passed in.
                string[] paths = GetDotNetCachePaths(netFrameworkFileName);

                foreach (string frameworkPath in paths)
                {
                    Logger.DebugFormat("Deleting Installer:{0}", frameworkPath);
                    try
                    {
                        if (File.Exists(frameworkPath))
                        {
                            File.Delete(frameworkPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.DebugFormat("Failed {0} to delete:{1}", ex.Message, frameworkPath);
                    }
                }
            }
            catch (Exception ex)
            {
                if(Logger.IsInfoEnabled)
                {
                    Logger.InfoFormat("Failed {0} deleting bad installer {1}", ex.Message, frameworkFileName);
                }
            }
        }
        //----------------------------------------------
        private string[] GetDotNetCachePaths(string installerName)
        {
            // The four cache locations, in lookup order: probe share, cache, repository and temp
            // folder, each combined with the same installer file name.
            string cachePath1 = Path.Combine(Utility.GetProbeShareFolder(), installerName);
            string cachePath2 = Path.Combine(Utility.GetCacheFolder(), installerName);
            string cachePath3 = Path.Combine(Utility.GetRepositoryFolder(), installerName);
            string cachePath4 = Path.Combine(Utility.GetTempFolder(), installerName);
            string[] paths =
            {
                cachePath1,
                cachePath2,
                cachePath3,
                cachePath4
            };
            return paths;
        }
        //----------------------------------------------
        private string GetLocallyCachedDotNet4Installer(string installerName)
        {
            //DWN-42868
            string[] paths = GetDotNetCachePaths(installerName);
            // Returns the first path that exists. Example: when the installer exists only in the
            // repository folder, that path is returned; when it exists nowhere, paths[0] in the
            // probe share folder is returned as the download target.
            foreach (string path in paths)
            {
                Logger.InfoFormat("Check Installer:{0} in", path);
                if (File.Exists(path))
                {
                    return path;
                }
            }
            //Not cached: download to the first cache path
            return paths[0];
        }
        //----------------------------------------------
        private void LogPassedInData(Hashtable parameters)
        {
            // Debug-only logging of the three framework keys, noting which ones the request did
            // not include.
            if(parameters.ContainsKey(KEY_FRAMEWORK452_FILENAME))
            {
                Logger.InfoFormat("KEY_FRAMEWORK452_FILENAME={0}", ParseStringParameter(parameters, Remediation.KEY_FRAMEWORK452_FILENAME));
            }
            else
            {
                Logger.InfoFormat("Missing key:KEY_FRAMEWORK452_FILENAME={0}", KEY_FRAMEWORK452_FILENAME);
            }
            if (parameters.ContainsKey(KEY_FRAMEWORK452_SHA1DIGEST))
            {
                Logger.InfoFormat("KEY_FRAMEWORK452_SHA1DIGEST={0}", ParseStringParameter(parameters, Remediation.KEY_FRAMEWORK452_SHA1DIGEST));
            }
            else
            {
                Logger.InfoFormat("Missing key:KEY_FRAMEWORK452_SHA1DIGEST={0}", KEY_FRAMEWORK452_SHA1DIGEST);
            }
            if (parameters.ContainsKey(KEY_DEFAULT_FRAMEWORK452_URI))
            {
                Logger.InfoFormat("KEY_DEFAULT_FRAMEWORK4_URI={0}", ParseStringParameter(parameters, Remediation.KEY_DEFAULT_FRAMEWORK452_URI));
            }
            else
            {
                Logger.InfoFormat("Missing key:KEY_DEFAULT_FRAMEWORK4_URI={0}", KEY_DEFAULT_FRAMEWORK452_URI);
            }
        }
        //----------------------------------------------
        private bool InstallProduct(Hashtable parameters, string targetIP, string username, string password, List<string> installStatus)
        {
            // Set to true only on a confirmed install: the service is running and, for an agent
            // replacing an older one, the versions check out.
            bool retVal = false;
            try
            {
                //Now install the product MSI
                int installationTimeout = ParseIntParameter(parameters, KEY_PRODUCT_INSTALLATION_TIMEOUT, DEFAULT_PRODUCT_INSTALLATION_TIMEOUT);
                //DWN-2342
                String URI = ParseStringParameter(parameters, KEY_INSTALLER_DOWNLOAD_URI);
                String downloadFile = ParseStringParameter(parameters, KEY_INSTALLER_FILENAME);
                String checksum = "";
                String activationKey = ParseStringParameter(parameters, KEY_ACTIVATIONKEY);

                // DWN-28388
                string scriptFileName = "";
                string scriptUri = "";
                // The presence of the DMG file-name key alone selects the Mac layout, with a
                // separate script and the DMG file name and checksum in place of the regular ones.
                if (parameters.ContainsKey(KEY_INSTALLER_FILENAME_DMG))
                {
                    scriptFileName = ParseStringParameter(parameters, KEY_INSTALLER_FILENAME_SCRIPT);
                    ParseStringParameter(parameters, KEY_INSTALLER_SIZE_SCRIPT);

                    // DWN-32484 we need to support old installs where the script is part of the tar.gz
                    if (scriptFileName == KEY_OLD_AGENT_INSTALL_SCRIPT_ARCHIVE)
                    {
                        scriptUri = URI;
                    }
                    else
                    {
                        scriptUri = ParseStringParameter(parameters, KEY_SCRIPT_DOWNLOAD_URI);
                    }

                    // From here on downloadFile, and so subPath and localFile, refer to the DMG
                    // file instead of the regular installer.
                    downloadFile = ParseStringParameter(parameters, KEY_INSTALLER_FILENAME_DMG);
                    checksum = ParseStringParameter(parameters, Remediation.KEY_INSTALLER_SHA1DIGEST_DMG);
                }
                else
                {
                    checksum = ParseStringParameter(parameters, Remediation.KEY_INSTALLER_SHA1DIGEST);
                }
                // Only a case-insensitive "True" enables reboot; a missing key or any other text
                // keeps the default of false.
                bool allowReboot = ParseBooleanParameter(parameters, KEY_ALLOWREBOOT, DEFAULT_ALLOW_REBOOT);
                if (Logger.IsWarnEnabled)
                {
                    Logger.WarnFormat("Remediate::Install: Received KEY_ALLOWREBOOT:{0}", allowReboot);
                }
                //---
                string cacheFolderPath = Utility.GetCacheFolder();
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("Remediate::Install: Cache folder: " + cacheFolderPath);
                }
                // Example: URI "\files\agent\" and file "setup.exe" give CleanPath "files/agent"
                // and sub-path "/files/agent/setup.exe".
                String subPath = @"/" + CleanPath(URI) + @"/" + downloadFile; //BZ33395
                // The local cache path uses only the file name, so two URIs with the same file
                // name share one cache file, which is then re-validated against the checksum.
                String localFile = Path.Combine(cacheFolderPath, downloadFile); //BZ33395
                string scriptLoacalFile = "";
                //----- end

                bool bLocalInstall = Utility.IsLocalHost(targetIP);
                //-------------------------------
                InstallerType installerType = ParseInstallerType(parameters, KEY_INSTALLTYPE);
                String productName;
                String serviceName;
                if(installerType == InstallerType.Agent)
                {
                    productName = KEY_AGENT;
                    serviceName = AGENT_SERVICENAME;
                }
                else if(installerType == InstallerType.Probe)
                {
                    productName = KEY_PROBE;
                    serviceName = PROBE_SERVICENAME;
                }
                else
                {
                    // Mac and Linux products get an empty service name. They return through the
                    // installer classes below before any service polling happens.
                    productName = installerType.ToString();
                    serviceName = "";
                }
                if (Logger.IsInfoEnabled)
                {
                    Logger.InfoFormat("Remediate::Install: productName:{0} serviceName{1}", productName, serviceName);
                }
                #region Bug 72582  : Multiple remote remediation agent installations happen concurrently
                bool lockTaken = false;
                try
                {
                    // The product installer and the optional script are both downloaded under the
                    // shared product lock, so concurrent tasks never download the same file at the
                    // same time.
                    Monitor.Enter(productDownloadLock, ref lockTaken);
                    if (!GetServerResource(subPath, localFile, checksum))
                    {
                        String error = String.Format("Unable to retrieve {0} installer or invalid file.", productName);
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.Error(error);
                        }
                        throw new GenericException(error);
                    }
                    // DWN-28388
                    if (!String.IsNullOrEmpty(scriptFileName))
                    {
                        String scriptSubPath = @"/" + CleanPath(scriptUri) + @"/" + scriptFileName;
                        scriptLoacalFile = Path.Combine(cacheFolderPath, scriptFileName);
                        // The script is checked only for existence or a successful download,
                        // because the checksum is "" and the size is -1.
                        if (!GetServerResource(scriptSubPath, scriptLoacalFile, "")) //don't bother with hash, since we just generated that file: 
                        {
                            String error = String.Format("Unable to retrieve {0} DMG installer script or invalid file.", productName);
                            if (Logger.IsErrorEnabled)
                            {
                                Logger.Error(error);
                            }
                            throw new GenericException(error);
                        }
                    }
                    //END DWN-28388
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(productDownloadLock);
                    }
                }
                #endregion
                //------------------------

                // DWN-28388
                if (installerType == InstallerType.MacAgent)
                {
                    // The Mac install is handed to InstallMacAgent with the SSH credentials. Its
                    // return value becomes this method's result, and the MSI path below is
                    // skipped.
                    InstallMacAgent agentInstaller = new InstallMacAgent(Logger, scriptFileName, downloadFile);
                    username = ParseStringParameter(parameters, KEY_SSHUSERNAME);
                    password = ParseStringParameter(parameters, KEY_SSHPASSWORD);
                    return agentInstaller.RunInstallaton(localFile, scriptLoacalFile, targetIP, activationKey, username, password, installStatus);
                }

                // DWN-16608
                if (installerType == InstallerType.RhelAgent || installerType == InstallerType.UbuntuAgent)
                {
                    // Rhel and Ubuntu installs go to InstallLinuxAgent in the same way, with the
                    // SSH credentials and the downloaded package.
                    InstallLinuxAgent agentInstaller = new InstallLinuxAgent(Logger, installerType, downloadFile);
                    username = ParseStringParameter(parameters, KEY_SSHUSERNAME);
                    password = ParseStringParameter(parameters, KEY_SSHPASSWORD);
                    return agentInstaller.Installation(localFile, targetIP, activationKey, username, password, installStatus);
                }

                //Finally try to install the product MSI
                //SUP-27204
                Dictionary<string,string> installArguments = new Dictionary<string,string>();
                // MSI properties for the product install. Each value later passes through
                // EscapeChars before it is joined into the command line.
                installArguments.Add("AGENTACTIVATIONKEY", activationKey);
                /// BUG-21319
                if (!String.IsNullOrEmpty(ServerConfig.Instance.Proxy))
                {
                    string proxy = "";
                    if (!String.IsNullOrEmpty(ServerConfig.Instance.ProxyUserName))
                    {
                        proxy = proxy + ServerConfig.Instance.ProxyUserName;
                        if (!String.IsNullOrEmpty(ServerConfig.Instance.ProxyPassword))
                        {
                            proxy = proxy + ":" + ServerConfig.Instance.ProxyPassword;
                        }
                        proxy = proxy + "@";
                    }
                    string purl = ServerConfig.Instance.Proxy;
                    purl = purl.Replace("https://", "");
                    purl = purl.Replace("http://", "");
                    proxy = proxy + purl;
                    installArguments.Add("AGENTPROXYBASE64", Utility.Base64Encode(proxy));
                }
                // Reboot policy: ALLOWREBOOT=1 when reboot is allowed, otherwise REBOOT=R.
                if (allowReboot)
                {
                    installArguments.Add("ALLOWREBOOT", "1");
                }
                else
                {
                    installArguments.Add("REBOOT", "R");
                }
                // CLEARDATA=1 is added on every Windows install.
                installArguments.Add("CLEARDATA", "1");
                string arguments = "";
                string arguments2 = "";
                // Builds two copies of the list: arguments is passed to the installer, and
                // arguments2 is only logged. For example, a proxy gives
                // "AGENTPROXYBASE64=********" in arguments2 but the encoded value in arguments.
                foreach (KeyValuePair<string, string> kvp in installArguments)
                {
                    if (!String.IsNullOrEmpty(arguments))
                    {
                        arguments = arguments + " ";
                        arguments2 = arguments2 + " ";
                    }
                    arguments = arguments + String.Format("{0}={1}", kvp.Key, EscapeChars(kvp.Value));
                    // These two keys are masked in the logged copy; all other values are logged
                    // escaped, exactly as they are sent.
                    if (kvp.Key == "AMT_PASSWORD" || kvp.Key == "AGENTPROXYBASE64")
                    {
                        arguments2 = arguments2 + String.Format("{0}=********", kvp.Key);
                    }
                    else
                    {
                        arguments2 = arguments2 + String.Format("{0}={1}", kvp.Key, EscapeChars(kvp.Value));
                    }
                }
                // Both copies are wrapped in the /s /v"/qn ..." template, so the logged command
                // has the same shape as the one actually run.
                arguments = String.Format(RemediationModule.Remediation.PRODUCT_INSTALL_ARGUMENTS, arguments);
                arguments2 = String.Format(RemediationModule.Remediation.PRODUCT_INSTALL_ARGUMENTS, arguments2);
                if (Logger.IsWarnEnabled)
                {
                    Logger.WarnFormat("Executing: {0} {1}", downloadFile, arguments2);
                }
                // The counter is decremented at the top of each pass. A first generic failure
                // leaves 1, so the installer processes are killed and the install is retried; a
                // second leaves 0 and ends the loop. Success, 3010 and -1 end the loop on their
                // first occurrence.
                int retryCounter = 2; //limit of 2 attempts
                // Agent messages use the display name; other products use productName.
                String productDescriptiveName = (productName.CompareTo(KEY_AGENT) == 0) ? AGENT_DISPLAY_NAME : productName;
                string oldAgentInstalledVersion = String.Empty;
                // The installed agent version is read before the install so it can be compared
                // with the version found afterwards.
                if (productName.CompareTo(KEY_AGENT) == 0)
                {
                    oldAgentInstalledVersion = GetInstalledProductVersion(targetIP, AGENT_DISPLAY_NAME, username, password);
                    if (!String.IsNullOrEmpty(oldAgentInstalledVersion))
                    {
                        if (Logger.IsWarnEnabled)
                        {
                            Logger.WarnFormat("Old remote agent detected: [{0}] version [{1}]. This agent will be uninstalled", productDescriptiveName, oldAgentInstalledVersion);
                        }
                        //Replacing an old agent needs at least one minute
                        if (installationTimeout < 60)
                        {
                            installationTimeout = 60;
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.WarnFormat("Timeout for uninstallong changed to {0} seconds", installationTimeout);
                            }
                        }
                    }
                }

                while (true)
                {
                    retryCounter--;
                
                    string rd = "";
                    // Seconds are turned into milliseconds here, inside the loop, so the value in
                    // installationTimeout stays in seconds for KillAgentInstaller.
                    int installResult = InstallMSI(targetIP, localFile, arguments, username, password, 3, ref rd, installationTimeout * 1000);

                    if (Logger.IsWarnEnabled)
                    {
                        Logger.WarnFormat("Execution returned: {0} ({1})", installResult.ToString(), GetWin32Message(installResult));
                    }
                    // 3010 (reboot required) counts as success, the same as 0, and both go on to
                    // service verification.
                    if (installResult == 0 || installResult == 3010)
                    {
                        //------------------
                        //DWN-24993:
                        bool running = false;
                        // A local install, or a remote one with reboot not allowed, polls for up
                        // to 300 seconds. A remote install with reboot allowed polls for up to 600
                        // seconds so the target can restart.
                        if (bLocalInstall || !allowReboot)
                        {
                            running = IsServiceRunning(serviceName, targetIP, username, password);
                        }
                        else
                        {
                            int timeoutInSeconds = RemediationModule.Remediation.DEFAULT_REBOOT_TIMEOUT;
                            running = WaitForRunningService(serviceName, timeoutInSeconds, targetIP, username, password);
                        }

                        string newAgentInstalledVersion = string.Empty;
                        // Version read after the install. It is empty for non-agent products or
                        // when no matching uninstall entry exists.
                        if (productName.CompareTo(KEY_AGENT) == 0)
                        {
                            newAgentInstalledVersion = GetInstalledProductVersion(targetIP, AGENT_DISPLAY_NAME, username, password);
                        }

                        string strMsg = String.Empty;
                        if (running)
                        {
                            bool successfullyInstalled = true;
                            //Special handling for agent: if there was an old installed agent and it is still there after installation, check if new agent was installed successfully
                            if (productName.CompareTo(KEY_AGENT) == 0 &&
                                !String.IsNullOrEmpty(oldAgentInstalledVersion) &&
                                !String.IsNullOrEmpty(newAgentInstalledVersion))
                            {
                                // An unchanged version means the old agent may not have been
                                // replaced. Success then depends on the old version matching the
                                // server's converted version, or on the server version being
                                // unavailable.
                                if (newAgentInstalledVersion.CompareTo(oldAgentInstalledVersion) == 0)
                                {
                                    //If old version was attempted to be updated to the latest, but the latest version is already newer version, it can be just updated to the latest cashed version.
                                    string serverVer = GetAgentVersionFromServer(this.Logger);
                                    // The server version comes from the AgentCaching configuration
                                    // and is converted to the three-part installed-version form
                                    // before comparison.
                                    if (!String.IsNullOrEmpty(serverVer))
                                    {
                                        string serverShieldVer = AgentVersionToAgentInstallshieldVersion(serverVer, this.Logger);
                                        if (serverShieldVer.CompareTo(oldAgentInstalledVersion) == 0)
                                        {
                                            if (Logger.IsDebugEnabled)
                                            {
                                                Logger.DebugFormat("{0} installation succeeded. Installed version {1} matches server version {2}", productDescriptiveName, oldAgentInstalledVersion, serverShieldVer);
                                            }
                                        }
                                        else
                                        {
                                            successfullyInstalled = false;
                                            if (Logger.IsDebugEnabled)
                                            {
                                                Logger.DebugFormat("{0} installation failed. Installed version {1} does not match cached server version {2}", productDescriptiveName, oldAgentInstalledVersion, serverShieldVer);
                                            }
                                        }
                                    }
                                    else
                                    {                                     
                                        if (Logger.IsDebugEnabled)
                                        {
                                            Logger.DebugFormat("{0} installation: Old installed version {1} matches new installed version {2}", productDescriptiveName, oldAgentInstalledVersion, newAgentInstalledVersion);
                                        }
                                    }
                                }
                                else
                                {
                                    if (Logger.IsDebugEnabled)
                                    {
                                        Logger.DebugFormat("{0} installation succeeded. Installed version {1}", productDescriptiveName, newAgentInstalledVersion);
                                    }
                                }
                            }
                            // Only this branch sets retVal to true. The mismatch branch reports a
                            // 201 line and leaves the loop.
                            if (successfullyInstalled)
                            {
                                //BZ75955: remove reboot while installing, it returns wrong code (3010)
                                strMsg = String.Format("{0} installation succeeded.", productDescriptiveName);
                                if (Logger.IsWarnEnabled)
                                {
                                    Logger.Info(strMsg);
                                }

                                installStatus.Add(strMsg);
                                retVal = true;
                                break;
                            }
                            else
                            {
                                strMsg = String.Format("{0} installation failed - An older agent version [{1}] is present that cannot be replaced.", productDescriptiveName, oldAgentInstalledVersion);
                                if (Logger.IsWarnEnabled)
                                {
                                    Logger.Warn(strMsg);
                                }
                                installStatus.Add("201 " + strMsg);
                                break;
                            }
                        }
                        else
                        {
                            // The service is not running after a successful exit code. An agent
                            // whose version is registered is reported as installed but stopped;
                            // otherwise the install is reported as failed.
                            if (productName.CompareTo(KEY_AGENT) == 0)
                            {
                                if (!String.IsNullOrEmpty(newAgentInstalledVersion))
                                {
                                    strMsg = String.Format("An agent '{0}' of version {1} is installed but its service is not running.", productDescriptiveName, newAgentInstalledVersion);
                                }
                                else
                                {
                                    strMsg = String.Format("agent '{0}' installation failed.", productDescriptiveName);
                                }
                            }
                            else
                            {
                                strMsg = String.Format("product '{0}' installation failed.", productDescriptiveName);
                            }
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.Warn(strMsg);
                            }
                            installStatus.Add("201 " + strMsg);
                            break;
                        }
                    }
                    else if (installResult == -1)
                    {
                        // InstallMSI timed out, but the product may still have installed: the
                        // service is polled for up to 300 seconds and, if it runs, the install is
                        // reported as successful.
                        bool running = WaitForRunningService(serviceName, FiveMinutesInSeconds, targetIP, username, password);
                        if (running)
                        {
                            string strMsg = String.Format("{0} installation succeeded.", productName);
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.Info(strMsg);
                            }
                            installStatus.Add(strMsg);
                            retVal = true;
                            break;
                        }
                        else
                        {
                            string err = String.Format("Failed to install {0}, execution timed out.", productName);
                            if (Logger.IsErrorEnabled)
                            {
                                Logger.Error(err);
                            }
                            installStatus.Add("201 " + err);
                            break;
                        }
                    }
                    else
                    {
                        // Any other result is a failure. The first one kills lingering installer
                        // processes and retries; the second one adds a 201 line.
                        Win32Exception win32Exception = new Win32Exception(installResult);
                        string msg = String.Format("Failed to install {0}: ", productName);
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.Error(msg + win32Exception.ToString());
                        }
                        if (retryCounter == 0)
                        {
                            installStatus.Add("201 " + msg);
                            break;
                        }
                        else
                        {
                            // Force-kills msiexec.exe and the installer image on the target before
                            // the retry, and passes installationTimeout as the wait limit for
                            // taskkill.
                            KillAgentInstaller(bLocalInstall, targetIP, username, password, installationTimeout, downloadFile);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Download failures, missing parameters and other exceptions become a 210 line,
                // and retVal stays false.
                installStatus.Add("210 " + ex.Message);
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("210 " + ex.ToString());
                }
            }
            return retVal;
        }
        //----------------------------------------------
        public string GetInstalledProductVersion(string targetIP, string productName, string username, string password)
        {
            // Returns "" when no matching uninstall entry exists, when the entry has no
            // DisplayVersion, or when any step throws.
            string productVersion = string.Empty;
            try
            {
                // The architecture is queried with the caller's address before localhost is
                // normalised, and it picks the Wow6432Node key on x64 targets.
                WMIHelper.OSArchitecture osArch = WMIHelper.GetOSArchitecture(targetIP, username, password);
                bool OnWin64 = osArch == WMIHelper.OSArchitecture.X64 ? true : false;
                string uninstallKey = OnWin64 ? UNINSTALL_REGKEY64 : UNINSTALL_REGKEY;

                if (Utility.IsLocalHost(targetIP))
                {
                    targetIP = "127.0.0.1";
                }

                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("GetInstalledProductVersion: getting installed product version for: {0}", targetIP);
                }
                WMIConnection conn = new WMIConnection(targetIP, REGISTRY_NAMESPACE, username, password);

                string installerDisplayVersion = string.Empty;
                // Only the DisplayVersion out value is used; the returned uninstall string is
                // ignored here.
                GetInstallerKey(conn, uninstallKey, productName, AGENT_PROBE_VENDOR, out installerDisplayVersion);

                if (!string.IsNullOrEmpty(installerDisplayVersion))
                {
                    productVersion = installerDisplayVersion;
                }
            }
            catch (System.Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("GetInstalledProductVersion: exception caught: {0}", ex.Message);
                }
            }
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("GetInstalledProductVersion: installed product version for: {0} = [{1}]", targetIP, productVersion);
            }
            return productVersion;
        }
        //----------------------------------------------
        public static string GetAgentVersionFromServer(AgentLog Logger)
        {
            // Returns "" when the configuration cannot be read or has no Version entry. Exceptions
            // are logged and swallowed.
            string serverVersion = String.Empty;
            try
            {
                ServerProxy serverProxy = ServerProxy.Instance;
                // Only the first returned configuration is examined, and only through its
                // ComplexValues.
                T_Config[] configs = serverProxy.GetConfig(new String[] { "AgentCaching" });
                if (configs != null && configs.Length >= 1)
                {
                    T_Config agentCaching = configs[0];
                    // Each entry whose Key1 is "Version" and which has at least one value
                    // overwrites serverVersion, so the last such entry wins.
                    foreach (T_Config config in agentCaching.ComplexValues)
                    {
                        if (config.Values != null && config.Values.Length >= 1)
                        {
                            switch (config.Key1)
                            {
                                case "Version":
                                    serverVersion = config.Values[0];
                                    break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("GetAgentVersionFromServer: exception caught: {0}", ex.Message);
                }
            }
            if (Logger.IsInfoEnabled)
            {
                Logger.InfoFormat("GetAgentVersionFromServer: agent verison: {0}", serverVersion);
            }
            return serverVersion;
        }
        //----------------------------------------------
        public static string AgentVersionToAgentInstallshieldVersion(string serverVersion, IAgentLog Logger)
        {
            string converted = string.Empty;
            try
            {
                // a.b.x.y is converted to a.b.(x * 10000 + y), or a.b.(1000 + y) when x is 0

                if (!String.IsNullOrEmpty(serverVersion))
                {
                    // Empty segments are dropped, so "10..2.0.45" still yields four parts.
                    string[] versionParts = serverVersion.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    if (versionParts.Length != 4)
                    {
                        return converted;
                    }

                    int verMajor = -1;
                    int verMinor = -1;
                    if (Int32.TryParse(versionParts[2], out verMajor) &&
                        Int32.TryParse(versionParts[3], out verMinor))
                    {
                        int versionPat = -1;
                        // The cap stops the fourth part from reaching the digits taken by the
                        // third: with a limit of 9999, 3 and 45 give 30045 with no overlap.
                        if (verMinor > 9999)
                        {
                            if (Logger.IsErrorEnabled)
                            {
                                Logger.ErrorFormat("AgentVersionToAgentInstallshieldVersion: build version minor version is greater than 10000 possible conflict:{0}", verMinor);
                            }
                            return converted;
                        }
                        // When the third part is 0 the result is 1000 + fourth part, so "x.y.0.7"
                        // gives "x.y.1007".
                        if (verMajor == 0)
                        {
                            versionPat = 1000 + verMinor;
                        }
                        else
                        {
                            versionPat = verMajor * 10000 + verMinor;
                        }

                        converted = String.Format("{0}.{1}.{2}", versionParts[0], versionParts[1], versionPat);
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("AgentVersionToAgentInstallshieldVersion: exception caught: {0}", ex.Message);
                }
            }
            return converted;
        }
        //----------------------------------------------
        private DTOResponse Uninstall(DTORequest taskParameter)
        {
            // Passed unchanged to ExecuteProcess as the wait limit for the remote msiexec
            // uninstall.
            int uninstallTimeout = DEFAULT_UNINSTALL_PRODUCT_TIMEOUT;
            WMIConnection wmiConnection = null;
            WMIConnection wmiConnectionRegistry = null;
            WNetConnection net = null;
            string taskID = null;
            string targetIP = null;
            List<String> installResult = new List<string>();
            bool uninstallResults = false;
            bool serverDataClear = false;
            // Stays true for Agent and Probe. The finally block disconnects the WMI and share
            // connections only on that path.
            bool windowsProduct = true;
            try
            {
                string username = CredentialsConfig.Instance.AgentUserName;
                string password = CredentialsConfig.Instance.AgentPassword;
                Hashtable parameters = taskParameter.getTaskParameter();
                taskID = ParseStringParameter(parameters, Keys.TASK_ID);
                targetIP = ParseStringParameter(parameters, KEY_TARGETURI);
                if (Logger.IsWarnEnabled)
                {
                    Logger.WarnFormat("Uninstall: Start. taskID = {0}", taskID);
                }

                InstallerType installerType = ParseInstallerType(parameters, KEY_UNINSTALLTYPE);

                // Any type other than Agent or Probe takes the SSH-based uninstall through the Mac
                // or Linux installer classes.
                if (installerType != InstallerType.Agent && installerType != InstallerType.Probe)
                {
                    windowsProduct = false;
                }

                if (!windowsProduct)
                {
                    //Uninstall agent for non-windows devices
                    if (installerType == InstallerType.MacAgent)
                    {
                        // Empty script and file names are passed because uninstalling needs no
                        // downloaded files.
                        InstallMacAgent agentInstaller = new InstallMacAgent(Logger, "", "");
                        username = ParseStringParameter(parameters, KEY_SSHUSERNAME);
                        password = ParseStringParameter(parameters, KEY_SSHPASSWORD);

                        uninstallResults = agentInstaller.UnInstallation(targetIP, username, password, installResult);
                        // serverDataClear and uninstallResults must both be true for the final
                        // COMPLETED status. A false result throws right after, so the report shows
                        // 201.
                        serverDataClear = true;
                        if (uninstallResults)
                        {
                            installResult.Add(NLocalMsg.Get_Exception_String("AG_ERR_REMI_016", 3) + "(Mac agent)");
                            if (Logger.IsDebugEnabled)
                            {
                                Logger.Debug("Successfully uninstalled (Mac agent)");
                            }
                        }
                        else
                        {
                            if (Logger.IsDebugEnabled)
                            {
                                Logger.Debug("Failed to uninstall (Mac agent)");
                            }
                            throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REMI_017", "(Mac agent)"));
                        }
                    }
                    else // Linux agent
                    {
                        // This branch covers both RhelAgent and UbuntuAgent; installerType tells
                        // the installer class which one.
                        InstallLinuxAgent agentInstaller = new InstallLinuxAgent(Logger, installerType, "");
                        username = ParseStringParameter(parameters, KEY_SSHUSERNAME);
                        password = ParseStringParameter(parameters, KEY_SSHPASSWORD);

                        uninstallResults = agentInstaller.UnInstallation(targetIP, username, password, installResult);
                        serverDataClear = true;
                        if (uninstallResults)
                        {
                            installResult.Add(NLocalMsg.Get_Exception_String("AG_ERR_REMI_016", 3) + "(Lunux agent)");
                            if (Logger.IsDebugEnabled)
                            {
                                Logger.DebugFormat("Successfully uninstalled (Linux {0} agent)", installerType.ToString());
                            }
                        }
                        else
                        {
                            if (Logger.IsDebugEnabled)
                            {
                                Logger.DebugFormat("Failed to uninstall (Linux {0} agent)", installerType.ToString());
                            }
                            throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REMI_017", "(Linux agent)"));
                        }
                    }
                }
                else // Windows
                {
                    if (Logger.IsWarnEnabled)
                    {
                        Logger.WarnFormat("Uninstall: Start. TargetIP = {0}", targetIP);
                    }
                    string adminSharePath = "";
                    if (Utility.IsLocalHost(targetIP))
                    {
                        targetIP = "127.0.0.1";
                    }
                    adminSharePath = @"\\" + targetIP + @"\ADMIN$";
                    wmiConnection = new WMIConnection(targetIP, RemediationModule.Remediation.QUERY_NAMESPACE, username, password);
                    wmiConnectionRegistry = new WMIConnection(targetIP, RemediationModule.Remediation.REGISTRY_NAMESPACE, username, password);
                    // The ADMIN$ share connection is opened only for remote targets. A failure
                    // throws, and the catch clauses map it to a status code.
                    if (targetIP != "127.0.0.1")
                    {
                        net = new WNetConnection(username, password, adminSharePath);
                        net.Connect();
                    }
                    //--------
                    WMIHelper.OSArchitecture osArch = WMIHelper.GetOSArchitecture(targetIP, username, password);
                    bool OnWin64 = osArch == WMIHelper.OSArchitecture.X64 ? true : false;
                    string uninstallKey = OnWin64 ? UNINSTALL_REGKEY64 : UNINSTALL_REGKEY;
                    if (Logger.IsWarnEnabled)
                    {
                        Logger.WarnFormat("Uninstall: OS Detected is 64 bit= {0}", OnWin64);
                    }
                    //----------
                    //BZ76046 - many environments seem to be seeing issues with remediation where a reg-key or remnant in install is removing the option to do ProductId

                    if (Logger.IsWarnEnabled)
                    {
                        Logger.Warn("Uninstall: BZ76046 - not checking for  Win32_Product");
                    }
                    // With this flag false, the registry uninstall-string path below decides the
                    // outcome and the Win32_Product branches are not entered.
                    bool win32ProductExists = false; //DWN-35569 - agent remediation  execution order changed causing issues

                    ManagementObjectCollection wmiAgents = null;
                    String AgentInstalledKey = null;
                    string displayVersion = string.Empty;
                    // Looks up the product's uninstall entry by display name and vendor.
                    // AgentInstalledKey holds its UninstallString, or null when no entry matches.
                    if (installerType == InstallerType.Agent)
                    {
                        if (win32ProductExists)
                        {
                            wmiAgents = GetBranovikProducts(wmiConnection, AGENT_DISPLAY_NAME, AGENT_PROBE_VENDOR);
                        }
                        else
                        {
                            AgentInstalledKey = GetInstallerKey(wmiConnectionRegistry, uninstallKey, AGENT_DISPLAY_NAME, AGENT_PROBE_VENDOR, out displayVersion);
                        }
                        // ReadRemoteRegistry throws GenericException when the WMI read fails,
                        // which ends the uninstall with a 201 line.
                        ReadRemoteRegistry(wmiConnectionRegistry, "HKEY_LOCAL_MACHINE", uninstallKey + @"\" + LEGACY_AGENT_REGKEY, UNINSTALL_ATTRIBUTE);
                    }
                    else if (installerType == InstallerType.Probe)
                    {
                        if (win32ProductExists)
                        {
                            wmiAgents = GetBranovikProducts(wmiConnection, PROBE_DISPLAY_NAME, AGENT_PROBE_VENDOR);
                        }
                        else
                        {
                            AgentInstalledKey = GetInstallerKey(wmiConnectionRegistry, uninstallKey, PROBE_DISPLAY_NAME, AGENT_PROBE_VENDOR, out displayVersion);
                        }
                        ReadRemoteRegistry(wmiConnectionRegistry, "HKEY_LOCAL_MACHINE", uninstallKey + @"\" + LEGACY_PROBE_REGKEY, UNINSTALL_ATTRIBUTE);
                    }
                    //---
                    //BEGIN DUAL UNINSTALL
                    if (win32ProductExists)
                    {
                        // Invokes the WMI Uninstall method on each matching product, then queries
                        // again and counts success only when nothing matches any more.
                        if (wmiAgents != null && wmiAgents.Count > 0)
                        {
                            foreach (ManagementObject wmiStaticFile in wmiAgents)
                            {
                                uint methodResult = (uint)wmiStaticFile.InvokeMethod(ACTION_UNINSTALL, null);
                                if (methodResult != 0)
                                {
                                    if (Logger.IsDebugEnabled)
                                    {
                                        Logger.Debug("Failed to uninstall (.NET version), \"Uninstall\" returned: " + methodResult.ToString());
                                    }
                                    throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REME_008", "AG_ERR_CMN_003", ":", methodResult.ToString()));
                                }
                            }
                            if (installerType == InstallerType.Agent)
                            {
                                wmiAgents = GetBranovikProducts(wmiConnection, AGENT_DISPLAY_NAME, AGENT_PROBE_VENDOR);
                            }
                            else if (installerType == InstallerType.Probe)
                            {
                                wmiAgents = GetBranovikProducts(wmiConnection, PROBE_DISPLAY_NAME, AGENT_PROBE_VENDOR);
                            }
                            if (wmiAgents == null || wmiAgents.Count == 0)
                            {
                                uninstallResults = true;
                                installResult.Add(NLocalMsg.Get_Exception_String("AG_ERR_REMI_016", 3) + "(.NET version)");
                                if (Logger.IsDebugEnabled)
                                {
                                    Logger.Debug("Successfully uninstalled (.NET version)");
                                }
                            }
                            else
                            {
                                if (Logger.IsDebugEnabled)
                                {
                                    Logger.Debug("Failed to uninstall (.NET version), process completed but did not uninstall product");
                                }
                                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REMI_017", "(.NET version)", "AG_ERR_REMI_018"));
                            }
                        }
                        else
                        {
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.Info(".NET version not present");
                            }
                            installResult.Add(".NET" + NLocalMsg.Get_Exception_String("AG_ERR_REMI_019", 3));
                            uninstallResults = true;
                        }
                    }
                    else if (!String.IsNullOrEmpty(AgentInstalledKey)) // .NET legacy
                    {
                        // Example: an UninstallString of "MsiExec.exe /X{product-code}" contains
                        // msiexec.exe at index 0 under the case-insensitive search. A string
                        // without it leaves uninstallResults false with no status line.
                        int index = AgentInstalledKey.IndexOf("msiexec.exe", StringComparison.OrdinalIgnoreCase);
                        if (index > -1)
                        {
                            //We are going for the .NET legacy version
                            String System32Folder = GetSystem32Folder(wmiConnection, OnWin64);
                            if (String.IsNullOrEmpty(System32Folder))
                            {
                                if (Logger.IsErrorEnabled)
                                {
                                    Logger.Error("Unable to retreive System32 folder.");
                                }
                                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REMI_015", 3));
                            }
                            // Cuts off the 11 characters of "msiexec.exe" and trims: "MsiExec.exe
                            // /X{product-code}" becomes "/X{product-code}", and
                            // UNINSTALLATION_COMMAND_PARAMS is appended to it.
                            AgentInstalledKey = AgentInstalledKey.Substring(index + 11).Trim();
                            // ExecuteProcess returns 0 only when the remote process was created
                            // and finished within the wait limit; -1 covers both start failure and
                            // timeout.
                            if (ExecuteProcess(wmiConnection, Path.Combine(System32Folder, "msiexec.exe"), AgentInstalledKey + Remediation.UNINSTALLATION_COMMAND_PARAMS, uninstallTimeout) != -1)
                            {
                                if (installerType == InstallerType.Agent)
                                {
                                    AgentInstalledKey = GetInstallerKey(wmiConnectionRegistry, uninstallKey, AGENT_DISPLAY_NAME, AGENT_PROBE_VENDOR, out displayVersion);
                                }
                                else if (installerType == InstallerType.Probe)
                                {
                                    AgentInstalledKey = GetInstallerKey(wmiConnectionRegistry, uninstallKey, PROBE_DISPLAY_NAME, AGENT_PROBE_VENDOR, out displayVersion);
                                }
                                // Success is judged by the uninstall entry having disappeared from
                                // the registry, not by msiexec's exit code, which ExecuteProcess
                                // does not return.
                                if (String.IsNullOrEmpty(AgentInstalledKey)) //no uninstall registry keys left
                                {
                                    uninstallResults = true;
                                    installResult.Add(NLocalMsg.Get_Exception_String("AG_ERR_REMI_016", 3) + "(.NET version)");
                                    if (Logger.IsDebugEnabled)
                                    {
                                        Logger.Debug("Successfully uninstalled (.NET version)");
                                    }
                                }
                                else
                                {
                                    if (Logger.IsWarnEnabled)
                                    {
                                        Logger.Info("Failed to uninstall (.NET version), process completed but did not uninstall product");
                                    }
                                    throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REMI_017", "(.NET version)", ",", "AG_ERR_REMI_018"));
                                }
                            }
                            else
                            {
                                if (Logger.IsWarnEnabled)
                                {
                                    Logger.Info("Failed to uninstall (.NET version), process did not start or complete");
                                }
                                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REMI_017", "(.NET version)", ",", "AG_ERR_REMI_020"));
                            }
                        }
                    }
                    else // .NET version
                    {
                        {
                            // No uninstall entry found: reported as not present and counted as
                            // success.
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.Info(".NET version not present");
                            }
                            installResult.Add(".NET" + NLocalMsg.Get_Exception_String("AG_ERR_REMI_019", 3));
                            uninstallResults = true;
                        }
                    }
                    // Every Windows path that ends without throwing sets this, so the final status
                    // follows uninstallResults.
                    serverDataClear = true;
                    //END DUAL
                }
            }
            catch (MissingParameterException ex)
            {
                // Maps exceptions to status codes: 101 for a missing parameter, 102 for an invalid
                // one, 205 when WMI is unreachable or access is denied, and 201 for everything
                // else.
                installResult.Add("101 " + ex.Message);
            }
            catch (InvalidParameterException ex)
            {
                installResult.Add("102 " + ex.Message);
            }
            catch (WMIUnreachableException ex)
            {
                installResult.Add("205 " + ex.Message);
            }
            catch (WMIAccessDenyException ex)
            {
                installResult.Add("205 " + ex.Message);
            }
            catch (GenericException ex)
            {
                installResult.Add("201 " + ex.Message);
            }
            catch (System.Exception ex)
            {
                installResult.Add("201 " + ex.Message);
            }
            finally
            {
                // Releases the share connection and both WMI connections that were opened; each
                // one is checked for null because an earlier step may have thrown before it was
                // created.
                if (windowsProduct)
                {
                    if (net != null)
                    {
                        net.Disconnect();
                    }
                    if (wmiConnection != null)
                    {
                        wmiConnection.Disconnect();
                        wmiConnection = null;
                    }
                    if (wmiConnectionRegistry != null)
                    {
                        wmiConnectionRegistry.Disconnect();
                        wmiConnectionRegistry = null;
                    }
                }
            }
            // COMPLETED requires both the uninstall result and serverDataClear.
            return GenerateResponseData(
                taskID,
                installResult.ToArray(),
                (uninstallResults && serverDataClear));
        }
        //----------------------------------------------
        private DTOResponse GenerateResponseData(
            String taskId,
            String[] installResult,
            bool status)
        {
            // Builds one action report holding every status line. Convert.ToInt32 on the task ID
            // throws FormatException for non-numeric text, and a null ID gives 0.
            DTOResponse response = null;
            T_ActionReport[] items = new T_ActionReport[] { new T_ActionReport() };
            // The same numeric task ID is used both as the report's ActionID and in the
            // DTOResponse.
            items[0].ActionID = Convert.ToInt32(taskId); ;
            items[0].ResultsDetail = installResult;
            items[0].ActionStatus = status ? TASK_COMPLETE : TASK_FAILED;
            response = new DTOResponse(
                items,
                Convert.ToInt32(taskId),
                status);
            return response;
        }
        //----------------------------------------------
        private string ParseStringParameter(Hashtable parameters, string key)
        {
            // Throws MissingParameterException when the key is absent, its value is null, or the
            // value is blank after trimming. Otherwise it returns the trimmed text.
            string retVal;
            if (!parameters.ContainsKey(key))
            {
                throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_002", ":", key));
            }
            if (parameters[key] == null)
            {
                throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_REMO_009", 3) + key);
            }
            // Non-string values, such as boxed numbers, are turned into text with ToString before
            // trimming.
            if (parameters[key] is string)
            {
                retVal = (string)parameters[key];
            }
            else
            {
                retVal = parameters[key].ToString();
            }
            // Trimming before the emptiness test makes a whitespace-only value count as missing.
            retVal = retVal.Trim();
            if (String.IsNullOrEmpty(retVal))
            {
                throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_REMO_009", 3) + key);
            }
            return retVal;
        }
        //----------------------------------------------
        private string ParseStringParameter(Hashtable parameters, string key, string defaultValue)
        {
            // Swallows every exception from the strict overload and returns defaultValue, so
            // missing, null and blank values all yield the default.
            try
            {
                return ParseStringParameter(parameters, key);
            }
            catch
            {
                return defaultValue;
            }
        }
        //----------------------------------------------
        private int ParseIntParameter(Hashtable parameters, string key, Int32 defaultValue)
        {
            // The default is kept when parameters is null, the key is absent, the value is not a
            // string (the cast throws), or the text does not parse as an integer.
            Int32 retVal = defaultValue;
            try
            {
                if (parameters != null && parameters.ContainsKey(key))
                {
                    // Example: "900" gives 900; "15m" or a boxed int falls back to the default.
                    retVal = Int32.Parse((string)parameters[key]);
                }
            }
            catch
            {

            }
            return retVal;
        }
        //----------------------------------------------
        private bool ParseBooleanParameter(Hashtable parameters, string key, bool defaultValue)
        {
            // Only a case-insensitive match with the opposite of the default flips the result.
            // With a default of false: "true" or "TRUE" gives true, while "yes", "1" or a missing
            // key gives false.
            Boolean retVal = defaultValue;
            string strVal = ParseStringParameter(parameters, key, defaultValue.ToString());
            strVal = strVal.Trim();
            // bool.ToString produces "True" or "False", which is the text the value is compared
            // with.
            string compareTo = (!defaultValue).ToString();
            if (String.Compare(strVal, compareTo, true) == 0)
            {
                retVal = !defaultValue;
            }
            return retVal;
        }
        //----------------------------------------------
        private InstallerType ParseInstallerType(Hashtable parameters, string key)
        {
            // Case-insensitive mapping of the parameter text to InstallerType. A missing key
            // throws MissingParameterException; any other text throws InvalidParameterException
            // with the value in the message.
            InstallerType installerType;

            string strVal = ParseStringParameter(parameters, key);
            if (String.Compare(strVal, KEY_AGENT, true) == 0)
            {
                installerType = RemediationModule.Remediation.InstallerType.Agent;
            }
            else if (String.Compare(strVal, KEY_PROBE, true) == 0)
            {
                installerType = RemediationModule.Remediation.InstallerType.Probe;
            }
            else if (String.Compare(strVal, KEY_MACAGENT, true) == 0)
            {
                installerType = RemediationModule.Remediation.InstallerType.MacAgent;
            }
            else if (String.Compare(strVal, KEY_RHELAGENT, true) == 0)
            {
                installerType = RemediationModule.Remediation.InstallerType.RhelAgent;
            }
            else if (String.Compare(strVal, KEY_UBUNTUAGENT, true) == 0)
            {
                installerType = RemediationModule.Remediation.InstallerType.UbuntuAgent;
            }
            else
            {
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_REME_001", 3) + ": " + strVal + ".");
            }
            return installerType;
        }
        //----------------------------------------------
        string GetServicePack(string targetIP, string username, string password)
        {
            // Reads CSDVersion from the remote registry, with the WMI fallback. Returns null when
            // the read fails, and GetRemoteRegKeyValue can also return "".
            String servicePack = null;
            try
            {
                servicePack = GetRemoteRegKeyValue(targetIP, username, password,
                @"SOFTWARE\Microsoft\Windows NT\CurrentVersion",
                "CSDVersion",
                RemediationModule.Remediation.RegType.KeyValueString);
            }
            catch (Exception)
            {
                servicePack = null;
            }
            return servicePack;
        }
        //----------------------------------------------
        bool GetRemoteMajorMinorVersion(string targetIP, string username, string password, ref int majorVersion, ref int minorVersion)
        {
            // Returns true whenever a non-blank CurrentVersion value was read, even if it does not
            // split into two numbers.
            bool retVal = false;
            majorVersion = -1;//invalid
            minorVersion = -1;//invalid
            try
            {
                //HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion\CurrentVersion = REG_SZ 5.1
                String cvVersion = GetRemoteRegKeyValue(targetIP, username, password,
                @"SOFTWARE\Microsoft\Windows NT\CurrentVersion",
                "CurrentVersion",
                RemediationModule.Remediation.RegType.KeyValueString);
                // Example: "6.1" splits into "6" and "1", giving major 6 and minor 1. A
                // single-part value such as "6" leaves both at -1.
                if (!String.IsNullOrWhiteSpace(cvVersion))
                {
                    string[] numbers = cvVersion.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    if (numbers.GetLength(0) >= 2)
                    {
                        // Int32.TryParse sets its out value to 0 when parsing fails, so a part
                        // such as "x" turns -1 into 0.
                        Int32.TryParse(numbers[0], out majorVersion);
                        Int32.TryParse(numbers[1], out minorVersion);
                    }
                    retVal = true;
                }
            }
            catch (Exception)
            {

            }
            return retVal;
        }
        //----------------------------------------------
        bool IsServerCore(int OsSKU){
            // DWN-24310
            // Windows Server 2008 R2 family OSs with server core or Hyper-V server
            // 12	Windows Server 2008 R2 Datacenter (without Hyper-V) 
            // 39	Windows Server 2008 R2 Datacenter without Hyper-V Server Core
            // 13	Windows Server 2008 R2 Enterprise (without Hyper-V) 
            // 40	Windows Server 2008 R2 Enterprise without Hyper-V Server Core
            // 14	Windows Server 2008 R2 Standard (without Hyper-V) 
            // 41	Windows Server 2008 R2 Standard without Hyper-V Server Core
            // 29	Windows Server 2008 R2 for Itanium-based Systems
            // http://msdn.microsoft.com/en-us/library/aa394239%28VS.85%29.aspx
            ArrayList osList = new ArrayList();
            // True only when OsSKU is one of the seven values added here.
            osList.Add(12);
            osList.Add(39);
            osList.Add(13);
            osList.Add(40);
            osList.Add(14);
            osList.Add(41);
            osList.Add(29);
            return osList.Contains(OsSKU);
        }
        //----------------------------------------------
        bool Is64Bit(string adminSharePath, string host, string userName, string password){
            // Prefers the WMI-reported architecture. Only an Unknown result falls back to checking
            // for SysWOW64 on the admin share, and a failure there is rethrown as
            // GenericException.
            bool retVal = false;
            //----------------------------
            //test to see if it is a 64 bit install system
            WMIHelper.OSArchitecture osArchitecture = WMIHelper.GetOSArchitecture(host, userName, password);
            // Unknown triggers the directory test; any other architecture counts as 64-bit only
            // when it is X64.
            if (osArchitecture == WMIHelper.OSArchitecture.Unknown)
            {
                try
                {
                    string syswow64 = adminSharePath + @"\" + KEY_SYSWOW64;
                    retVal = Directory.Exists(syswow64);
                }
                catch (Exception ex)
                {
                    string error = "Unable to detect OS type (32/64 bits): ";
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.Error(error + ex.ToString());
                    }
                    throw new GenericException(error + ex.Message);
                }
            }
            else
            {
                retVal = osArchitecture == WMIHelper.OSArchitecture.X64;
            }
            return retVal;
        }
        //----------------------------------------------
        bool DoesRemoteDirExist(string adminSharePath, string dirName)
        {
            // Returns false both when the directory is missing and when the check throws; the
            // exception is only logged at debug level.
            bool retVal = false;
            string remoteDir = Path.Combine(adminSharePath, dirName);
            Logger.InfoFormat("RemoteDir:{0} ", remoteDir);
            try
            {
                retVal = Directory.Exists(remoteDir);
            }
            catch (Exception ex)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("Remediation::DoesRemoteDirExist: exception: " + ex.Message);
                }
            }
            return retVal;
        }
        //----------------------------------------------
        public string GetRemoteRegKeyValue(string targetIP, string username, string password, string keypath, string valueName, RemediationModule.Remediation.RegType valueType)
        {
            // Tries the Remote Registry API first and switches to WMI registry access when that
            // throws or the value is absent. If the subkey itself is missing, the flag stays false
            // and null is returned with no WMI attempt.
            bool FailedRemReg = false;
            string resultValue = null;
            try
            {
                RegistryKey remoteRegBaseKey = null;
                try
                {
                    // OpenRemoteBaseKey accepts the target name or address and opens HKLM on it
                    // through the Remote Registry service.
                    remoteRegBaseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, targetIP);
                    if (remoteRegBaseKey != null)
                    {
                        Logger.Warn("Searching for Registry entry:" + keypath);
                        // Opened read-only, so reading works without write access to the key.
                        RegistryKey regKeyValue = remoteRegBaseKey.OpenSubKey(keypath, false);
                        if (regKeyValue != null)
                        {
                            object regKeyObject = regKeyValue.GetValue(valueName);
                            // A missing value sets "" and asks for the WMI fallback, which
                            // overwrites the result only if it reads something.
                            if (regKeyObject == null)
                            {
                                Logger.Warn("Registry entry not found.");
                                resultValue = string.Empty;
                                FailedRemReg = true;
                            }
                            else
                            {
                                resultValue = regKeyObject.ToString();
                                Logger.Info("Registry Entry Value:" + resultValue);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("GetRemoteRegKeyValue: Exception: " + ex.Message);
                    }
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("GetRemoteRegKeyValue: Remote Registry service could be down.");
                    }
                    // Any exception, such as the service being down or access denied, sends the
                    // read to WMI with a null result.
                    FailedRemReg = true;
                    resultValue = null;
                }
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("Trying WMI..");
                }
                /*******
                * DWN-30877
                 * Remote access to the registry is available only on domain networks. On workgroup networks, connecting to the remote registry by using the OpenRemoteBaseKey method causes a System.Security.SecurityException.
                 * On Windows Vista, the server service does not permit named pipes by default, so opening the remote registry may fail as well.
                      * */
                if (FailedRemReg)
                {
                    //old remote registry failed, try WMI
                    WMIConnection wmi = null;
                    // The WMI connection is configured through its properties; any exception here
                    // is logged and null is returned.
                    try
                    {
                        wmi = new WMIConnection();
                        wmi.HostName = targetIP;
                        wmi.UserName = username;
                        wmi.Password = password;

                        // For DWORDs the uint is returned as decimal text, so a value of 1 comes
                        // back as "1". A failed DWORD read keeps the earlier result, which may be
                        // null or "".
                        if (valueType == RegType.KeyValueDWORD)
                        {
                            uint value = 0;
                            if (ReadRemoteRegistryDWORD(wmi, "HKEY_LOCAL_MACHINE", keypath, valueName, ref value))
                            {
                                resultValue = value.ToString();
                            }
                        }
                        else
                        {
                            resultValue = ReadRemoteRegistry(wmi, "HKEY_LOCAL_MACHINE", keypath, valueName);
                        }
                    }
                    catch (Exception e)
                    {
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.Debug("GetRemoteRegKeyValue: wmi reg: exception: " + e.Message);
                        }
                        resultValue = null;
                    }
                }
            }
            catch (Exception ex)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("GetRemoteRegKeyValue: exception: " + ex.Message);
                }
                resultValue = null;
            }
            return resultValue;
        }
        //----------------------------------------------
        public bool IsDotNet45FrameworkInstalled(string targetIP, string username, string password)
        {
            // Returns true only when the Release value parses as an integer of at least 379893. A
            // null or unparsable value gives false.
            bool isRegistered = false;
            string stringValue = null;
            try
            {
                 string keypath = @"Software\Microsoft\Net Framework Setup\NDP\v4\Full";

                try
                {
                    // Read as a DWORD so that the WMI fallback uses the DWORD reader and returns
                    // decimal text that Int32.Parse can handle.
                    stringValue = GetRemoteRegKeyValue(targetIP, username, password, keypath, "Release", RemediationModule.Remediation.RegType.KeyValueDWORD);
                    if (stringValue == null)
                    {
                        if (Logger.IsErrorEnabled)
                        {
                            //the GetRemoteRegKeyValue() logged the error
                            Logger.Error("Remediation::IsDotNet45FrameworkInstalled: Failed to read remote key: " + keypath);
                        }
                        return false;
                    }
                    
                    //HKLM\Software\Microsoft\Net Framework Setup\NDP\v4\Full
                    //https://msdn.microsoft.com/en-us/library/hh925568(v=vs.110).aspx: How to: Determine Which .NET Framework Versions Are Installed
                    if(Int32.Parse(stringValue) >= 379893)
                    {
                        // Example: "379893" or any higher value sets true; "379892" or "" leaves
                        // it false, the "" case through the FormatException caught below.
                        isRegistered = true;
                    }
                }
                catch (Exception ex)
                {
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.Debug("Remediation::IsDotNet45FrameworkInstalled: remote reg: exception: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                isRegistered = false;
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("Remediation::IsDotNet45FrameworkInstalled: exception: " + ex.Message);
                }
            }
            return isRegistered;
        }
        //----------------------------------------------
        private string GetInstallerKey(WMIConnection conn, string uninstallkey, string name, string vendor, out string displayVersion)
        {
            // Set to "" up front so callers get a non-null version when no entry matches or the
            // entry has no DisplayVersion.
            displayVersion = string.Empty; //some may not have version stored at all

            string key = null;
            RegistryCommand reg = new RegistryCommand(conn);

            try
            {
                string vlower = vendor.Trim().ToLower();
                // Lists every subkey of the uninstall root through WMI. Each subkey costs one
                // DisplayName read, and a name match costs up to three more reads.
                ArrayList keys = reg.ListSubKeys("HKEY_LOCAL_MACHINE", uninstallkey, false);
                foreach (string keyName in keys)
                {
                    //BZ76046 check DisplayName as well instead of just Publisher and Comment providing Branovik
                    string displayName = ReadRemoteRegistry(conn, "HKEY_LOCAL_MACHINE", uninstallkey + @"\" +  keyName, DISPLAYNAME_ATTR);
                    // Entries without a DisplayName are skipped. The name must then match exactly,
                    // including case.
                    if (!String.IsNullOrEmpty(displayName))
                    {
                        // An empty vendor never matches, because the Publisher test runs only when
                        // vlower is not empty.
                        if (displayName == name)
                        {
                            // ReadRemoteRegistry returns "" for a missing Publisher, so Trim and
                            // ToLower below cannot hit null.
                            string fvendor = ReadRemoteRegistry(conn, "HKEY_LOCAL_MACHINE", uninstallkey + @"\" + keyName, "Publisher");
                            if (!String.IsNullOrEmpty(vlower))
                            {
                                fvendor = fvendor.Trim().ToLower();
                                if (fvendor.IndexOf(vlower) > -1)
                                {
                                    displayVersion = ReadRemoteRegistry(conn, "HKEY_LOCAL_MACHINE", uninstallkey + @"\" + keyName, "DisplayVersion");
                                    key = ReadRemoteRegistry(conn, "HKEY_LOCAL_MACHINE", uninstallkey + @"\" + keyName, UNINSTALL_ATTRIBUTE);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("GetInstallerKey: exception caught.", ex);
                }
                // Any failure during enumeration or reading is rethrown as GenericException, so
                // callers cannot tell a read error from a missing product by the return value.
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REME_011", 2) + ex.Message);
            }
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("GetInstallerKey:" + (key == null ? "NULL" : key));
            }
            return key;
        }
        //----------------------------------------------
        private ManagementObjectCollection GetBranovikProducts(WMIConnection conn, String name, String vendor)
        {
            WQLCommand command = new WQLCommand(conn);
            // Backslashes are doubled first and single quotes escaped second, so WQL string
            // literals stay well-formed. Example: A'B becomes A\'B and C:\x becomes C:\\x.
            string safeName = (name ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
            string safeVendor = (vendor ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
            return command.ExecuteWQL(@"select * from Win32_Product where Name='" + safeName + @"' AND Vendor='" + safeVendor + @"'");
        }
        //----------------------------------------------
        private bool IsServiceRunning(string serviceName, string address, string username, string password)
        {
            // Not an instant check: it polls for up to 300 seconds before reporting the service as
            // not running.
            return WaitForRunningService(serviceName, RemediationModule.Remediation.FiveMinutesInSeconds, address, username, password);
        }
        //----------------------------------------------
        bool IsWICInstalled(string targetIP, string username, string password)
        {
            // Returns true only when the NoRemove DWORD under the imaging component's uninstall
            // key reads exactly "1"; missing values and read failures give false.
            bool isRegistered = false;
            string stringValue = null;
            try
            {
                string keypath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\WIC";
                try
                {
                    // Read as a DWORD so the WMI fallback returns decimal text that can be
                    // compared with "1".
                    stringValue = GetRemoteRegKeyValue(targetIP, username, password, keypath, "NoRemove", RemediationModule.Remediation.RegType.KeyValueDWORD);
                    if (stringValue == null)
                    {
                        if (Logger.IsErrorEnabled)
                        {
                            //the GetRemoteRegKeyValue() logged the error
                            Logger.Error("Remediation::IsWICInstalled: Failed to read remote key: " + keypath);
                        }
                        return false;
                    }
                    //HKEY_LOCAL_MACHINE\Software\Microsoft\Windows\CurrentVersion\Uninstall\WIC
                    if (stringValue.CompareTo("1") == 0)
                    {
                        isRegistered = true;
                    }
                }
                catch (Exception ex)
                {
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.Debug("Remediation::IsWICInstalled: remote reg: exception: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("Remediation::IsWICInstalled: exception: " + ex.Message);
                }
            }
            return isRegistered;
        }

        //----------------------------------------------
        private bool WaitForRunningService(string serviceName, int timeoutInSeconds, string address, string username, string password)
        {
            // Polls the service status every 10 seconds until it is Running or the time budget is
            // used up. Example: 300 seconds gives checks at 0, 10, ..., 290, which is 30 checks. A
            // budget of 0 or less still gives one check and one 10-second sleep.
            bool result = false;

            // A null or empty address means the local machine: no share connection is made, and
            // the controller is built without a machine name.
            bool local = String.IsNullOrEmpty(address); //BZ71074: added address null or blank = local, old agent client GUI was not passing local IP
            WNetConnection net = null;
            try
            {
                //for some reason, when connecting to remote agent, must first connect to its ADMIN$ share even if it is blank username and password
                try
                {
                    // A failed share connection is only logged. Polling still runs and may fail on
                    // every check, which ends in false after the timeout.
                    if (!local)
                    {
                        string adminSharePath = string.Format(@"\\{0}\ADMIN$", address);
                        net = new WNetConnection(username, password, adminSharePath);
                        net.Connect();
                    }
                }
                catch (Exception ex)
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("WaitForRunningService: exception caught connecting to share: {0}", ex.ToString());
                    }
                    //DWN-28112
                }
                //---------
                if (Logger.IsInfoEnabled)
                {
                    Logger.InfoFormat("WaitForRunningService: checking for service '{0}' on: {1}", serviceName, address);
                }
                // The loop body runs at least once, so the status is checked even when
                // timeoutInSeconds starts at zero or below.
                do
                {
                    ServiceController controller = null;
                    try
                    {
                        //BZ71074: added support for constructing (local) agent service controller object; for remote agent specify address
                        if (local)
                        {
                            // Reading Status throws InvalidOperationException when the service
                            // does not exist or cannot be reached; the catch below treats that as
                            // not running yet.
                            controller = new ServiceController(serviceName);
                        }
                        else
                        {
                            controller = new ServiceController(serviceName, address);
                        }
                        // Running is the only state accepted: StartPending and the other states
                        // keep the loop going.
                        if (controller != null && controller.Status == ServiceControllerStatus.Running)
                        {
                            result = true;
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("WaitForRunningService: exception caught: {0}", ex.Message);
                        }
                    }
                    finally
                    {
                        if (controller != null)
                        {
                            controller.Close();
                        }
                    }
                    if (Logger.IsInfoEnabled)
                    {
                        Logger.InfoFormat("WaitForRunningService: service '{0}' not started yet on: {1}. Waiting {2} seconds", serviceName, address, 10);
                    }
                    // A fixed 10-second sleep. The budget is decremented by 10 whether or not the
                    // check threw.
                    System.Threading.Thread.Sleep(10 * 1000);
                    timeoutInSeconds = timeoutInSeconds - 10;
                } while (timeoutInSeconds > 0);

                if (!result)
                {
                    if (Logger.IsInfoEnabled)
                    {
                        Logger.InfoFormat("WaitForRunningService: waiting for service '{0}' on: {1} has timed out", serviceName, address);
                    }
                    //DWN-28112, return false
                }
            }
            finally
            {
                // The remote share connection is closed only if it was opened and is still
                // connected.
                if (!local && net != null && net.Connected)
                {
                    net.Disconnect();
                }
            }
            if (Logger.IsWarnEnabled)
            {
                Logger.WarnFormat("WaitForRunningService ({0}): {1}", serviceName, result.ToString());
            }
            return result;
        }
        //----------------------------------------------
        private bool StopAgentService(bool isLocal, string targetIP, string userName, string password, int timeout)
        {
            // timeout is in minutes, since TimeSpan(0, timeout, 0) takes minutes. One deadline
            // covers both stop phases, so time spent on the maintenance service shortens the wait
            // for the agent service.
            DateTime dt = DateTime.Now.Add(new TimeSpan(0, timeout, 0));
            int sleepTimeout = 3000;
            bool result = false;
            ServiceController ctrl = null;


            try
            {
                //stop agent maint first, then agent service
                bool stopped = false;
                // The maintenance service is stopped before the agent service. Any exception in
                // this phase, including a missing service, is ignored.
                if (isLocal)
                {
                    ctrl = new ServiceController(AGENTMAINT_SERVICENAME);
                }
                else
                {
                    ctrl = new ServiceController(AGENTMAINT_SERVICENAME, targetIP);
                }
                if (ctrl != null)
                {
                    if (ctrl.Status == ServiceControllerStatus.Running)
                    {
                        ctrl.Stop();
                    }
                    // Polls every 3 seconds and ends early on a stopped service, on the deadline,
                    // or when this agent process itself is stopping.
                    while (!stopped && DateTime.Now.CompareTo(dt) < 0 && StatusMachine.Instance.Status != AgentStatus.STOPPING)
                    {
                        ctrl.Refresh();
                        if (ctrl.Status != ServiceControllerStatus.Stopped)
                        {
                            System.Threading.Thread.Sleep(sleepTimeout);
                        }
                        else
                        {
                            stopped = true;
                        }
                    }
                }
            }
            catch
            {
                //no problem, it does not exists.
            }

            // Second phase for the agent service, reusing the same deadline and the same 3-second
            // polling.
            try
            {
                if (isLocal)
                {
                    ctrl = new ServiceController(AGENT_SERVICENAME);
                }
                else
                {
                    ctrl = new ServiceController(AGENT_SERVICENAME, targetIP);
                }
                if (ctrl != null)
                {
                    if (ctrl.Status == ServiceControllerStatus.Running)
                    {
                        ctrl.Stop();
                    }
                    while (!result && DateTime.Now.CompareTo(dt) < 0 && StatusMachine.Instance.Status != AgentStatus.STOPPING)
                    {
                        ctrl.Refresh();
                        if (ctrl.Status != ServiceControllerStatus.Stopped)
                        {
                            System.Threading.Thread.Sleep(sleepTimeout);
                        }
                        else
                        {
                            if (Logger.IsDebugEnabled)
                            {
                                Logger.Debug("Existing agent service is stopped successfully");
                            }
                            result = true;
                        }
                    }
                }
            }
            catch (InvalidOperationException) //BZ71074: when the agent is NOT INSTALLED, the above code throws an exception hence marking stop as sucessful
            {
                // A missing agent service throws InvalidOperationException, which is treated as
                // already stopped, so no taskkill runs.
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("No existing agent service, no need to stop");
                }
                result = true;
            }
            catch (Exception ex)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("StopService", ex);
                }
            }
            // When the service still has not stopped, both image names are force-killed with
            // taskkill and the status is read again.
            if (!result)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("Existing agent service was not stopped successfully, will kill it. Service status: " + ctrl.Status);
                }
                //try to KILL
                Process process = null;
                // taskkill runs on this machine; for a remote target the /S, /U and /P switches
                // point it at that host.
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                psi.FileName = "taskkill.exe";
                //taskkill /S targetIP /U user /P password /F /IM AgentMaint.exe
                psi.Arguments = (isLocal ? "" : @"/S " + QuoteStringIfNeeded(targetIP)) + (isLocal ? "" : @" /U " + QuoteStringIfNeeded(userName)) + (isLocal ? "" : @" /P " + QuoteStringIfNeeded(password)) + @" /F /IM " + RemediationModule.Remediation.AGENTMAINT_APPNAME;
                try
                {
                    process = Process.Start(psi);
                    if (process != null)
                    {
                        if (!WaitProcessToComplete(process, timeout))
                        {
                            if (!process.HasExited)
                            {
                                process.Kill();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.Error("StopService: ", ex);
                    }
                }
                //taskkill /S targetIP /U user /P password /F /IM agent.exe
                psi.Arguments = (isLocal ? "" : @"/S " + QuoteStringIfNeeded(targetIP)) + (isLocal ? "" : @" /U " + QuoteStringIfNeeded(userName)) + (isLocal ? "" : @" /P " + QuoteStringIfNeeded(password)) + @" /F /IM " + RemediationModule.Remediation.AGENT_APPNAME;
                try
                {
                    process = Process.Start(psi);
                    if (process != null)
                    {
                        if (!WaitProcessToComplete(process, timeout))
                        {
                            if (!process.HasExited)
                            {
                                process.Kill();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.Error("StopService: ", ex);
                    }
                }
                // The final status check refreshes the controller created in the agent-service
                // phase; Stopped turns the result into success.
                ctrl.Refresh();

                //and double check
                if (ctrl.Status == ServiceControllerStatus.Stopped)
                {
                    result = true;
                }
            }
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("StopService: " + result.ToString());
            }
            return result;
        }
        //----------------------------------------------
        private int ExecuteLocalProcess(string appName, string options, int timeout)
        {
            // Returns the exit code, or -1 when the process was killed after WaitProcessToComplete
            // gave up. A start failure or a null process throws GenericException.
            int result = -1;
            Process process = null;
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.FileName = appName;
            psi.Arguments = options;
            try
            {
                process = Process.Start(psi);
            }
            catch(Exception ex)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("ExecuteLocalProcess: Failed to install {0}. Exception: {1}", appName, ex.Message);
                }
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_044", 2) + ": " + appName + ". " + NLocalMsg.Get_Exception_String("AG_ERR_CIRC_022", 2) + ex.Message);
            }
            if (process == null)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("ExecuteLocalProcess: Failed to install {0}, process returned null", appName);
                }
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REMO_044", 2) + appName);
            }
            // WaitProcessToComplete returns false on its deadline or when the agent is stopping.
            // If the process exited in that window anyway, its exit code is still read.
            if (!WaitProcessToComplete(process, timeout))
            {
                if (!process.HasExited)
                {
                    process.Kill();
                }
                else
                {
                    result = process.ExitCode;
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("ExecuteLocalProcess: Successfully installed {0}. Return code: {1}", appName, result);
                    }
                }
            }
            else 
            {
                result = process.ExitCode;
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("ExecuteLocalProcess: Successfully installed {0}. Return code: {1}", appName, result);
                }
            }
            return result;
        }
        //----------------------------------------------
        private int ExecuteProcess(WMIConnection wmiConnection, string targetPath, string parameters, int timeout)
        {
            // Starts the command on the target through WMI. The return value is 0 or -1, not the
            // process's exit code.
            ProcessCommand pc = new ProcessCommand(wmiConnection);
            string command = targetPath + @" " + parameters;
            int HasCompleted = -1;
            // A pid of 0 means the remote process was not created, and the method returns -1
            // without waiting.
            uint pid = pc.CreateProcess(command, null, true);
            // The wait is handed to ProcessCommand with the timeout value passed through
            // unchanged.
            if (pid != 0 && pc.WaitProcessIDCompleted(pid.ToString(), timeout))
            {
                HasCompleted = 0;
            }
            return HasCompleted;
        }
        //----------------------------------------------
        private int ExecuteProcessWithoutWMI(string exeName, bool isLocal, string targetIP, string userName, string password, string appName, string options, int timeout, bool useSystemAccount)
        {
            // Runs appName through the remote-execution tool in exeName. Returns the exit code, or
            // -1 when the process was killed after the wait, and throws GenericException when the
            // tool cannot be started.
            int result = -1;
            Process process = null;
            bool UseSysAccount = useSystemAccount;

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.FileName = exeName;
            string Argument4LogFile = string.Empty;
            // The two branches differ only in -s before -u, which is added when useSystemAccount
            // is true. Local runs drop the host, user and password parts.
            if (!UseSysAccount)
            {
                psi.Arguments = "-accepteula " + (isLocal ? "" : @"\\" + targetIP) + (isLocal ? "" : @" -u " + QuoteStringIfNeeded(userName)) + (isLocal ? "" : @" -p " + QuoteStringIfNeeded(password)) + " " + QuoteStringIfNeeded(appName) + " " + options; 
                // The logged copy is the same command with the password replaced by a fixed
                // placeholder word, so credentials do not reach the log.
                Argument4LogFile = "-accepteula " + (isLocal ? "" : @"\\" + targetIP) + (isLocal ? "" : @" -u " + QuoteStringIfNeeded(userName)) + (isLocal ? "" : @" -p somePassword") + " " + QuoteStringIfNeeded(appName) + " " + options;
            }
            else
            {
                psi.Arguments = "-accepteula " + (isLocal ? "" : @"\\" + targetIP) + (isLocal ? "" : @" -s -u " + QuoteStringIfNeeded(userName)) + (isLocal ? "" : @" -p " + QuoteStringIfNeeded(password)) + " " + QuoteStringIfNeeded(appName) + " " + options; 
                Argument4LogFile = "-accepteula " + (isLocal ? "" : @"\\" + targetIP) + (isLocal ? "" : @" -s -u " + QuoteStringIfNeeded(userName)) + (isLocal ? "" : @" -p somePassword") + " " + QuoteStringIfNeeded(appName) + " " + options;
            }
            if (Logger.IsWarnEnabled)
            {
                Logger.Info("ExecuteProcessWithoutWMI: Install command: " + exeName);
            }
            if (Logger.IsWarnEnabled)
            {
                Logger.Info("ExecuteProcessWithoutWMI: Install arguments: " + Argument4LogFile);
            }
            try
            {
                process = Process.Start(psi);
                Logger.Debug("ExecuteProcessWithoutWMI: Process started");
            }
            catch (Exception ex)
            {
                if (Logger.IsWarnEnabled)
                {
                    Logger.WarnFormat("ExecuteProcessWithoutWMI: Failed to install {0}. Exception: {1}", appName, ex.Message);
                }
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_WMI_044", 2) + ": " + appName + ". " + NLocalMsg.Get_Exception_String("AG_ERR_CIRC_022", 2) + ex.Message);
            }
            if (process == null)
            {
                if (Logger.IsWarnEnabled)
                {
                    Logger.WarnFormat("ExecuteProcessWithoutWMI: Failed to install {0}, process returned null", appName);
                }
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REMO_044", 2) + appName);
            }
            // Same completion handling as ExecuteLocalProcess: killed on timeout, and the exit
            // code is read if the process exited in the meantime.
            if (!WaitProcessToComplete(process, timeout))
            {
                if (!process.HasExited)
                {
                    process.Kill();
                }
                else
                {
                    result = process.ExitCode;
                    if (Logger.IsWarnEnabled)
                    {
                        Logger.WarnFormat("ExecuteProcessWithoutWMI: Successfully installed {0}. Return code: {1}", appName, result);
                    }
                }
            }
            else 
            {
                result = process.ExitCode;
                if (Logger.IsWarnEnabled)
                {
                    Logger.WarnFormat("ExecuteProcessWithoutWMI: Successfully installed {0}. Return code: {1}", appName, result);
                }
            }
            return result;

        }
        //----------------------------------------------
        private string QuoteStringIfNeeded(string str)
        {
            // Null becomes "". A value containing a space or a double quote is wrapped in quotes
            // with its inner quotes backslash-escaped: my pass becomes "my pass", and a"b becomes
            // "a\"b".
            string Quoted = "";

            if (String.IsNullOrEmpty(str)) { str = ""; }

            // Only spaces and double quotes trigger quoting; tabs and other characters are passed
            // through as they are.
            int WhiteSpaceIndex = str.IndexOf(' ');
            int QuoteIndex = str.IndexOf('"');
            if (WhiteSpaceIndex >= 0 || QuoteIndex >= 0)
            {
                Quoted = "\"" + str.Replace("\"", "\\\"") + "\""; 
            }
            else
            {
                Quoted = str;
            }
            return Quoted;
        }
        //----------------------------------------------
        public  bool WaitProcessToComplete(Process process, int timeout) //DWN-42136 made public from private
        {
            // timeout is in minutes. Example: 15 polls every 3 seconds for up to 15 minutes, about
            // 300 polls.
            DateTime dt = DateTime.Now.Add(new TimeSpan(0, timeout, 0));
            int sleepTimeout = 3000;
            // Returns false either at the deadline or as soon as this agent process enters the
            // STOPPING state; callers kill the process in both cases.
            while (DateTime.Now.CompareTo(dt) < 0 && StatusMachine.Instance.Status != AgentStatus.STOPPING)
            {
                if (process.HasExited)
                {
                    return true;
                }
                System.Threading.Thread.Sleep(sleepTimeout);
            }
            return false;
        }
        //----------------------------------------------
        private void KillAgentInstaller(bool isLocal, string targetIP, string userName, string password, int timeout, string installerFilename)
        {
            // Force-kills msiexec.exe and the installer image on the target before the install is
            // retried. Failures are logged and swallowed so the retry still goes ahead.
            Process process = null;
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.FileName = "taskkill.exe";
            // /IM msiexec.exe ends every process with that image name on the target, not only the
            // one started by this task. The installer name is quoted when it contains spaces.
            psi.Arguments = (isLocal ? "" : @"/S " + QuoteStringIfNeeded(targetIP)) + (isLocal ? "" : @" /U " + QuoteStringIfNeeded(userName)) + (isLocal ? "" : @" /P " + QuoteStringIfNeeded(password)) + @" /F /IM msiexec.exe /IM " + QuoteStringIfNeeded(installerFilename);
            // The logged command replaces the password with a fixed placeholder word.
            string Argument4LogFile = (isLocal ? "" : @"/S " + QuoteStringIfNeeded(targetIP)) + (isLocal ? "" : @" /U " + QuoteStringIfNeeded(userName)) + (isLocal ? "" : @" /P somePassword") + @" /F /IM msiexec.exe /IM " + QuoteStringIfNeeded(installerFilename);
            if(Logger.IsDebugEnabled)
            {
                Logger.Debug("KillAgentInstaller: Arguments: " + Argument4LogFile);
            }
            try
            {
                process = Process.Start(psi);
                if (process != null)
                {
                    if (!WaitProcessToComplete(process, timeout))
                    {
                        if (!process.HasExited)
                        {
                            process.Kill();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("KillAgentInstaller", ex);
                }
            }
        }
        //----------------------------------------------
        private string CleanChecksum(string checksum)
        {
            // Normalises a hash for comparison: "ab-cd-ef" becomes "ABCDEF", and null or empty
            // becomes "".
            if (String.IsNullOrEmpty(checksum))
            {
                checksum = "";
            }
            else
            {
                checksum = checksum.Replace("-", "");
                checksum = checksum.ToUpper();
                checksum = checksum.Trim();
            }
            return checksum;
        }
        //----------------------------------------------
        private bool ValidateFile(string filePath, string checksum, long size)
        {
            // A null or empty path, a missing file, a size mismatch, a checksum mismatch or any
            // exception makes the file invalid. A size of -1 skips the size check, and an empty
            // checksum skips the hash check.
            bool valid = true;
            try
            {
                //Check if the file exists
                if(string.IsNullOrEmpty(filePath))
                {
                    throw new ArgumentException("Cannot be null or empty", "filePath");
                }
                if(Logger.IsWarnEnabled)
                {
                    Logger.WarnFormat("Validating: {0}", filePath);
                }
                if(!File.Exists(filePath))
                {
                    valid = false;
                    if (Logger.IsWarnEnabled)
                    {
                        Logger.Info("File not found");
                    }
                }
                else
                {
                    checksum = CleanChecksum(checksum);
                    // Example: size 1048576 against a file of 1048000 bytes is a mismatch, and the
                    // hash is not computed.
                    if (size != -1)
                    {
                        //Compare length of downloaded file to the expected size
                        FileInfo fi = new FileInfo(filePath);
                        long length = fi.Length;
                        if (length != size)
                        {
                            valid = false;
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.WarnFormat("File sizes do not match. Should be {0}, is {1}", size, length);
                            }
                        }
                    }
                    // The hash is computed only when the size check passed and a checksum was
                    // supplied.
                    if (valid && !string.IsNullOrEmpty(checksum))
                    {
                        string fileHash = SHA1Helper.encodeFile(filePath, null);
                        // When the hash helper returns nothing the mismatch cannot be shown, so
                        // the file stays valid and only an info line is logged.
                        if (!String.IsNullOrEmpty(fileHash))
                        {
                            fileHash = CleanChecksum(fileHash);//clean
                            // A case-sensitive comparison is enough because CleanChecksum has
                            // already uppercased both strings and removed the dashes.
                            if (string.Compare(checksum, fileHash, false) != 0)
                            {
                                valid = false;
                                if (Logger.IsWarnEnabled)
                                {
                                    Logger.WarnFormat("Checksums do not match. Should be {0}, Calculated {1}", checksum, fileHash);
                                }
                            }
                        }
                        else if (Logger.IsWarnEnabled)
                        {
                            Logger.Info("SHA1Helper.encodeFile() returned null, file may be is use");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as an I/O error while hashing, marks the file invalid
                // instead of propagating.
                valid = false;
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("ValidateFile caused an exception: {0}", ex.ToString());
                }
            }
            if (valid && Logger.IsWarnEnabled)
            {
                Logger.Info("File is valid");
            }
            return valid;
        }
        //----------------------------------------------
        private string ReadRemoteRegistry(WMIConnection wmiConnection, string rootKey, string subKey, string attribute)
        {
            // Reads a string value through WMI. A missing value comes back as "" and present
            // values are trimmed; any failure is rethrown as GenericException.
            RegistryCommand rc = new RegistryCommand(wmiConnection);
            string key = ""; ;
            try
            {
                // The null check below turns a missing value into "", which callers test with
                // String.IsNullOrEmpty.
                key = rc.GetStringValue(rootKey, subKey, attribute);
                if (key == null)
                {
                    key = "";
                }
                else
                {
                    key = key.Trim();
                }
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("ReadRemoteRegistry: exception caught.", ex);
                }
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REME_011", 2) + ex.Message);
            }
            return key;
        }
        //----------------------------------------------
        private bool ReadRemoteRegistryDWORD(WMIConnection wmiConnection, string rootKey, string subKey, string attribute, ref uint value)
        {
            // Returns true and sets value only when a DWORD was read. A missing value returns
            // false and leaves value unchanged; read failures throw GenericException.
            bool success = false;
            RegistryCommand rc = new RegistryCommand(wmiConnection);
            try
            {
                // A nullable result separates a missing value from a stored 0.
                uint? val = rc.GetDWORDValue(rootKey, subKey, attribute);
                if (val.HasValue)
                {
                    success = true;
                    value = val.Value;
                }
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("ReadRemoteRegistry: exception caught.", ex);
                }
                throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REME_011", 2) + ex.Message);
            }
            return success;
        }
        //----------------------------------------------
        private string CleanPath(string path)
        {
            // Backslashes become slashes and slashes at either end are trimmed: "\files\agent\"
            // becomes "files/agent".
            path = path.Replace('\\', '/');
            return path.Trim('/');
        }
        //----------------------------------------------
        private bool GetServerResource(string serverSubPath, string localPath, string checksum)
        {
            // Downloads with the size check turned off (-1).
            return GetServerResource(serverSubPath, localPath, checksum, -1);
        }
        //----------------------------------------------
        private bool GetServerResource(string serverSubPath, string localPath, string checksum, long fileSize)
        {
            // Reuses an existing local file when it is acceptable and downloads otherwise.
            // Download failures and invalid downloads return false instead of throwing; the inner
            // lock is released in finally even though the return sits inside try.
            bool retVal = false;
            
            //Bug 72582  : Multiple remote remediation agent installations happen concurrently
            bool lockTaken = false;
            try
            {
                Monitor.Enter(objectLock, ref lockTaken);
                //-----------
                if (File.Exists(localPath))
                {
                    // For http URLs an existing file is accepted without validation, so a damaged
                    // cached copy is reused until something deletes it, as DeleteInstaller does
                    // for the framework installer.
                    if (serverSubPath.StartsWith("http"))
                    {
                        if (Logger.IsWarnEnabled)
                        {
                            Logger.WarnFormat("Will not validate local file: {0}", localPath);
                        }
                        retVal = true;
                    }
                    else
                    {
                        // Server-relative paths are validated against size and checksum, and an
                        // invalid cached file falls through to a fresh download.
                        retVal = ValidateFile(localPath, checksum, fileSize);
                        if (!retVal)
                        {
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.WarnFormat("Local file is invalid, downloading...{0}", localPath);
                            }
                        }
                    }
                }
                else
                {
                    if (Logger.IsWarnEnabled)
                    {
                        Logger.WarnFormat("File does not exist: downloading...{0}", localPath);
                    }
                }
                if (!retVal)
                {
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("Downloading: {0}", serverSubPath);
                    }
                    try
                    {
                        // The path prefix picks the download route: "http" prefixes go to
                        // FileDownloader.Download, and anything else goes to DownloadFromServer.
                        if (serverSubPath.StartsWith("http"))
                        {
                            // For http downloads, success means only that the file exists
                            // afterwards; no checksum or size is checked.
                            FileDownloader.Download(serverSubPath, localPath);
                            if (File.Exists(localPath)) { retVal = true; if (Logger.IsDebugEnabled) { Logger.WarnFormat("File downloaded: {0}", localPath); } }
                        }
                        else
                        {
                            FileDownloader.DownloadFromServer(serverSubPath, localPath);
                            // Server downloads are validated. An invalid result throws inside the
                            // try, is caught below, and becomes false.
                            retVal = ValidateFile(localPath, checksum, fileSize);
                            if (!retVal)
                            {
                                if (Logger.IsErrorEnabled)
                                {
                                    Logger.ErrorFormat("Downloaded file is invalid: {0}", localPath);
                                }
                                throw new dradaria.agent.framework.exception.GenericException(String.Format("Downloaded file is invalid: {0}", localPath));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (Logger.IsWarnEnabled)
                        {
                            Logger.WarnFormat("Download failed : {0}", ex.Message);
                        }
                        retVal = false;
                    }
                }
                //---
                return retVal;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(objectLock);
                }
            }
        }
        //----------------------------------------------
        protected bool DownloadPsexec(string url, string fileName, long fileSize, string checksum, string targetFileName)
        {
            bool retVal = false;
            // The URL is turned into a server-relative sub-path by adding a leading slash.
            String subPath = @"/" + url;
            //named mutex: several agent instances may access the file concurrently
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("DownloadPsexec: Will enter lock");
            }
            bool createNew = false;
            // A named, system-wide mutex keyed by fileName serializes access across agent
            // processes, not just threads. With initiallyOwned true, the creator owns the mutex at
            // once.
            Mutex m = new Mutex(true, fileName, out createNew);
            // When the mutex already existed, this call did not take ownership, so WaitOne blocks
            // until the current holder releases it.
            if (!createNew)
            {
                m.WaitOne();
            }
            try
            {
                // An existing valid file is reused; otherwise it is downloaded and validated once
                // more, and a second failure throws GenericException.
                if (ValidateFile(targetFileName, checksum, fileSize))
                {
                    retVal = true;
                }
                else
                {
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("DownloadPsexec: Need to download {0} to {1}", subPath, targetFileName);
                    }
                    // Downloads straight to targetFileName. The exception from an invalid download
                    // leaves after the finally block has released the mutex.
                    FileDownloader.DownloadFromServer(subPath, targetFileName);
                    if (ValidateFile(targetFileName, checksum, fileSize))
                    {
                        retVal = true;
                    }
                    else
                    {
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("DownloadPsexec: Unable to read checksum or checksum does not match for: {0}.", targetFileName);
                        }
                        throw new GenericException(NLocalMsg.Get_Exception_String("AG_ERR_REME_012", 2) + targetFileName);
                    }
                }
            }
            finally//SUP-33118: release mutex always
            {
                // Release runs in finally so an exception does not leave other processes waiting
                // on the mutex.
                m.ReleaseMutex();
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("DownloadPsexec: Mutex released.");
                }
            }
            return retVal;
        }
        //----------------------------------------------
        private Version GetFileVersion(string filePath)
        {
            // Builds a Version from the four file-version parts. Any failure, such as a missing
            // file, becomes GenericException.
            Version ver;
            try
            {
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(filePath);
                // FileVersionInfo gives each part as an int, so a file with no version resource
                // gives 0.0.0.0.
                ver = new Version(versionInfo.FileMajorPart, versionInfo.FileMinorPart, versionInfo.FileBuildPart, versionInfo.FilePrivatePart);
                if (Logger.IsWarnEnabled)
                {
                    Logger.WarnFormat("Version of {0} is {1}", filePath, ver.ToString());
                }
            }
            catch (Exception ex)
            {
                string error = String.Format("Unable to get file version of {0}: ", filePath);
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error(error + ex.ToString());
                }
                throw new GenericException(error + ex.Message);
            }
            return ver;
        }
        //----------------------------------------------
        private bool AddFileToPendingDelete(WMIConnection wmiConnection, String file)
        {
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("AddFileToPendingDelete: Adding file for deletion at reboot: {0}.", file);
            }
            // Appends a delete-at-reboot entry to PendingFileRenameOperations. Windows reads that
            // value as source/destination pairs, where an empty destination means delete.
            bool retVal = false;
            string[] regPendingMove = null;
            RegistryCommand regcmd;
            try
            {
                regcmd = new RegistryCommand(wmiConnection);
                regPendingMove = regcmd.GetMultiStringValue("HKEY_LOCAL_MACHINE", @"SYSTEM\CurrentControlSet\Control\Session Manager", "PendingFileRenameOperations");
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("AddFileToPendingDelete: Error reading registry key: {0}.", ex.Message);
                }
            }
            // Empty strings from the existing multi-string are replaced with null so that the
            // single-empty case below can be detected.
            if (regPendingMove != null)
            {
                for (int i = 0; i < regPendingMove.Length; i++)
                {
                    if (string.IsNullOrEmpty(regPendingMove[i]))
                    {
                        regPendingMove[i] = null;
                    }
                }
            }
            string[] regNewPendingMove;
            // No existing value, or one holding a single empty entry, starts a fresh two-slot
            // array; otherwise two slots are added after the existing entries.
            if (regPendingMove == null || (regPendingMove.Length == 1 && regPendingMove[0] == null))
            {
                regNewPendingMove = new string[2];
            }
            else
            {
                regNewPendingMove = new string[regPendingMove.Length + 2];
            }
            if (regPendingMove != null)
            {
                regPendingMove.CopyTo(regNewPendingMove, 0);
            }
            // The \??\ prefix is the NT path form used in this value. Example: C:\temp\a.exe is
            // written as \??\C:\temp\a.exe.
            regNewPendingMove[regNewPendingMove.Length - 2] = @"\??\" + file;
            // An empty destination paired with the source marks the file for deletion rather than
            // renaming.
            regNewPendingMove[regNewPendingMove.Length - 1] = null;
            try
            {
                regcmd = new RegistryCommand(wmiConnection);
                regcmd.SetStringArrayValue("HKEY_LOCAL_MACHINE", @"SYSTEM\CurrentControlSet\Control\Session Manager", "PendingFileRenameOperations", regNewPendingMove);
                retVal = true;
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("AddFileToPendingDelete: Successfully marked file for deletion at reboot: {0}.", file);
                }
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("AddFileToPendingDelete: Error setting registry key: {0}.", ex.Message);
                }
            }
            if (retVal)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("AddFileToPendingDelete: File " + file + " will be deleted at reboot");
                }
            }
            else
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("AddFileToPendingDelete: Failed to mark file " + file + " for deletion at reboot");
                }
            }
            return retVal;
        }
        //----------------------------------------------
        private string GetSystem32Folder(WMIConnection wmiConnection, bool m_64bit)
        {
            // Returns the target's system directory through WMI, or null when the query has no
            // usable row.
            String res = null;
            //------
            WQLCommand query = new WQLCommand(wmiConnection);
            // Only the first row with a non-null SystemDirectory is used.
            ManagementObjectCollection agents = query.ExecuteWQL("select SystemDirectory from Win32_OperatingSystem");
            if (agents != null && agents.Count > 0)
            {
                foreach (ManagementObject wmiWin32 in agents)
                {
                    string systemDir = (string)wmiWin32.Properties["SystemDirectory"].Value;
                    if (systemDir != null)
                    {
                        res = systemDir.Trim();
                        break;
                    }
                }
            }
            //on 64 bit systems use the SysWOW64 folder
            if (!String.IsNullOrEmpty(res))
            {
                // On 64-bit the last folder is swapped for SysWOW64: "C:\Windows\system32" becomes
                // "C:\Windows\SysWOW64".
                if (m_64bit)
                {
                    // LastIndexOf finds the final backslash, and Remove keeps everything before
                    // it.
                    res = res.Remove(res.LastIndexOf('\\')) + "\\" + RemediationModule.Remediation.KEY_SYSWOW64;
                }
            }
            return res;
        }
        //----------------------------------------------
        private bool IsProcessorSupported(string targetIP, string username, string password)
        {
            //Win32_Processor::Architecture of CPU0: only x86 (0) and x64 (9) are supported
            bool res = true;
            // Returns true unless CPU0 reports an architecture other than 0 or 9, or one that
            // cannot be parsed. No rows also gives true, and WMI exceptions propagate after the
            // finally block disconnects.
            WMIConnection nas = null;
            try
            {
                // With no username the connection is made without explicit credentials.
                if (!String.IsNullOrEmpty(username))
                {
                    nas = new WMIConnection(targetIP, RemediationModule.Remediation.QUERY_NAMESPACE, username, password);
                }
                else
                {
                    nas = new WMIConnection(targetIP, RemediationModule.Remediation.QUERY_NAMESPACE);
                }
                WQLCommand win32querycpu = new WQLCommand(nas);
                ManagementObjectCollection processors = win32querycpu.ExecuteWQL("Select Architecture From Win32_Processor Where DeviceID=\"CPU0\"");
                // The query is limited to CPU0, so at most one processor's architecture is
                // examined.
                if (processors != null && processors.Count > 0)
                {
                    foreach (ManagementObject queryObj in processors)
                    {
                        // The architecture value is read as text and parsed. A parse failure is
                        // treated as unsupported.
                        string archStr = queryObj.Properties["Architecture"].Value.ToString();
                        int archNbr = -1;
                        //0 x86
                        //1 MIPS
                        //2 Alpha
                        //3 PowerPC
                        //5 ia64
                        //9 x64
                        if (!Int32.TryParse(archStr, out archNbr))
                        {
                            if (Logger.IsErrorEnabled)
                            {
                                Logger.ErrorFormat("IsProcessorSupported: Unable to parse Architecture={0}", archStr);
                            }
                            res = false;
                            break;
                        }
                        // Example: 0 or 9 keeps true; 5 or 6 sets false and stops the loop.
                        if (archNbr != 0 && archNbr != 9)
                        {
                            if (Logger.IsDebugEnabled)
                            {
                                Logger.DebugFormat("IsProcessorSupported: Architecture={0}", archNbr.ToString());
                            }
                            res = false;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (nas != null && nas.IsConnected())
                {
                    nas.Disconnect();
                }
            }
            return res;
        }
        //----------------------------------------------
        private bool Win32ProductClassExists(WMIConnection wmiConnection)
        {
            // Returns true when the Win32_Product query returns a collection, and false when the
            // query throws. Only the non-null result is examined.
            bool result = false;
            try
            {
                // The fixed name and vendor values only make the query run; the count of matches
                // is not relevant here.
                ManagementObjectCollection INSTALLEDPRODUCT = GetBranovikProducts(wmiConnection, "Some name", "Some vendor");
                if (INSTALLEDPRODUCT != null && INSTALLEDPRODUCT.Count >= 0)
                {
                    result = true;
                }
            }
            catch (Exception)
            {

            }
            return result;
        }
        //----------------------------------------------
        private string GetWin32Message(int code)
        {
            // Win32Exception looks up the system message text for the code; callers use it only
            // for log lines.
            Win32Exception win32Exception = new Win32Exception(code);
            return win32Exception.Message;
        }
        //----------------------------------------------
        private string EscapeChars(string source)
        {
            // Null or empty becomes "". Values without spaces or double quotes are returned
            // unchanged.
            if (String.IsNullOrEmpty(source)) { source = ""; }
            string result;
            int WhiteSpaceIndex = source.IndexOf(' ');
            int QuoteIndex = source.IndexOf('"');
            // Values with a space or quote are escaped for use inside the /v"..." wrapper of
            // PRODUCT_INSTALL_ARGUMENTS, and the whole value is then enclosed in \".
            if (WhiteSpaceIndex >= 0 || QuoteIndex >= 0)
            {
                result = "";
                string sourceCopy = source;
                bool WasQuote = false; // SUP-35004
                // Walks the value backwards so the code can tell whether a backslash comes
                // directly before a quote: WasQuote is true while the scan is inside a run of
                // quotes and the backslashes just before them.
                for (int pos = sourceCopy.Length - 1; pos > -1; pos--)
                {
                    // Each double quote becomes \"\". Example: x"y becomes x\"\"y before the outer
                    // wrapping.
                    if (sourceCopy[pos] == '\"')
                    {
                        WasQuote = true; // SUP-35004
                        result = "\\\"\\\"" + result;
                    }
                    else if (sourceCopy[pos] == '\\' && WasQuote != false) // SUP-35004
                    {
                        // A backslash directly before a quote, or before another backslash that
                        // comes before one, is doubled, so the run of backslashes before the
                        // escaped quote stays literal.
                        result = "\\\\" + result;
                    }
                    else
                    {
                        WasQuote = false; // SUP-35004
                        result = sourceCopy[pos] + result;
                    }
                }
                // Final wrapping: "a b" becomes \"a b\", and x"y becomes \"x\"\"y\".
                result = "\\\"" + result + "\\\"";
            }
            else
            {
                result = source;
            }
            return result;
        }
        //----------------------------------------------
    }
}
