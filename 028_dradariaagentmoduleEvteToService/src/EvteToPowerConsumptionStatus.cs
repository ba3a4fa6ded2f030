/*
 * Reports a host's power policy, its power technology and, when samples exist, its average power
 * draw as cooked scan details. Execute validates a required host identifier into
 * EvteToPowerConsumptionParams and passes it, with the stored session, to
 * EvteToPowerConsumptionScanDetails. GetResponse finds the host and keeps the base response's
 * cooked entries on its first data record. It appends VM251_POWER_POLICY and
 * VM251_POWER_TECHNOLOGY in every case, then VM251_POWER_USAGE as the integer mean of the
 * STATPOWER samples. A missing identifier comes back as a 102 response, while an unknown host is
 * thrown as a retry exception.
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
    public class EvteToPowerConsumptionStatus : EvteToServiceModule
    {
        /// <summary>
        /// Adds a host identifier, which is required, to the common EvteTo parameters.
        /// </summary>
        public class EvteToPowerConsumptionParams : EvteToParams
        {
            private string m_HOST_UUID;

            public void ValidateParams(Hashtable t, AgentLog logger)
            {
                base.ValidateParams(t, logger);

                // The identifier is read only when the key is present, and the cast throws
                // InvalidCastException on a non-string value.
                if (t.ContainsKey(Keys.EvteTo_HOST_UUID))
            {   
                    if (logger.IsDebugEnabled) {
                        logger.DebugFormat("EvteToPowerConsumptionStatus: Host NodeUUID: {0}", (String)t[Keys.EvteTo_HOST_UUID]);
                    }
                    m_HOST_UUID = (String)t[Keys.EvteTo_HOST_UUID];
                }

                // An absent key and an empty value both throw here, before any session work, and
                // Execute turns this into a 102 response.
                if (string.IsNullOrEmpty(m_HOST_UUID)) {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }
            }

            public string HOST_UUID { get { return m_HOST_UUID; } set { m_HOST_UUID = value; } }
        }

        public class EvteToPowerConsumptionScanDetails : EvteToScanDetails
        {

            public EvteToPowerConsumptionScanDetails(int taskID, AgentLog logger)
                : base(taskID, logger)
            {
                MyName = "PowerConsumption";
            }

            /// <summary>
            /// taskParams must be an EvteToPowerConsumptionParams, or the cast throws
            /// InvalidCastException.
            /// </summary>
            public override DTOResponse GetResponse(IVMwareSession session, EvteToParams taskParams)
            {
                EvteToPowerConsumptionParams powerParams = (EvteToPowerConsumptionParams)taskParams;
                IHostSystem hostSystem = (IHostSystem)session.GetObjectByID(EvteToAssetType.AssetHost, powerParams.HOST_UUID);

                // An unknown host raises EvteToOperationFailedRetry, which Execute does not catch,
                // so it passes up the stack.
                if (hostSystem == null)
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("Unable to find a host for HostID: [{0}].", powerParams.HOST_UUID);
                    }
                    throw new EvteToOperationFailedRetry(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }

                // Relies on the base response holding at least one data record, and only the first
                // one is read, extended and returned.
                DTOResponse dataResponse = GenerateBaseResponse(session, powerParams);

                // get the data 
                T_Data[] tdatas = dataResponse.GetData();

                // only one data
                T_Data tData = tdatas[0];

                T_Cooked[] cookeds = tData.Cooked;

                ArrayList cookedDataList = null;

                // Entries the base response already cooked are copied first, so the power entries
                // are appended after them.
                if (cookeds.Length > 0)
                {
                    cookedDataList = new ArrayList(cookeds);
                }
                else
                {
                    cookedDataList = new ArrayList();
                }

                // The policy and technology entries are added whatever values the host returns, so
                // they always appear, even when the usage entry is missing.
                T_Cooked cookedData = new T_Cooked();

                cookedData.ScanDetail = "VM251_POWER_POLICY";
                cookedData.CookedData = hostSystem.PowerPolicy;
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("Power Policy: [{0}].", cookedData.CookedData);
                }
                cookedDataList.Add(cookedData);

                cookedData = new T_Cooked();

                cookedData.ScanDetail = "VM251_POWER_TECHNOLOGY";
                cookedData.CookedData = hostSystem.PowerTechnology;
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("Power Technology: [{0}].", cookedData.CookedData);
                }
                cookedDataList.Add(cookedData);


                // Samples are requested with CacheTimeout and HOSTDATARETRYCOUNT. A null or empty
                // result silently omits the usage entry, with no error logged.
                PerformanceData[] performanceDatas = hostSystem.GetPowerPerformance(EnumPerfPower.STATPOWER, powerParams.CacheTimeout, HOSTDATARETRYCOUNT);
                if ((performanceDatas != null) && (performanceDatas.Length > 0))
                {
                    // average them
                    Int64 total = 0;
                    for (int i = 0; i < performanceDatas.Length; i++)
                    {
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("Host Power Usage raw Data: [{0}] (W).", performanceDatas[i].Value);
                        }
                        total += performanceDatas[i].Value;
                    }
                    // Integer mean of the samples, in watts according to the debug log: for
                    // example, 150, 151 and 153 give 454 / 3 = 151. The length check above keeps
                    // the divisor non-zero.
                    Int64 value = total / performanceDatas.Length;


                    cookedData = new T_Cooked();

                    cookedData.ScanDetail = "VM251_POWER_USAGE";
                    cookedData.CookedData = value.ToString();
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("Host Power Usage reported as: [{0}].", cookedData.CookedData);
                    }
                    cookedDataList.Add(cookedData);
                }


                cookedDataList.TrimToSize();

                // The rebuilt array replaces the record's Cooked entries, and the record is sent
                // back alone in a new response.
                if (cookedDataList.Count > 0)
                {
                    T_Cooked[] cookedDatas = new T_Cooked[cookedDataList.Count];
                    cookedDataList.CopyTo(cookedDatas);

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
        /// Only MissingParameterException becomes a response here, and every other failure from
        /// validation or the scan propagates to the caller.
        /// </summary>
        public override DTOResponse Execute(DTORequest taskParameter)
        {
            EvteToPowerConsumptionParams evtetoPowerConsumptionParam = new EvteToPowerConsumptionParams();

            try
            {
                evtetoPowerConsumptionParam.ValidateParams(taskParameter.getTaskParameter(), Logger);

                EvteToPowerConsumptionScanDetails scanDetails = new EvteToPowerConsumptionScanDetails(taskParameter.TaskID, Logger);

                return scanDetails.GenerateResponse(m_session, evtetoPowerConsumptionParam);

            }
            catch (MissingParameterException me)
            {
                String errorDescription = me.Message;
                if (Logger.IsErrorEnabled) {
                    Logger.Error(errorDescription);
                }
                // The failure is returned rather than thrown, with the message prefixed by 102 and
                // paired with the task ID and scan time read from the params object.
                return new DTOResponse(evtetoPowerConsumptionParam.TaskID.ToString(), evtetoPowerConsumptionParam.ScanTime, "102 " + errorDescription);
            }
                // do not catch NotSupportedException or ManagementException - these must go up to stack
        }

        /// <summary>
        /// The session is stored once and handed to every scan that Execute starts.
        /// </summary>
        public EvteToPowerConsumptionStatus(IVMwareSession session)
        {
            m_session = session;
        }
    }
}
