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
    /// A Module that can query the state of a physical drive (read through CIM) of a EvteTo host
    /// </summary>
    public class EvteToPhysicalDriveStatus : EvteToServiceModule
    {
        public override DTOResponse Execute(DTORequest taskParameter)
        {
            EvteToPhysicalDriveParams taskParams = new EvteToPhysicalDriveParams();
            try
            {
                taskParams.ValidateParams(taskParameter.getTaskParameter(), Logger);
                EvteToPhysicalDriveScanDetails scanDetails = new EvteToPhysicalDriveScanDetails(taskParameter.TaskID, Logger);
                return scanDetails.GenerateResponse(m_session, taskParams);
            }
            catch (MissingParameterException e)
            {
                string ExceptionMessage = e.Message;
                if (Logger.IsErrorEnabled) { Logger.Error(ExceptionMessage); }
                return new DTOResponse(taskParams.TaskID.ToString(), taskParams.ScanTime, "102 " + ExceptionMessage);
            }
        }

        public EvteToPhysicalDriveStatus(IVMwareSession session)
        {
            m_session = session;
        }

        public class EvteToPhysicalDriveParams : EvteToParams
        {
            private static readonly String EvteTo_PHYSICALDRIVE_ID = "PhysicalDrive_ID";

            private string m_PhysicalDriveID;

            public void ValidateParams(Hashtable t, AgentLog logger)
            {
                base.ValidateParams(t, logger);
                if (t.ContainsKey(EvteTo_PHYSICALDRIVE_ID))
                {
                    if (logger.IsDebugEnabled) { logger.DebugFormat("EvteToPhysicalDriveStatus: Physical Drive ID: {0}", (string)t[EvteTo_PHYSICALDRIVE_ID]); }
                    m_PhysicalDriveID = (string)t[EvteTo_PHYSICALDRIVE_ID];
                }
                if (string.IsNullOrEmpty(m_PhysicalDriveID))
                {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_010", 2));
                }
            }

            public string PhysicalDrive_ID
            {
                get { return m_PhysicalDriveID; }
                set { m_PhysicalDriveID = value; }
            }
        }

        public class EvteToPhysicalDriveScanDetails : EvteToScanDetails
        {
            public EvteToPhysicalDriveScanDetails(int taskID, AgentLog logger)
                : base(taskID, logger)
            {
                MyName = "PhysicalDriveStatus";
            }

            public override DTOResponse GetResponse(IVMwareSession session, EvteToParams taskParams)
            {
                EvteToPhysicalDriveParams driveParams = (EvteToPhysicalDriveParams)taskParams;
                IDiskDrive drive = (IDiskDrive)session.GetObjectByID(EvteToAssetType.DiskDrive, driveParams.PhysicalDrive_ID);
                if (drive == null)
                {
                    if (Logger.IsErrorEnabled) { Logger.ErrorFormat("Unable to find a match for physical drive ID: [{0}].", driveParams.PhysicalDrive_ID); }
                    throw new EvteToOperationFailedRetry("retry needed");
                }

                DTOResponse ret = GenerateBaseResponse(session, taskParams);
                T_Data Set = ret.GetData()[0];
                ArrayList Cook = new ArrayList(Set.Cooked);

                T_Cooked aState = new T_Cooked();
                aState.ScanDetail = "VM187_STATE";
                int healthState = drive.GetHealthState().NumericValue;
                aState.CookedData = mapEvteToHealthState(healthState);
                if (Logger.IsDebugEnabled) { Logger.DebugFormat("Physical Drive Health State: [{0}] reported as [{1}].", healthState, aState.CookedData); }
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM187_STATE_DESC";
                aState.CookedData = drive.ElementName + ": " + drive.GetHealthState().StringValue;
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM187_ENABLED";
                int EnabledState = drive.GetEnabledState().NumericValue;
                aState.CookedData = mapEvteToEnabledState(EnabledState);
                if (Logger.IsDebugEnabled) { Logger.DebugFormat("Physical Drive Enabled State: [{0}] reported as [{1}].", EnabledState, aState.CookedData); }
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM187_ENABLED_DESC";
                aState.CookedData = drive.GetEnabledState().StringValue;
                Cook.Add(aState);

                aState = new T_Cooked();
                aState.ScanDetail = "VM187_CAPACITY";
                aState.CookedData = drive.Capacity;
                Cook.Add(aState);

                T_Cooked[] myArr = new T_Cooked[Cook.Count];
                Cook.CopyTo(myArr);
                Set.Cooked = myArr;
                return new DTOResponse(new T_Data[] { Set });
            }
        }
    }
}
