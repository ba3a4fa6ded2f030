/*
 * Runs an automation policy for one task and turns its output parameters into scan detail results.
 * GenerateResponse first fills the shared remediationParameters with the timeout and size limits.
 * ExecuteAMPAndCollectData then builds the execution parameters, adds credentials when both
 * username and password are given, and runs the policy. It maps each output parameter to a
 * threshold entry through GetScanDetailAndCookIDType and stores the value in m_scanDetailResults.
 * GenerateResponse finally packs that dictionary into a single T_Data. The execution and
 * impersonation helpers are created on demand unless assigned through their properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dradaria.agent.framework;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.util;

using AutomationManagerCommonIntegration;
using AutomationManager.Utilities;

namespace dradaria.agent.AMPBasedMonitoring
{
    public class AMPBasedMonitoringScanDetails : IAMPBasedMonitoringScanDetails
    {
        #region Fields

        private int m_taskID;
        private IAgentLog logger;
        /// <summary>
        /// Created by GenerateResponse and passed to the policy executor, which fills its
        /// ActivityResult. ExecuteAMPAndCollectData reads the outputs back from it, so it must be
        /// set before that method runs.
        /// </summary>
        private RemediationParameters remediationParameters;
        private IImpersonatorUtil impersonatorUtil;
        private IExecuteAutomationPolicy executeAutomationPolicy;
        /// <summary>
        /// Start point for the timeout calculation; the constructor overwrites it with the
        /// request's next scan time.
        /// </summary>
        private DateTime scheduledExecutionTimeUTC = DateTime.Now;

        #endregion

        #region Constructor

        private AMPBasedMonitoringScanDetails()
        {
            //do not allow default constructor to be called
        }

        public AMPBasedMonitoringScanDetails(int taskID, IAgentLog IN_logger, DateTime IN_scheduledExecutionTimeUTC)
        {
            m_taskID = taskID;
            logger = IN_logger;
            scheduledExecutionTimeUTC = IN_scheduledExecutionTimeUTC;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Works in two guarded phases. Phase one builds the remediation parameters and runs the
        /// policy; any exception there returns an error response with code "201 " and the localized
        /// message, skipping phase two. Phase two copies each entry of m_scanDetailResults into its
        /// own T_Cooked, in dictionary enumeration order, inside one T_Data. That T_Data is stamped
        /// with the task ID and the time captured at entry, so success and error responses share
        /// the same scan time.
        /// </summary>
        public DTOResponse GenerateResponse(AMPBasedMonitoringModuleParams moduleParams, Dictionary<string, ThresholdParams> thresholdParamList)
        {
            DTOResponse response = new DTOResponse();
            string scanTime = Utility.GetCurrentTimeString();
            try
            {
                remediationParameters = new RemediationParameters();
                remediationParameters.ActivityResult = new T_ActivityResult();
                // Computed before execution so the policy is limited to the gap before the next
                // scheduled run; see ComputeExecutionTimeOut.
                remediationParameters.ExecutionTimeOutInMinutes = ComputeExecutionTimeOut();
                remediationParameters.ResultsOutputFileUncompressedLimitSize = moduleParams.UncompressedLimitSize;
                remediationParameters.ResultsOutputLimitSize = moduleParams.OutputLimitSize;
                // Fills m_scanDetailResults as a side effect and returns nothing.
                ExecuteAMPAndCollectData(moduleParams, thresholdParamList, logger);
            }
            catch (Exception exc)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.ErrorFormat("");
                    logger.ErrorFormat(
                    " *** ERROR *** Failed in ExecuteAMPAndCollectData TaskID: {0}, Error Message: {1} Error StackTrace: {2}",
                    m_taskID,
                    exc.Message,
                    exc.StackTrace);
                }

                string error = NLocalMsg.Get_Exception_String("201 ", exc.Message);
                response = new DTOResponse(m_taskID.ToString(), scanTime, error);
                return response;
            }

            try
            {
                //Creating T_data[] object having repsonses from different parameters
                T_Data t_data = new T_Data();
                t_data.TaskID = m_taskID;
                t_data.LocalScanTime = scanTime;
                // The array is sized to the result count; with zero results the response still
                // holds one T_Data with an empty Cooked array.
                T_Cooked[] t_cookedArray = new T_Cooked[m_scanDetailResults.Count];
                int index = 0;
                foreach (string scanDetail in m_scanDetailResults.Keys)
                {
                    T_Cooked t_cooked = new T_Cooked();
                    t_cooked.ScanDetail = scanDetail;
                    t_cooked.CookedData = m_scanDetailResults[scanDetail].ToString();
                    t_cookedArray[index++] = t_cooked;
                }
                t_data.Cooked = t_cookedArray;
                T_Data[] t_DataArray = new T_Data[] { t_data };
                response = new DTOResponse(t_DataArray);
            }
            catch (Exception ex)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.ErrorFormat(" *** ERROR *** Failed during GenerateResponse. TaskID: {0}, Error: {1}",
                      m_taskID,
                      ex.StackTrace);
                }
                response = new DTOResponse(m_taskID.ToString(), scanTime,
                    NLocalMsg.Get_Exception_String("201 ", ex.Message));
            }

            return response;
        }

        /// <summary>
        /// Assembles execution parameters from the module parameters, validates optional
        /// credentials, runs the policy and then maps outputs to scan details. Invalid credentials,
        /// a false status from the executor, or missing output parameters all throw, and
        /// GenerateResponse turns that into an error response. If the executor reports success but
        /// also returns a non-empty error message, the mapping block is skipped without an
        /// exception and no results are added.
        /// </summary>
        public void ExecuteAMPAndCollectData(AMPBasedMonitoringModuleParams moduleParams, Dictionary<string, ThresholdParams> thresholdParamList, IAgentLog logger)
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("");
                logger.InfoFormat("Starting to execute automation policy.");
            }
            AMExecutionParameters ampExecutionParameters = new AMExecutionParameters();
            ampExecutionParameters.Parameters = moduleParams.AMPParameters;
            ampExecutionParameters.PolicyID = moduleParams.AmpPolicyID;
            ampExecutionParameters.PolicyFileDigest = moduleParams.ScriptFileDigest;
            ampExecutionParameters.PolicyFileLength = moduleParams.ScriptFileLength;

            string errorMsg = string.Empty;
            // A false result means the supplied credentials failed validation, and errorMsg then
            // holds the reason.
            bool success = AddCredentialsIfRequired(moduleParams, ampExecutionParameters, out errorMsg);

            if (!success)
            {
                throw new Exception(errorMsg);
            }

            // Uses the assigned executor or, when none was assigned, a new one chosen by whether
            // the agent endpoint is present.
            IExecuteAutomationPolicy executeAutomationPolicy = GetExecuteAutomationPolicy;
            string errorMessage =  string.Empty;
            // Execute writes its results into remediationParameters.ActivityResult, which is read
            // below.
            bool status = executeAutomationPolicy.Execute(this.remediationParameters, m_taskID.ToString(),
                ampExecutionParameters,  out errorMessage);

            if (logger.IsInfoEnabled)
            {
                logger.InfoFormat("Finished executing automation policy. Execution was successful: {0}", status);
                logger.Info("");
            }

            if (!status)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.ErrorFormat(" *** ERROR *** AMP execution failed with error: {0}",
                        errorMessage);
                }
                throw new Exception(errorMessage);
            }

            if (status && string.IsNullOrEmpty(errorMessage))
            {
                if ((remediationParameters.ActivityResult != null) &&
                    (remediationParameters.ActivityResult.Parameter_output != null))
                {
                    if (logger.IsInfoEnabled)
                    {
                        logger.Info("Starting to map values of output parameters to scan details.");
                        logger.Info(" ** States description:  2:Stale   3:Normal  4:Warning  5:Failed  8:Misconfigured");
                        logger.Info("If \"valueLow\" is 0 it means negation for search string. For example: if search string ");
                        logger.Info("is \"contains\" and valueLow is 0 then scan detail state evaluation will occur as \"does not contains\".");
                        logger.Info("");
                    }

                    // A working copy of the threshold entries. GetScanDetailAndCookIDType removes
                    // each matched entry from this list, so a threshold entry is paired with at
                    // most one output parameter, and the caller's dictionary is left unchanged.
                    List<ThresholdParams> thresholdParamsFlatList = thresholdParamList.Select(x => x.Value).ToList();

                    // The longest descriptions are matched first, so a short name cannot claim a
                    // longer scan detail that ends with it. Example: outputs "Disk Size" and
                    // "Size", thresholds "C Disk Size" and "Total Size". In this order "Disk Size"
                    // takes "C Disk Size" and "Size" then gets "Total Size". In the opposite order
                    // "Size" would take "C Disk Size", the longer of its two suffix matches.
                    foreach (T_ConfigValue outputParameter in remediationParameters.ActivityResult.Parameter_output.OrderByDescending(x => x.Description.Length))
                    {
                        string displayText = outputParameter.Description;
                        string parameterValue = outputParameter.PValue;
                        Utility.CookIDType cookIDType;

                        string scanDetailName = GetScanDetailAndCookIDType(displayText, ref thresholdParamsFlatList, out cookIDType);

                        try
                        {
                            // Outputs with no matching threshold entry, or whose entry has the
                            // Unknown cook ID, are dropped without adding a result.
                            if (!string.IsNullOrEmpty(scanDetailName) && (cookIDType != Utility.CookIDType.Unknown))
                            {
                                if (cookIDType == Utility.CookIDType.DateObject)
                                {
                                    string initialValue = parameterValue;
                                    try
                                    {
                                        // Parsed with the current culture and rewritten with the
                                        // invariant culture pattern, so any format the current
                                        // culture accepts ends up as year-month-day with 24-hour
                                        // time and milliseconds.
                                        DateTime timeObjectValue = Convert.ToDateTime(parameterValue);
                                        parameterValue = Utility.DtTm_ToString_InvariantCulture(timeObjectValue, "yyyy-MM-dd HH:mm:ss.fff");
                                        if (logger.IsInfoEnabled)
                                        {
                                            logger.InfoFormat("Formatted Date value for the scan detail from: [ {0} ] to: [ {1} ]",
                                                initialValue,
                                                parameterValue);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (logger.IsErrorEnabled)
                                        {
                                            logger.ErrorFormat(" *** ERROR *** Failed to format date. Date value: [ {0} ] Error: {1}",
                                                initialValue, ex.StackTrace);
                                            logger.Error("Will try to return unformatted date to N-Central. More likely data will get malformed. Malformed data can be seen in malformed log in DMS.");

                                        }
                                        // On parse failure the raw text is sent unchanged.
                                        parameterValue = initialValue;
                                    }
                                }

                                // Add throws on a duplicate scan detail name; the catch below logs
                                // it and the first value stays.
                                m_scanDetailResults.Add(scanDetailName, parameterValue);
                                if (logger.IsInfoEnabled)
                                {
                                    logger.InfoFormat("Added Scan Detail: [ {0} ] with Value: [ {1} ]",
                                        scanDetailName,
                                        parameterValue);
                                    logger.Info("");
                                }
                            }
                        }
                        catch (Exception ex)
                        {

                            if (logger.IsErrorEnabled)
                            {
                                logger.ErrorFormat(" *** ERROR *** Failed to add scan detail. Error: {0}",
                                    ex.StackTrace);
                            }
                        }
                    }

                    if (logger.IsInfoEnabled)
                    {
                        logger.InfoFormat("Finished maping values of output parameters to scan details. Number of scan details added: {0}", m_scanDetailResults.Count);
                    }
                }
                else
                {
                    if (logger.IsErrorEnabled)
                    {
                        logger.ErrorFormat(" *** ERROR *** {0}",
                            AMPBasedMonitoringModuleConstants.NO_OUTPUT_PARAMETERS_PRODUCED);
                    }
                    throw new Exception(AMPBasedMonitoringModuleConstants.NO_OUTPUT_PARAMETERS_PRODUCED);
                }
            }
        }

        /// <summary>
        /// Returns true with no credentials attached when username or password is empty, so the
        /// policy runs under the Local System account as logged. With both present, the username is
        /// split into domain and user parts and checked through the impersonation helper. On
        /// success they are stored as Credentials on the execution parameters. On failed validation
        /// it returns false with ErrorMsg set and the execution parameters untouched.
        /// </summary>
        public bool AddCredentialsIfRequired(
            AMPBasedMonitoringModuleParams moduleParams, AMExecutionParameters ampExecutionParameters,
            out string ErrorMsg)
        {
            ErrorMsg = string.Empty;
            if (string.IsNullOrEmpty(moduleParams.Username) || string.IsNullOrEmpty(moduleParams.Password))
            {
                if (logger.IsInfoEnabled)
                {
                    logger.Info("Execution will occur with Local System account.");
                }
            }
            else if (!String.IsNullOrEmpty(moduleParams.Username) && !String.IsNullOrEmpty(moduleParams.Password))
            {
                String domainName = String.Empty;
                String userName = String.Empty;
                // Both parts start empty and are filled by reference.
                Utility.SplitUserNameIfRequired(moduleParams.Username, ref domainName, ref userName);

                IImpersonatorUtil impersonatorUtil = GetImpersonatorUtil;
                bool isValidUser = impersonatorUtil.CheckIfUserIsValid(domainName, userName, moduleParams.Password);
                if (!isValidUser)
                {
                    ErrorMsg = Keys.ERRRO_INVALID_CREDENTIALS;
                    if (logger.IsErrorEnabled)
                    {
                        logger.ErrorFormat(" *** ERROR *** Execution failed. Error: {0}", Keys.ERRRO_INVALID_CREDENTIALS);
                    }
                    return false;
                }
                ampExecutionParameters.Credential = new Credentials(domainName, userName, moduleParams.Password);
                if (logger.IsInfoEnabled)
                {
                    logger.InfoFormat("Execution will occur with user account: {0}", moduleParams.Username);
                }
            }
            return true;
        }

        /// <summary>
        /// Finds the threshold entry whose ScanDetail_Name ends with the output parameter's display
        /// name. Among several matches the longest name wins, and equal lengths go to the one that
        /// sorts last. Example: display name "Size" with entries "Size" and "Disk Size" returns
        /// "Disk Size". The winner is removed from the list passed by ref, and its CookID is
        /// returned through cookIDType. With no match or a null list the result is string.Empty
        /// with Unknown.
        /// </summary>
        public string GetScanDetailAndCookIDType(string ampOutputParameterDisplayName,
            ref List<ThresholdParams> thresholdParamList,
            out Utility.CookIDType cookIDType)
        {
          
            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("Getting scandetail for parameter '{0}'", ampOutputParameterDisplayName);                    

                if ((thresholdParamList == null || thresholdParamList.Count == 0))
                {   logger.Debug("thresholdParamList is null or empty");       }                
                else
                {
                   string scandetails =  string.Join(",", thresholdParamList.Select(x => x.ScanDetail_Name).ToArray());
                    logger.DebugFormat("Getting scandetail, threshold parameter list: {0}",scandetails);
                }
            }     

            // Set before any lookup so every return path leaves cookIDType defined, Unknown unless
            // a match is found.
            cookIDType = Utility.CookIDType.Unknown;
            if (thresholdParamList != null)
            {
                List<ThresholdParams> potentialScanDetails = thresholdParamList.Where(x => (x != null) &&
                    x.ScanDetail_Name.EndsWith(ampOutputParameterDisplayName)).ToList();

                // if there are more that one scan details that end with the same name 
                // then one chosen will be the entry which is longest in length
                // NOTE: in such case scan detail which is shorter will remain in threshold list after
                // first one gets deleted. We retain it because it may be paired up in monitor service 
                // with some other AMP execution output parameter.

                if (potentialScanDetails.Any())
                {
                    ThresholdParams foundScanDetail = potentialScanDetails.OrderByDescending(x => x.ScanDetail_Name.Length).
                                                                           ThenByDescending(x => x.ScanDetail_Name).First();

                    if (potentialScanDetails.Count() > 1)
                    {
                        if (logger.IsWarnEnabled)
                        {
                            logger.WarnFormat("Multiple scan detail found in threshold parameters list which arrived from DMS. First entry will be taken.");
                        }
                    }

                    if (logger.IsInfoEnabled)
                    {
                        string cookIDName = StringValueUtil.GetEnumStringValue((Utility.CookIDType)foundScanDetail.CookID, logger);
                        logger.InfoFormat("Mapping Scan Detail: [ {0} ] to Output Parameter: [ {1} ] CookID Type [ {2} ]",
                            foundScanDetail.ScanDetail_Name,
                            ampOutputParameterDisplayName,
                            cookIDName);

                        logger.InfoFormat("Scan detail threshold parameters:");
                        Utility.LogObjectVerbosely(foundScanDetail, logger);
                    }

                    cookIDType = (Utility.CookIDType)foundScanDetail.CookID;
                    // The removal is visible in the caller's list, so a later output parameter
                    // cannot match the same entry.
                    thresholdParamList.Remove(foundScanDetail);
                    return foundScanDetail.ScanDetail_Name;
                }
            }

            if (logger.IsErrorEnabled)
            {
                logger.ErrorFormat(" *** ERROR *** Failed to find scan detail in threshold parameters list which arrived from DMS.");
            }
            return string.Empty;
        }

        /**
        * Method that computes execution time out so that execution does not overlap with next service instance.
        * 
        */
        public int ComputeExecutionTimeOut()
        {
            // Compute execution time out value
            try
            {
                // The scheduler's next run time for this task, used to keep this execution from
                // running into it.
                DateTime? nextExecutionTime = QSchedulerUtil.GetJobNextScanTimeUTC(
                    m_taskID.ToString(), Keys.Q_SERVICE_TASK);

                if (nextExecutionTime.HasValue)
                {
                    TimeSpan difference = nextExecutionTime.Value - scheduledExecutionTimeUTC;
                    // Leaves two minutes of slack. Example: scheduled 10:00 and next run 10:30
                    // gives 30 - 2 = 28 minutes. Fractional minutes are truncated by the int cast,
                    // so 30.9 minutes also gives 28.
                    int executionTimeOut = (int)difference.TotalMinutes - 2;

                    // Out-of-range results fall back to the default of 50: a gap under 3 minutes
                    // gives 0 or below, and a 2-hour gap gives 118, above the cap.
                    if ((executionTimeOut <= 0) || (executionTimeOut > AMPBasedMonitoringModuleConstants.DefaultExecutionTimeOutInMinutes))
                    {
                        executionTimeOut = AMPBasedMonitoringModuleConstants.DefaultExecutionTimeOutInMinutes;
                    }

                    if (logger.IsInfoEnabled)
                    {
                        logger.InfoFormat("Policy execution time out is set to: {0} minutes.", executionTimeOut);
                    }

                    return executionTimeOut;
                }
            }
            catch (Exception ex)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.ErrorFormat(" *** ERROR *** Failed to compute execution time out. Execution time out will be set to: {0} Error: {1}",
                        AMPBasedMonitoringModuleConstants.DefaultExecutionTimeOutInMinutes, ex.StackTrace);
                }
            }

            // Reached when the scheduler has no next time or the lookup threw; the default timeout
            // is then used.
            if (logger.IsErrorEnabled)
            {
                logger.ErrorFormat(" *** ERROR *** Failed to compute execution time out. Execution time out will be set to: {0}",
                        AMPBasedMonitoringModuleConstants.DefaultExecutionTimeOutInMinutes);
            }
            return AMPBasedMonitoringModuleConstants.DefaultExecutionTimeOutInMinutes;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Result map from scan detail name to value, filled by ExecuteAMPAndCollectData and read
        /// by GenerateResponse.
        /// </summary>
        public Dictionary<string, string> ScanDetailResults
        {
            get { return m_scanDetailResults; }
            set { m_scanDetailResults = value; }
        }

        /// <summary>
        /// When nothing was assigned, each read creates a new ImpersonatorUtil without storing it;
        /// otherwise the assigned instance is returned.
        /// </summary>
        public IImpersonatorUtil GetImpersonatorUtil
        {
            get
            {
                if (impersonatorUtil == null)
                {
                    return new ImpersonatorUtil();
                }
                else
                {
                    return impersonatorUtil;
                }
            }
            set
            {
                impersonatorUtil = value;
            }
        }

        /// <summary>
        /// Same pattern as GetImpersonatorUtil: an assigned executor wins, otherwise a new one is
        /// built on every read. That is the newer implementation when IntegrationPointManager
        /// reports the agent endpoint present, and the obsolete one otherwise.
        /// </summary>
        public IExecuteAutomationPolicy GetExecuteAutomationPolicy
        {
            get
            {
                if (executeAutomationPolicy == null)
                {
                    if (IntegrationPointManager.IsAmAgentEndpointPresent())
                    {
                        return new AutomationManager.ExecuteAutomationPolicy(logger);
                    }
                    else
                    {
                        return new AutomationManagerObsolete.ExecuteAutomationPolicy(logger);
                    }
                }
                else
                {
                    return executeAutomationPolicy;
                }
            }
            set
            {
                executeAutomationPolicy = value;
            }
        }

        public RemediationParameters RemediationParameters
        {
            get { return remediationParameters; }
            set { remediationParameters = value; }
        }

        #endregion

        /// <summary>
        /// Keyed by scan detail name, so each name holds one value per execution.
        /// </summary>
        private Dictionary<string, string> m_scanDetailResults = new Dictionary<string, string>();

        string UNSUPPORTED_DEPLOY_TYPE = "UNSUPPORTED_DEPLOY_TYPE";
        string FAILED_TO_VALIDATE_DEPLOY_TYPE = "FAILED_TO_VALIDATE_DEPLOY_TYPE";               

    }
}
