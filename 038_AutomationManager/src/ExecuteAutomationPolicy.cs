/*
 * Runs an automation policy through the automation manager, waits for it to finish, and fills the
 * caller's remediation result from the policy's output log. Execute checks that PowerShell is
 * installed, launches the policy and passes the returned instance ID to MonitorExecution.
 * MonitorExecution polls every five seconds until the agent shuts down, the deadline passes or the
 * policy completes. On completion GetResultsFromGVExecutionLog reads the log into
 * remediationParameters.ActivityResult; on timeout StopPolicyExecution cancels the run. Each
 * outcome is reported as a bool plus an error message string, and the manager and status machine
 * can be injected through properties that otherwise fall back to their singletons.
 */
using AutomationManagerCommonIntegration;
using dradaria.agent.framework;
using dradaria.agent.framework.rpc;
using dradaria.agent.framework.util;
using System;
using System.IO;
using System.Linq;
using System.Xml.XPath;

namespace AutomationManager
{
    public class ExecuteAutomationPolicy : IExecuteAutomationPolicy
    {
        /// <summary>
        /// Static, so every instance shares one logger and each constructor call replaces it for
        /// all of them. Most calls below use it without a null check, so a non-null logger is
        /// needed before Execute runs.
        /// </summary>
        private static IAgentLog Logger;
        /// <summary>
        /// Set through the properties at the end of the class; while these stay null, the
        /// properties return the shared singletons instead.
        /// </summary>
        private IAutomationManager automationManager;
        private IStatusMachine statusMachineInstance;
        private IAutomationPolicyUtil automationPolicyUtil;

        public static string FAILED_TO_STOP_AP_EXECUTION = "Failed to stop execution of automation policy";

        /// <summary>
        /// The failing return code is appended directly, so return code 5 gives "Failed to execute
        /// policy. Error code: 5".
        /// </summary>
        public static string FAILED_TO_EXECUTE_POLICY = "Failed to execute policy. Error code: ";

        public static string FAILED_TO_EXECUTE_POLICY_GENERIC = "Failed to execute policy.";

        public static string UNABLE_TO_RETRIEVE_POLICY = "Automation Manager was unable to retrieve policy from the server.";

        public static string POWERSHELL_IS_NOT_INSTALLED = "Powershell x86 or x64 is not installed";

        public static string FAILED_TO_RETRIEVE_RESULTS_FILE = "Failed to retrieve automation policy results file.";


        /// <summary>
        /// Private, so instances can only be created with a logger.
        /// </summary>
        private ExecuteAutomationPolicy()
        {

        }

        public ExecuteAutomationPolicy(IAgentLog IN_Logger)
        {
            Logger = IN_Logger;
        }

        /// <summary>
        /// Returns true only when the policy launched, finished before the timeout and its results
        /// report return code zero; otherwise it returns false with ErrorMsg set. TaskID is used in
        /// log text here and is later parsed as an integer when results are collected.
        /// </summary>
        public bool Execute(RemediationParameters remediationParameters, string TaskID, AMExecutionParameters amExecutionParameters, out string ErrorMsg)
        {
            ErrorMsg = null;
            AutomationManagerExecutionResult result = null;

            bool x64Installed = false;
            bool x86Installed = false;
            // The two ref flags are filled by the check, but only its overall result decides
            // whether the policy runs; the flags are not read again here.
            if (Utility.IsPowerShelllInstalledBothVersions(Logger, ref x64Installed, ref x86Installed))
            {
                if (Logger != null) Logger.TraceFormat("Execute=> TaskID: {0}, PolicyUUID:{1}, ExecuteAutomationPolicy Start...", TaskID, amExecutionParameters.PolicyID);

                // The returned result carries the policy instance ID that every later status, stop
                // and log call needs.
                result = AutomationManagerInstance.Execute(amExecutionParameters);

                if (Logger.IsDebugEnabled) Logger.DebugFormat("ExecuteAutomationPolicy Launched.");

                if (!result.IsSuccess())
                {
                    int ErrorCode = result.ReturnCode();
                    if (Logger.IsErrorEnabled) Logger.ErrorFormat("TaskID: {0}, *** ERROR *** Failed to execute automation policy. Exit Code: {1}", TaskID, ErrorCode);

                    // Return code 1 gets the generic message. Any other code is looked up in the
                    // error mapping, so code 7 yields " Exit code:7 Error message: " followed by
                    // the mapped description.
                    if (ErrorCode == 1)
                    {
                        if (Logger.IsErrorEnabled) Logger.Error(FAILED_TO_EXECUTE_POLICY_GENERIC);
                        ErrorMsg = FAILED_TO_EXECUTE_POLICY_GENERIC;
                    }
                    else
                    {
                        string errorDescription = dradaria.agent.framework.util.AutomationManagerErrorMapping.Instance.GetErrorDescription(ErrorCode, Logger);
                        ErrorMsg = " Exit code:" + ErrorCode + " Error message: " + errorDescription;
                    }                    
                    return false;
                }

                // The deadline is counted from launch, not from when the policy starts, so time
                // spent queued counts against it. For example, ExecutionTimeOutInMinutes of 120 at
                // 10:00 gives an expiry of 12:00 local time.
                DateTime monitoringExpiryTime = DateTime.Now.AddMinutes(remediationParameters.ExecutionTimeOutInMinutes);
                return MonitorExecution(remediationParameters, TaskID, result.GetPolicyInstanceID(), monitoringExpiryTime, ref ErrorMsg);
            }
            else
            {
                if (Logger.IsErrorEnabled) Logger.ErrorFormat("TaskID: {0}, ExecuteAutomationPolicy Failed. Powershell x86 or x64 not installed", TaskID);
                
                ErrorMsg = POWERSHELL_IS_NOT_INSTALLED;
                return false;
            }
        }

        /// <summary>
        /// Polls on two levels. The outer loop asks IsPolicyRunning for the job state. Once that
        /// reports RUNNING, the inner loop polls GetStatus every five seconds until COMPLETED, then
        /// falls back to the outer loop, which after one more sleep sees COMPLETED and collects
        /// results. Queued or other states wait in the outer loop until the deadline.
        /// </summary>
        public bool MonitorExecution(RemediationParameters remediationParameters, string TaskID, string policyInstanceID, DateTime monitoringExpiryTime, ref string ErrorMsg)
        {
            int defaultSleepTimeInMs = 5000;

            // If the agent shuts down while polling, the loop exits and the method returns false
            // without collecting results.
            while (StatusMachineInstance.Status != AgentStatus.Shutdown)
            {
                // Its return code doubles as the job state and is compared against
                // AutomationManagerJobStatus values below.
                AutomationManagerResult resultOfGetPolicyStatus = AutomationManagerInstance.IsPolicyRunning(policyInstanceID);

                if (!resultOfGetPolicyStatus.IsSuccess())
                {
                    ErrorMsg = FAILED_TO_EXECUTE_POLICY + resultOfGetPolicyStatus.ReturnCode();
                    if (Logger.IsErrorEnabled) Logger.ErrorFormat("TaskID: {0}, ExecuteAutomationPolicy Failed. ErrorMessage: {1}", TaskID, ErrorMsg);
                    return false;
                }

                int returnCodeOfGetPolicyStatus = resultOfGetPolicyStatus.ReturnCode();

                AutomationManagerStatusResult.AutomationManagerJobStatus job_status;
                // Used only in log messages; the success flag of TryParse is not checked.
                Enum.TryParse(returnCodeOfGetPolicyStatus.ToString(), out job_status);                

                if (returnCodeOfGetPolicyStatus == (int)AutomationManagerStatusResult.AutomationManagerJobStatus.RUNNING)
                {
                    while (StatusMachineInstance.Status != AgentStatus.Shutdown)
                    {
                        AutomationManagerStatusResult resultOfGetStatus = AutomationManagerInstance.GetStatus(policyInstanceID);
                        AutomationManagerStatusResult.AutomationManagerJobStatus statusCode = resultOfGetStatus.GetStatus();
                        
                        if (!resultOfGetStatus.IsSuccess()) 
                        {
                            ErrorMsg = FAILED_TO_EXECUTE_POLICY + resultOfGetStatus.ReturnCode();
                            if (Logger.IsErrorEnabled) Logger.ErrorFormat("TaskID: {0}, ExecuteAutomationPolicy GetStatus API Failed. ErrorMessage: {1}", TaskID, ErrorMsg);
                            return false;
                        }

                        // Checked only after a successful status call, so the deadline stops a
                        // policy that is still running. StopPolicyExecution then puts the outcome
                        // of the stop into ErrorMsg.
                        if (DateTime.Now > monitoringExpiryTime)
                        {
                            if (Logger.IsInfoEnabled)
                                Logger.InfoFormat("TaskID: {0},ExecuteAutomationPolicy: Policy is not finished after 2 hours.API StatusCode:{1}", TaskID, statusCode.ToString());

                            StopPolicyExecution(policyInstanceID, ref ErrorMsg);
                            if (Logger.IsErrorEnabled)
                                Logger.ErrorFormat("TaskID: {0}, ExecuteAutomationPolicy GetStatus API Failed. ErrorMessage: {1}", TaskID, ErrorMsg);

                            return false;
                        }

                        if (statusCode == AutomationManagerStatusResult.AutomationManagerJobStatus.COMPLETED) 
                        {                            
                            // Leaves only the inner loop; results are collected once the outer
                            // loop next sees COMPLETED from IsPolicyRunning.
                            break;
                        }

                        if (Logger.IsInfoEnabled) Logger.InfoFormat("TaskID: {0}, ExecuteAutomationPolicy:Status: API StatusCode:{1}", TaskID, statusCode.ToString());

                        try
                        {
                            // Exceptions from Sleep are swallowed so that polling carries on.
                            System.Threading.Thread.Sleep(defaultSleepTimeInMs);
                        }
                        catch (Exception) { }
                    }
                }
                else if (returnCodeOfGetPolicyStatus == (int)AutomationManagerStatusResult.AutomationManagerJobStatus.COMPLETED)
                {
                    if (Logger != null) Logger.TraceFormat("MonitorExecution=> TaskID: {0}, ExecuteAutomationPolicy: Policy finished. Exit Code: {1} (Job status: {2})", TaskID, returnCodeOfGetPolicyStatus, job_status.ToString());
                                               
                    return GetResultsFromGVExecutionLog(remediationParameters, TaskID, policyInstanceID, ref ErrorMsg);
                }
                else 
                {
                    // Any state other than RUNNING or COMPLETED is treated as not started yet. It
                    // waits until the deadline and is then stopped the same way as a running
                    // policy.
                    if (DateTime.Now > monitoringExpiryTime)
                    {
                        if (Logger.IsInfoEnabled)
                            Logger.InfoFormat("TaskID: {0},ExecuteAutomationPolicy: Policy is still queued after 2 hours.API ReturnCode:{1} (Job status: {2})", TaskID, returnCodeOfGetPolicyStatus, job_status.ToString());

                        StopPolicyExecution(policyInstanceID, ref ErrorMsg);
                        if (Logger.IsErrorEnabled)
                            Logger.ErrorFormat("TaskID: {0}, ExecuteAutomationPolicy GetStatus API Failed. ErrorMessage: {1}", TaskID, ErrorMsg);

                        return false;
                    }
                    else 
                    {
                        if (Logger.IsInfoEnabled) Logger.InfoFormat("TaskID: {0}, ExecuteAutomationPolicy: Policy not started yet.API returnCode:{1} (Job status: {2})", TaskID, returnCodeOfGetPolicyStatus, job_status.ToString());
                    }
                }

                try
                {
                    System.Threading.Thread.Sleep(defaultSleepTimeInMs);
                }
                catch (Exception) { }
            }
            if (Logger.IsDebugEnabled) Logger.DebugFormat("TaskID: {0}, ExecuteAutomationPolicy completed.", TaskID);
            // Also reached when the inner loop ends on shutdown. No stop request is sent in that
            // case, and only the generic message is reported.
            ErrorMsg = FAILED_TO_EXECUTE_POLICY_GENERIC;
            return false;
        }

        /// <summary>
        /// Asks the manager to stop the instance and reports the result through ErrorMsg. A
        /// successful stop gives the timed-out key and a refused stop gives the stop-failure
        /// message. A thrown exception leaves an empty string, because the exception is only
        /// logged.
        /// </summary>
        public void StopPolicyExecution(string policyInstanceID, ref string ErrorMsg)
        {
            ErrorMsg = string.Empty;
            try
            {
                AutomationManagerExecutionResult stopExecutionResult = AutomationManagerInstance.Stop(policyInstanceID);
                if (!stopExecutionResult.IsSuccess())
                {
                    if (Logger.IsWarnEnabled) Logger.Warn(" *** ERROR *** " + FAILED_TO_STOP_AP_EXECUTION);
                    ErrorMsg = FAILED_TO_STOP_AP_EXECUTION;
                }
                else
                {
                    ErrorMsg = RemediationKeys.AUTOMATION_POLICY_TIMED_OUT;
                }
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled) Logger.ErrorFormat(" *** ERROR *** Failed to stop policy. Error Message: {0} Error: {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Fetches the policy's output log, parses it through RemoteExecutionTaskInfo with the
        /// caller's size limits, and copies the return code, times, limited output and capture file
        /// into ActivityResult. A failed or throwing fetch returns false with the results-file
        /// message.
        /// </summary>
        public bool GetResultsFromGVExecutionLog(RemediationParameters remediationParameters, string TaskID, string policyInstanceID, ref string ErrorMsg)
        {
            try
            {
                AutomationManagerLogResult gvLogResult = AutomationManagerInstance.GetLog(policyInstanceID);

                if (gvLogResult.IsSuccess())
                {
                    System.IO.FileInfo resultsOutputFile = gvLogResult.GetLog();

                    if (Logger.IsInfoEnabled) Logger.InfoFormat("Automation policy results file was retrieved successfully. Location: {0}", resultsOutputFile.FullName);

                    // Convert.ToInt32 throws on a non-numeric TaskID, and the catch below turns
                    // that into the results-file error as well.
                    RemoteExecutionTaskInfo resultTaskInfo = new RemoteExecutionTaskInfo(Logger, Convert.ToInt32(TaskID), true);
                    resultTaskInfo.ResultsOutputFileUncompressedLimitSize = remediationParameters.ResultsOutputFileUncompressedLimitSize;
                    resultTaskInfo.ResultsOutputLimitSize = remediationParameters.ResultsOutputLimitSize;
                    resultTaskInfo.SetAutomationManagerTaskOutputFile(resultsOutputFile, false);
                    remediationParameters.ActivityResult.Return_code = resultTaskInfo.getReturnCode();
                    remediationParameters.ActivityResult.Start_time = resultTaskInfo.getStartTime();
                    remediationParameters.ActivityResult.Finish_time = resultTaskInfo.getFinishTime();
                    remediationParameters.ActivityResult.Limited_output = resultTaskInfo.getLimitedOutput();
                    remediationParameters.ActivityResult.Output_capture_file = resultTaskInfo.getOutputCaptureFile();

                    RemoteExecutionTaskUtil.SetAutomationManagerOutputParameters(resultTaskInfo, remediationParameters.ActivityResult, Logger);

                    // For example, a policy log reporting return code 2 still leaves
                    // ActivityResult filled in, but the method returns false with the policy's
                    // limited output as the message.
                    if ((remediationParameters.ActivityResult.Return_code) != 0)
                    {
                        ErrorMsg = resultTaskInfo.getLimitedOutput();

                        return false;
                    }

                    return true;                                     
                }
                else
                {
                    if (Logger.IsErrorEnabled) Logger.Error(" *** ERROR *** Failed to retrieve automation policy results file.");
                    ErrorMsg = FAILED_TO_RETRIEVE_RESULTS_FILE;
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled) Logger.ErrorFormat(" *** ERROR *** Failed to retriev GV results file. Error Message: {0} Error: {1}", ex.Message, ex.StackTrace);
                ErrorMsg = FAILED_TO_RETRIEVE_RESULTS_FILE;
                return false;
            }
        }

        /// <summary>
        /// Setting this property replaces the manager for every later call in this instance.
        /// </summary>
        public IAutomationManager AutomationManagerInstance
        {
            get { return automationManager ?? AutomationManager.Instance; }
            set { automationManager = value; }
        }

        public IStatusMachine StatusMachineInstance
        {
            get { return statusMachineInstance ?? StatusMachine.Instance; }
            set { statusMachineInstance = value; }
        }

        public IAutomationPolicyUtil AutomationPolicyUtil
        {
            // Without an injected value, each read builds a new AutomationPolicyUtil, so nothing
            // is kept between reads.
            get { return automationPolicyUtil ?? new AutomationPolicyUtil(); }
            set { automationPolicyUtil = value; }
        }
    }
}
