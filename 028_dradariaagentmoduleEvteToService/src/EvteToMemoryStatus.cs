using System;
using System.Collections;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.util;
using dradaria.agent.framework;
using EvteTo;
using dradaria.agent.framework.serverproxy;

namespace dradaria.agent.module.EvteToServiceModule
{
    /// <summary>
    /// Module that reports the average memory usage of one host.
    /// </summary>
    public class EvteToMemoryStatus : EvteToServiceModule
    {
        public class EvteToMemoryParams : EvteToParams
        {
            private string m_HOST_UUID;

            public void ValidateParams(Hashtable t, AgentLog logger)
            {
                base.ValidateParams(t, logger);

                if (t.ContainsKey(Keys.EvteTo_HOST_UUID))
                {
                    if (logger.IsDebugEnabled) {
                        logger.DebugFormat("EvteToMemoryStatus: Host ID: {0}", (String)t[Keys.EvteTo_HOST_UUID]);
                    }
                    m_HOST_UUID = (String)t[Keys.EvteTo_HOST_UUID];
                }

                if (string.IsNullOrEmpty(m_HOST_UUID)) {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }
            }

            public string HOST_UUID { get { return m_HOST_UUID; } set { m_HOST_UUID = value; } }
        }

        public class EvteToMemoryScanDetails : EvteToScanDetails
        {
            public EvteToMemoryScanDetails(int taskID, AgentLog logger)
                : base(taskID, logger)
            {
                MyName = "MemoryStatus";
            }

            public override DTOResponse GetResponse(IVMwareSession session, EvteToParams taskParams)
            {
                EvteToMemoryParams memoryParams = (EvteToMemoryParams)taskParams;
                IHostSystem hostSystem = (IHostSystem)session.GetObjectByID(EvteToAssetType.AssetHost, memoryParams.HOST_UUID);

                if (hostSystem == null)
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("Unable to find a host for HostID: [{0}].", memoryParams.HOST_UUID);
                    }
                    throw new EvteToOperationFailedRetry(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }

                DTOResponse dataResponse = GenerateBaseResponse(session, memoryParams);
                T_Data tData = dataResponse.GetData()[0];
                ArrayList cookedDataList = new ArrayList(tData.Cooked);

                PerformanceData[] performanceDatas = hostSystem.GetMemoryPerformance(EnumPerfMemory.USAGE, memoryParams.Timeout, HOSTDATARETRYCOUNT);
                if (performanceDatas != null)
                {
                    // average them
                    Int64 total = 0;
                    for (int i = 0; i < performanceDatas.Length; i++)
                    {
                        total += performanceDatas[i].Value;
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("Memory Raw usage data: [{0}] for timestamp: [{1}].", performanceDatas[i].Value.ToString(), performanceDatas[i].Timestamp.ToString());
                        }
                    }
                    if (performanceDatas.Length > 0)
                    {
                        total = total / performanceDatas.Length;
                    }

                    T_Cooked cookedData = new T_Cooked();
                    cookedData.ScanDetail = "MEMORY_USAGE";
                    cookedData.CookedData = total.ToString();
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("Memory Usage reported as: [{0}].", cookedData.CookedData);
                    }
                    cookedDataList.Add(cookedData);
                }
                else
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.Error("Unable to retrieve performance data for Memory service.");
                    }
                }

                if (cookedDataList.Count > 0)
                {
                    T_Cooked[] cookedDatas = new T_Cooked[cookedDataList.Count];
                    cookedDataList.CopyTo(cookedDatas);
                    tData.Cooked = cookedDatas;
                    return new DTOResponse(new T_Data[] { tData });
                }
                return new DTOResponse();
            }
        }

        public override DTOResponse Execute(DTORequest taskParameter)
        {
            EvteToMemoryParams evtetoMemoryParam = new EvteToMemoryParams();

            try
            {
                evtetoMemoryParam.ValidateParams(taskParameter.getTaskParameter(), Logger);
                EvteToMemoryScanDetails scanDetails = new EvteToMemoryScanDetails(taskParameter.TaskID, Logger);
                return scanDetails.GenerateResponse(m_session, evtetoMemoryParam);
            }
            catch (MissingParameterException me)
            {
                String errorDescription = me.Message;
                if (Logger.IsErrorEnabled) {
                    Logger.Error(errorDescription);
                }
                return new DTOResponse(evtetoMemoryParam.TaskID.ToString(), evtetoMemoryParam.ScanTime, "102 " + errorDescription);
            }
        }

        public EvteToMemoryStatus(IVMwareSession session)
        {
            m_session = session;
        }
    }
}
