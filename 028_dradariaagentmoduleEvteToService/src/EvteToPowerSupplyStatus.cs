using System;
using System.Collections;
using dradaria.agent.framework;
using dradaria.agent.framework.util;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.serverproxy;
using EvteTo;

namespace dradaria.agent.module.EvteToServiceModule
{
    /// <summary>
    /// A Module that can query the state of a PowerSupply device in a EvteTo host
    /// </summary>
    public class EvteToPowerSupplyStatus : EvteToServiceModule
    {
        /// <summary>
        /// Executes the module 
        /// </summary>
        /// <param name="taskParameter">parameters passed to this module</param>
        /// <returns>DTOResponse that contains data and error information</returns>
        public override DTOResponse Execute(DTORequest taskParameter)
        {
            // The params are created before the try block so the catch handler can build the "102"
            // error response from TaskID and ScanTime.
            EvteToPowerSupplyParams taskParams = new EvteToPowerSupplyParams();
            try
            {
                taskParams.ValidateParams(taskParameter.getTaskParameter(), Logger);
                EvteToPowerSupplyScanDetails FanTaskDetails = new EvteToPowerSupplyScanDetails(taskParameter.TaskID, Logger);

                return FanTaskDetails.GenerateResponse(m_session, taskParams);
            }
            catch (MissingParameterException e)
            {
                string ExceptionMessage = e.Message;
                if (Logger.IsErrorEnabled) { Logger.Error(ExceptionMessage); }

                // Missing parameters come back as a "102"-prefixed error response. Retry
                // exceptions thrown during the scan are not caught here and go to the caller.
                return new DTOResponse(taskParams.TaskID.ToString(), taskParams.ScanTime, "102 " + ExceptionMessage);
            }
        }

        /// <summary>
        /// Constructor of EvteToPowerSupplyStatus
        /// </summary>
        /// <param name="session">IVMwareSession object that contains the connection to the EvteTo apis</param>
        public EvteToPowerSupplyStatus(IVMwareSession session)
        {
            m_session = session;
        }

        /// <summary>
        /// A EvteTo parameter container to specify the details of a power supply 
        /// for the EvteToPowerSupplyStatus 
        /// </summary>
        public class EvteToPowerSupplyParams : EvteToParams
        {
            private string m_PowerSupplyName;
            private string m_HOST_UUID;

            /// <summary>
            /// Validates the arguments that were provided 
            /// </summary>
            /// <param name="t">Task parameters to parse</param>
            /// <param name="logger">the nLog to log errors in</param>
            public void ValidateParams(System.Collections.Hashtable t, AgentLog logger)
            {
                // The shared base fields are validated first. The power supply name is then
                // checked before the host UUID, so the first missing one decides which error is
                // returned.
                base.ValidateParams(t, logger);
                if (t.ContainsKey(dradaria.agent.framework.util.Keys.EvteTo_POWERSUPPLY_NAME))
                {
                    if (logger.IsDebugEnabled) { logger.DebugFormat("EvteToPowerSupplyStatus: Power Supply Name: {0}", (string)t[dradaria.agent.framework.util.Keys.EvteTo_POWERSUPPLY_NAME]); }
                    m_PowerSupplyName = (string)t[dradaria.agent.framework.util.Keys.EvteTo_POWERSUPPLY_NAME];
                }
                // A key that is present but holds a null or empty value is treated as missing.
                if (string.IsNullOrEmpty(m_PowerSupplyName))
                {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_014", 2));
                }
                if (t.ContainsKey(dradaria.agent.framework.util.Keys.EvteTo_HOST_UUID))
                {
                    if (logger.IsDebugEnabled) { logger.DebugFormat("EvteToPowerSupplyStatus: Host NodeUUID: {0}", (string)t[dradaria.agent.framework.util.Keys.EvteTo_HOST_UUID]); }
                    m_HOST_UUID = (string)t[dradaria.agent.framework.util.Keys.EvteTo_HOST_UUID];
                }
                if (string.IsNullOrEmpty(m_HOST_UUID))
                {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }
            }

            /// <summary>
            /// The name of the Power Supply specified for this task
            /// </summary>
            public string PowerSupply_Name
            {
                get { return m_PowerSupplyName; }
                set { m_PowerSupplyName = value; }
            }

            /// <summary>
            /// ESX UUID for the host
            /// </summary>
            public string HOST_UUID
            {
                get { return m_HOST_UUID; }
                set { m_HOST_UUID = value; }
            }
        }

        /// <summary>
        /// A class to fill in the cooked data of a status response for the EvteToPowerSupplyStatus
        /// </summary>
        public class EvteToPowerSupplyScanDetails : EvteToScanDetails
        {
            /// <summary>
            /// Creates a new instance of a EvteToPowerSupply Details
            /// </summary>
            /// <param name="taskID">The task id from the message from the server that created this task</param>
            /// <param name="logger">the log item to log errors in</param>
            public EvteToPowerSupplyScanDetails(int taskID, AgentLog logger)
                : base(taskID, logger)
            {
                MyName = "PowerSupply";
            }

            /// <summary>
            /// Does all the repetative task of creating a EvteToPowerSupplyStatus response. 
            /// Gathers up details of the PowerSupply state.
            /// </summary>
            /// <param name="session">IVMwareSession object that contains the connection to the EvteTo apis</param>
            /// <param name="taskParams">EvteToPowerSupplyParams object to query the status of</param>
            /// <returns>DTOResponse object that contains the cooked data of the Power Supply</returns>
            public override DTOResponse GetResponse(IVMwareSession session, EvteToParams taskParams)
            {
                // The cast relies on Execute always passing a EvteToPowerSupplyParams.
                EvteToPowerSupplyParams PowerSupplyTaskParam = (EvteToPowerSupplyParams)taskParams;
                IPowerSupply PowerSupplyTask = null;

                // A host that cannot be resolved is reported with a retry exception, not an error
                // response.
                IHostSystem host = (IHostSystem)session.GetObjectByID(EvteToAssetType.HostSystem, PowerSupplyTaskParam.HOST_UUID);
                if (host == null)
                {
                    if (Logger.IsErrorEnabled) { Logger.ErrorFormat("Unable to find a host for HostID: [{0}].", PowerSupplyTaskParam.HOST_UUID); }
                    throw new EvteToOperationFailedRetry(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }

                IPowerSupply[] powerSupplies = host.GetPowerSupplies();

                if (powerSupplies != null && powerSupplies.Length > 0)
                {
                    for (int i = 0; i < powerSupplies.Length; i++)
                    {
                        // Names are matched by exact, case-sensitive equality, and the first match
                        // is used.
                        if (powerSupplies[i].ElementName == PowerSupplyTaskParam.PowerSupply_Name)
                        {
                            PowerSupplyTask = powerSupplies[i];
                            break;
                        }
                    }
                }
                else
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.Error("Host returned no power supplies.");
                    }
                }

                // Both an empty supply list and a failed name match end here and throw the same
                // retry exception.
                if (PowerSupplyTask == null)
                {
                    if (Logger.IsErrorEnabled) { Logger.ErrorFormat("Unable to find a match for power supply name: [{0}].", PowerSupplyTaskParam.PowerSupply_Name); }
                    throw new EvteToOperationFailedRetry("Retry needed");
                }

                // Index 0 of the base response is assumed to exist. Cooked entries that are
                // already there are kept, and the four power supply values are appended after
                // them.
                DTOResponse ret = GenerateBaseResponse(session, PowerSupplyTaskParam);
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

                // Each value is added twice, once as a mapped code and once as the raw description
                // string. The VM185 scan detail keys identify the values to the server.
                T_Cooked aState = new T_Cooked();
                aState.ScanDetail = "VM185_STATE";
                int healthState = PowerSupplyTask.GetHealthState().NumericValue;
                aState.CookedData = mapEvteToHealthState(healthState);
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("PowerSupply Health State: [{0}] reported as [{1}].", healthState.ToString(), aState.CookedData);
                }
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM185_STATE_DESC";
                aState.CookedData = PowerSupplyTask.GetHealthState().StringValue;
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("PowerSupply Health State Description: [{0}].", aState.CookedData);
                }
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM185_ENABLED";
                int EnabledState = PowerSupplyTask.GetEnabledState().NumericValue;
                aState.CookedData = mapEvteToEnabledState(EnabledState);
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("PowerSupply Enabled State: [{0}] reported as [{1}].", EnabledState.ToString(), aState.CookedData);
                }
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM185_ENABLED_DESC";
                aState.CookedData = PowerSupplyTask.GetEnabledState().StringValue;
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("PowerSupply Enabled State Description: [{0}].", aState.CookedData);
                }
                Cook.Add(aState);

                //We need to say that we now have no more Cooked items.
                Cook.TrimToSize();

                // Four entries were just added, so the count is never zero here.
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
