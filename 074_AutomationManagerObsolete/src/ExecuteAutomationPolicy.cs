/*
 * Runs an automation policy through an automation manager and polls it until it finishes, passes
 * its deadline, or the agent status machine reports RebootManager_Stop. Execute first requires
 * PowerShell, launches the policy, turns a failed launch into ErrorMsg, and then passes the
 * instance ID and a deadline to MonitorExecution. MonitorExecution polls every five seconds. When
 * the policy finishes, GetResultsFromGVExecutionLog parses its log into
 * remediationParameters.ActivityResult; when the deadline passes, StopPolicyExecution cancels the
 * policy. The manager, status machine and policy util come from properties that fall back to
 * shared defaults unless set, and Logger is static, so it is shared by all instances.
 */
using System;
using System.IO;
using dradaria.agent.framework;
using System.Threading;
using dradaria.agent.framework.rpc;
using AutomationManagerCommonIntegration;
using dradaria.agent.framework.util;

namespace AutomationManagerObsolete
{
    public class ExecuteAutomationPolicy : IExecuteAutomationPolicy
    {
        public static string FAILED_TO_STOP_AP_EXECUTION = "Failed to stop execution of automation policy";
        /// <summary>
        /// MonitorExecution appends the numeric return code of a failed manager call to this text,
        /// for example "Failed to execute policy. Error code: 7".
        /// </summary>
        public static string FAILED_TO_EXECUTE_POLICY = "Failed to execute policy. Error code: ";
        public static string FAILED_TO_EXECUTE_POLICY_GENERIC = "Failed to execute policy.";
        public static string UNABLE_TO_RETRIEVE_POLICY = "Automation Manager was unable to retrieve policy from the server.";
        public static string POWERSHELL_IS_NOT_INSTALLED = "Powershell x86 or x64 is not installed";

        /// <summary>
        /// Static, so each construction replaces the logger for every existing instance as well.
        /// </summary>
        private static IAgentLog Logger;
        private IAutomationManager automationManager;
        private dradaria.agent.framework.rpc.IStatusMachine statusMachineInstance;
        private IAutomationPolicyUtil automationPolicyUtil;
        public static string FAILED_TO_RETRIEVE_RESULTS_FILE = "Failed to retrieve automation policy results file.";

        /// <summary>
        /// Private, so outside callers must use the logging constructor, which guarantees Logger is
        /// assigned before Execute dereferences it.
        /// </summary>
        private ExecuteAutomationPolicy() { }

        public ExecuteAutomationPolicy(IAgentLog IN_Logger)
        {
            Logger = IN_Logger;
        }

        /// <summary>
        /// Executes the policy and monitors its status until it finishes or times out
        /// </summary>
        /// <returns>return true when successfully executed within monitoring period, else returns false</returns>
        public bool Execute(RemediationParameters remediationParameters, string TaskID, AMExecutionParameters amExecutionParameters, out string ErrorMsg)
        {
            ErrorMsg = null;
            AutomationManagerExecutionResult amnetExecutionresult = null;

            //Check both powershell installed or not
            bool x86Exist = false;
            bool x64Exist = false;
            // Execution goes ahead only when this utility returns true; the out flags report each
            // architecture separately but do not change the decision here.
            bool isPowershellInstalled_BothVersion = Utility.IsPowerShelllInstalledBothVersions(Logger, ref x86Exist, ref x64Exist);

            if (isPowershellInstalled_BothVersion)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("PolicyUUID:{0} ,TaskID: {1}, ExecuteAutomationPolicy Start...", amExecutionParameters.PolicyID, TaskID);
                }

                amnetExecutionresult = AutomationManagerInstance.Execute(amExecutionParameters);

                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("ExecuteAutomationPolicy Launched.");
                }

                if (!amnetExecutionresult.IsSuccess())
                {
                    // Execution error
                    int errorCode = amnetExecutionresult.ReturnCode();
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("TaskID: {0}, *** ERROR *** Failed to execute automation policy. Exit Code: {1}", TaskID, errorCode);
                    }

                    // Exit code 1 gets the generic text. Any other code is looked up in the error
                    // mapping, so code 3 yields " Exit code:3 Error message: <mapped
                    // description>"; either way the method returns false without monitoring.
                    if (errorCode == 1)
                    {
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.Error(FAILED_TO_EXECUTE_POLICY_GENERIC);
                        }
                        ErrorMsg = FAILED_TO_EXECUTE_POLICY_GENERIC;
                    }
                    else
                    {
                        var errorDescription = AutomationManagerErrorMapping.Instance.GetErrorDescription(errorCode, Logger);
                        ErrorMsg = " Exit code:" + errorCode + " Error message: " + errorDescription;
                    }

                    return false;
                }

                // The deadline is taken after a successful launch, so queue time counts against
                // it. For example, ExecutionTimeOutInMinutes = 120 gives now plus two hours.
                var monitoringExpiryTime = DateTime.Now.AddMinutes(remediationParameters.ExecutionTimeOutInMinutes);
                return MonitorExecution(remediationParameters, TaskID, amnetExecutionresult.GetPolicyInstanceID(), monitoringExpiryTime, ref ErrorMsg);
            }
            else
            {
                // PowerShell is not installed.
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("TaskID: {0}, ExecuteAutomationPolicy Failed. Powershell x86 or x64 not installed", TaskID);
                }
                ErrorMsg = POWERSHELL_IS_NOT_INSTALLED;
                return false;
            }
        }

        public bool MonitorExecution(RemediationParameters remediationParameters, string TaskID, string policyInstanceID, DateTime monitoringExpiryTime, ref string ErrorMsg)
        {
            // Poll period in milliseconds, shared by both loops. The outer loop calls
            // IsPolicyRunning and stops only by returning or when the status machine reports
            // RebootManager_Stop.
            int interval = 5000;
            // Wait
            while (StatusMachineInstance.Status != AgentStatus.RebootManager_Stop)
            {
                var startResult = AutomationManagerInstance.IsPolicyRunning(policyInstanceID);

                if (!(startResult.IsSuccess()))
                {
                    ErrorMsg = FAILED_TO_EXECUTE_POLICY + startResult.ReturnCode();
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("TaskID: {0}, ExecuteAutomationPolicy Failed. ErrorMessage: {1}", TaskID, ErrorMsg);
                    }
                    return false;
                }
                var returnCode = startResult.ReturnCode();
                // TryParse on a numeric string yields the enum value with that number even if it
                // is not a named member; status is used only to label log lines.
                Enum.TryParse(returnCode.ToString(), out AutomationManagerCommonIntegration.AutomationManagerStatusResult.AutomationManagerJobStatus status);

                // While in this inner loop, a Finished status breaks out to the outer loop. The
                // outer loop sleeps and calls IsPolicyRunning again, and only a later return code
                // of 0 leads to reading the results log.
                if (returnCode == 5)
                {
                    //Is Started, Now Check the Status
                    while (StatusMachineInstance.Status != AgentStatus.RebootManager_Stop)
                    {
                        var statusResult = AutomationManagerInstance.GetStatus(policyInstanceID);
                        // apStatus is read before the success check but is only relied on after
                        // that check passes.
                        var apStatus = statusResult.GetStatus();

                        if (!(statusResult.IsSuccess()))
                        {
                            ErrorMsg = FAILED_TO_EXECUTE_POLICY + statusResult.ReturnCode();
                            if (Logger.IsErrorEnabled)
                            {
                                Logger.ErrorFormat("TaskID: {0}, ExecuteAutomationPolicy GetStatus API Failed. ErrorMessage: {1}", TaskID, ErrorMsg);
                            }
                            return false;
                        }

                        // monitoring expiry
                        if (DateTime.Now > monitoringExpiryTime)
                        {
                            // The deadline is checked only after a successful GetStatus call.
                            // After the stop, ErrorMsg holds the timed-out key if Stop succeeded,
                            // the stop-failure text if it did not, or an empty string if Stop
                            // threw.
                            if (Logger.IsInfoEnabled)
                            {
                                Logger.InfoFormat("TaskID: {0},ExecuteAutomationPolicy: Policy is not finished after 2 hours.API StatusCode:{1}", TaskID, apStatus.ToString());
                            }
                            StopPolicyExecution(policyInstanceID, ref ErrorMsg);
                            if (Logger.IsErrorEnabled)
                            {
                                Logger.ErrorFormat("TaskID: {0}, ExecuteAutomationPolicy GetStatus API Failed. ErrorMessage: {1}", TaskID, ErrorMsg);
                            }
                            return false;
                        }

                        //system job is in Finished, need to check Log for result
                        if (apStatus == AutomationManagerStatusResult.AutomationManagerJobStatus.Finished)
                        {
                            break;
                        }
                        else if (Logger.IsInfoEnabled)
                        {
                            Logger.InfoFormat("TaskID: {0}, ExecuteAutomationPolicy:Status: API StatusCode:{1}", TaskID, apStatus.ToString());
                        }

                        try
                        {
                            // An exception from the sleep is swallowed so that polling continues.
                            Thread.Sleep(interval);
                        }
                        catch (Exception) { }
                    }
                }
                else
                {
                    //no need to monitor status, policy is finished
                    if (returnCode == 0)
                    {
                        // Return code 0 means the job is done, so results are read straight from
                        // the execution log without entering the status loop.
                        if (Logger.IsInfoEnabled)
                        {
                            Logger.InfoFormat("TaskID: {0}, ExecuteAutomationPolicy: Policy finished. Exit Code: {1} (Job status: {2})", TaskID, returnCode, status.ToString());
                        }

                        //get the result from the GVexecution Log
                        return GetResultsFromGVExecutionLog(remediationParameters, TaskID, policyInstanceID, ref ErrorMsg);
                    }
                    else
                    {
                        // monitoring expiry
                        if (DateTime.Now > monitoringExpiryTime)
                        {
                            // Any code other than 0 or 5 is treated as not yet started. Polling
                            // continues until the deadline, and the policy is then stopped in the
                            // same way as a running one.
                            if (Logger.IsInfoEnabled)
                            {
                                Logger.InfoFormat("TaskID: {0},ExecuteAutomationPolicy: Policy is still queued after 2 hours.API ReturnCode:{1} (Job status: {2})", TaskID, returnCode, status.ToString());
                            }
                            StopPolicyExecution(policyInstanceID, ref ErrorMsg);
                            if (Logger.IsErrorEnabled)
                            {
                                Logger.ErrorFormat("TaskID: {0}, ExecuteAutomationPolicy GetStatus API Failed. ErrorMessage: {1}", TaskID, ErrorMsg);
                            }
                            return false;
                        }
                        else if (Logger.IsInfoEnabled)
                        {
                            Logger.InfoFormat("TaskID: {0}, ExecuteAutomationPolicy: Policy not started yet.API returnCode:{1} (Job status: {2})", TaskID, returnCode, status.ToString());
                        }
                    }
                }

                try
                {
                    Thread.Sleep(interval);
                }
                catch (Exception) { }
            }

            // Reached only when the status machine reports RebootManager_Stop; exiting the inner
            // loop for that reason also ends the outer loop. The caller then gets the generic
            // failure.
            if (Logger.IsDebugEnabled)
            {
                Logger.DebugFormat("TaskID: {0}, ExecuteAutomationPolicy completed.", TaskID);
            }
            ErrorMsg = FAILED_TO_EXECUTE_POLICY_GENERIC;
            return false;
        }

        public void StopPolicyExecution(string policyInstanceID, ref string ErrorMsg)
        {
            // Cleared first, so if Stop throws, the exception is only logged and the caller sees
            // an empty message rather than a stale one.
            ErrorMsg = string.Empty;
            try
            {
                // Success here means the policy was stopped because of the timeout, so ErrorMsg is
                // set to the timed-out key instead of remaining empty.
                AutomationManagerExecutionResult amnetExecutionresult = AutomationManagerInstance.Stop(policyInstanceID);

                if (!(amnetExecutionresult.IsSuccess()))
                {
                    if (Logger.IsWarnEnabled)
                    {
                        Logger.Warn(" *** ERROR *** " + FAILED_TO_STOP_AP_EXECUTION);
                    }
                    ErrorMsg = FAILED_TO_STOP_AP_EXECUTION;
                }
                else
                {
                    ErrorMsg = RemediationKeys.AUTOMATION_POLICY_TIMED_OUT;
                }
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat(" *** ERROR *** Failed to stop policy. Error Message: {0} Error: {1}", ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Fetches the policy's log file, parses it with RemoteExecutionTaskInfo, and copies return
        /// code, times, limited output and capture file into remediationParameters.ActivityResult.
        /// It returns true only when the parsed return code is exactly 0.
        /// </summary>
        public bool GetResultsFromGVExecutionLog(RemediationParameters remediationParameters, string TaskID, string policyInstanceID, ref string ErrorMsg)
        {
            bool success = false;
            try
            {
                AutomationManagerLogResult gvLogResult = AutomationManagerInstance.GetLog(policyInstanceID);

                if (gvLogResult.IsSuccess())
                {
                    FileInfo gvLogFile = gvLogResult.GetLog();

                    if (Logger.IsInfoEnabled)
                    {
                        Logger.InfoFormat("Automation policy results file was retrieved successfully. Location: {0}", gvLogFile.FullName);
                    }

                    // Convert.ToInt32 throws on a non-numeric TaskID; the catch below turns that
                    // into the results-file failure message.
                    RemoteExecutionTaskInfo taskInfo = new RemoteExecutionTaskInfo(Logger, Convert.ToInt32(TaskID), true);
                    // The size limits are assigned before the output file is attached, so they are
                    // already in place if SetAutomationManagerTaskOutputFile applies them while
                    // reading.
                    taskInfo.ResultsOutputFileUncompressedLimitSize = remediationParameters.ResultsOutputFileUncompressedLimitSize;
                    taskInfo.ResultsOutputLimitSize = remediationParameters.ResultsOutputLimitSize;
                    taskInfo.SetAutomationManagerTaskOutputFile(gvLogFile, false);

                    remediationParameters.ActivityResult.Return_code = taskInfo.getReturnCode();
                    remediationParameters.ActivityResult.Start_time = taskInfo.getStartTime();
                    remediationParameters.ActivityResult.Finish_time = taskInfo.getFinishTime();
                    remediationParameters.ActivityResult.Limited_output = taskInfo.getLimitedOutput();
                    remediationParameters.ActivityResult.Output_capture_file = taskInfo.getOutputCaptureFile();

                    // Runs after the basic fields are copied, adding the policy's output
                    // parameters to the same ActivityResult.
                    RemoteExecutionTaskUtil.SetAutomationManagerOutputParameters(taskInfo, remediationParameters.ActivityResult, Logger);

                    // A missing return code counts as failure just like a non-zero one, for
                    // example null or 2. The truncated output then becomes the error message.
                    if (remediationParameters.ActivityResult.Return_code != 0 || remediationParameters.ActivityResult.Return_code == null)
                    {
                        ErrorMsg = taskInfo.getLimitedOutput();
                        success = false;
                    }
                    else
                    {
                        success = true;
                    }
                }
                else
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.Error(" *** ERROR *** Failed to retrieve automation policy results file.");
                    }

                    // A manager failure to return the log and an exception while parsing both give
                    // the caller the same message; only the log line differs.
                    ErrorMsg = FAILED_TO_RETRIEVE_RESULTS_FILE;
                    success = false;
                }
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat(" *** ERROR *** Failed to retriev GV results file. Error Message: {0} Error: {1}", ex.Message, ex.StackTrace);
                }

                ErrorMsg = FAILED_TO_RETRIEVE_RESULTS_FILE;
                success = false;
            }

            return success;
        }

        public IAutomationManager AutomationManagerInstance
        {
            get
            {
                // Falls back to the shared AutomationManagerObsolete.Instance when nothing was
                // assigned, so assigning a value redirects every Execute, IsPolicyRunning,
                // GetStatus, Stop and GetLog call made here.
                return automationManager == null
                    ? AutomationManagerObsolete.Instance
                    : automationManager;
            }
            set { automationManager = value; }
        }

        /// <summary>
        /// Set the StatusMachine Manually when required.
        /// </summary>
        public IStatusMachine StatusMachineInstance
        {
            get
            {
                // Falls back to the shared StatusMachine.Instance, whose RebootManager_Stop status
                // ends both polling loops.
                return statusMachineInstance == null
                    ? StatusMachine.Instance
                    : statusMachineInstance;
            }
            set { statusMachineInstance = value; }
        }

        /// <summary>
        /// Set the Automation PolicyUtil Manually when required.
        /// </summary>
        public IAutomationPolicyUtil AutomationPolicyUtil
        {
            get
            {
                // When nothing is assigned, every read builds a new AutomationPolicyUtil, so state
                // is not kept between reads.
                return automationPolicyUtil == null
                    ? new AutomationPolicyUtil()
                    : automationPolicyUtil;
            }
            set { automationPolicyUtil = value; }
        }
    }
}
