/*
 * Runs policies through an automation agent client behind one process-wide instance, and reports
 * their status and logs. Each public call that talks to the client takes a lock and opens a
 * short-lived AutomationManagerWrapper for that single request. Execute and IsPolicyRunning first
 * run Initialize, which restarts a stopped agent, re-initializes when connection data changed, and
 * sends a Base64 config string built from server, appliance and proxy settings. After a successful
 * initialization, cache source changes from the cache monitor are forwarded to the client through
 * OnCacheSourceChanged. Start arms a periodic timer and a delayed one-shot task that both prune
 * old files in the log folder, where GetLog also writes its result files.
 */
using System;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Timers;
using System.Xml;
using System.Xml.Linq;
using AutomationManager.AMWrapper;
using AutomationManager.Objects;
using AutomationManager.Utilities;
using AutomationManagerCommonIntegration;
using dradaria.agent.framework.util;
using Contracts;
using dradaria.agent.framework;
using System.Security.AccessControl;
using log4net;
using log4net.Layout;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using System.Text;

namespace AutomationManager
{
    /// <summary>
    /// Only instance is the static Instance field, because the constructor is private; all state
    /// below is shared by every caller and by the cleanup timer thread.
    /// </summary>
    public class AutomationManager : IAutomationManager
    {
        /// <summary>
        /// Fallback cleanup period in hours, used when the appliance setting reads 0, both for the
        /// timer interval and for the file age cutoff.
        /// </summary>
        private const int DEFAULT_CLEANUP_TIME_HRS = 24;
        private const int DEFAULT_CLEANUP_FIRSTTIME_MIN = 30;
        /// <summary>
        /// File name excluded from the "*.log" and "*" cleanup passes, so the log written under
        /// this name in the folder survives cleanup.
        /// </summary>
        private const string LOGFILENAME = "AutomationManager.log";

        /// <summary>
        /// True only after the client returned Ok or AlreadyInitialized; cleared when the agent is
        /// found stopped, when connection data changed, on a failed init, or when Execute gets
        /// InstanceInitializationFailed.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Serializes every client-facing public call; Initialize takes no lock of its own and is
        /// only called from inside these locked methods.
        /// </summary>
        private object lockAccess = new object();
        /// <summary>
        /// Separate lock for file cleanup, so pruning never waits on or blocks a running policy
        /// call.
        /// </summary>
        private object cleanupLock = new object();

        /// <summary>
        /// Created on first access to the type; an exception thrown by the constructor surfaces as
        /// a TypeInitializationException wherever Instance is touched.
        /// </summary>
        public static readonly AutomationManager Instance = new AutomationManager();

        private dradaria.agent.framework.AgentLog m_Logger = null;

        /// <summary>
        /// Snapshot of proxy/connection settings taken at construction and again after each
        /// successful init; IsConnectionDataSame compares a fresh read against it.
        /// </summary>
        private ConnectionData cachedConnectionData;
        /// <summary>
        /// Folder handed to the client as its log path, pruned by cleanup, and used as the target
        /// for GetLog's result files.
        /// </summary>
        string logPath = string.Empty;
        /// <summary>
        /// Null means cleanup is not scheduled; Start creates it only when null and Stop sets it
        /// back to null, so Start after Stop re-arms it.
        /// </summary>
        private Timer cleanupTimer;
        private readonly AppConfiguration _appConfiguration;

        #region Constructor

        /// <summary>
        /// Runs once, during type initialization: sets up logging, prepares the locked-down log
        /// folder, captures initial connection data and starts the agent if it is not already
        /// running.
        /// </summary>
        private AutomationManager()
        {
            this.m_Logger = new dradaria.agent.framework.AgentLog(log4net.LogManager.GetLogger("AutomationManagerInterface"), null, null);
            m_Logger.Info("AutomationManager::AutomationManager started");
            // The folder lives under the script directory, so the permission change below applies
            // to that subfolder only.
            logPath = Path.Combine(RemoteExecutionTaskUtil.GetScriptDir(), "AutomationManager");
            CreateFolderWithPermissions(logPath);
            cachedConnectionData = new ConnectionData(m_Logger);
            _appConfiguration = new AppConfiguration();
            // The wrapper is disposed right after the check; every later client call opens its own
            // wrapper in the same way.
            using(var wrap = new AutomationManagerWrapper(_appConfiguration))
                wrap.StartAMAgentIfNeeded();
        }
        #endregion

        #region Interface Methods

        /// <summary>
        /// Starts the cache monitor on every call, but schedules cleanup only once, because the
        /// timer is created only while cleanupTimer is null.
        /// </summary>
        public void Start()
        {
            AutomationManagerCacheMonitor.Instance.Start();
            if (cleanupTimer == null)
            {
                m_Logger.Debug("AutomationManager cleanup timer started");

                // A setting of 0 means "not configured" and falls back to 24 hours.
                int timeOut = ApplianceConfig.Instance.AM_DefaultTempFileCleanPeriod;
                if (timeOut == 0) timeOut = DEFAULT_CLEANUP_TIME_HRS;

                // Hours are turned into milliseconds with int math: 24 gives 86,400,000 ms. The
                // product fits in an int only for periods up to 596 hours.
                cleanupTimer = new System.Timers.Timer((3600000 * timeOut));
                cleanupTimer.Elapsed += OnTimedEvent;
                cleanupTimer.AutoReset = true;
                cleanupTimer.Enabled = true;

                // The timer first fires only after a full period, so this task runs one cleanup 30
                // minutes after Start. It sleeps on a pool thread rather than delaying Start.
                Task.Factory.StartNew(() =>
                {
                    System.Threading.Thread.Sleep(1800000); //sleep for 30 minutes
                    Instance.Cleanup();
                    return;
                });
            }
        }

        /// <summary>
        /// Cancels periodic cleanup only; the one-shot delayed task from Start is not cancelled,
        /// and the cache monitor is left running.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (cleanupTimer != null)
                {
                    m_Logger.Debug("AutomationManager cleanup timer stopped");

                    // Disabling before Dispose stops further Elapsed callbacks from being queued;
                    // any failure during teardown is swallowed so Stop never throws.
                    cleanupTimer.Enabled = false;
                    cleanupTimer.Stop();
                    cleanupTimer.Dispose();
                    cleanupTimer = null;
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }

        /// <summary>
        /// Timer callback on a thread-pool thread; it is static and reaches the shared state
        /// through Instance.
        /// </summary>
        private static void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            Instance.Cleanup();
        }

        /// <summary>
        /// Creates the folder if needed, turns inherited rules into explicit copies, then removes the
        /// first access rule found for Authenticated Users, so that group no longer gets that entry's
        /// access. Failures are only logged, and
        /// the constructor continues either way.
        /// </summary>
        private void CreateFolderWithPermissions(string path)
        {
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception ex)
                {
                    m_Logger.ErrorFormat("AutomationManager::AutomationManager: exception caught creating folder:{0} exception:{1}", path, ex.Message);
                }
            }

            if (Directory.Exists(path))
            {
                try
                {
                    DirectoryInfo folderInfo = new DirectoryInfo(path);
                    DirectorySecurity folderSecurity = folderInfo.GetAccessControl(AccessControlSections.Access);
                    // First argument blocks inheritance; second keeps the inherited rules as
                    // explicit copies. The change is written and read back, so that the group's
                    // rule comes back as an explicit rule that RemoveAccessRule can act on.
                    folderSecurity.SetAccessRuleProtection(true, true);
                    folderInfo.SetAccessControl(folderSecurity);
                    folderSecurity = folderInfo.GetAccessControl(AccessControlSections.Access);
                    // Includes explicit and inherited rules, translated to account names, so the
                    // string compare below can match the group by its name.
                    AuthorizationRuleCollection accessRules = folderSecurity.GetAccessRules(true, true, typeof(System.Security.Principal.NTAccount));

                    foreach (FileSystemAccessRule fileSystemAccessRule in accessRules)
                    {
                        if (fileSystemAccessRule.IdentityReference.Value.Equals("NT AUTHORITY\\Authenticated Users"))
                        {
                            folderSecurity.RemoveAccessRule(fileSystemAccessRule);
                            break;
                        }
                    }
                    // Writes the modified ACL; if no rule matched, this only rewrites the same
                    // rules.
                    folderInfo.SetAccessControl(folderSecurity);
                }
                catch (Exception ex)
                {
                    m_Logger.ErrorFormat("AutomationManager::AutomationManager: exception caught changing SID in folder:{0} exception:{1}", path, ex.Message);
                }
            }
        }

        /// <summary>
        /// Encodes ASCII bytes, so any character outside ASCII is replaced before encoding; used
        /// both for the appliance ID and for the whole config string.
        /// </summary>
        private string Base64Encode(string input)
        {
            var plainTextBytes = System.Text.Encoding.ASCII.GetBytes(input);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Returns SUCCESS immediately when already initialized and connection data is unchanged.
        /// Otherwise it builds a fresh configuration and calls the client's Initialize, then
        /// records success and subscribes to cache changes. Every exception is turned into a FAILED
        /// result instead of being thrown.
        /// </summary>
        private AutomationManagerResult Initialize()
        {
            try
            {
                // A stopped agent forces a full re-initialization even if the flag was set,
                // because the restarted agent holds no configuration.
                using (var wrap = new AutomationManagerWrapper(_appConfiguration))
                {
                    if (wrap.IsAMAgentStopped())
                    {
                        initialized = false;
                        wrap.StartAMAgentIfNeeded();
                    }
                }

                //detect changes in connection data and stop Client for re - initializing.
                if (initialized && !IsConnectionDataSame())
                {
                    // Changed connection data needs a new config string, so the client is shut
                    // down and the rest of the method re-initializes it.
                    m_Logger.InfoFormat("AutomationManager::AutomationManager: connection data changed");
                    initialized = false;
                    using (var wrap = new AutomationManagerWrapper(_appConfiguration))
                        wrap.Shutdown();
                }

                if (initialized)
                    return new AutomationManagerResult(AutomationManagerResult.Type.SUCCESS);

                StringBuilder sb = new StringBuilder();
                string divider = "|";
                sb.Append(ServerConfig.Instance.Protocol);
                sb.Append("://");
                sb.Append(ServerConfig.Instance.ServerIP);
                if (ServerConfig.Instance.Port != 80 && ServerConfig.Instance.Port != 443)
                {
                    m_Logger.Info("AutomationManager::AutomationManager port is not 80 or 443");
                    sb.Append(":");
                    sb.Append(ServerConfig.Instance.Port);
                }
                sb.Append(divider);
                sb.Append("agent");
                sb.Append(divider);
                var applianceIdInBase64 = Base64Encode(ApplianceConfig.Instance.ApplianceID.ToString());
                sb.Append(applianceIdInBase64);

                // Proxy fields are nested: a user is appended only after a proxy, and a password
                // only after a user. A proxy with an empty user drops the password even when one
                // is set.
                ConnectionData cd = new ConnectionData(m_Logger);
                if (!string.IsNullOrEmpty(cd.ProxyString))
                {
                    sb.Append(divider);
                    sb.Append(cd.ProxyString);
                    if (!string.IsNullOrEmpty(cd.ProxyUser))
                    {
                        sb.Append(divider);
                        sb.Append(cd.ProxyUser);

                        if (!string.IsNullOrEmpty(cd.ProxyPassword))
                        {
                            sb.Append(divider);
                            sb.Append(cd.ProxyPassword);
                        }
                    }
                }
                // The whole joined string is Base64-encoded again, so the appliance ID ends up
                // encoded twice.
                var configString = Base64Encode(sb.ToString());

                // Probe cache info is passed only when both the address (Item1) and its appliance
                // ID (Item2) are present; otherwise ProxyCacheServiceConfig stays null.
                var cacheInfo = AutomationManagerCacheMonitor.Instance.GetCacheInfo();
                string proxyCacheServiceConfig = null;
                if (cacheInfo != null && !string.IsNullOrEmpty(cacheInfo.Item1) && !string.IsNullOrEmpty(cacheInfo.Item2))
                {
                    proxyCacheServiceConfig = CreateProxyCacheConfigData(cacheInfo.Item1,
                        cacheInfo.Item2);
                }

                int resultCode;
                try
                {
                    m_Logger.InfoFormat("Calling AutomationManagerClient.Initialize");

                    var config = new AutomationManagerConfiguration
                    {
                        ExecutionType = ExecutionType.WindowsService,
                        LogFilePath = logPath,
                        ConfigString = configString,
                        ProxyCacheServiceConfig = proxyCacheServiceConfig
                    };

                    using (var wrap = new AutomationManagerWrapper(_appConfiguration))
                        resultCode = wrap.Initialize(config).ResultCode;
                    m_Logger.InfoFormat("Called AutomationManagerClient.Initialize");
                }
                catch (Exception e)
                {
                    LogError("AutomationManagerClient.Initialize failed with exception: ", e);
                    return new AutomationManagerResult(AutomationManagerResult.Type.FAILED, e);
                }

                // AlreadyInitialized counts as success, since the agent may still hold a
                // configuration from an earlier session.
                if (resultCode == ResultCode.Ok || resultCode == ResultCode.AlreadyInitialized)
                {
                    initialized = true;
                    // Refreshing the snapshot here makes later IsConnectionDataSame checks compare
                    // against the settings that were actually sent.
                    cachedConnectionData = new ConnectionData(m_Logger);

                    // Subscribes on each successful initialization; Shutdown removes one
                    // subscription with -=.
                    AutomationManagerCacheMonitor.Instance.CacheSourceChanged +=
                        OnCacheSourceChanged;
                }
                else
                {
                    // Any other code shuts the client down so the next call starts from a clean
                    // state; initialized stays false.
                    string desc = "Failed to Initialize AutomationManager. Call returned error code:" + resultCode;
                    using (var wrap = new AutomationManagerWrapper(_appConfiguration))
                        wrap.Shutdown();
                    return new AutomationManagerResult(AutomationManagerResult.Type.FAILED, new Exception(desc));
                }
            }
            catch (Exception e)
            {
                return new AutomationManagerResult(AutomationManagerResult.Type.FAILED, e);
            }
            return new AutomationManagerResult(AutomationManagerResult.Type.SUCCESS);
        }

        /// <summary>
        /// Relies on ConnectionData.Equals to compare a fresh read with the snapshot; the result
        /// decides whether Initialize tears the client down.
        /// </summary>
        private bool IsConnectionDataSame()
        {
            ConnectionData cd = new ConnectionData(m_Logger);
            return cd.Equals(cachedConnectionData);
        }

        /// <summary>
        /// Shared by the timer and the delayed startup task. A missing folder is only recreated,
        /// because there is nothing in it to prune. Errors are logged at Info level and never
        /// escape to the timer thread.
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
            catch (Exception e)
            {
                m_Logger.Info("AutomationManager::AutomationManager:Cleanup " + e.Message);
            }
        }

        /// <summary>
        /// Deletes files matching filter in path whose last write time is more than hours old,
        /// skipping the one file named by exclude. Failures on single files are logged at debug
        /// level; failures listing the folder are swallowed.
        /// </summary>
        private void CleanFilesFromTemp(string path, string filter, int hours, string exclude)
        {
            try
            {
                m_Logger.DebugFormat("CleanFilesFromTemp: folder:[{0}] filter:[{1}] hours:[{2}] exclude:[{3}]",
                    path, filter, hours, exclude);

                // GetFiles returns full paths built from path, so the exclude check below compares
                // against path + "\\" + name with an exact, case-sensitive match.
                string[] fileList = Directory.GetFiles(path, filter);
                foreach (string taskFile in fileList)
                {
                    if (!String.IsNullOrEmpty(exclude) && taskFile.Equals((path + "\\" + exclude)))
                    {
                        m_Logger.DebugFormat("taskFile: [{0}] EXCLUDED", taskFile);
                        continue;
                    }

                    FileInfo fi = new FileInfo(taskFile);
                    m_Logger.DebugFormat("CleanFilesFromTemp: {0} Last Write time: {1}",
                        taskFile, fi.LastWriteTime.ToString("MM/dd/yyyy hh:mm tt"));

                    // Worked case: hours 24 and a file last written 25 hours ago gives an expiry
                    // one hour in the past, so Compare returns negative and the file is deleted. A
                    // file written 23 hours ago is kept.
                    DateTime fileExpiryTime = fi.LastWriteTime + new TimeSpan(0, hours, 0, 0);
                    if (DateTime.Compare(fileExpiryTime, DateTime.Now) < 0)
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
                //eat it
            }
        }

        /// <summary>
        /// Get the status of a policy.
        /// </summary>
        /// <param name="policyID">The ID of the policy</param>
        /// <returns>A AutomationManagerResult object. When successfully retreived the status, the Type of the AutomationManagerResult is set to SUCCESS and the Data field is encoded as follows
        /// the Data field.
        /// if policy is running, Data contains 5
        /// if policy has run before but is not running atm, Data contains the policy status.
        /// The Exception and Data field are set intelligently when the Type is either set to FAILED or FAILED_CONNECTION_ERROR</returns>
        public AutomationManagerResult IsPolicyRunning(string policyID)
        {
            // Fills the out parameters only to satisfy the overload; both values are thrown away.
            DateTime starttime = DateTime.Now;
            bool isRunning = false;
            return IsPolicyRunning(policyID, out starttime, out isRunning);
        }

        /// <summary>
        /// Get the status of a policy.
        /// </summary>
        /// <param name="policyID">The ID of the policy</param>
        /// <param name="startTime">The start time of the policy</param>
        /// <param name="isRunning">true: if the policy is running; false: if not running</param>
        /// <returns>A AutomationManagerResult object. When successfully retreived the status, the Type of the AutomationManagerResult is set to SUCCESS and the Data field is encoded as follows
        /// the Data field.
        /// if policy is running, Data contains 5
        /// if policy has run before but is not running atm, Data contains the policy status.
        /// The Exception and Data field are set intelligently when the Type is either set to FAILED or FAILED_CONNECTION_ERROR</returns>
        public AutomationManagerResult IsPolicyRunning(string policyID, out DateTime startTime, out bool isRunning)
        {
            // Holds lockAccess across Initialize and the status query, so it cannot interleave
            // with Execute, Stop or Shutdown.
            lock (lockAccess)
            {
                try
                {
                    AutomationManagerResult result = Initialize();
                    if (!result.IsSuccess())
                    {
                        startTime = DateTime.Now;
                        isRunning = false;
                        // Returns the derived execution-result type with FAILED; callers of this
                        // method see it as a plain AutomationManagerResult.
                        return new AutomationManagerExecutionResult(AutomationManagerResult.Type.FAILED, result.getException());
                    }

                    PolicyRunningStatusResponse data;
                    using (var wrap = new AutomationManagerWrapper(_appConfiguration))
                        data = wrap.IsPolicyInstanceRunning(policyID);

                    // An empty or unparsable start time falls back to the same fixed DateTime used
                    // in the catch below, rather than failing the whole query.
                    if (!string.IsNullOrEmpty(data.StartTime))
                    {
                        try
                        {
                            startTime = DateTime.Parse(data.StartTime);
                        }
                        catch (Exception)
                        {
                            startTime = new DateTime(1970, 01, 01, 00, 00, 00, 000);
                        }
                    }
                    else
                    {
                        startTime = new DateTime(1970, 01, 01, 00, 00, 00, 000);
                    }

                    // Not running plus PolicyStatus 1 returns FAILED with 1. Not running plus
                    // PolicyInstanceNotFound or UnknownError returns FAILED with that ResultCode.
                    // Any other not-running case reaches the SUCCESS path with PolicyStatus.
                    if (!data.IsRunning)
                    {
                        //Policy Status Code to be read only in case of AGENT_EXECUTION or AGENT_RESULT_PROCESSING error
                        //or Policy ID cannot be identified error, as these errors are not related to Test Connection format.
                        if (data.PolicyStatus == 1 || data.ResultCode == ResultCode.PolicyInstanceNotFound ||
                            data.ResultCode == ResultCode.UnknownError)
                        {
                            isRunning = false;
                            return new AutomationManagerResult(AutomationManagerResult.Type.FAILED,
                                data.PolicyStatus == 1 ? data.PolicyStatus : data.ResultCode);
                        }
                    }
                    // Running maps to SUCCESS with 5; otherwise SUCCESS carries the policy status
                    // from the response.
                    isRunning = data.IsRunning;
                    return new AutomationManagerResult(AutomationManagerResult.Type.SUCCESS,
                                                       (data.IsRunning) ? 5 : data.PolicyStatus);
                }
                catch (Exception e)
                {
                    startTime = new DateTime(1970, 01, 01, 00, 00, 00, 000);
                    isRunning = false;
                    return new AutomationManagerResult(AutomationManagerResult.Type.FAILED, e);
                }
            }
        }

        /// <summary>
        /// Removes the old temporary files from the log folder. It should be called from
        /// an already setup thread with delays. 
        /// </summary>
        public void DoCleanFilesFromTemp()
        {
            // Uses the same configured period as the timer, so with 24 hours each run deletes
            // files older than one period.
            int timeOut = ApplianceConfig.Instance.AM_DefaultTempFileCleanPeriod;
            if (timeOut == 0) timeOut = DEFAULT_CLEANUP_TIME_HRS;
            CleanFilesFromTemp(logPath, "*.txt", timeOut, String.Empty);
            CleanFilesFromTemp(logPath, "*.log", timeOut, LOGFILENAME);
            CleanFilesFromTemp(logPath, "*.ps1", timeOut, String.Empty);
            // The final "*" pass reaches files of any extension, still sparing LOGFILENAME; the
            // earlier passes target .txt, .log and .ps1 files by filter.
            CleanFilesFromTemp(logPath, "*", timeOut, LOGFILENAME);
        }

        /// <summary>
        /// Removes the tmp files that are older then configured.
        /// </summary>
        public void CleanFilesFromTemp()
        {
                // Timer runs, the startup task and outside callers queue here, so only one cleanup
                // waits on the worker at a time.
                lock (cleanupLock)
                {
                    int commandTimeoutInSecs = 240;

                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.DebugFormat("CleanFilesFromTemp: timeOutInSecs:{0}", commandTimeoutInSecs);
                    }

                    // Clean-up the left-over result/tmp/debug items.
                    try
                    {
                        Action action = new Action(() =>
                        {
                            DoCleanFilesFromTemp();
                        });

                        // Deletion runs on a separate task so this caller waits at most 240
                        // seconds. On timeout the task keeps running after the lock is released;
                        // only an error is logged.
                        Task task = Task.Factory.StartNew(action);
                        if (!task.Wait(commandTimeoutInSecs * 1000))
                        {
                            if (m_Logger.IsErrorEnabled)
                            {
                                m_Logger.ErrorFormat("CleanFilesFromTemp timed out after {0} secs",
                                                     commandTimeoutInSecs);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.ErrorFormat("FEB26 CleanFilesFromTemp: exception caught: {0}", e.Message);
                        }
                    }
                }
        }

        /// <summary>
        /// Initializes if needed, sends the policy to the client, and returns the new policy
        /// instance ID on success. A nonzero result code becomes FAILED carrying that code. Any
        /// exception becomes FAILED with the exception.
        /// </summary>
        public AutomationManagerExecutionResult Execute(AMExecutionParameters amep)
        {
            lock (lockAccess)
            {
                // Stays empty unless the client call succeeds; the success result at the end is
                // built from it.
                string policyInstanceID = String.Empty;
                try
                {
                    AutomationManagerResult methodResult = Initialize();
                    if (!methodResult.IsSuccess())
                        return new AutomationManagerExecutionResult(AutomationManagerResult.Type.FAILED, methodResult.getException());

                    string userName = null;
                    string domain = null;
                    string password = null;
                    LogPassedInParameters(amep);

                    if (amep.Credential != null)
                    {
                        userName = amep.Credential.UserName;
                        domain = amep.Credential.Domain;
                        password = amep.Credential.Password;
                    }

                    // Guid.Parse throws FormatException on a malformed PolicyID; the outer catch
                    // turns it into a FAILED result before the client is called.
                    Guid policyId = Guid.Parse(amep.PolicyID);
                    ExecutePolicyResponse data = new ExecutePolicyResponse();
                    try
                    {
                        m_Logger.Info("Checking for new cache source");
                        // Gives the cache monitor a chance to switch probe source before the
                        // payload is requested.
                        AutomationManagerCacheMonitor.Instance.AssignNewCacheSourceIfAvailable();
                        m_Logger.InfoFormat("Calling AutomationManagerClient.ExecutePolicy for Policy ID {0}", amep.PolicyID);
                        var policyParameters = new AutomationPolicyParameters
                        {
                            PolicyId = policyId,
                            PayloadLength = amep.PolicyFileLength,
                            PayloadDigest = amep.PolicyFileDigest,
                            Parameters = amep.Parameters,
                            User = userName,
                            Domain = domain,
                            Password = password,
                            RunAsLoggedOnUser = amep.RunAsLoggedOnUser,
                            PolicyInstanceId = Guid.Empty,
                            IsRedirected = false
                        };

                        // policyParameters is built once and reused unchanged by the retry below.
                        using (var wrap = new AutomationManagerWrapper(_appConfiguration))
                            data = wrap.ExecutePolicy(policyParameters);

                        /* Work around: if error "4" is obtained, it means that the AM Service was upgraded,
                         *  so we should re-initialize and try again.
                         */
                        if (data.ResultCode == ResultCode.InstanceInitializationFailed)
                        {
                            // The code-4 retry happens once only: clearing the flag forces
                            // Initialize to send the config again. If the second ExecutePolicy
                            // also fails, its code is returned as is.
                            initialized = false;
                            var secondMethodResult = Initialize();
                            if (!secondMethodResult.IsSuccess())
                                return new
                                    AutomationManagerExecutionResult(AutomationManagerResult.Type.FAILED, secondMethodResult.getException());

                            using (var wrap = new AutomationManagerWrapper(_appConfiguration))
                                data = wrap.ExecutePolicy(policyParameters);
                        }
                        m_Logger.InfoFormat("Called AutomationManagerClient.ExecutePolicy for Policy ID {0}", amep.PolicyID);
                    }
                    catch (Exception e)
                    {
                        LogError(string.Format("AutomationManagerClient.ExecutePolicy failed for Policy ID {0} with exception: ", amep.PolicyID), e);
                        return new AutomationManagerExecutionResult(AutomationManagerResult.Type.FAILED, e);
                    }

                    // Read before the result-code check, so the ID is logged even for failed
                    // executions.
                    policyInstanceID = data.PolicyInstanceId.ToString();
                    m_Logger.InfoFormat("Policy({0} execution result:{1}. Returned PolicyInstanceID:{2}", amep.PolicyID,
                                        data.ResultCode.ToString(), policyInstanceID);
                    if (data.ResultCode != 0)
                    {
                        return new AutomationManagerExecutionResult(AutomationManagerResult.Type.FAILED, data.ResultCode);
                    }
                }
                catch (Exception e)
                {
                    LogError(string.Format("AutomationManager.Execute failed for Policy ID {0} with exception: ", amep.PolicyID), e);
                    return new AutomationManagerExecutionResult(AutomationManagerResult.Type.FAILED, e);
                }

                return new AutomationManagerExecutionResult(policyInstanceID);
            }
        }

        /// <summary>
        /// Writes the execution request to the Info log, listing user name, domain, policy ID and
        /// parameters. The password value itself is not passed into the log call.
        /// </summary>
        private void LogPassedInParameters(AMExecutionParameters amep)
        {
            m_Logger.InfoFormat("Passed IN Parameters to the Policy:");
            if (amep.Credential != null)
            {
                m_Logger.InfoFormat("    amep.Credential.UserName:{0}", amep.Credential.UserName);
                m_Logger.InfoFormat("    amep.Credential.Domain:{0}", amep.Credential.Domain);
                if (!string.IsNullOrEmpty(amep.Credential.Password))
                    m_Logger.InfoFormat("   amep.Credential.Password", "********");
            }
            else
                m_Logger.InfoFormat("   No Credentials provided.");

            m_Logger.InfoFormat("    amep.PolicyID:{0}", amep.PolicyID);
            m_Logger.InfoFormat("    amep.Parameters:{0}", amep.Parameters);
        }


        /// <summary>
        /// Calls the client directly without Initialize; any nonzero result code maps to FAILED,
        /// and an exception maps to FAILED with that exception.
        /// </summary>
        public AutomationManagerExecutionResult Stop(string policyInstanceID)
        {
            lock (lockAccess)
            {
                int resultCode;
                try
                {
                    m_Logger.InfoFormat("Calling AutomationManagerClient.Stop for Policy Instance ID {0}",
                                        policyInstanceID);
                    using (var wrap = new AutomationManagerWrapper(_appConfiguration))
                        resultCode = wrap.StopPolicy(policyInstanceID).ResultCode;
                    m_Logger.InfoFormat("Called AutomationManagerClient.Stop for Policy Instance ID {0}",
                                        policyInstanceID);
                }
                catch (Exception e)
                {
                    LogError(string.Format("AutomationManagerClient.Stop failed for Policy Instance ID {0} with exception: ", policyInstanceID), e);
                    return new AutomationManagerExecutionResult(AutomationManagerResult.Type.FAILED, e);
                }
                return new AutomationManagerExecutionResult(resultCode != 0 ? AutomationManagerResult.Type.FAILED
                                                                                : AutomationManagerResult.Type.SUCCESS);
            }
        }

        /// <summary>
        /// Detaches and stops the cache monitor first, so no probe update reaches the client while
        /// or after it shuts down.
        /// </summary>
        public AutomationManagerExecutionResult Shutdown()
        {
            lock (lockAccess)
            {
                AutomationManagerCacheMonitor.Instance.CacheSourceChanged -=
                    OnCacheSourceChanged;
                AutomationManagerCacheMonitor.Instance.Stop();

                int resultCode;
                try
                {
                    m_Logger.InfoFormat("Calling AutomationManagerClient.Shutdown");
                    using (var wrap = new AutomationManagerWrapper(_appConfiguration))
                        resultCode = wrap.Shutdown().ResultCode;
                    m_Logger.InfoFormat("Called AutomationManagerClient.Shutdown");
                }
                catch (Exception e)
                {
                    LogError("AutomationManagerClient.Shutdown failed with exception: ", e);
                    return new AutomationManagerExecutionResult(AutomationManagerResult.Type.FAILED, e);
                }
                return new AutomationManagerExecutionResult(resultCode != 0 ? AutomationManagerResult.Type.FAILED
                                                                                : AutomationManagerResult.Type.SUCCESS);
            }

        }

        /// <summary>
        /// Queries the client directly without Initialize. A nonzero ResultCode becomes FAILED
        /// carrying the code; otherwise the status is wrapped as the result.
        /// </summary>
        public AutomationManagerStatusResult GetStatus(string policyInstanceID)
        {
            lock (lockAccess)
            {
                try
                {
                    PolicyInstanceStatusResponse data;
                    using (var wrap = new AutomationManagerWrapper(_appConfiguration))
                        data = wrap.GetPolicyInstanceStatus(policyInstanceID);

                    if (data.ResultCode != 0)
                    {
                        return new AutomationManagerStatusResult(AutomationManagerResult.Type.FAILED, data.ResultCode);
                    }
                    return new AutomationManagerStatusResult(data.Status);
                }
                catch (Exception e)
                {
                    LogError(string.Format("AutomationManagerClient.GetPolicyInstanceStatus for Policy Instance ID {0} failed with exception: ", policyInstanceID), e);
                    return new AutomationManagerStatusResult(AutomationManagerResult.Type.FAILED, e);
                }
            }
        }

        /// <summary>
        /// Fetches the instance log as XML, checks its version, and converts it into files under
        /// logPath. The returned result points at a legacy-format result file. An empty log counts
        /// as a failure, and any parse or file error becomes FAILED.
        /// </summary>
        public AutomationManagerLogResult GetLog(string policyInstanceID)
        {
            lock (lockAccess)
            {
                try
                {
                    PolicyInstanceLogResponse data;
                    using (var wrap = new AutomationManagerWrapper(_appConfiguration))
                        data = wrap.GetPolicyInstanceLog(policyInstanceID);

                    if (data.ResultCode != 0 || string.IsNullOrEmpty(data.Log))
                    {
                        return new AutomationManagerLogResult(AutomationManagerResult.Type.FAILED,
                                                              new Exception("No output file generated."));
                    }

                    // Dealing with XML characters are not unicode. Details:
                    // http://stackoverflow.com/questions/397250/unicode-regex-invalid-xml-characters
                    XDocument loaded = null;
                    // With CheckCharacters off, characters that are invalid in XML do not abort
                    // loading.
                    XmlReaderSettings xmlReaderSettings = new XmlReaderSettings()
                    {
                        CheckCharacters = false
                    };
                    using (XmlReader xmlReader = XmlReader.Create(new StringReader(data.Log), xmlReaderSettings))
                    {
                        loaded = XDocument.Load(xmlReader);
                    }
                    // Root attribute version="2.0" has Major 2 and takes the V2 path; a missing
                    // attribute gives 1.0 and takes V1. A malformed value makes Version.Parse
                    // throw, which ends as FAILED.
                    Version policyResultsVersion = GetPolicyResultsVersion(loaded);

                    if (policyResultsVersion.Major >= 2)
                    {
                        return HandlePolicyResultsV2(policyInstanceID, loaded);
                    }

                    // V1 works on the raw log text, not on the parsed document.
                    return HandlePolicyResultsV1(policyInstanceID, data.Log);
                }
                catch (Exception e)
                {
                    LogError(string.Format("GetLog for Policy Instance ID {0} failed with exception: ", policyInstanceID), e);
                    return new AutomationManagerLogResult(AutomationManagerResult.Type.FAILED, e);
                }
            }
        }

        /// <summary>
        /// Rewrites the raw text with string replacements so it matches the legacy element names.
        /// Every occurrence is renamed, including any inside element content. The result is written
        /// to a file with no extension, overwriting any earlier file for the same instance.
        /// </summary>
        private AutomationManagerLogResult HandlePolicyResultsV1(string policyInstanceId, string policyResults)
        {
            if (policyInstanceId == null) throw new ArgumentNullException("policyInstanceId");
            if (policyResults == null) throw new ArgumentNullException("policyResults");

            // Built with a literal backslash rather than Path.Combine; the same name is produced
            // by V2, so both versions leave a file at the same path.
            string resultFilePath = logPath + "\\AutomationManagerResult-" + policyInstanceId;
            StringBuilder logContent = new StringBuilder(policyResults);

            //remove encoding
            logContent.Replace("encoding=\"utf-16\"", string.Empty);

            //replace tag name to point to a legacy version at higher level
            logContent.Replace("ResultsOutput", "ConsoleOutput");
            logContent.Replace("<EndTime>", "<FinishTime>");
            logContent.Replace("</EndTime>", "</FinishTime>");

            File.WriteAllText(resultFilePath, logContent.ToString());

            return new AutomationManagerLogResult(new FileInfo(resultFilePath));
        }

        /// <summary>
        /// Moves the ResultsOutput text into its own .txt file and replaces it with that file's
        /// path. It then renames ResultsOutput to ConsoleOutput and EndTime to FinishTime, and
        /// writes the altered XML to the legacy file. A missing root, ResultsOutput or EndTime
        /// throws FormatException.
        /// </summary>
        private AutomationManagerLogResult HandlePolicyResultsV2(string policyInstanceId, XDocument policyResultsXml)
        {
            if (policyInstanceId == null) throw new ArgumentNullException("policyInstanceId");
            if (policyResultsXml == null) throw new ArgumentNullException("policyResultsXml");

            string resultFilePath = logPath + "\\AutomationManagerOutput-" + policyInstanceId + ".txt";
            string legacyFilePath = logPath + "\\AutomationManagerResult-" + policyInstanceId;

            if (policyResultsXml.Root == null) throw new FormatException("Policy result is invalid");

            /* Saving ResultOutput */
            const string resultOutputTag = "ResultsOutput";
            XElement resultOutputElement = policyResultsXml.Root.Element(resultOutputTag);
            if (resultOutputElement == null) throw new FormatException("Policy result is invalid");
            // The text must be saved before Value is overwritten with the path on the next step,
            // or the output would be lost.
            File.WriteAllText(resultFilePath, resultOutputElement.Value);

            /* Altering result xml */
            resultOutputElement.Value = resultFilePath;

            const string endTimeTag = "EndTime";
            XElement endTimeElement = policyResultsXml.Root.Element(endTimeTag);
            // Thrown after the .txt file is already written, so a missing EndTime leaves that
            // output file behind.
            if (endTimeElement == null) throw new FormatException("Policy result is invalid");


            /* Seting versioning for backwards compatibility */
            resultOutputElement.Name = "ConsoleOutput";
            endTimeElement.Name = "FinishTime";
            if (policyResultsXml.Declaration != null)
            {
                policyResultsXml.Declaration.Encoding = "";
            }

            // XDocument.ToString omits the declaration, so the legacy file is written without an
            // XML declaration.
            File.WriteAllText(legacyFilePath, policyResultsXml.ToString());

            return new AutomationManagerLogResult(new FileInfo(legacyFilePath));
        }

        /// <summary>
        /// Returns 1.0 for a null document, a missing root or a missing version attribute.
        /// </summary>
        private Version GetPolicyResultsVersion(XDocument policyResults)
        {
            if (policyResults != null && policyResults.Root != null)
            {
                XAttribute versionAttribute = policyResults.Root.Attribute("version");
                if (versionAttribute != null)
                {
                    return Version.Parse(versionAttribute.Value);
                }
            }
            return new Version(1, 0);
        }

        /// <summary>
        /// Builds one Error entry from the prefix and each exception's message and stack trace,
        /// from the outer exception inward.
        /// </summary>
        private void LogError(string prefix, Exception ex)
        {
            StringBuilder messageBuilder = new StringBuilder(prefix);

            Action<Exception> appendException = (e) =>
            {
                messageBuilder.AppendLine(e.Message);
                messageBuilder.AppendLine(e.StackTrace);
            };

            Exception currentException = ex;
            appendException(currentException);

            // Each inner exception is marked with "Inner: ", so a chain of three exceptions gives
            // the outer entry and two marked inner entries.
            while (currentException.InnerException != null)
            {
                currentException = currentException.InnerException;
                messageBuilder.Append("Inner: ");
                appendException(currentException);
            }
            m_Logger.Error(messageBuilder.ToString());
        }


        /// <summary>
        /// Runs when the cache monitor reports a new probe. It sends only the execution type and
        /// the new proxy cache config, and the client is expected to merge that into its settings.
        /// Errors are logged and never reach the monitor.
        /// </summary>
        private void OnCacheSourceChanged(object sender, string cacheSource, string cacheSourceApplianceId)
        {
            m_Logger.InfoFormat("Passing new Probe address ({0}) to AM Client...", cacheSource);
            try
            {
                var config = new AutomationManagerConfiguration
                {
                    ExecutionType = ExecutionType.WindowsService,
                    ProxyCacheServiceConfig = CreateProxyCacheConfigData(cacheSource,
                        cacheSourceApplianceId)
                };

                using (var wrap = new AutomationManagerWrapper(_appConfiguration))
                    wrap.UpdateConfiguration(config);
            }
            catch (Exception e)
            {
                m_Logger.Error(string.Format("Error when passing new Probe address ({0}) to AM Client: {1}",
                                                cacheSource, e.Message), e);
            }
            m_Logger.TraceFormat("CacheSource[{0}]", cacheSource ?? "Null");
        }

        /// <summary>
        /// Returns null when either value is empty; otherwise it returns "host:port@applianceId".
        /// </summary>
        private string CreateProxyCacheConfigData(string cacheSource, string cacheSourceApplianceId)
        {
            if (string.IsNullOrEmpty(cacheSource) || string.IsNullOrEmpty(cacheSourceApplianceId))
            {
                return null;
            }
            string cacheIp = cacheSource;
            string port = string.Empty;
            // Only the first colon splits host from port. "host:8080" with ID X gives
            // "host:8080@X"; "host" gives "host:@X"; ":8080" has its colon at index 0, is kept
            // whole, and gives ":8080:@X".
            int seperator = cacheIp.IndexOf(":", StringComparison.InvariantCulture);
            if (seperator > 0)
            {
                port = cacheIp.Substring(seperator + 1);
                cacheIp = cacheIp.Substring(0, seperator);
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(cacheIp);
            sb.Append(":");
            sb.Append(port);
            sb.Append("@");
            sb.Append(cacheSourceApplianceId);
            return sb.ToString();
        }
        #endregion
    }
}
