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
    /// Module that reports whether a host is in maintenance mode.
    /// </summary>
    public class EvteToMaintenanceModeStatus : EvteToServiceModule
    {
        public class EvteToMaintenanceModeParams : EvteToParams
        {
            private string m_HOST_UUID;

            public void ValidateParams(Hashtable t, AgentLog logger)
            {
                base.ValidateParams(t, logger);

                if (t.ContainsKey(Keys.EvteTo_HOST_UUID))
                {
                    if (logger.IsDebugEnabled) {
                        logger.DebugFormat("EvteToMaintenanceModeStatus: Host ID: {0}", (String)t[Keys.EvteTo_HOST_UUID]);
                    }
                    m_HOST_UUID = (String)t[Keys.EvteTo_HOST_UUID];
                }

                if (string.IsNullOrEmpty(m_HOST_UUID)) {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }
            }

            public string HOST_UUID { get { return m_HOST_UUID; } set { m_HOST_UUID = value; } }
        }

        public class EvteToMaintenanceModeScanDetails : EvteToScanDetails
        {
            public EvteToMaintenanceModeScanDetails(int taskID, AgentLog logger)
                : base(taskID, logger)
            {
                MyName = "MaintenanceMode";
            }

            public override DTOResponse GetResponse(IVMwareSession session, EvteToParams taskParams)
            {
                EvteToMaintenanceModeParams modeParams = (EvteToMaintenanceModeParams)taskParams;
                IHostSystem hostSystem = (IHostSystem)session.GetObjectByID(EvteToAssetType.AssetHost, modeParams.HOST_UUID);

                if (hostSystem == null)
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("Unable to find a host for HostID: [{0}].", modeParams.HOST_UUID);
                    }
                    throw new EvteToOperationFailedRetry(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }

                DTOResponse dataResponse = GenerateBaseResponse(session, modeParams);
                T_Data tData = dataResponse.GetData()[0];
                ArrayList cookedDataList = new ArrayList(tData.Cooked);

                bool inMaintenance = hostSystem.InMaintenanceMode;
                T_Cooked cookedData = new T_Cooked();
                cookedData.ScanDetail = "VM193_MAINTENANCE_MODE";
                cookedData.CookedData = inMaintenance ? "1" : "0";
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("Maintenance Mode: [{0}].", cookedData.CookedData);
                }
                cookedDataList.Add(cookedData);

                cookedData = new T_Cooked();
                cookedData.ScanDetail = "VM193_MAINTENANCE_MODE_DESC";
                cookedData.CookedData = inMaintenance ? "The host is in maintenance mode." : "The host is not in maintenance mode.";
                cookedDataList.Add(cookedData);

                T_Cooked[] cookedDatas = new T_Cooked[cookedDataList.Count];
                cookedDataList.CopyTo(cookedDatas);
                tData.Cooked = cookedDatas;
                return new DTOResponse(new T_Data[] { tData });
            }
        }

        public override DTOResponse Execute(DTORequest taskParameter)
        {
            EvteToMaintenanceModeParams modeParam = new EvteToMaintenanceModeParams();

            try
            {
                modeParam.ValidateParams(taskParameter.getTaskParameter(), Logger);
                EvteToMaintenanceModeScanDetails scanDetails = new EvteToMaintenanceModeScanDetails(taskParameter.TaskID, Logger);
                return scanDetails.GenerateResponse(m_session, modeParam);
            }
            catch (MissingParameterException me)
            {
                String errorDescription = me.Message;
                if (Logger.IsErrorEnabled) {
                    Logger.Error(errorDescription);
                }
                return new DTOResponse(modeParam.TaskID.ToString(), modeParam.ScanTime, "102 " + errorDescription);
            }
        }

        public EvteToMaintenanceModeStatus(IVMwareSession session)
        {
            m_session = session;
        }
    }
}
