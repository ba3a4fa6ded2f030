using System;
using System.Collections.Generic;
using System.Linq;
using dradaria.agent.framework;
using dradaria.agent.framework.util;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.serverproxy;
using EvteTo;

namespace dradaria.agent.module.EvteToServiceModule
{
    /// <summary>
    /// A Module that can query the state of a RAID device in a EvteTo host
    /// </summary>
    public class EvteToRAIDStatus : EvteToServiceModule
    {
        /// <summary>
        /// Determines whether a storage volume is a component of the RAID reported
        /// </summary>
        /// <param name="controllerElementName">Name string for RAID</param>
        /// <param name="subElementName">Name string associated with a storage volume</param>
        /// <param name="Logger">Logger as instantiated in caller</param>
        /// <returns>Boolean indicating whether these names match</returns>
        private static bool isComponentUnderController(string controllerElementName, string subElementName, AgentLog Logger)
        {
            // Matching works on the word that follows "controller" in each name, compared
            // case-insensitively. For example, "Controller 0 (RAID)" and "Disk 1 on Controller 0,
            // Port 2" both give "0" and therefore match.
            bool returnVal = false;

            string controllerIndentifier = null;
            string subElementIdentifier = null;

            char[] delimiterChars = { ' ' };

            // Splitting on single spaces keeps empty entries when there are runs of spaces. The
            // non-empty check below skips a "controller" token that is followed by an empty entry.
            string[] controllerArray = controllerElementName.Split(delimiterChars);
            string[] subElementArray = subElementName.Split(delimiterChars);


            // The loop does not stop at the first hit. If "controller" appears more than once, the
            // token after the last occurrence is the one used.
            for (int i = 0; i < controllerArray.Length; i++)
            {
                if (string.Compare(controllerArray[i], "controller", true) == 0 && i + 1 < controllerArray.Length && !string.IsNullOrEmpty(controllerArray[i + 1]))
                {
                    controllerIndentifier = controllerArray[i + 1];
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("RAID Controller Identifier String: [{0}].", controllerIndentifier);
                    }
                }
            }
            // A controller name without a "controller" token can never match any volume. No volume
            // is treated as its component in that case.
            if (string.IsNullOrEmpty(controllerIndentifier))
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("RAID Controller Identifier String not found, assume no match.");
                }
                return false;
            }

            for (int i = 0; i < subElementArray.Length; i++)
            {
                if (string.Compare(subElementArray[i], "controller", true) == 0 && i + 1 < subElementArray.Length && !string.IsNullOrEmpty(subElementArray[i + 1]))
                {
                    subElementIdentifier = subElementArray[i + 1];
                    // Volume names may have a comma straight after the identifier, as in
                    // "Controller 0,". Everything from the first comma onward is dropped so "0,"
                    // compares equal to "0". A token that begins with a comma is left whole.
                    if (subElementIdentifier.IndexOf(',') >= 0 && !subElementIdentifier.StartsWith(","))
                    {
                        subElementIdentifier = subElementIdentifier.Remove(subElementIdentifier.IndexOf(','));
                    }
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("RAID Controller Identifier String for Storage Element: [{0}].", subElementIdentifier);
                    }
                }
            }
            // A volume whose name has no controller token counts as not belonging to the
            // controller. The scan simply skips it.
            if (string.IsNullOrEmpty(subElementIdentifier))
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("RAID Controller Identifier String for Storage Element not found, assume no match.");
                }
                return false;
            }

            // The comparison ignores case, so "A1" and "a1" are treated as the same controller.
            if (string.Compare(controllerIndentifier, subElementIdentifier, true) == 0)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("Controller Identifiers match: [{0}], [{1}]", controllerIndentifier, subElementIdentifier);
                } 
                returnVal = true;
            }

            return returnVal;
        }

        /// <summary>
        /// Executes the module 
        /// </summary>
        /// <param name="taskParameter">parameters passed to this module</param>
        /// <returns>DTOResponse that contains data and error information</returns>
        public override DTOResponse Execute(DTORequest taskParameter)
        {
            // The params object is created outside the try block so the catch handler can still
            // read TaskID and ScanTime. These may still hold their defaults if validation failed
            // part way through.
            EvteToRAIDParams taskParams = new EvteToRAIDParams();
            try
            {
                taskParams.ValidateParams(taskParameter.getTaskParameter(), Logger);
                EvteToRAIDScanDetails RAIDTaskDetails = new EvteToRAIDScanDetails(taskParameter.TaskID, Logger);

                return RAIDTaskDetails.GenerateResponse(m_session, taskParams);
            }
            catch (MissingParameterException e)
            {
                string ExceptionMessage = e.Message;
                if (Logger.IsErrorEnabled) { Logger.Error(ExceptionMessage); }

                // A missing parameter is reported back as a response with code "102" followed by
                // the message, not as an exception. Other exception types, including the retry
                // exceptions, pass through to the caller.
                return new DTOResponse(taskParams.TaskID.ToString(), taskParams.ScanTime, "102 " + ExceptionMessage);
            }
        }

        /// <summary>
        /// Constructor of EvteToRAIDStatus
        /// </summary>
        /// <param name="session">IVMwareSession object that contains the connection to the EvteTo apis</param>
        public EvteToRAIDStatus(IVMwareSession session)
        {
            m_session = session;
        }

        /// <summary>
        /// A EvteTo parameter container to specify the details of a RAID for the EvteToRAIDStatus 
        /// </summary>
        public class EvteToRAIDParams : EvteToParams
        {
            private string m_RAID_Name;
            private string m_HOST_UUID;

            /// <summary>
            /// Validates the arguments that were provided 
            /// </summary>
            /// <param name="t">Task parameters to parse</param>
            /// <param name="logger">the nLog to log errors in</param>
            public void ValidateParams(System.Collections.Hashtable t, AgentLog logger)
            {
                // Base validation runs first so the shared fields are filled in before the RAID
                // name and host UUID are checked. The RAID name is checked before the host UUID,
                // so the error returned names the first of the two that is absent.
                base.ValidateParams(t, logger);
                if (t.ContainsKey(dradaria.agent.framework.util.Keys.EvteTo_RAID_NAME))
                {
                    if (logger.IsDebugEnabled) { logger.DebugFormat("EvteToRAIDStatus: RAID Controller Name: {0}", (string)t[dradaria.agent.framework.util.Keys.EvteTo_RAID_NAME]); }
                    m_RAID_Name = (string)t[dradaria.agent.framework.util.Keys.EvteTo_RAID_NAME];
                }
                // A key that is present but holds an empty value is rejected just as if the key
                // were missing.
                if (string.IsNullOrEmpty(m_RAID_Name))
                {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_015", 2));
                }

                if (t.ContainsKey(dradaria.agent.framework.util.Keys.EvteTo_HOST_UUID))
                {
                    if (logger.IsDebugEnabled) { logger.DebugFormat("EvteToRAIDStatus: Host NodeUUID: {0}", (string)t[dradaria.agent.framework.util.Keys.EvteTo_HOST_UUID]); }
                    m_HOST_UUID = (string)t[dradaria.agent.framework.util.Keys.EvteTo_HOST_UUID];
                }
                if (string.IsNullOrEmpty(m_HOST_UUID))
                {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }
            }

            /// <summary>
            /// The name of the RAID specified for this task
            /// </summary>
            public string RAID_Name
            {
                get { return m_RAID_Name; }
                set { m_RAID_Name = value; }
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
        /// A class to fill in the cooked data of a status response for the EvteToRAIDStatus
        /// </summary>
        public class EvteToRAIDScanDetails : EvteToScanDetails
        {
            /// <summary>
            /// Creates a new instance of a EvteToRAID Details
            /// </summary>
            /// <param name="taskID">The task id from the message from the server that created this task</param>
            /// <param name="logger">the log item to log errors in</param>
            public EvteToRAIDScanDetails(int taskID, AgentLog logger)
                : base(taskID, logger)
            {
                MyName = "RAIDStatus";
            }

            /// <summary>
            /// Does all the repetative task of creating a EvteToRAIDStatus response. 
            /// Gathers up details of the RAID state.
            /// </summary>
            /// <param name="session">IVMwareSession object that contains the connection to the EvteTo apis</param>
            /// <param name="taskParams">EvteToRAIDParams object to query the status of</param>
            /// <returns>DTOResponse object that contains the cooked data of the RAID devices</returns>
            public override DTOResponse GetResponse(IVMwareSession session, EvteToParams taskParams)
            {
                // The cast only succeeds when the params passed in are a EvteToRAIDParams. Execute
                // is the code that guarantees this.
                EvteToRAIDParams raidTaskParam = (EvteToRAIDParams)taskParams;
                IRaidController raidController = null;

                // An unknown host UUID raises a retry exception rather than a "102" response. The
                // caller's retry handling decides what happens next.
                IHostSystem host = (IHostSystem)session.GetObjectByID(EvteToAssetType.HostSystem, raidTaskParam.HOST_UUID);
                if (host == null)
                {
                    if (Logger.IsErrorEnabled) { Logger.ErrorFormat("Unable to find a host for HostID: [{0}].", raidTaskParam.HOST_UUID); }
                    throw new EvteToOperationFailedRetry(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }

                IRaidController[] raids = host.GetRaidControllers();

                if (raids != null && raids.Length > 0)
                {
                    for (int i = 0; i < raids.Length; i++)
                    {
                        // Names are compared with ordinal, case-sensitive equality. The first
                        // controller with exactly that ElementName wins.
                        if (raids[i].ElementName == raidTaskParam.RAID_Name)
                        {
                            raidController = raids[i];
                            break;
                        }
                    }
                }
                else
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.Error("Host returned no RAID devices.");
                    }
                }

                // This covers two cases, an empty list of controllers and no name match. Both end
                // in the same retry exception.
                if (raidController == null)
                {
                    if (Logger.IsErrorEnabled) { Logger.ErrorFormat("Unable to find a match for RAID name: [{0}].", raidTaskParam.RAID_Name); }
                    throw new EvteToOperationFailedRetry("retry needed");
                }

                IStorageVolume[] volumes = host.GetStorageVolumes();
                List<IStorageVolume> troublesomeVolumes = new List<IStorageVolume>();

                if (volumes != null && volumes.Length > 0)
                {
                    for (int i = 0; i < volumes.Length; i++)
                    {
                        // Only volumes under the chosen controller whose mapped health is not "0"
                        // are collected. The inline comment says "0" means Unknown/OK.
                        if (isComponentUnderController(raidController.ElementName, volumes[i].ElementName, Logger) && //Is it one of the volumes associated with our RAID device.
                            0 != string.Compare("0", mapEvteToHealthState(volumes[i].GetHealthState().NumericValue))) //Is it not Unknown/OK?
                        {
                            troublesomeVolumes.Add(volumes[i]);
                        }
                    }
                }

                // The base response is expected to contain at least one data set, because index 0
                // is read without a check. Its existing cooked entries are kept, and the RAID
                // values are appended after them.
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

                int stateNum = 0;
                string stateDesc = "";
                // When any volume is in trouble, its health replaces the controller's own health.
                // stateNum ends up as the health of the last troubled volume. The descriptions are
                // joined with "$$$$$" after each one, for example "Vol A: Degraded$$$$$Vol B:
                // Error$$$$$".
                if (troublesomeVolumes.Count != 0)
                {
                    foreach (IStorageVolume volume in troublesomeVolumes)
                    {
                        stateNum = volume.GetHealthState().NumericValue;
                        stateDesc = stateDesc + volume.ElementName + ": " + volume.GetHealthState().StringValue + "$$$$$";
                    }
                }
                else
                {
                    // With no troubled volumes, the controller's own health is reported instead.
                    stateNum = raidController.GetHealthState().NumericValue;
                    stateDesc = raidController.GetHealthState().StringValue;
                }

                T_Cooked aState = new T_Cooked();
                aState.ScanDetail = "VM188_STATE";
                aState.CookedData = mapEvteToHealthState(stateNum);
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("RAID Health State: [{0}] reported as [{1}].", stateNum.ToString(), aState.CookedData);
                }
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM188_STATE_DESC";
                aState.CookedData = stateDesc;
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("RAID Health State Description: [{0}].", aState.CookedData);
                }
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM188_ENABLED_STATE";
                // Enabled state always comes from the controller, even when the health values came
                // from volumes.
                int EnabledState = raidController.GetEnabledState().NumericValue;
                aState.CookedData = mapEvteToEnabledState(EnabledState);
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("RAID Enabled State: [{0}] reported as [{1}].", EnabledState.ToString(), aState.CookedData);
                }
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM188_ENABLED_STATE_DESC";
                aState.CookedData = raidController.GetEnabledState().StringValue;
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("RAID Enabled State Description: [{0}].", aState.CookedData);
                }
                Cook.Add(aState);

                //We need to say that we now have no more Cooked items.
                Cook.TrimToSize();

                // Cook always holds the four RAID entries at this point, so this branch is always
                // taken.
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
