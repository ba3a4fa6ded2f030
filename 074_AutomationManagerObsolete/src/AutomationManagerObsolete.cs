/*
 * Wraps an AgentImpl policy engine behind the IAutomationManager interface as a single shared
 * instance, and keeps a private working folder for policy output. Execute and IsPolicyRunning
 * first call Initialize. Initialize builds a Base64 connection string from the server and
 * appliance settings plus any proxy settings, and it initializes the agent again whenever those
 * settings have changed since the last success. Stop, Shutdown, GetStatus and GetLog call the
 * agent directly. Every agent call runs under one lock. Start arms a repeating timer whose ticks
 * delete old files from the working folder on a background task under a second lock, and the
 * parameterless Stop tears that timer down.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using log4net;
using AutomationEngine;
using dradaria.agent.framework;
using dradaria.agent.framework.util;
using AutomationManagerCommonIntegration;
using log4net.Layout;
using System.Threading.Tasks;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace AutomationManagerObsolete
{
    public class AutomationManagerObsolete : IAutomationManager
    {
        /// <summary>
        /// The only instance, since the constructor is private. Every caller, including the static
        /// timer handler, works through this object and its one agent, its locks and its working
        /// folder.
        /// </summary>
        public static readonly AutomationManagerObsolete Instance = new AutomationManagerObsolete();
        //maintenance in case something happens
        private const int DEFAULT_CLEANUP_TIME_HRS = 24;
        /// <summary>
        /// Both the *.log and the catch-all cleanup passes skip a file with this name. The match is
        /// by exact full path, so a file whose name differs only in letter case is still deleted.
        /// </summary>
        private const string LOGFILENAME = "AutomationManager.log";

        private readonly IAgent agentImpl;
        /// <summary>
        /// Set only after AgentImpl.Initialize returns 0, and cleared when the connection data
        /// changes. While it is false, every Execute or IsPolicyRunning call runs the full
        /// initialization again.
        /// </summary>
        private bool initialized = false;
        private string logPath = string.Empty;
        /// <summary>
        /// Serializes every call into agentImpl, including the initialization inside Execute and
        /// IsPolicyRunning. As a result, initialized and cachedConnectionData are only read and
        /// changed while it is held.
        /// </summary>
        private object lockAccess = new object();
        /// <summary>
        /// Guards only the timed cleanup in CleanFilesFromTemp(). It is separate from lockAccess,
        /// so cleanup never waits on an agent call and agent calls never wait on cleanup.
        /// </summary>
        private object cleanupLock = new object();
        private dradaria.agent.framework.AgentLog m_Logger;

        /// <summary>
        /// Snapshot of the connection settings, taken at construction and again after each
        /// successful initialization. Initialize compares a fresh ConnectionData against it with
        /// Equals to detect a change.
        /// </summary>
        private ConnectionData cachedConnectionData = null;
        /// <summary>
        /// Null while no cleanup schedule is active. Start creates the timer only when this is
        /// null, and Stop() disposes it and resets it to null, so Start and Stop can be repeated.
        /// </summary>
        private Timer cleanupTimer = null;

        private AutomationManagerObsolete()
        {
            m_Logger = new AgentLog(LogManager.GetLogger("AutomationManagerInterface"), (ILayout)null, (ILayout)null);
            m_Logger.Info("AutomationManager::AutomationManager started");
            agentImpl = new AgentImpl();

            //this is where the output of the policy is stored
            logPath = Path.Combine(RemoteExecutionTaskUtil.GetScriptDir(), "AutomationManager");
            // The folder is created, and its Authenticated Users rules removed, before any policy
            // runs. Failures are only logged, so construction still succeeds.
            CreateFolderWithPermissions(logPath);
            // The first Initialize call skips the comparison because initialized is still false,
            // then replaces this snapshot after it succeeds.
            cachedConnectionData = new ConnectionData(m_Logger);
        }

        public void Start()
        {
            // Calling Start a second time keeps the existing timer instead of arming another one.
            if (cleanupTimer == null)
            {
                m_Logger.Debug("AutomationManager cleanup timer started");
                // The configured period is in hours. It is used both as the tick interval and, in
                // DoCleanFilesFromTemp, as the file age limit; 0 means unset and falls back to 24.
                int cleanupTime = ApplianceConfig.Instance.AM_DefaultTempFileCleanPeriod;
                if (cleanupTime == 0)
                {
                    cleanupTime = DEFAULT_CLEANUP_TIME_HRS;
                }

                // 3,600,000 ms is one hour, so the default of 24 gives 86,400,000 ms. The Timer
                // constructor rejects a non-positive interval, so a negative configured period
                // makes Start throw.
                cleanupTimer = new Timer(3600000 * cleanupTime);
                cleanupTimer.Elapsed += OnTimedEvent;
                // AutoReset makes the tick repeat every period instead of firing once. Elapsed is
                // raised on a thread-pool thread, not on the thread that called Start.
                cleanupTimer.AutoReset = true;
                cleanupTimer.Enabled = true;
            }
        }

        public void Stop()
        {
            // Any exception while stopping is swallowed, so Stop() never throws to its caller.
            try
            {
                if (cleanupTimer != null)
                {
                    m_Logger.Debug("AutomationManager cleanup timer stopped");
                    // Disabling stops further ticks, but a tick that is already running may still
                    // finish after Stop returns.
                    cleanupTimer.Enabled = false;
                    cleanupTimer.Stop();
                    cleanupTimer.Dispose();
                    cleanupTimer = null;
                }
            }
            catch (Exception)
            {
            }
        }


        //call Instance from the timer event because it sets the values again.
        private static void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // Runs Cleanup on the timer thread outside lockAccess, so it can overlap an agent
            // call; only cleanupLock limits it.
            Instance.Cleanup();
        }

        /// <summary>
        /// Ensures the folder exists, then rewrites its access list. Each stage catches and logs
        /// its own errors: if creation fails the ACL step is skipped, and if the ACL change fails
        /// the folder is left as created.
        /// </summary>
        private void CreateFolderWithPermissions(string path)
        {
            //create any missing folders
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception e)
                {
                    m_Logger.ErrorFormat("AutomationManager::AutomationManager: exception caught creating folder:{0} exception:{1}", path, e.Message);
                }
            }

            //modify the folder ACE to remove Authenticated User
            if (Directory.Exists(path))
            {
                try
                {
                    DirectoryInfo dir_info = new DirectoryInfo(path);
                    // Only the access section is read and written back, so owner and audit
                    // settings are left as they are.
                    DirectorySecurity dir_security = dir_info.GetAccessControl(AccessControlSections.Access);

                    // Inheritance is turned off with the inherited rules kept as explicit copies,
                    // then the access list is read again so those copies can be removed.
                    dir_security.SetAccessRuleProtection(true, true);
                    dir_info.SetAccessControl(dir_security);
                    dir_security = dir_info.GetAccessControl(AccessControlSections.Access);

                    // Inherited rules are included, but PurgeAccessRules only alters explicit
                    // rules in the folder's own descriptor.
                    AuthorizationRuleCollection rules = dir_security.GetAccessRules(true, true, typeof(NTAccount));

                    foreach (FileSystemAccessRule rule in rules)
                    {
                        // Matches the exact, case-sensitive text of the translated account name.
                        // When no rule matches, the later write commits only the inheritance
                        // change made above.
                        if (rule.IdentityReference.Value.Equals(@"NT AUTHORITY\Authenticated Users"))
                        {
                            dir_security.PurgeAccessRules(rule.IdentityReference);
                            // All explicit Authenticated Users rules are removed at once, so the
                            // loop stops at the first match.
                            break;
                        }
                    }

                    // No change to the access list takes effect until this call writes it back.
                    dir_info.SetAccessControl(dir_security);
                }
                catch (Exception e)
                {
                    m_Logger.ErrorFormat("AutomationManager::AutomationManager: exception caught changing SID in folder:{0} exception:{1}", path, e.Message);
                }
            }
        }

        /// <summary>
        /// Uses ASCII, so each character outside ASCII becomes '?' before encoding. For example,
        /// "ab" gives bytes 0x61 0x62 and the text "YWI=".
        /// </summary>
        private string Base64Encode(string input)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(input);

            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Brings the agent to an initialized state for the current connection settings and reports
        /// failure as a result value instead of throwing. Both callers hold lockAccess. A change in
        /// settings forces a Shutdown and a full re-run within the same call.
        /// </summary>
        private AutomationManagerResult Initialize()
        {
            try
            {
                // The && short-circuits, so settings are compared only after a prior success. A
                // change shuts the agent down and falls through to initialize again at once.
                if (initialized && !IsConnectionDataSame())
                {
                    m_Logger.InfoFormat("AutomationManager::AutomationManager: connection data changed");
                    initialized = false;

                    agentImpl.Shutdown();
                }

                #region Only do this initialization once after each service reboot.
                if (!initialized)
                {
                    //--> Format of the optional params is:
                    //ApplianceService | SERVERTYPE | APPLIANCEID | APINAME (ENCODED) | CUSTOMERID (ENCODED) | CONTROLPORT (ENCODED) | LTSINTERNALURL (ENCODED) | APPLIANCEURL (ENCODED)|
                    //-->as dictated by the command line on the sa init command
                    StringBuilder initilizeParam = new StringBuilder();
                    string seperator = "|";

                    initilizeParam.Append(ServerConfig.Instance.Protocol);
                    initilizeParam.Append("://");
                    initilizeParam.Append(ServerConfig.Instance.ServerIP);
                    // Adds ":port" only for ports other than 80 and 443. For example, port 8443
                    // appends ":8443", while port 443 adds nothing even when the protocol is http.
                    if ((ServerConfig.Instance.Port != 80) && (ServerConfig.Instance.Port != 443))
                    {
                        m_Logger.Info("AutomationManager::AutomationManager port is not 80 or 443");
                        initilizeParam.Append(":");
                        initilizeParam.Append(ServerConfig.Instance.Port);
                    }
                    initilizeParam.Append(seperator);
                    initilizeParam.Append("agent");
                    initilizeParam.Append(seperator);
                    // Fields are joined with '|': the server URL, the literal "agent", then the
                    // appliance ID. The ID is encoded here and the whole string is encoded again
                    // below.
                    initilizeParam.Append(Base64Encode(ApplianceConfig.Instance.ApplianceID.ToString()));

                    ConnectionData connectionData = new ConnectionData(m_Logger);
                    // Proxy fields are nested: a user is appended only after a proxy string, and a
                    // password only after a user, so each field keeps its position. A password
                    // without a user is not sent.
                    if (!string.IsNullOrEmpty(connectionData.ProxyString))
                    {
                        initilizeParam.Append(seperator);
                        initilizeParam.Append(connectionData.ProxyString);
                        if (!string.IsNullOrEmpty(connectionData.ProxyUser))
                        {
                            initilizeParam.Append(seperator);
                            initilizeParam.Append(connectionData.ProxyUser);
                            if (!string.IsNullOrEmpty(connectionData.ProxyPassword))
                            {
                                initilizeParam.Append(seperator);
                                initilizeParam.Append(connectionData.ProxyPassword)
;                            }
                        }
                    }

                    // The joined string is Base64-encoded once more, so the appliance ID ends up
                    // encoded twice and the proxy fields once.
                    string initilizeParamStr = Base64Encode(initilizeParam.ToString());

                    int result;
                    try
                    {
                        m_Logger.InfoFormat("Calling AgentImpl.Initialize");
                        // logPath is passed as the agent's output folder, which is the same folder
                        // the cleanup passes later purge.
                        result = agentImpl.Initialize(initilizeParamStr, logPath);
                        m_Logger.InfoFormat("Called AgentImpl.Initialize");
                    }
                    catch (Exception ex)
                    {
                        LogError("AgentImpl.Initialize failed with exception: ", ex);
                        return new AutomationManagerResult(AutomationManagerResult.Type.Error, ex);
                    }

                    // Only a return of 0 counts as success. The snapshot is refreshed here so the
                    // next call compares against the settings just used.
                    if (0 == result)
                    {
                        initialized = true;
                        cachedConnectionData = new ConnectionData(m_Logger);
                    }
                    else
                    {
                        string errString = "Failed to Initialize AutomationManager. Call returned error code:" + result.ToString();
                        // On a non-zero code the agent is shut down and initialized stays false,
                        // so the next Execute or IsPolicyRunning starts the initialization from
                        // scratch.
                        agentImpl.Shutdown();
                        return new AutomationManagerResult(AutomationManagerResult.Type.Error, new Exception(errString));
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                // Exceptions from reading configuration or connection data come back as an error
                // result instead of reaching the caller.
                return new AutomationManagerResult(AutomationManagerResult.Type.Error, e);
            }

            return new AutomationManagerResult(AutomationManagerResult.Type.Success);
        }

        private bool IsConnectionDataSame()
        {
            // A fresh ConnectionData is built from the current settings on each call and compared
            // with the cached snapshot through ConnectionData.Equals.
            ConnectionData connectionData = new ConnectionData(m_Logger);

            return connectionData.Equals(cachedConnectionData);
        }

        /// <summary>
        /// Called on each timer tick. If the working folder has disappeared, it is recreated
        /// without the permission changes made at construction, and nothing is deleted on that
        /// tick; otherwise old files are purged. Exceptions are logged at Info and not rethrown.
        /// </summary>
        private void Cleanup()
        {
            try
            {
                if (!Directory.Exists(logPath))
                {
                    Directory.CreateDirectory(logPath);
                }
                else
                {
                    CleanFilesFromTemp();
                }
            }
            catch (Exception ex)
            {
                m_Logger.Info("AutomationManager::AutomationManager:Cleanup " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes files in path that match filter and were last written more than hours ago,
        /// skipping the one named exclude. An error deleting a single file is logged at Debug and
        /// the loop continues; any other error silently ends the pass.
        /// </summary>
        private void CleanFilesFromTemp(string path, string filter, int hours, string exclude)
        {
            try
            {
                m_Logger.DebugFormat("CleanFilesFromTemp: folder:[{0}] filter:[{1}] hours:[{2}] exclude:[{3}]", path, filter, hours, exclude);
                string[] taskFiles = Directory.GetFiles(path, filter);

                foreach (string taskFile in taskFiles)
                {
                    // Directory.GetFiles returns full paths built from path, so the exclusion is
                    // checked against path plus a backslash plus the name. An empty exclude turns
                    // the check off.
                    if (!string.IsNullOrEmpty(exclude) && taskFile.Equals(path + "\\" + exclude))
                    {
                        m_Logger.DebugFormat("taskFile: [{0}] EXCLUDED", taskFile);
                        continue;
                    }

                    FileInfo fi = new FileInfo(taskFile);
                    m_Logger.DebugFormat("CleanFilesFromTemp: {0} Last Write time: {1}", taskFile, fi.LastWriteTime.ToString("MM/dd/yyyy hh:mm tt"));

                    // A file is due when its last-write time plus hours is earlier than now. With
                    // hours = 24, a file written at 09:00 becomes deletable on any tick after
                    // 09:00 the next day.
                    DateTime endTime = fi.LastWriteTime + new TimeSpan(0, hours, 0, 0);

                    if (DateTime.Compare(endTime, DateTime.Now) < 0)
                    {
                        try
                        {
                            fi.Delete();
                            m_Logger.DebugFormat("taskFile: [{0}] DELETED", taskFile);
                        }
                        catch (Exception e)
                        {
                            m_Logger.DebugFormat("Exception caught: {0}", e.Message);
                        }
                    }
                }
            }
            catch (Exception)
            {
                //ignore this because we don't want this to be a point of failure.
            }
        }

        public AutomationManagerResult IsPolicyRunning(string policyID)
        {
            DateTime startTime = DateTime.Now;
            bool isRunning = false;

            // This overload throws away the start time and running flag and returns only the
            // result.
            return IsPolicyRunning(policyID, out startTime, out isRunning);
        }

        /// <summary>
        /// Under lockAccess, initializes the agent if needed and asks whether the policy has a
        /// running instance. Any exception, including a policyID that is not a GUID, gives an error
        /// result with isRunning false and a 1970-01-01 start time.
        /// </summary>
        public AutomationManagerResult IsPolicyRunning(string policyID, out DateTime startTime, out bool isRunning)
        {
            lock (lockAccess)
            {
                try
                {
                    AutomationManagerResult result = Initialize();
                    if (!result.IsSuccess())
                    {
                        startTime = DateTime.Now;
                        isRunning = false;
                        // An initialization failure returns the execution-result subtype carrying
                        // the initialization exception, with isRunning false.
                        return new AutomationManagerExecutionResult(AutomationManagerResult.Type.Error, result.getException());
                    }

                    string sStartTime = string.Empty;
                    int resultCode;
                    bool res = agentImpl.IsPolicyInstanceRunning(Guid.Parse(policyID), ref sStartTime, out resultCode);

                    if (!string.IsNullOrEmpty(sStartTime))
                    {
                        try
                        {
                            // Parsing uses the current culture. Empty or unparsable text falls
                            // back to 1970-01-01 00:00, the same placeholder used on every failure
                            // path.
                            startTime = DateTime.Parse(sStartTime);
                        }
                        catch (Exception)
                        {
                            startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                        }
                    }
                    else
                    {
                        startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    }

                    // IsPolicyInstanceRunning() returns error (AM_ArgumentError) - when there is no policy running
                    // IsPolicyInstanceRunning() returns error (AM_StaleCacheError) - when all processes running the policy have stopped (dead)
                    // Because of this, we need to figure out that the policy is not running
                    // and it does not mean that the API returned an error.
                    // The API can only return a valid result or internal error (AM_InternalError).
                    if (!res)
                    {
                        // Codes 1 and 31007 are the only false returns reported as not running, as
                        // an error result carrying that code. Any other false return falls through
                        // and is reported as running.
                        if (resultCode == 1 || resultCode == 31007)
                        {
                            isRunning = false;
                            return new AutomationManagerResult(AutomationManagerResult.Type.Error, resultCode);
                        }
                        //anything else is an error from the IsPolicyInstanceRunning() which should be thought of as policy already running.
                    }

                    isRunning = true;
                    // Both running cases return Success: a true return carries code 5, and a false
                    // return with any other code carries that code.
                    return new AutomationManagerResult(AutomationManagerResult.Type.Success, res ? 5 : resultCode);
                }
                catch (Exception ex)
                {
                    startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    isRunning = false;
                    return new AutomationManagerResult(AutomationManagerResult.Type.Error, ex);
                }
            }
        }

        /// <summary>
        /// Runs four passes over the working folder with the configured age in hours (24 when
        /// unset): .txt files, .log files sparing the manager log, .ps1 files, then every file
        /// except that log. This method takes no lock and sets no timeout; the timed path runs it
        /// through CleanFilesFromTemp().
        /// </summary>
        public void DoCleanFilesFromTemp()
        {
            int cleanupTime = ApplianceConfig.Instance.AM_DefaultTempFileCleanPeriod;
            if (cleanupTime == 0)
            {
                cleanupTime = DEFAULT_CLEANUP_TIME_HRS;
            }

            CleanFilesFromTemp(logPath, "*.txt", cleanupTime, string.Empty);
            CleanFilesFromTemp(logPath, "*.log", cleanupTime, LOGFILENAME);
            CleanFilesFromTemp(logPath, "*.ps1", cleanupTime, string.Empty);
            // The catch-all pass also removes the extension-less AutomationManagerResult files
            // written by GetLog once they pass the age limit.
            CleanFilesFromTemp(logPath, "*", cleanupTime, LOGFILENAME); // delete rest of files
        }

        /// <summary>
        /// Allows one cleanup at a time: it holds cleanupLock while the work runs on a pool task
        /// and waits at most four minutes. Only the wait is bounded: on timeout the task is not
        /// cancelled, it keeps running after the lock is released, and the timeout is only logged.
        /// </summary>
        public void CleanFilesFromTemp()
        {
            lock (cleanupLock)
            {
                // Executing cleanup has to finish before starting another one 
                // In this case it has to complete before the timer athe next interval ticks or within 4 minutes
                var timeOutInSecs = 4 * 60; // 4mins

                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("CleanFilesFromTemp: timeOutInSecs:{0}", timeOutInSecs);
                }

                try
                {
                    Action cleanAction = () => { DoCleanFilesFromTemp(); };
                    var task = Task.Factory.StartNew(cleanAction);
                    // Task.Wait takes milliseconds, so 240 seconds becomes 240,000. An exception
                    // thrown inside the task would arrive here as an AggregateException.
                    if (!task.Wait(timeOutInSecs * 1000))
                    {
                        // log time outs 
                        // we will want to know if this keep timing out it may be hung if this happens
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.ErrorFormat("CleanFilesFromTemp timed out after {0} secs", timeOutInSecs);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // log exceptions
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.ErrorFormat("FEB26 CleanFilesFromTemp: exception caught: {0}", ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Under lockAccess, initializes the agent if needed, starts the policy, and returns the
        /// new instance ID as text. An initialization failure, a PolicyID that is not a GUID, an
        /// agent exception or a non-zero return code each come back as an error result instead of
        /// an exception.
        /// </summary>
        public AutomationManagerExecutionResult Execute(AMExecutionParameters amep)
        {
            lock (lockAccess)
            {
                String policyInstanceID = string.Empty;
                try
                {
                    AutomationManagerResult result = Initialize();
                    if (!result.IsSuccess())
                    {
                        return new AutomationManagerExecutionResult(AutomationManagerResult.Type.Error, result.getException());
                    }

                    string username = null;
                    string domain = null;
                    string password = null;

                    LogPassedInParameters(amep);

                    // Without a credential, username, domain and password stay null and are passed
                    // to the agent that way.
                    if (null != amep.Credential)
                    {
                        username = amep.Credential.UserName;
                        domain = amep.Credential.Domain;
                        password = amep.Credential.Password;
                    }

                    Guid guidPolicyID = Guid.Parse(amep.PolicyID);
                    // Starts as Guid.Empty and is filled in by the agent through the ref argument.
                    // On a non-zero return it is still logged but not returned.
                    Guid guidPolicyInstanceID = Guid.Empty;

                    int retVal;
                    try
                    {
                        m_Logger.InfoFormat("Calling AgentImpl.Execute for Policy ID {0}", amep.PolicyID);
                        retVal = agentImpl.ExecutePolicy(guidPolicyID, amep.PolicyFileLength, amep.PolicyFileDigest, amep.Parameters, username, domain, password, ref guidPolicyInstanceID, amep.RunAsLoggedOnUser);
                        m_Logger.InfoFormat("Called AgentImpl.Execute for Policy ID {0}", amep.PolicyID);
                    }
                    catch (Exception ex)
                    {
                        LogError(string.Format("AgentImpl.Execute failed for Policy ID {0} with exception: ", amep.PolicyID), ex);
                        return new AutomationManagerExecutionResult(AutomationManagerResult.Type.Error, ex);
                    }

                    policyInstanceID = guidPolicyInstanceID.ToString();
                    m_Logger.InfoFormat("Policy({0} execution result:{1}. Returned PolicyInstanceID:{2}", amep.PolicyID, retVal.ToString(), policyInstanceID);
                    if (0 != retVal)
                    {
                        // A non-zero agent code is returned unchanged inside the error result.
                        return new AutomationManagerExecutionResult(AutomationManagerResult.Type.Error, retVal);
                    }
                }
                catch (Exception ex)
                {
                    LogError(string.Format("AutomationManager.Execute failed for Policy ID {0} with exception: ", amep.PolicyID), ex);
                    return new AutomationManagerExecutionResult(AutomationManagerResult.Type.Error, ex);
                }

                return new AutomationManagerExecutionResult(policyInstanceID);
            }
        }

        /// <summary>
        /// Logs the caller's parameters at Info. Only the user name, domain, policy ID and
        /// parameter text are passed as values; the password itself is never handed to the logger.
        /// </summary>
        private void LogPassedInParameters(AMExecutionParameters amep)
        {
            m_Logger.InfoFormat("Passed IN Parameters to the Policy:");
            if (null != amep.Credential)
            {
                m_Logger.InfoFormat("    amep.Credential.UserName:{0}", amep.Credential.UserName);
                m_Logger.InfoFormat("    amep.Credential.Domain:{0}", amep.Credential.Domain);
                if (!string.IsNullOrEmpty(amep.Credential.Password))
                {
                    m_Logger.InfoFormat("   amep.Credential.Password", "********");
                }
            }
            else
            {
                m_Logger.InfoFormat("   No Credentials provided.");
            }
            m_Logger.InfoFormat("    amep.PolicyID:{0}", amep.PolicyID);
            m_Logger.InfoFormat("    amep.Parameters:{0}", amep.Parameters);
        }

        /// <summary>
        /// Stops one policy instance, given as GUID text, under lockAccess, without calling
        /// Initialize first. A bad GUID or an agent exception gives an error carrying the
        /// exception; a non-zero code gives a plain error type without the code.
        /// </summary>
        public AutomationManagerExecutionResult Stop(string policyInstanceID)
        {
            lock (lockAccess)
            {
                int retVal;
                try
                {
                    m_Logger.InfoFormat("Calling AgentImpl.Stop for Policy Instance ID {0}", policyInstanceID);
                    retVal = agentImpl.Stop(Guid.Parse(policyInstanceID));
                    m_Logger.InfoFormat("Called AgentImpl.Stop for Policy Instance ID {0}", policyInstanceID);
                }
                catch (Exception ex)
                {
                    LogError(string.Format("AgentImpl.Stop failed for Policy Instance ID {0} with exception: ", policyInstanceID), ex);
                    return new AutomationManagerExecutionResult(AutomationManagerResult.Type.Error, ex);
                }
                return new AutomationManagerExecutionResult(0 == retVal ? AutomationManagerResult.Type.Success : AutomationManagerResult.Type.Error);
            }
        }

        /// <summary>
        /// Shuts the agent down under lockAccess but leaves initialized and the cached connection
        /// data as they are. A following Execute or IsPolicyRunning therefore does not initialize
        /// again while the settings are unchanged.
        /// </summary>
        public AutomationManagerExecutionResult Shutdown()
        {
            lock (lockAccess)
            {
                int retVal;
                try
                {
                    m_Logger.InfoFormat("Calling AgentImpl.Shutdown");
                    retVal = agentImpl.Shutdown();
                    m_Logger.InfoFormat("Called AgentImpl.Shutdown");
                }
                catch (Exception ex)
                {
                    LogError("AgentImpl.Shutdown failed with exception: ", ex);
                    return new AutomationManagerExecutionResult(AutomationManagerResult.Type.Error, ex);
                }
                return new AutomationManagerExecutionResult(0 == retVal ? AutomationManagerResult.Type.Success : AutomationManagerResult.Type.Error);
            }
        }

        /// <summary>
        /// Returns the agent's raw status value for the instance, without calling Initialize first.
        /// The -1 is only a starting value before the out argument is set, and a non-zero return
        /// code becomes an error carrying that code.
        /// </summary>
        public AutomationManagerStatusResult GetStatus(string policyInstanceID)
        {
            lock (lockAccess)
            {
                try
                {
                    int status = -1;
                    int ret = agentImpl.GetPolicyInstanceStatus(Guid.Parse(policyInstanceID), out status);
                    if (0 != ret)
                    {
                        return new AutomationManagerStatusResult(AutomationManagerResult.Type.Error, ret);
                    }
                    return new AutomationManagerStatusResult(status);
                }
                catch (Exception ex)
                {
                    LogError(string.Format("AgentImpl.GetPolicyInstanceStatus for Policy Instance ID {0} failed with exception: ", policyInstanceID), ex);
                    return new AutomationManagerStatusResult(AutomationManagerResult.Type.Error, ex);
                }
            }
        }

        /// <summary>
        /// Fetches the instance's XML log from the agent, renames a few items, saves it in the
        /// working folder and returns the file. A non-zero code or an empty log returns an error.
        /// </summary>
        public AutomationManagerLogResult GetLog(string policyInstanceID)
        {
            lock (lockAccess)
            {
                try
                {
                    string xmlLogResults = string.Empty;
                    int resultCode = agentImpl.GetPolicyInstanceLog(Guid.Parse(policyInstanceID), ref xmlLogResults);
                    if (0 != resultCode || string.IsNullOrEmpty(xmlLogResults))
                    {
                        return new AutomationManagerLogResult(AutomationManagerResult.Type.Error, new Exception("No output file generated."));
                    }
                    // The file is named AutomationManagerResult-<instance ID>, has no extension,
                    // and is overwritten if it already exists.
                    String vLogfilePath = logPath + "\\AutomationManagerResult-" + policyInstanceID;
                    // File.WriteAllText writes UTF-8, so removing the utf-16 declaration keeps the
                    // XML header from contradicting the file's encoding.
                    xmlLogResults = xmlLogResults.Replace("encoding=\"utf-16\"", string.Empty);
                    // These are plain text replacements: every occurrence of ResultsOutput is
                    // renamed, including inside element content, and EndTime tags become
                    // FinishTime.
                    xmlLogResults = xmlLogResults.Replace("ResultsOutput", "ConsoleOutput");
                    xmlLogResults = xmlLogResults.Replace("<EndTime>", "<FinishTime>").Replace("</EndTime>", "</FinishTime>");
                    File.WriteAllText(vLogfilePath, xmlLogResults);
                    return new AutomationManagerLogResult(new FileInfo(vLogfilePath));
                }
                catch (Exception ex)
                {
                    LogError(string.Format("GetLog for Policy Instance ID {0} failed with exception: ", policyInstanceID), ex);
                    return new AutomationManagerLogResult(AutomationManagerResult.Type.Error, ex);
                }
            }
        }

        /// <summary>
        /// Writes one Error entry: the prefix, then the message and stack trace of the exception
        /// and of each inner exception in turn, each inner one introduced by "Inner: ".
        /// </summary>
        private void LogError(string prefix, System.Exception ex)
        {
            var messageBuilder = new StringBuilder(prefix);

            // anonymous method to append message/stack trace of exception
            Action<Exception> appendExceptionMessage = (e) =>
            {
                messageBuilder.AppendLine(e.Message);
                messageBuilder.AppendLine(e.StackTrace);
            };

            var exception = ex;
            appendExceptionMessage(exception);

            while (exception.InnerException != null)
            {
                exception = exception.InnerException;
                messageBuilder.Append("Inner: ");
                appendExceptionMessage(exception);
            }
            m_Logger.Error(messageBuilder.ToString());
        }
    }
}
