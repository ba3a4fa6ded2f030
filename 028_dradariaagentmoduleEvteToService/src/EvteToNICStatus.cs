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
    /// A Module that can query the state of a physical NIC of a EvteTo host
    /// </summary>
    public class EvteToNICStatus : EvteToServiceModule
    {
        public override DTOResponse Execute(DTORequest taskParameter)
        {
            EvteToNICParams taskParams = new EvteToNICParams();
            try
            {
                taskParams.ValidateParams(taskParameter.getTaskParameter(), Logger);
                EvteToNICScanDetails scanDetails = new EvteToNICScanDetails(taskParameter.TaskID, Logger);
                return scanDetails.GenerateResponse(m_session, taskParams);
            }
            catch (MissingParameterException e)
            {
                string ExceptionMessage = e.Message;
                if (Logger.IsErrorEnabled) { Logger.Error(ExceptionMessage); }
                return new DTOResponse(taskParams.TaskID.ToString(), taskParams.ScanTime, "102 " + ExceptionMessage);
            }
        }

        public EvteToNICStatus(IVMwareSession session)
        {
            m_session = session;
        }

        public class EvteToNICParams : EvteToParams
        {
            private static readonly String EvteTo_NIC_NAME = "NIC_Name";

            private string m_NICName;
            private string m_HOST_UUID;

            public void ValidateParams(Hashtable t, AgentLog logger)
            {
                base.ValidateParams(t, logger);
                if (t.ContainsKey(EvteTo_NIC_NAME))
                {
                    if (logger.IsDebugEnabled) { logger.DebugFormat("EvteToNICStatus: NIC Name: {0}", (string)t[EvteTo_NIC_NAME]); }
                    m_NICName = (string)t[EvteTo_NIC_NAME];
                }
                if (string.IsNullOrEmpty(m_NICName))
                {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_011", 2));
                }
                if (t.ContainsKey(Keys.EvteTo_HOST_UUID))
                {
                    if (logger.IsDebugEnabled) { logger.DebugFormat("EvteToNICStatus: Host NodeUUID: {0}", (string)t[Keys.EvteTo_HOST_UUID]); }
                    m_HOST_UUID = (string)t[Keys.EvteTo_HOST_UUID];
                }
                if (string.IsNullOrEmpty(m_HOST_UUID))
                {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }
            }

            public string NIC_Name { get { return m_NICName; } set { m_NICName = value; } }
            public string HOST_UUID { get { return m_HOST_UUID; } set { m_HOST_UUID = value; } }
        }

        public class EvteToNICScanDetails : EvteToScanDetails
        {
            public EvteToNICScanDetails(int taskID, AgentLog logger)
                : base(taskID, logger)
            {
                MyName = "NICStatus";
            }

            /// <summary>
            /// The NIC's speed and duplex come from the host; its health and enabled state from
            /// CIM, and are left out when the session has no CIM.
            /// </summary>
            public override DTOResponse GetResponse(IVMwareSession session, EvteToParams taskParams)
            {
                EvteToNICParams nicParams = (EvteToNICParams)taskParams;
                IHostSystem host = (IHostSystem)session.GetObjectByID(EvteToAssetType.HostSystem, nicParams.HOST_UUID);
                if (host == null)
                {
                    if (Logger.IsErrorEnabled) { Logger.ErrorFormat("Unable to find a host for HostID: [{0}].", nicParams.HOST_UUID); }
                    throw new EvteToOperationFailedRetry(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_005", 2));
                }

                IPhysicalNicInfo nic = null;
                foreach (IPhysicalNicInfo item in host.GetPhysicalNics())
                {
                    if (item.DeviceName == nicParams.NIC_Name)
                    {
                        nic = item;
                        break;
                    }
                }
                if (nic == null)
                {
                    if (Logger.IsErrorEnabled) { Logger.ErrorFormat("Unable to find a match for NIC name: [{0}].", nicParams.NIC_Name); }
                    throw new EvteToOperationFailedRetry("retry needed");
                }

                DTOResponse ret = GenerateBaseResponse(session, taskParams);
                T_Data Set = ret.GetData()[0];
                ArrayList Cook = new ArrayList(Set.Cooked);

                T_Cooked aState;
                if (nic.GetHealthState() != null)
                {
                    aState = new T_Cooked();
                    aState.ScanDetail = "VM189_STATE";
                    aState.CookedData = mapEvteToHealthState(nic.GetHealthState().NumericValue);
                    if (Logger.IsDebugEnabled) { Logger.DebugFormat("NIC Health State: [{0}] reported as [{1}].", nic.GetHealthState().NumericValue, aState.CookedData); }
                    Cook.Add(aState);

                    aState = new T_Cooked();
                    aState.ScanDetail = "VM189_STATE_DESC";
                    aState.CookedData = nic.GetHealthState().StringValue;
                    Cook.Add(aState);

                    aState = new T_Cooked();
                    aState.ScanDetail = "VM189_ENABLED";
                    aState.CookedData = mapEvteToEnabledState(nic.GetEnabledState().NumericValue);
                    Cook.Add(aState);

                    aState = new T_Cooked();
                    aState.ScanDetail = "VM189_ENABLED_DESC";
                    aState.CookedData = nic.GetEnabledState().StringValue;
                    Cook.Add(aState);
                }

                aState = new T_Cooked();
                aState.ScanDetail = "VM189_SPEED";
                aState.CookedData = nic.SpeedMb;
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM189_DUPLEX";
                aState.CookedData = nic.IsDuplex ? "1" : "0";
                if (Logger.IsDebugEnabled) { Logger.DebugFormat("NIC Speed: [{0}] Mb duplex [{1}].", nic.SpeedMb, aState.CookedData); }
                Cook.Add(aState);

                T_Cooked[] myArr = new T_Cooked[Cook.Count];
                Cook.CopyTo(myArr);
                Set.Cooked = myArr;
                return new DTOResponse(new T_Data[] { Set });
            }
        }
    }
}
