/*
 * Runs a memory-module (DIMM) status task for one host. Execute validates that the task parameters
 * name a host, then passes the session and parameters to the nested scan-details type, whose
 * GetResponse looks the host up. GetResponse appends two cooked entries to the first row of a base
 * response: a numeric status flag and a text description. Any exception during validation or
 * generation becomes an error response whose message starts with "102 ". The session stored by the
 * constructor is the one Execute hands to the scan details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dradaria.agent.framework;
using EvteTo;
using dradaria.agent.framework.util;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.serverproxy;
using System.Collections;

namespace dradaria.agent.module.EvteToServiceModule
{
    public class EvteToDIMMStatus : EvteToServiceModule
    {
        public class EvteToDIMMParams : EvteToParams
        {
            /// <summary>
            /// Filled either by ValidateParams from the task table or directly through the Host_ID
            /// setter.
            /// </summary>
            private String m_Host_UUID;

            /// <summary>
            /// Base validation runs first, so its failures surface before the host check. If the
            /// key is absent, a value set earlier through Host_ID still passes the check. An empty
            /// or missing ID throws MissingParameterException, which Execute turns into a "102"
            /// response.
            /// </summary>
            public void ValidateParams(Hashtable t, AgentLog logger)
            {
                base.ValidateParams(t, logger);

                if (t.ContainsKey(Keys.EvteTo_HOST_UUID))
                {
                    if (logger.IsDebugEnabled) logger.DebugFormat("EvteToDIMMStatus: Host ID: {0}", ((String)t[Keys.EvteTo_HOST_UUID]));
                    m_Host_UUID = (String)t[Keys.EvteTo_HOST_UUID];
                }

                if (String.IsNullOrEmpty(m_Host_UUID))
                {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }
            }

            public String Host_ID
            {
                get { return m_Host_UUID; }
                set { m_Host_UUID = value; }
            }


        }

        public class EvteToDIMMScanDetails : EvteToScanDetails
        {
            public EvteToDIMMScanDetails(int taskID, AgentLog logger)
                : base(taskID, logger)
            {
                MyName = "DIMMStatus";
            }

            /// <summary>
            /// An unknown host ID throws a retry exception instead of returning a partial response.
            /// Cooked entries already on the base row are kept, and the two DIMM entries are added
            /// after them.
            /// </summary>
            public override DTOResponse GetResponse(IVMwareSession session, EvteToParams taskParams)
            {
                EvteToDIMMParams param = (EvteToDIMMParams)taskParams;
                IHostSystem hostSys = (IHostSystem)session.GetObjectByID(EvteToAssetType.Host, param.Host_ID);
                if (hostSys == null)
                {
                    if (Logger.IsErrorEnabled) Logger.ErrorFormat("Unable to find a host for HostID: [{0}].", param.Host_ID);
                    throw new EvteToOperationFailedRetry(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_018", 2));
                }

                // Create base data event object
                DTOResponse resp = GenerateBaseResponse(session, param);

                T_Data[] rowdata = resp.GetData();
                // Relies on the base response carrying at least one row, and only row 0 is
                // extended.
                T_Data rowdata0 = rowdata[0];

                // Add the CookedData to this event
                T_Cooked[] cookedData = rowdata0.Cooked;
                ArrayList cookedList = null;
                if (cookedData.Length > 0)
                {
                    cookedList = new ArrayList(cookedData);
                }
                else
                {
                    cookedList = new ArrayList();
                }

                T_Cooked cooked = null;

                string dimmStatus = hostSys.GetMemoryStatusInfo();
                long dimmStatusVal = 0;
                // "Unknown" is compared case-insensitively and is treated as missing data to
                // retry, not reported as a non-green status of 0.
                if (String.Compare(dimmStatus, "Unknown", true) == 0) {
                    if (Logger.IsErrorEnabled) Logger.ErrorFormat("SEP17 Unable to retrieve Memory Status data from the evteTo server - will retry", param.Host_ID);
                    throw new EvteToOperationFailedRetry("Data missing - retry operation");
                }

                // Only "Green" in any letter case maps to 1. Every other value, such as "Yellow"
                // or "Red", leaves the flag at 0.
                if (String.Compare(dimmStatus, "Green", true) == 0) {
                    dimmStatusVal = 1;
                }

                cooked = new T_Cooked();
                cooked.ScanDetail = "VM195_DIMMSTATUSGREEN";
                cooked.CookedData = dimmStatusVal.ToString();
                if (Logger.IsDebugEnabled) Logger.DebugFormat("DIMM Status: {0}", cooked.CookedData);
                cookedList.Add(cooked);

                String dimmDetails = "";
                if (dimmStatusVal == 1)
                {
                    dimmDetails = "No DIMM sensors are reporting errors.";
                }
                else
                {
                    // For example, two non-green sensors A and B give "A - <A info>|||||B - <B
                    // info>", each info value rendered through string concatenation. If the
                    // dictionary is empty, the description stays an empty string.
                    Dictionary<String, INumericSensorInfo> statusDetails =  hostSys.GetMemorySensorsNotGreen();
                    bool first = true;
                    foreach (String name in statusDetails.Keys)
                    {
                        if (first)
                        {
                            dimmDetails = name + " - " + statusDetails[name];
                            first = false;
                        }
                        else
                        {
                            dimmDetails = dimmDetails + "|||||" + name + " - " + statusDetails[name];
                        }
                    }
                }

                cooked = new T_Cooked();
                cooked.ScanDetail = "VM195_DIMMSTATUSDESC";
                cooked.CookedData = dimmDetails.ToString();
                if (Logger.IsDebugEnabled) Logger.DebugFormat("DIMM Status details: {0}", cooked.CookedData);
                cookedList.Add(cooked);


                cookedList.TrimToSize();
                if (cookedList.Count > 0)
                {
                    // Rebuilds the cooked array from the list and wraps the modified row in a
                    // fresh one-row response.
                    cookedData = new T_Cooked[cookedList.Count];
                    cookedList.CopyTo(cookedData);
                    rowdata0.Cooked = cookedData;
                    T_Data[] rData = new T_Data[1];
                    rData[0] = rowdata0;

                    return new DTOResponse(rData);
                }
                else
                {
                    return new DTOResponse();
                }

             }
        }


        /// <summary>
        /// Parameters are created before the try block so that both catch handlers can read their
        /// TaskID and ScanTime when building the error response.
        /// </summary>
        public override DTOResponse Execute(DTORequest taskParameter)
        {
            EvteToDIMMParams param = new EvteToDIMMParams();
            try
            {
                param.ValidateParams(taskParameter.getTaskParameter(), Logger);
                EvteToDIMMScanDetails scanDetails = new EvteToDIMMScanDetails(taskParameter.TaskID, Logger);
                return scanDetails.GenerateResponse(m_session, param);
            }
            catch (MissingParameterException mpe)
            {
                String err = mpe.Message;

                if (Logger.IsErrorEnabled) Logger.Error(err);
                // The missing-parameter case gets the same "102 "-prefixed response shape as the
                // general handler below, but is caught separately so it is matched first.
                return new DTOResponse(param.TaskID.ToString(), param.ScanTime, "102 " + err);
            }

            catch (Exception e)
            {
                if (Logger.IsErrorEnabled) Logger.Error(e.Message);
                return new DTOResponse(param.TaskID.ToString(), param.ScanTime, "102 " + e.Message);
            }
        }

        /// <summary>
        /// Stores the session that Execute passes to GenerateResponse on every call.
        /// </summary>
        public EvteToDIMMStatus(IVMwareSession session)
        {
            m_session = session;
        }
    }
}
