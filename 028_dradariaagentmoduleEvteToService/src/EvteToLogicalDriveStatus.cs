using System;
using System.Collections;
using dradaria.agent.framework;
using dradaria.agent.framework.util;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.serverproxy;
using EvteTo;
using EvteTo.AssetClasses;

namespace dradaria.agent.module.EvteToServiceModule
{
    /// <summary>
    /// A Module that can query the operational state of a logical drive (a LUN) of a EvteTo host
    /// </summary>
    public class EvteToLogicalDriveStatus : EvteToServiceModule
    {
        public override DTOResponse Execute(DTORequest taskParameter)
        {
            EvteToLogicalDriveParams taskParams = new EvteToLogicalDriveParams();
            try
            {
                taskParams.ValidateParams(taskParameter.getTaskParameter(), Logger);
                EvteToLogicalDriveScanDetails scanDetails = new EvteToLogicalDriveScanDetails(taskParameter.TaskID, Logger);
                return scanDetails.GenerateResponse(m_session, taskParams);
            }
            catch (MissingParameterException e)
            {
                string ExceptionMessage = e.Message;
                if (Logger.IsErrorEnabled) { Logger.Error(ExceptionMessage); }
                return new DTOResponse(taskParams.TaskID.ToString(), taskParams.ScanTime, "102 " + ExceptionMessage);
            }
        }

        public EvteToLogicalDriveStatus(IVMwareSession session)
        {
            m_session = session;
        }

        public class EvteToLogicalDriveParams : EvteToParams
        {
            private static readonly String EvteTo_LOGICALDRIVE_ID = "LogicalDrive_ID";

            private string m_LogicalDriveID;

            public void ValidateParams(Hashtable t, AgentLog logger)
            {
                base.ValidateParams(t, logger);
                if (t.ContainsKey(EvteTo_LOGICALDRIVE_ID))
                {
                    if (logger.IsDebugEnabled) { logger.DebugFormat("EvteToLogicalDriveStatus: Logical Drive ID: {0}", (string)t[EvteTo_LOGICALDRIVE_ID]); }
                    m_LogicalDriveID = (string)t[EvteTo_LOGICALDRIVE_ID];
                }
                if (string.IsNullOrEmpty(m_LogicalDriveID))
                {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_009", 2));
                }
            }

            public string LogicalDrive_ID
            {
                get { return m_LogicalDriveID; }
                set { m_LogicalDriveID = value; }
            }
        }

        public class EvteToLogicalDriveScanDetails : EvteToScanDetails
        {
            public EvteToLogicalDriveScanDetails(int taskID, AgentLog logger)
                : base(taskID, logger)
            {
                MyName = "LogicalDriveStatus";
            }

            /// <summary>
            /// ok is reported as normal, degraded and quiesced as warning, every other state as error.
            /// </summary>
            private static string mapLogicalDriveState(ScsiLunState state)
            {
                switch (state)
                {
                    case ScsiLunState.ok:
                        return "0";
                    case ScsiLunState.degraded:
                    case ScsiLunState.quiesced:
                        return "1";
                    default:
                        return "2";
                }
            }

            public override DTOResponse GetResponse(IVMwareSession session, EvteToParams taskParams)
            {
                EvteToLogicalDriveParams driveParams = (EvteToLogicalDriveParams)taskParams;
                ILogicalDrive drive = (ILogicalDrive)session.GetObjectByID(EvteToAssetType.LogicalDrive, driveParams.LogicalDrive_ID);
                if (drive == null)
                {
                    if (Logger.IsErrorEnabled) { Logger.ErrorFormat("Unable to find a match for logical drive ID: [{0}].", driveParams.LogicalDrive_ID); }
                    throw new EvteToOperationFailedRetry("retry needed");
                }

                DTOResponse ret = GenerateBaseResponse(session, taskParams);
                T_Data Set = ret.GetData()[0];
                ArrayList Cook = new ArrayList(Set.Cooked);

                ScsiLunState state = drive.GetOperationalState();
                T_Cooked aState = new T_Cooked();
                aState.ScanDetail = "VM186_STATE";
                aState.CookedData = mapLogicalDriveState(state);
                if (Logger.IsDebugEnabled) { Logger.DebugFormat("Logical Drive State: [{0}] reported as [{1}].", state, aState.CookedData); }
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM186_STATE_DESC";
                aState.CookedData = drive.DisplayName + ": " + state.ToString();
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM186_CAPACITY";
                aState.CookedData = drive.Capacity.ToString();
                if (Logger.IsDebugEnabled) { Logger.DebugFormat("Logical Drive Capacity: [{0}].", aState.CookedData); }
                Cook.Add(aState);

                T_Cooked[] myArr = new T_Cooked[Cook.Count];
                Cook.CopyTo(myArr);
                Set.Cooked = myArr;
                return new DTOResponse(new T_Data[] { Set });
            }
        }
    }
}
