/*
 * Reports a host's average CPU usage as one more cooked scan detail. Execute reads the task's
 * parameter table into EvteToCPUParams, which requires a host identifier. It then builds
 * EvteToCPUScanDetails for the task and asks it for a response over the session held in m_session.
 * GetResponse looks the host up and takes the base response's first data record, keeping any
 * cooked entries already on it. It appends CPU_USAGE, computed as the integer mean of the host's
 * average CPU samples. A missing host identifier comes back as a response whose message starts
 * with "102 ", while other exceptions leave Execute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.util;
using dradaria.agent.framework;
using EvteTo;
using dradaria.agent.framework.serverproxy;


namespace dradaria.agent.module.EvteToServiceModule
{
    public class EvteToCPUStatus : EvteToServiceModule
    {
        /// <summary>
        /// Adds a host identifier, which is required, to the common EvteTo parameters.
        /// </summary>
        public class EvteToCPUParams : EvteToParams
        {
            private string m_HOST_UUID;

            public void ValidateParams(Hashtable t, AgentLog logger)
            {
                base.ValidateParams(t, logger);

                // The identifier is read only when the key is present, and the cast throws
                // InvalidCastException if the table holds a non-string value.
                if (t.ContainsKey(Keys.EvteTo_HOST_UUID))
            {   
                    if (logger.IsDebugEnabled) {
                        logger.DebugFormat("EvteToCPUStatus: Host ID: {0}", (String)t[Keys.EvteTo_HOST_UUID]);
                    }
                    m_HOST_UUID = (String)t[Keys.EvteTo_HOST_UUID];
                }

                // An absent key and an empty value both end here, before any session work, and
                // Execute turns this exception into a 102 response.
                if (string.IsNullOrEmpty(m_HOST_UUID)) {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }
            }

            public string HOST_UUID { get { return m_HOST_UUID; } set { m_HOST_UUID = value; } }
        }

        public class EvteToCPUScanDetails : EvteToScanDetails
        {

            public EvteToCPUScanDetails(int taskID, AgentLog logger)
                : base(taskID, logger)
            {
                MyName = "CPUStatus";
            }

            /// <summary>
            /// taskParams must be an EvteToCPUParams, or the cast throws InvalidCastException.
            /// </summary>
            public override DTOResponse GetResponse(IVMwareSession session, EvteToParams taskParams)
            {
                EvteToCPUParams cpuParams = (EvteToCPUParams)taskParams;
                IHostSystem hostSystem = (IHostSystem)session.GetObjectByID(EvteToAssetType.AssetHost, cpuParams.HOST_UUID);

                // An unknown host raises EvteToOperationFailedRetry rather than
                // MissingParameterException, so Execute does not catch it and it passes up the
                // stack.
                if (hostSystem == null)
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("Unable to find a host for HostID: [{0}].", cpuParams.HOST_UUID);
                    }
                    throw new EvteToOperationFailedRetry(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }

                // Relies on the base response holding at least one data record, and only the first
                // one is read, extended and returned.
                DTOResponse dataResponse = GenerateBaseResponse(session, cpuParams);

                // get the data 
                T_Data[] tdatas = dataResponse.GetData();

                // only one data
                T_Data tData = tdatas[0];

                // Entries the base response already cooked are copied first, so CPU_USAGE is
                // appended after them instead of replacing them.
                T_Cooked[] cookeds = tData.Cooked;

                ArrayList cookedDataList = null;

                if (cookeds.Length > 0)
                {
                    cookedDataList = new ArrayList(cookeds);
                }
                else
                {
                    cookedDataList = new ArrayList();
                }

                T_Cooked cookedData = null;

                // A null result means no samples could be read: an error is logged and no CPU
                // entry is added.
                PerformanceData[] performanceDatas = hostSystem.GetCpuPerformance(EnumPerfCpu.AVG, cpuParams.Timeout, HOSTDATARETRYCOUNT);
                if (performanceDatas != null)
                {
                    // average them
                    Int64 total = 0;
                    for (int i = 0; i < performanceDatas.Length; i++)
                    {
                        total += performanceDatas[i].Value;
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("CPU Raw usage data: [{0}] for timestamp: [{1}].", performanceDatas[i].Value.ToString(), performanceDatas[i].Timestamp.ToString());
                        }
                    }
                    // Integer division truncates: samples 10, 11 and 12 give 33 / 3 = 11, while 10
                    // and 11 give 21 / 2 = 10. An empty but non-null array skips the division and
                    // still reports "0".
                    if (performanceDatas.Length > 0)
                    {
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("CPU Raw aggregated data: [{0}] over intervals [{1}].", total.ToString(), performanceDatas.Length.ToString());
                        }
                        total = total / performanceDatas.Length;
                    }
                    
                    cookedData = new T_Cooked();

                    cookedData.ScanDetail = "CPU_USAGE";
                    cookedData.CookedData = total.ToString();
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("CPU Usage reported as: [{0}].", cookedData.CookedData);
                    }
                    cookedDataList.Add(cookedData);
                }
                else
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.Error("Unable to retrieve performance data for CPU service.");
                    }
                }

                cookedDataList.TrimToSize();

                // With no base entries and no CPU sample, an empty DTOResponse is returned rather
                // than a record with no entries.
                if (cookedDataList.Count > 0)
                {
                    T_Cooked[] cookedDatas = new T_Cooked[cookedDataList.Count];
                    cookedDataList.CopyTo(cookedDatas);

                    // The rebuilt array replaces the record's Cooked entries, and the record is
                    // sent back alone in a new response.
                    tData.Cooked = cookedDatas;

                    T_Data[] datas = new T_Data[] { tData };

                    return new DTOResponse(datas);
                }
                else
                {
                    return new DTOResponse();
                }
            }
        }

        /// <summary>
        /// Only MissingParameterException is turned into a response here, and every other failure
        /// from validation or the scan propagates to the caller.
        /// </summary>
        public override DTOResponse Execute(DTORequest taskParameter)
        {
            EvteToCPUParams evtetoCpuParam = new EvteToCPUParams();

            try
            {
                evtetoCpuParam.ValidateParams(taskParameter.getTaskParameter(), Logger);

                EvteToCPUScanDetails scanDetails = new EvteToCPUScanDetails(taskParameter.TaskID, Logger);

                return scanDetails.GenerateResponse(m_session, evtetoCpuParam);

            }
            catch (MissingParameterException me)
            {
                String errorDescription = me.Message;
                if (Logger.IsErrorEnabled) {
                    Logger.Error(errorDescription);
                }
                // The failure is returned rather than thrown, with the message prefixed by 102 and
                // paired with the task ID and scan time read from the params object.
                return new DTOResponse(evtetoCpuParam.TaskID.ToString(), evtetoCpuParam.ScanTime, "102 " + errorDescription);
            }
                // do not catch NotSupportedException or ManagementException - these must go up to stack
        }

        /// <summary>
        /// The session is stored once and handed to every scan that Execute starts.
        /// </summary>
        public EvteToCPUStatus(IVMwareSession session)
        {
            m_session = session;
        }
    }
}
