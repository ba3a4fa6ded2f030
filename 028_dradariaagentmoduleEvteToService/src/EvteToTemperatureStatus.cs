/*
 * Handles a temperature-status task by checking the request's parameters and reporting one host
 * sensor's reading. Execute checks the request hashtable into EvteToTemperatureParams, then passes
 * them with the session to an EvteToTemperatureScanDetails through GenerateResponse. GetResponse
 * finds the host by its ID and picks the sensor whose name matches the requested sensor ID. It
 * then adds four cooked values to the first data entry of the base response: Celsius, health
 * state, state description and Fahrenheit. A missing parameter becomes an error response whose
 * text starts with "102 ", while a missing host or sensor throws EvteToOperationFailedRetry.
 */
namespace dradaria.agent.module.EvteToServiceModule
{
    using dradaria.agent.framework;
    using dradaria.agent.framework.exception;
    using dradaria.agent.framework.serverproxy;
    using dradaria.agent.framework.util;
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using EvteTo;

    /// <summary>
    /// Responsible for processing Temperature Status tasks.
    /// </summary>
    public class EvteToTemperatureStatus : EvteToServiceModule
    {
        /// <summary>
        /// Keeps the session in m_session so that Execute can pass it on to the scan details.
        /// </summary>
        public EvteToTemperatureStatus(IVMwareSession session)
        {
            m_session = session;
        }

        public override DTOResponse Execute(DTORequest taskParameter)
        {
            // Created outside the try block so the catch block can build its error response from
            // the TaskID and ScanTime this object holds at the moment validation fails.
            EvteToTemperatureParams taskParams = new EvteToTemperatureParams();
            try
            {
                taskParams.ValidateParams(taskParameter.getTaskParameter(), Logger);
                EvteToTemperatureScanDetails scan = new EvteToTemperatureScanDetails(taskParameter.TaskID, Logger);
                return scan.GenerateResponse(m_session, taskParams);
            }
            catch (MissingParameterException ex)
            {
                string msg = ex.Message;
                if (Logger.IsErrorEnabled) Logger.Error(msg);
                // The response carries the localized missing-parameter text after the prefix "102
                // ".
                return new DTOResponse(taskParams.TaskID.ToString(), taskParams.ScanTime, "102 " + msg);
            }
        } // Execute()

        public class EvteToTemperatureParams : EvteToParams
        {
            private string m_TemperatureSensorID;
            private string m_HOST_UUID;

            /// <summary>
            /// Runs the base checks first, then requires a sensor ID and then a host UUID, throwing
            /// MissingParameterException for the first one that is null or empty. If both are
            /// missing, only the sensor message is reported. When a key is absent, the field keeps
            /// any value it already had, for example one set through the property setters. A value
            /// that is not a string fails the cast with InvalidCastException rather than
            /// MissingParameterException.
            /// </summary>
            public void ValidateParams(Hashtable t, AgentLog logger)
            {
                base.ValidateParams(t, logger);

                if (t.ContainsKey(Keys.EvteTo_TEMPERATURESENSOR_ID))
                {
                    if (logger.IsDebugEnabled) logger.DebugFormat("EvteToTemperatureStatus: Temperature Sensor ID: {0}", (string)t[Keys.EvteTo_TEMPERATURESENSOR_ID]);
                    m_TemperatureSensorID = (string)t[Keys.EvteTo_TEMPERATURESENSOR_ID];
                }

                if (string.IsNullOrEmpty(m_TemperatureSensorID))
                {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_016", 2));
                }

                if (t.ContainsKey(Keys.EvteTo_HOST_UUID))
                {
                    if (logger.IsDebugEnabled) logger.DebugFormat("EvteToNICStatus: Host NodeUUID: {0}", (string)t[Keys.EvteTo_HOST_UUID]);
                    m_HOST_UUID = (string)t[Keys.EvteTo_HOST_UUID];
                }

                if (string.IsNullOrEmpty(m_HOST_UUID))
                {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }
            }

            public string HostID { get { return m_HOST_UUID; } set { m_HOST_UUID = value; } }
            public string TemperatureSensor_ID { get { return m_TemperatureSensorID; } set { m_TemperatureSensorID = value; } }
        } // EvteToTemperatureParams

        public class EvteToTemperatureScanDetails : EvteToScanDetails
        {
            public EvteToTemperatureScanDetails(int taskID, AgentLog logger) : base(taskID, logger)
            {
                MyName = "Temperature";
            } // EvteToTemperatureScanDetails()

            public override DTOResponse GetResponse(IVMwareSession session, EvteToParams taskParams)
            {
                // Only EvteToTemperatureParams are accepted here; any other parameter type fails
                // the cast.
                EvteToTemperatureParams myParams = (EvteToTemperatureParams)taskParams;
                INumericSensorInfo sensorInfo = null;
                // Looks the host up by the validated host UUID, using the HOST asset type.
                IHostSystem host = (IHostSystem)session.GetObjectByID(EvteToAssetType.HOST, myParams.HostID);
                if (host == null)
                {
                    if (Logger.IsErrorEnabled) Logger.ErrorFormat("Unable to find a host for HostID: [{0}].", myParams.HostID);
                    // Uses the same message key as a missing host UUID, but throws the retry
                    // exception instead of MissingParameterException.
                    throw new EvteToOperationFailedRetry(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }

                INumericSensorInfo[] hostSensors = host.GetNumericSensorsInfo();
                // A null or empty sensor array is only logged here. It still ends in the retry
                // exception below, because sensorInfo stays null.
                if (hostSensors != null && hostSensors.Length > 0)
                {
                    for (int i = 0; i < hostSensors.Length; i++)
                    {
                        // Uses exact, case-sensitive string equality, and the first sensor whose
                        // name matches is taken.
                        if (hostSensors[i].Name == myParams.TemperatureSensor_ID)
                        {
                            sensorInfo = hostSensors[i];
                            break;
                        }
                    }
                }
                else
                {
                    if (Logger.IsErrorEnabled) Logger.Error("Host returned no sensors.");
                }

                if (sensorInfo == null)
                {
                    if (Logger.IsErrorEnabled) Logger.ErrorFormat("Unable to find a match for sensor ID: [{0}].", myParams.TemperatureSensor_ID);
                    throw new EvteToOperationFailedRetry("retry needed");
                }

                // Only the first T_Data entry of the base response is used. Its existing cooked
                // entries are kept, and the four new ones are added after them.
                DTOResponse response = GenerateBaseResponse(session, myParams);
                T_Data[] t_data = response.GetData();
                T_Data loginfo = t_data[0]; // just use first one
                T_Cooked[] cookedArray = loginfo.Cooked;
                ArrayList cookedA = null;
                if (cookedArray.Length > 0)
                {
                    cookedA = new ArrayList(cookedArray);
                }
                else
                {
                    cookedA = new ArrayList();
                }

                T_Cooked cooked = new T_Cooked();
                cooked.ScanDetail = "VM184_TEMP_C"; // Temperature (C)
                long reading = sensorInfo.CurrentReading;
                int scale = sensorInfo.UnitModifier;
                // Scales the raw reading by ten to the power of UnitModifier. For example, a
                // reading of 4500 with a modifier of -2 gives 4500 × 10^-2 = 45.0.
                double output = (double)((double)reading * Math.Pow((Double)10, scale));
                // Math.Truncate rounds toward zero, so 45.9 gives "45" and -3.7 gives "-3".
                cooked.CookedData = Math.Truncate(output).ToString();
                if (Logger.IsDebugEnabled) Logger.DebugFormat("Temperature (C): \n{0}", cooked.CookedData);
                cookedA.Add(cooked);

                cooked = new T_Cooked();
                cooked.ScanDetail = "VM184_STATE"; // Temperature State
                cooked.CookedData = mapEvteToHealthColor(sensorInfo.HealthState);
                if (Logger.IsDebugEnabled) Logger.DebugFormat("Temperature Health State: [{0}] reported as [{1}].", sensorInfo.HealthState.ToString(), cooked.CookedData);
                cookedA.Add(cooked);

                cooked = new T_Cooked();
                cooked.ScanDetail = "VM184_STATE_DESC"; // Temperature State Description
                cooked.CookedData = mapEvteToHealthColorToString(sensorInfo.HealthState);
                if (Logger.IsDebugEnabled) Logger.DebugFormat("Temperature Health State Description: [{0}].", cooked.CookedData);
                cookedA.Add(cooked);

                cooked = new T_Cooked();
                cooked.ScanDetail = "VM184_TEMP_F"; // Temperature (F)
                // Works from the untruncated Celsius value. For example, 45.0 gives 45 × 9 / 5 +
                // 32 = 113, and 36.6 gives 97.88, which is truncated to "97".
                cooked.CookedData = Math.Truncate(((output * 9.0 / 5.0) + 32.0)).ToString();
                if (Logger.IsDebugEnabled) Logger.DebugFormat("Temperature (F): \n{0}", cooked.CookedData);
                cookedA.Add(cooked);

                cookedA.TrimToSize();
                if (cookedA.Count > 0)
                {
                    // The list is copied into a new array that replaces the Cooked array of the
                    // first data entry.
                    T_Cooked[] outputCooked = new T_Cooked[cookedA.Count];
                    cookedA.CopyTo(outputCooked);
                    loginfo.Cooked = outputCooked;
                    // The returned response holds only that first entry, so any other T_Data
                    // entries from the base response are dropped.
                    T_Data[] data = { loginfo };
                    return new DTOResponse(data);
                }
                else
                {
                    return new DTOResponse();
                }
            } // GetResponse()
        } // EvteToTemperatureScanDetails
    } // EvteToTemperatureStatus
}
