/*
 * Runs one monitoring task. It logs the start, parses the request's task parameters into an
 * AMPBasedMonitoringModuleParams, then hands them with the request's threshold list to a new
 * AMPBasedMonitoringScanDetails, which runs the automation policy and builds the response. The
 * request's TaskID and NextUTCScanTime go into the scan details object; the latter is the point
 * the execution timeout is measured from. Exceptions raised while doing this are caught and
 * returned as error DTOResponse objects instead of propagating.
 */
using System;
using dradaria.agent.framework;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.util;

namespace dradaria.agent.AMPBasedMonitoring
{
    public class AMPBasedMonitoringModule : NBaseModule , IAMPBasedMonitoringModule
    {
        public AMPBasedMonitoringModule()
        {
            Type loggingType = GetType();
            // The logger is named after the runtime type, so a subclass logs under its own name.
            Logger = new AgentLog(log4net.LogManager.GetLogger(loggingType));
            moduleName = "AMPBasedMonitoringModule.dll";
        }

        public override DTOResponse Execute(DTORequest dtoRequest)
        {
            try
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("*******************************************************************");
                    Logger.DebugFormat("STARTING to execute AMP Based Monitoring Service. TaskID: {0}", dtoRequest.TaskID);
                    Logger.Debug("*******************************************************************");
                }

                AMPBasedMonitoringModuleParams moduleParams = new AMPBasedMonitoringModuleParams();
                try
                {
                    // Only a missing policy ID raises MissingParameterException here. Other
                    // parsing problems are either logged inside PopulateParameters or reach the
                    // outer catch below.
                    moduleParams.PopulateParameters(dtoRequest.getTaskParameter(), Logger);
                }
                catch (MissingParameterException mex)
                {
                    if (Logger.IsErrorEnabled)
                        Logger.ErrorFormat("TaskID: {0} Failed. Return Code : {1}, Error: {2}",
                            dtoRequest.TaskID,
                            "102 ",
                            mex.StackTrace);

                    // The error response carries the task ID, the current time and a localized
                    // message built from code "102 " and the exception text, and no scan is
                    // attempted.
                    return new DTOResponse(dtoRequest.TaskID.ToString(), Utility.GetCurrentTimeString(),
                    NLocalMsg.Get_Exception_String("102 ", mex.Message));
                }

                // A fresh scan details object is made per call because it accumulates scan detail
                // results in its own dictionary.
                AMPBasedMonitoringScanDetails scanDetails = new AMPBasedMonitoringScanDetails(dtoRequest.TaskID, Logger, dtoRequest.NextUTCScanTime);
                DTOResponse response = scanDetails.GenerateResponse(moduleParams, dtoRequest.getThresholdParamList());


                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("*******************************************************************");
                    Logger.DebugFormat("FINISHED executing AMP Based Monitoring Service. TaskID: {0}", dtoRequest.TaskID);
                    Logger.Debug("*******************************************************************");
                }

                return response;
            }
            catch (Exception exc)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat(" *** ERROR *** Failed during Execute TaskID: {0}, Validation Failed: {1}",
                       dtoRequest.TaskID,
                       exc.StackTrace);
                }

                // Any other exception ends here, such as a cast failure while parsing parameters.
                // It yields an error response whose text is "102" directly followed by the
                // exception message, without localization.
                return new DTOResponse(dtoRequest.TaskID.ToString(), Utility.GetCurrentTimeString(),
                 "102" + exc.Message);
            }
        }
    }
}
