using System;
using System.Collections;
using dradaria.agent.framework;
using dradaria.agent.framework.util;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.serverproxy;
using EvteTo;
using EvteTo.AssetClasses;

namespace dradaria.agent.module.EvteToServiceModule
{
    /// <summary>
    /// A Module that can query the state of a fan device in a EvteTo host
    /// </summary>
    public class EvteToFanStatus : EvteToServiceModule
    {
        /// <summary>
        /// Executes the module 
        /// </summary>
        /// <param name="taskParameter">parameters passed to this module</param>
        /// <returns>DTOResponse that contains data and error information</returns>
        public override DTOResponse Execute(DTORequest taskParameter)
        {
            // The params are created outside the try block so the catch handler can read TaskID
            // and ScanTime for the error response.
            EvteToFanParams taskParams = new EvteToFanParams();
            try
            {
                taskParams.ValidateParams(taskParameter.getTaskParameter(), Logger);
                EvteToFanScanDetails FanTaskDetails = new EvteToFanScanDetails(taskParameter.TaskID, Logger);

                return FanTaskDetails.GenerateResponse(m_session, taskParams);
            }
            catch (MissingParameterException e)
            {
                string ExceptionMessage = e.Message;
                if (Logger.IsErrorEnabled) { Logger.Error(ExceptionMessage); }

                // Only MissingParameterException becomes a "102" response. Retry exceptions from
                // the scan go up to the caller.
                return new DTOResponse(taskParams.TaskID.ToString(), taskParams.ScanTime, "102 " + ExceptionMessage);
            }
        }

        /// <summary>
        /// Constructor of EvteToFanStatus
        /// </summary>
        /// <param name="session">IVMwareSession object that contains the connection to the EvteTo apis</param>
        public EvteToFanStatus(IVMwareSession session)
        {
            m_session = session;
        }

        /// <summary>
        /// A EvteTo parameter container to specify the details of a fan for the EvteToFanStatus 
        /// </summary>
        public class EvteToFanParams : EvteToParams
        {
            private string m_FanName;
            private string m_HOST_UUID;

            /// <summary>
            /// Validates the arguments that were provided 
            /// </summary>
            /// <param name="t">Task parameters to parse</param>
            /// <param name="logger">the nLog to log errors in</param>
            public void ValidateParams(System.Collections.Hashtable t, AgentLog logger)
            {
                // Unlike the other modules, this one checks the host UUID before the fan name.
                // When both are missing, the host error is the one reported.
                base.ValidateParams(t, logger);
                if (t.ContainsKey(dradaria.agent.framework.util.Keys.EvteTo_FAN_NAME))
                {
                    if (logger.IsDebugEnabled) { logger.DebugFormat("EvteToFanStatus: Fan Name: {0}", (string)t[dradaria.agent.framework.util.Keys.EvteTo_FAN_NAME]); }
                    m_FanName = (string)t[dradaria.agent.framework.util.Keys.EvteTo_FAN_NAME];
                }
                if (t.ContainsKey(dradaria.agent.framework.util.Keys.EvteTo_HOST_UUID))
                {
                    if (logger.IsDebugEnabled) { logger.DebugFormat("EvteToFanStatus: Host NodeUUID: {0}", (string)t[dradaria.agent.framework.util.Keys.EvteTo_HOST_UUID]); }
                    m_HOST_UUID = (string)t[dradaria.agent.framework.util.Keys.EvteTo_HOST_UUID];
                }
                if (string.IsNullOrEmpty(m_HOST_UUID))
                {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }
                if (string.IsNullOrEmpty(m_FanName))
                {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_008", 2));
                }
            }

            /// <summary>
            /// The name of the Fan specified for this task
            /// </summary>
            public string FanName
            {
                get { return m_FanName; }
                set { m_FanName = value; }
            }

            /// <summary>
            /// ESX UUID for the host
            /// </summary>
            public string HostID
            {
                get { return m_HOST_UUID; }
                set { m_HOST_UUID = value; }
            }
        }

        /// <summary>
        /// A class to fill in the cooked data of a status response for the EvteToFanStatus
        /// </summary>
        public class EvteToFanScanDetails : EvteToScanDetails
        {
            /// <summary>
            /// Creates a new instance of a EvteToFan Details
            /// </summary>
            /// <param name="taskID">The task id from the message from the server that created this task</param>
            /// <param name="logger">the log item to log errors in</param>
            public EvteToFanScanDetails(int taskID, AgentLog logger)
                : base(taskID, logger)
            {
                MyName = "FanStatus";
            }

            /// <summary>
            /// Does all the repetative task of creating a EvteToFanStatus response. 
            /// Gathers up details of the fan state.
            /// </summary>
            /// <param name="session">IVMwareSession object that contains the connection to the EvteTo apis</param>
            /// <param name="taskParams">EvteToFanParams object to query the status of</param>
            /// <returns>DTOResponse object that contains the cooked data of the fan</returns>
            public override DTOResponse GetResponse(IVMwareSession session, EvteToParams taskParams)
            {
                // The cast relies on Execute always passing a EvteToFanParams.
                EvteToFanParams FanTaskParam = (EvteToFanParams)taskParams;

                IHostSystem host = (IHostSystem)session.GetObjectByID(EvteToAssetType.HostSystem, FanTaskParam.HostID);
                if (host == null)
                {
                    if (Logger.IsErrorEnabled) { Logger.ErrorFormat("Unable to find a host for HostID: [{0}].", FanTaskParam.HostID); }
                    throw new EvteToOperationFailedRetry(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }

                IFan[] fans = host.GetFans();
                IFan FanTask = null;

                if (fans != null && fans.Length > 0)
                {
                    for (int i = 0; i < fans.Length; i++)
                    {
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("Host returned a fan with FanName: [{0}].", fans[i].ElementName);
                        }
                        // The name match is exact and case-sensitive, and the first fan that
                        // matches is used.
                        if (fans[i].ElementName == FanTaskParam.FanName)
                        {
                            if (Logger.IsDebugEnabled)
                            {
                                Logger.DebugFormat("Matched fan with FanName: [{0}].", fans[i].ElementName);
                            }
                            FanTask = fans[i];
                            break;
                        }
                    }
                }
                else
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.Error("Host returned no fans.");
                    }
                }

                if (FanTask == null)
                {
                    // Every fan is dumped only when debug logging is on, to help explain why no
                    // name matched. When fans is null this is skipped.
                    if (Logger.IsDebugEnabled && fans != null)
                    {
                        for (int i = 0; i < fans.Length; i++ )
                        {
                            try
                            {
                                if (Logger.IsDebugEnabled)
                                {
                                Logger.DebugFormat("fan instance in cache: name:{0} TachReading:{1} baseUnit:{2} healthState:{3} variableSpeed:{4}",
                                    fans[i].ElementName == null ? "null" : fans[i].ElementName,
                                    fans[i].GetTachReading() == null ? "null" : fans[i].GetTachReading().ToString(),
                                    fans[i].GetBaseUnit(),
                                    fans[i].GetHealthState() == null ? "null" : fans[i].GetHealthState().ToString(),
                                    fans[i].VariableSpeed == null ? "null" : fans[i].VariableSpeed.ToString());
                                }
                            }
                            catch (System.Exception e)
                            {
                                // this try/catch is needed in error logging step because one or more
                                // properties sometimes cause exceptions in debug logging
                                if (Logger.IsDebugEnabled)
                                {
                                    Logger.DebugFormat("FanStatus: exception caught: {0}", e.Message);
                                }
                            }
                        }
                    }
                    if (Logger.IsErrorEnabled) { Logger.ErrorFormat("Unable to find a match for FanName: [{0}].", FanTaskParam.FanName); }
                    // A fan that cannot be found throws a retry exception with the fan-name error
                    // message. The power supply and RAID modules use a plain message for this
                    // case.
                    throw new EvteToOperationFailedRetry(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_008", 2));
                }

                // Index 0 of the base response is assumed to exist, and the fan values are
                // appended after its existing cooked entries.
                DTOResponse ret = GenerateBaseResponse(session, taskParams);
                T_Data[] Data = ret.GetData();
                T_Data Set = Data[0];
                T_Cooked[] Cooked = Set.Cooked;
                System.Collections.ArrayList Cook = null;
                if (Cooked.Length > 0)
                {
                    Cook = new System.Collections.ArrayList(Cooked);
                }
                else
                {
                    Cook = new System.Collections.ArrayList();
                }

                T_Cooked aState = new T_Cooked();
                Double? fanSpeed = FanTask.GetTachReading();
                if (fanSpeed == null)
                {
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.Debug("Could not get fan speed reading - continuing");
                    }
                }
                // A missing tach reading is reported as speed 0. Math.Round uses banker's
                // rounding, so 2500.5 becomes "2500" and 2501.5 becomes "2502". The resulting
                // string is never empty, so the branch below that sets "0" is never taken.
                String speedString = Math.Round(fanSpeed == null ? 0 : (double)fanSpeed).ToString();
                if (string.IsNullOrEmpty(speedString))
                {
                    aState.CookedData = "0";
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.Debug("Fan Speed field was empty");
                    }
                }
                else 
                {
                    BASE_UNITS fanType = FanTask.GetBaseUnit();
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("Fan Speed is of type {0}", fanType.ToString());
                    }
                    // The default key is the percent one. Only an RPM base unit switches the key
                    // to VM183_SPEED, so any other unit is also reported as a percentage.
                    aState.ScanDetail = "VM183_SPEED_PERCENT";
                    if (fanType == EvteTo.AssetClasses.BASE_UNITS.REVOLUTIONSPERMINUTE)
                    {
                        aState.ScanDetail = "VM183_SPEED";
                    } 
                    else if (fanType == EvteTo.AssetClasses.BASE_UNITS.PERCENT)
                    {
                        aState.ScanDetail = "VM183_SPEED_PERCENT";
                    }
                    aState.CookedData = speedString;
                }
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("Fan Speed: [{0}].", aState.CookedData);
                }
                Cook.Add(aState);
                
                aState = new T_Cooked();
                aState.ScanDetail = "VM183_HEALTH_STATE";
                // GetHealthState is called again for the description below. The two calls are not
                // cached.
                int healthState = FanTask.GetHealthState().NumericValue;
                aState.CookedData = mapEvteToHealthState(healthState);
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("Fan Health State: [{0}] reported as [{1}].", healthState.ToString(), aState.CookedData);
                }
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM183_HEALTH_STATE_DESC";
                aState.CookedData = FanTask.GetHealthState().StringValue;
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("Fan Health State Description: [{0}].", aState.CookedData);
                }
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM183_STATE";
                int EnabledState = FanTask.GetEnabledState().NumericValue;
                aState.CookedData = mapEvteToEnabledState(EnabledState);
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("Fan Enabled State: [{0}] reported as [{1}].", EnabledState.ToString(), aState.CookedData);
                }
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM183_STATE_DESC";
                aState.CookedData = FanTask.GetEnabledState().StringValue;
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("Fan Enabled State Description: [{0}].", aState.CookedData);
                }
                Cook.Add(aState);

                //We need to say that we now have no more Cooked items.
                Cook.TrimToSize();

                // Five entries were just added, so the count is never zero here.
                if (Cook.Count > 0)
                {
                    //We need to attach the Cook System.Collections.Array into an
                    //array and then attach it to the Cooked object.
                    T_Cooked[] myArr = new T_Cooked[Cook.Count];
                    Cook.CopyTo(myArr);
                    Set.Cooked = myArr;
                    T_Data[] dataValue =
                    {
                        Set
                    };
                    return new DTOResponse(dataValue);
                }
                else
                {
                    return new DTOResponse();
                }
            }
        }
    }
}
