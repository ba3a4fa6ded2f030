using System;
using System.Security;
using System.Text;
using System.Collections;
using System.Resources;
using dradaria.agent.framework;
using dradaria.agent.framework.util;
using dradaria.agent.framework.exception;

namespace dradaria.agent.module.glfm
{
    /// <summary>
    /// Batch runs the log scan in batch mode, recounting the whole newest file each run; Append
    /// reuses the same flow with isBatch set to false.
    /// </summary>
    public class Batch : NBaseModule
    {
        #region constructor

        /// <summary>
        /// Carried into FileHelper and into ValidateInput; Append clears it in its constructor,
        /// which changes both the checks and the fields reported.
        /// </summary>
        protected bool isBatch = true;

        #endregion

        #region Constuctor

        /// <summary>
        /// Default constructor will initialization the plugin
        /// </summary>
        public Batch()
        {
            moduleName = "GLFMModule.dll";
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Entry function for generic log file monitor plugin, this function will be called from the Agent.
        /// This function reads the log file named by the task parameters and converts the results
        /// into a T_Data object to pass back to the Agent
        /// </summary>
        /// <param name="taskParmeter">The common object contains all the parameters</param>
        /// <returns>The response object containing the result of the plugin execution</returns>
        public override DTOResponse Execute(DTORequest taskParmeter)
        {
            DTOResponse returnResponse = null;
            // Placeholders used when adding a result with result_code other than 2xxxx
            String localScanTime = Utility.GetCurrentTimeString();
            // Stays "0" until the request supplies a task id, so an error response built before
            // that point carries task id 0.
            String taskId = "0"; // task id must be in the request, it should be string represent an integer in the range from 0 to 9999999

            try
            {
                // Extract parameters from request and define local variables
                Hashtable parameters = taskParmeter.getTaskParameter();

                // The task id is checked here rather than in ValidateInput, because ValidateInput
                // calls ToString on the value and would fail on a missing key before it could
                // report it.
                if (parameters.Contains(Keys.TASK_ID))
                {
                    taskId = parameters[Keys.TASK_ID].ToString();
                }
                else // no task id in the request 
                {
                    // This InvalidParameterException is caught below and reported with code 102,
                    // even though the parameter is missing rather than malformed.
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String(new string[] { "AG_ERR_INV_008", ":", Keys.TASK_ID }));
                }

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("Preparing to scan GLFM service with task id= " + taskId);
                }

                // Validate the input
                ValidateInput(parameters);


                // read and parse the log file
                FileHelper glfmHelper = new FileHelper(isBatch);
                // Any exception from locating, reading or parsing the file ends up in the catch
                // blocks below, and the caller gets a coded error response instead of an
                // exception.
                returnResponse = glfmHelper.processFile(taskId, parameters);
            }

            catch (MissingParameterException ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error(ex);
                }
                // Result code 101 marks a missing parameter, 102 an invalid one, and 201 any other
                // failure; each is followed by the exception message.
                returnResponse = new DTOResponse(taskId, localScanTime, "101 " + ex.Message);
            }
            catch (InvalidParameterException ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error(ex);
                }
                returnResponse = new DTOResponse(taskId, localScanTime, "102 " + ex.Message);
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error(ex);
                }
                returnResponse = new DTOResponse(taskId, localScanTime, "201 " + ex.Message);
            }
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("GLFM service scan completed for task id= " + taskId);
            }

            // done, return the DTO response to the agent
            return returnResponse;
        }

        /// <summary>
        /// This function validates the task parameter before the plugin is run
        /// <param name="additionalParam">The task parameters contain all necessary information for a plugin</param>
        /// </summary>
        protected void ValidateInput(System.Collections.Hashtable additionalParam)
        {

            // Built but not read anywhere in this method; every failure throws instead of
            // appending to it.
            StringBuilder errorMessage = new StringBuilder(ErrorCode.INVALID_PARAM);
            string taskId = additionalParam[Keys.TASK_ID].ToString();
            string genericLogPrefix = (string)additionalParam[Keys.GENERIC_LOG_PREFIX];
            string fileSpec = (string)additionalParam[Keys.FILE_SPEC];

            if (String.IsNullOrEmpty(taskId))
            {
                throw new MissingParameterException(NLocalMsg.Get_Exception_String(new string[] { "AG_ERR_DEF_002", ":", Keys.TASK_ID }));
            }

            if (String.IsNullOrEmpty(genericLogPrefix))
            {
                throw new MissingParameterException(NLocalMsg.Get_Exception_String(new string[] { "AG_ERR_DEF_002", ":", Keys.GENERIC_LOG_PREFIX }));
            }

            if (String.IsNullOrEmpty(fileSpec))
            {
                throw new MissingParameterException(NLocalMsg.Get_Exception_String(new string[] { "AG_ERR_DEF_002", ":", Keys.FILE_SPEC }));
            }

            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("The file Spec is: " + fileSpec);
            }
            if (!isBatch)
            {
                // Only append mode needs resume state; batch mode rescans the whole file and
                // ignores LastLineProcessed and LogSignature.
                string lastLineProcessed = (string)additionalParam[Keys.LAST_LINE_PROCESSED];
                if (String.IsNullOrEmpty(lastLineProcessed))
                {
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.Debug("Failed to read LastLineProcessed value from configuration, assume is 0");
                    }
                }
                else
                {
                    // int.Parse throws a FormatException on a non-numeric value, and Execute
                    // reports that as a 201 error rather than 102.
                    if (int.Parse(lastLineProcessed) != 0)
                    {
                        // A nonzero last line means an earlier run happened, so its line signature
                        // is required to recognise where that run stopped.
                        string logSignature = (string)additionalParam[Keys.LOG_SIGNATURE];

                        if (String.IsNullOrEmpty(logSignature))
                        {
                            throw new MissingParameterException(NLocalMsg.Get_Exception_String(new string[] { "AG_ERR_DEF_002", ":", Keys.LOG_SIGNATURE }));
                        }
                    }
                }
            }
        }

        #endregion

        #region private variables

 

        // singleton
        private static NBaseModule instance = new Append();

        #endregion

  

    }//end of class

    /// <summary>
    /// Modlule to handle 15.1 Append and 16 and future Append operations
    /// this is intended for log files that get appened to
    /// </summary>
    public class Append : Batch
    {
        #region Constructors
        /// <summary>
        /// Same module name as Batch; only the mode flag differs.
        /// </summary>
        public Append()
        {
            moduleName = "GLFMModule.dll";
            // Must be set before Execute runs, because ValidateInput and FileHelper both read the
            // flag.
            isBatch = false;
        }
        #endregion
    }
}
