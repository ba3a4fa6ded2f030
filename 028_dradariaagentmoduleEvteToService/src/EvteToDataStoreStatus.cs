/*
 * Validates a data store identifier for a data store status task and passes it, with the stored
 * session, to EvteToDataStoreScanDetails to build the response. The scan details class carries
 * snapshot helpers. One wrapper turns a throwing, null or empty array source into null. Two
 * methods log a snapshot's virtual disk files, one reads the root snapshot size, and one formats
 * byte counts. A missing identifier becomes a response whose message starts with "102 ", while
 * other exceptions leave Execute.
 */
using System;
using System.Collections;
using System.Diagnostics;
using dradaria.agent.framework.exception;
using dradaria.agent.framework;
using dradaria.agent.framework.util;
using dradaria.agent.framework.serverproxy;
using EvteTo;

namespace dradaria.agent.module.EvteToServiceModule {
    public class EvteToDataStoreStatus : EvteToServiceModule {
        public class EvteToDataStoreParams : EvteToParams {
            private String m_DataStoreID;

            public void ValidateParams(Hashtable t, AgentLog logger) {
                base.ValidateParams(t, logger);

                // The identifier is read only when the key is present, and the cast throws
                // InvalidCastException on a non-string value.
                if (t.ContainsKey(Keys.EvteTo_DATASTORE_ID)){ 
                    if (logger.IsDebugEnabled) {
                        logger.DebugFormat("EvteToDataStoreStatus: DataStore ID: {0}", (String)t[Keys.EvteTo_DATASTORE_ID]);
                    }
                    m_DataStoreID = (String)t[Keys.EvteTo_DATASTORE_ID];
                }

                // An absent key and an empty value both throw here, and Execute reports that as a
                // 102 response.
                if (string.IsNullOrEmpty(m_DataStoreID)) {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_007", 2));
                }
            }

            public String DataStore_ID { get { return m_DataStoreID; } set { m_DataStoreID = value; } }
        }

        public class EvteToDataStoreScanDetails : EvteToScanDetails {

            public EvteToDataStoreScanDetails(int taskID, AgentLog logger)
                : base(taskID, logger) {
                MyName = "DataStore";
            }

            /// <summary>
            /// A parameterless source of an array, which FillArray calls at most once.
            /// </summary>
            private delegate T[] GetElements<T>();

            // the 'filler' variable is a delegate that is used to populate the array. It is only used if the array needs to be populated.
            private T[] FillArray<T>(GetElements<T> filler) {
                // A throwing filler, a null result and an empty array all come back as null, so a
                // caller only has to test for null.
                T[] array = null;

                try {
                    array = filler();
                }
                catch (Exception) {
                }
                if ((array == null) || (array.Length == 0))
                    return null;

                return array;
            }

            private void logSnapshotFiles (ISnapshot snapshot, AgentLog Logger)
            {
                Logger.Debug("Snapshot VirtualDiskFiles:");
                // Writes each key of VirtualDiskFiles with its value at debug level without
                // checking IsDebugEnabled first.
                foreach (String key in snapshot.VirtualDiskFiles.Keys)
                {
                    Logger.DebugFormat("\t\t {0}: {1}", key, snapshot.VirtualDiskFiles[key]);
                }
            }

            private void logOldSnapshotFiles(ISnapshot snapshot, AgentLog Logger)
            {
                // Writes one fixed debug line in place of the per-file listing that
                // logSnapshotFiles produces.
                Logger.Debug("Snapshot VirtualDiskFiles: suppressing log of the virtual disk files until probe has been upgraded (for compatibility reasons).");
            }

            private long getBaseSnapshotSize(ISnapshot snapshot)
            {
                return snapshot.RootSnapshotSize;
            }

            /// <summary>
            /// Scales by powers of 1024 and shows two decimals above plain bytes. For example, 512
            /// gives "512 B", 1536 gives "1.50 KB" and 3145728 gives "3.00 MB". From 1073741824
            /// upward the result is in GB, and "F2" uses the current culture's decimal separator.
            /// </summary>
            private string mungeBytes(long bytes)
            {
                if (bytes < 1024)
                {
                    return bytes.ToString() + " B";
                } else if (bytes < 1024 * 1024)
                {
                    double x;
                    x = bytes / 1024.0;
                    return x.ToString("F2") + " KB";
                } else if (bytes < 1024 * 1024 * 1024)
                {
                    double x;
                    x = bytes / 1024.0 / 1024.0;
                    return x.ToString("F2") + " MB";
                } else
                {
                    double x;
                    x = bytes / 1024.0 / 1024.0 / 1024.0;
                    return x.ToString("F2") + " GB";
                }
            }
        }

        /// <summary>
        /// Only MissingParameterException becomes a response here, and every other failure
        /// propagates to the caller.
        /// </summary>
        public override DTOResponse Execute(DTORequest taskParameter) {
            EvteToDataStoreParams evtetoDataStoreParam = new EvteToDataStoreParams();

            try {
                evtetoDataStoreParam.ValidateParams(taskParameter.getTaskParameter(), Logger);

                EvteToDataStoreScanDetails scanDetails = new EvteToDataStoreScanDetails(taskParameter.TaskID, Logger);

                return scanDetails.GenerateResponse(m_session, evtetoDataStoreParam);

            }
            catch (MissingParameterException me) {
                String errorDescription = me.Message;
                if (Logger.IsErrorEnabled) {
                    Logger.Error(errorDescription);
                }
                // The failure is returned with the message prefixed by 102, together with the task
                // ID and scan time read from the params object.
                return new DTOResponse(evtetoDataStoreParam.TaskID.ToString(), evtetoDataStoreParam.ScanTime, "102 " + errorDescription);
            }
        }

        /// <summary>
        /// The session is stored once and handed to every scan that Execute starts.
        /// </summary>
        public EvteToDataStoreStatus(IVMwareSession session) {
            m_session = session;
        }
    }
}
