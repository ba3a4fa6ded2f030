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
    /// Module that reports the licence of the EvteTo server the session is connected to.
    /// </summary>
    public class EvteToLicensingStatus : EvteToServiceModule
    {
        public class EvteToLicensingScanDetails : EvteToScanDetails
        {
            public EvteToLicensingScanDetails(int taskID, AgentLog logger)
                : base(taskID, logger)
            {
                MyName = "Licensing";
            }

            public override DTOResponse GetResponse(IVMwareSession session, EvteToParams taskParams)
            {
                IServiceInstance server = session.GetServiceInstance();
                if (server == null)
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("No connection to the EvteTo server [{0}].", taskParams.TargetURI);
                    }
                    throw new EvteToOperationFailedRetry(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_017", 2));
                }
                ILicenseInfo license = server.GetLicenseInfo();

                DTOResponse dataResponse = GenerateBaseResponse(session, taskParams);
                T_Data tData = dataResponse.GetData()[0];
                ArrayList cookedDataList = new ArrayList(tData.Cooked);

                T_Cooked cookedData = new T_Cooked();
                cookedData.ScanDetail = "VM194_LICENSED";
                cookedData.CookedData = license.IsEvaluation ? "0" : "1";
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("Licensed: [{0}] edition [{1}].", cookedData.CookedData, license.EditionName);
                }
                cookedDataList.Add(cookedData);

                cookedData = new T_Cooked();
                cookedData.ScanDetail = "VM194_LICENSE_NAME";
                cookedData.CookedData = license.EditionName;
                cookedDataList.Add(cookedData);

                cookedData = new T_Cooked();
                cookedData.ScanDetail = "VM194_PRODUCT";
                cookedData.CookedData = server.FullName;
                cookedDataList.Add(cookedData);

                T_Cooked[] cookedDatas = new T_Cooked[cookedDataList.Count];
                cookedDataList.CopyTo(cookedDatas);
                tData.Cooked = cookedDatas;
                return new DTOResponse(new T_Data[] { tData });
            }
        }

        public override DTOResponse Execute(DTORequest taskParameter)
        {
            EvteToParams licensingParam = new EvteToParams();

            try
            {
                licensingParam.ValidateParams(taskParameter.getTaskParameter(), Logger);
                EvteToLicensingScanDetails scanDetails = new EvteToLicensingScanDetails(taskParameter.TaskID, Logger);
                return scanDetails.GenerateResponse(m_session, licensingParam);
            }
            catch (MissingParameterException me)
            {
                String errorDescription = me.Message;
                if (Logger.IsErrorEnabled) {
                    Logger.Error(errorDescription);
                }
                return new DTOResponse(licensingParam.TaskID.ToString(), licensingParam.ScanTime, "102 " + errorDescription);
            }
        }

        public EvteToLicensingStatus(IVMwareSession session)
        {
            m_session = session;
        }
    }
}
