/*
 * Runs one monitoring task against a remote service and turns the result into a DTOResponse.
 * Execute first has EvteToParams validate the task hashtable, then opens a session through
 * AdminProxy from those values, then uses the service ID to pick a handler that runs the same
 * request. Parameter and connection failures come back as responses prefixed "102 ".
 * EvteToScanDetails gives scan classes a retry loop around an overridable GetResponse, and its
 * failures are prefixed "201 ". The static map helpers turn the service's state strings and
 * numbers into short numeric status codes and fixed description texts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using log4net;
using dradaria.agent.framework.util;
using EvteTo;
using dradaria.agent.framework;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.exception;

namespace dradaria.agent.module.EvteToServiceModule
{
    public class EvteToServiceModule : NBaseModule
    {
        // keep retrying getting Host status (from cache) this many times before giving up
        protected static int HOSTDATARETRYCOUNT = 3;

        // keep retrying getting Guest data (from cache) this many times before giving up
        protected static int GUESTDATARETRYCOUNT = 3;

        /// <summary>
        /// GenerateResponse treats this as a transient failure: it retries and forces a cache
        /// refresh before each further attempt.
        /// </summary>
        public class EvteToOperationFailedRetry : Exception
        {
            public EvteToOperationFailedRetry(string message)
                : base(message)
            {
            }
        }

        /// <summary>
        /// GenerateResponse treats this as final: it sets both the retry flag and the cache refresh
        /// flag to false, so a 201 response follows unless data was already returned.
        /// </summary>
        public class EvteToOperationFailedNoRetry : Exception
        {
            public EvteToOperationFailedNoRetry(string message)
                : base(message)
            {
            }
        }

        public EvteToServiceModule()
            : base()
        {
            this.moduleName = "EvteToServiceModule.dll";
        }

        /// <summary>
        /// Holds task settings read from the request hashtable by ValidateParams. Execute uses them
        /// to build the session and the error responses, and GenerateResponse also changes Timeout
        /// while it retries.
        /// </summary>
        public class EvteToParams
        {
            private String m_TargetURI = null;
            private String m_CIMPort = null;
            private String m_WebPort = null;
            private String m_Username = null;
            private String m_Password = null;
            private string m_ScanTime = null;
            private int m_CacheTimeout = 0;
            protected int m_TaskID = 0;
            protected int m_ServiceID = 0;
            private int m_Timeout = 0;

            public string ScanTime
            {
                get { return m_ScanTime; }
                set { m_ScanTime = value; }
            }

            public int Timeout
            {
                get { return m_Timeout; }
                set { m_Timeout = value; }
            }

            public int CacheTimeout
            {
                get { return m_CacheTimeout; }
                set { m_CacheTimeout = value; }
            }

            public string TargetURI
            {
                get { return m_TargetURI; }
                set { m_TargetURI = value; }
            }

            public string CIMPort
            {
                get { return m_CIMPort; }
                set { m_CIMPort = value; }
            }

            /// <summary>
            /// Parses the stored CIM port string into a one-element sequence for the session
            /// parameters. If TryParse fails, for example on null or "abc", the single element is 0
            /// and no exception is raised.
            /// </summary>
            public IEnumerable<int> CimPorts
            {
                get
                {
                    int portNumeric;
                    int.TryParse(m_CIMPort, out portNumeric);
                    return new[] {portNumeric};
                }
            }

            public string WEBPort
            {
                get { return m_WebPort; }
                set { m_WebPort = value; }
            }

            public string Username
            {
                get { return m_Username; }
                set { m_Username = value; }
            }

            public string Password
            {
                get { return m_Password; }
                set { m_Password = value; }
            }

            /// <summary>
            /// Both Secure flags are constant true and do not depend on the configured ports.
            /// </summary>
            public bool IsWebPortSecure
            {
                get { return true; }
            }

            public bool IsCimPortSecure
            {
                get { return true; }
            }

            public Int32 ServiceID
            {
                get { return m_ServiceID; }
                set { m_ServiceID = value; }
            }

            public Int32 TaskID
            {
                get { return m_TaskID; }
                set { m_TaskID = value; }
            }

            // Validate Parameters         
            public void ValidateParams(Hashtable t, AgentLog logger)
            {
                // ScanTime is set before any check can throw, so the 102 response built by Execute
                // after a validation failure still carries a scan time. TaskID is also read early,
                // so that same response can report it.
                try
                {
                    m_ScanTime = Utility.GetCurrentTimeString();

                    if (t.ContainsKey(dradaria.agent.framework.util.Keys.TASK_ID))
                        m_TaskID = (int)t[dradaria.agent.framework.util.Keys.TASK_ID];

                    if (t.ContainsKey(dradaria.agent.framework.util.Keys.SERVICE_ID))
                        m_ServiceID = Convert.ToInt32(t[dradaria.agent.framework.util.Keys.SERVICE_ID]);
                       
                    try
                    {
                        if (t.ContainsKey(dradaria.agent.framework.util.Keys.SCAN_INTERVAL))
                        {
                            if (logger.IsDebugEnabled)
                                logger.DebugFormat("EvteToServiceModule: job_timeout_hours: {0}", (string)t[dradaria.agent.framework.util.Keys.SCAN_INTERVAL]);
                            // Only FormatException is turned into AG_ERR_INV_017. Other parse
                            // failures, such as OverflowException on a value beyond Int32 range,
                            // pass through as they are.
                            m_Timeout = Int32.Parse((String)t[dradaria.agent.framework.util.Keys.SCAN_INTERVAL]);
                        }
                        else
                        {
                            // -1 marks an absent key for the final checks. An explicit value of
                            // "-1" is therefore reported the same way as a missing interval.
                            m_Timeout = -1;
                        }
                    }
                    catch (FormatException)
                    {
                        throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_017", 2));
                    }

                    try
                    {
                        if (t.ContainsKey(dradaria.agent.framework.util.Keys.EvteTo_CACHETIMEOUT))
                        {
                            if (logger.IsDebugEnabled)
                                logger.DebugFormat("EvteToServiceModule: cache_timeout_minutes: {0}", (string)t[dradaria.agent.framework.util.Keys.EvteTo_CACHETIMEOUT]);
                            // The cache timeout follows the same rule: a non-numeric value is
                            // reported as the interval error AG_ERR_INV_017, while an absent key
                            // is reported as AG_ERR_EVTETO_003.
                            m_CacheTimeout = Int32.Parse((String)t[dradaria.agent.framework.util.Keys.EvteTo_CACHETIMEOUT]);
                        }
                        else
                        {
                            m_CacheTimeout = -1;
                        }
                    }
                    catch (FormatException)
                    {
                        throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_017", 2));
                    }

                    // A string parameter is assigned only when its key is present. Presence is not
                    // enough to pass: the final checks reject both null and empty strings.
                    if (t.ContainsKey(dradaria.agent.framework.util.Keys.EvteTo_URI))
                    {
                        m_TargetURI = (String)t[dradaria.agent.framework.util.Keys.EvteTo_URI];
                        if (logger.IsDebugEnabled)
                            logger.DebugFormat("EvteToServiceModule: TargetURI: {0}", m_TargetURI);
                    }

                    if (t.ContainsKey(dradaria.agent.framework.util.Keys.EvteTo_CIM_PORT))
                    {
                        m_CIMPort = (String)t[dradaria.agent.framework.util.Keys.EvteTo_CIM_PORT];
                        if (logger.IsDebugEnabled)
                            logger.DebugFormat("EvteToServiceModule: port: {0}", m_CIMPort);
                    }

                    if (t.ContainsKey(dradaria.agent.framework.util.Keys.EvteTo_WEBPORT))
                    {
                        m_WebPort = (String)t[dradaria.agent.framework.util.Keys.EvteTo_WEBPORT];
                        // This logs the web port under the same "port" label used for the CIM
                        // port.
                        if (logger.IsDebugEnabled)
                            logger.DebugFormat("EvteToServiceModule: port: {0}", m_WebPort);
                    }

                    if (t.ContainsKey(dradaria.agent.framework.util.Keys.EvteTo_USERNAME))
                    {
                        m_Username = (String)t[dradaria.agent.framework.util.Keys.EvteTo_USERNAME];
                        if (logger.IsDebugEnabled)
                            logger.DebugFormat("EvteToServiceModule: username: [{0}]", m_Username);
                    }

                    if (t.ContainsKey(dradaria.agent.framework.util.Keys.EvteTo_PASSWORD))
                    {
                        m_Password = (String)t[dradaria.agent.framework.util.Keys.EvteTo_PASSWORD];
                        if (logger.IsDebugEnabled)
                            logger.Debug("EvteToServiceModule: password received");
                    }

                    if (logger.IsDebugEnabled)
                        logger.DebugFormat("EvteToServiceModule: taskID: {0}", t[dradaria.agent.framework.util.Keys.TASK_ID].ToString());

                    // The checks run in a fixed order: interval, cache timeout, URI, CIM port, web
                    // port, username, password. Only the first missing item is reported, each with
                    // its own message key.
                    if (m_Timeout == -1)
                        throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_017", 2));
                    if (m_CacheTimeout == -1)
                        throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_003", 2));
                    if (string.IsNullOrEmpty(m_TargetURI))
                        throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_MIS_003", 2));
                    if (string.IsNullOrEmpty(m_CIMPort))
                        throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_002", 2));
                    if (string.IsNullOrEmpty(m_WebPort))
                        throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_001", 2));
                    if (string.IsNullOrEmpty(m_Username))
                        throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_042", 2));
                    if (string.IsNullOrEmpty(m_Password))
                        throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_INV_033", 2));
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Base class for a single scan. Subclasses override GetResponse, and GenerateResponse
        /// wraps it in retries, treating a response with at least one data record as success.
        /// </summary>
        public class EvteToScanDetails
        {
            private Int32 m_TaskID;
            private int m_Status;
            private string m_StatusDesc;

            public AgentLog Logger { get; set; }
            public string MyName { get; set; }

            /// <summary>
            /// This constructor is private, so outside code must supply a task ID and a logger.
            /// </summary>
            private EvteToScanDetails()
            {

            }

            /// <summary>
            /// MyName starts as "unknown" and is used only as the prefix of log messages.
            /// </summary>
            public EvteToScanDetails(Int32 taskID, AgentLog logger)
            {
                this.m_TaskID = taskID;
                Logger = logger;
                MyName = "unknown";
            }

            public int Status
            {
                get
                {
                    return m_Status;
                }
                set
                {
                    m_Status = value;
                }
            }

            public string StatusDesc
            {
                get
                {
                    return m_StatusDesc;
                }
                set
                {
                    m_StatusDesc = value;
                }
            }

            /// <summary>
            /// Makes one attempt and returns at once if the data list is non-empty. A
            /// MissingParameterException returns a 201 response straight away. A retry exception or
            /// an empty data list starts the retry loop with cache refresh. A no-retry exception,
            /// any other exception, or a null response skips the loop and ends in the generic 201
            /// "No data could be retrieved" response.
            /// </summary>
            public DTOResponse GenerateResponse(IVMwareSession session, EvteToParams taskParams)
            {
                string errMsg = string.Empty;
                int timeout = taskParams.Timeout;
                // Integer division makes this timeout - 1 for positive timeouts. With timeout 3 it
                // is (6 - 1) / 2 = 2 retries, and with timeout 1 it is 1 / 2 = 0, so no retry
                // happens. A zero or negative timeout also gives no retries.
                int hRetryLimit = (timeout * 2 - 1) / 2;
                int retryCount = 0;
                DTOResponse response = null;

                bool forceRefreshCache = false;
                bool doretry = false;

                // scan for data
                try
                {
                    response = GetResponse(session, taskParams);
                    if (response != null && response.GetDataList() != null && response.GetDataList().Count > 0)
                    {
                        return response;
                    }
                }
                catch (MissingParameterException e)
                {
                    if (Logger.IsErrorEnabled)
                        Logger.ErrorFormat("{0}: MissingParameterException", MyName);
                    // Parameter problems are not retried, because a retry would fail the same way.
                    return new DTOResponse(taskParams.TaskID.ToString(), taskParams.ScanTime, "201 " + e.Message);
                }
                catch (EvteToOperationFailedRetry e)
                {
                    if (Logger.IsWarnEnabled)
                        Logger.WarnFormat("{0}: GetResponse: Operation failed exception received: will retry: {1}", MyName, e.Message);
                    doretry = true;
                    forceRefreshCache = true;
                }
                catch (EvteToOperationFailedNoRetry e)
                {
                    if (Logger.IsWarnEnabled)
                        Logger.WarnFormat("{0}: GetResponse: Operation failed exception received: {1}", MyName, e.Message);
                    doretry = false;
                    forceRefreshCache = false;
                }
                catch (Exception e)
                {
                    // Unexpected exceptions leave doretry false and response null, so this case
                    // reaches the final 201 response without any retry.
                    errMsg = e.Message;
                    if (Logger.IsErrorEnabled)
                        Logger.ErrorFormat("{0}: GetResponse failed: {1}", MyName, errMsg);
                }

                if (Logger.IsWarnEnabled)
                    Logger.WarnFormat("{0}: No data response received", MyName);
                // A non-null response with an empty data list is a soft failure, so it is retried
                // with a cache refresh. A null data list does not start a retry.
                if (response != null && response.GetDataList() != null && response.GetDataList().Count == 0)
                {
                    doretry = true;
                    forceRefreshCache = true;
                }

                if (doretry && Logger.IsWarnEnabled)
                    Logger.WarnFormat("{0}: Retrying...", MyName);

                // if no response and we can retry
                while (doretry && retryCount < hRetryLimit)
                {
                    // Each retry waits a fixed minute before the next attempt. With a limit of 2,
                    // up to about two minutes are spent sleeping before the final 201 response.
                    retryCount++;
                    System.Threading.Thread.Sleep(60000);  // sleep 60 seconds
                    // This grows the Timeout of the shared EvteToParams by one per retry, counting
                    // from the value saved at entry. With timeout 3 the attempts see 4 and then 5,
                    // and the caller's object keeps the last value.
                    taskParams.Timeout = timeout + retryCount;
                    if (Logger.IsInfoEnabled)
                        Logger.InfoFormat("{0}: Retrying with Timeout={1} forceRefreshCache{2}", MyName, taskParams.Timeout, forceRefreshCache);
                    try
                    {
                        if (forceRefreshCache)
                        {
                            // The cache refresh runs before GetResponse, so the next read can see
                            // fresh data. Once a no-retry exception clears the flag, no later
                            // refresh happens.
                            session.RefreshCache(true);
                        }
                        response = GetResponse(session, taskParams);
                    }
                    catch (MissingParameterException e)
                    {
                        return new DTOResponse(taskParams.TaskID.ToString(), taskParams.ScanTime, "201 " + e.Message);
                    }
                    catch (EvteToOperationFailedRetry e)
                    {
                        // Neither flag changes here, so the loop goes on. If the cache was being
                        // refreshed, it still is on the next pass.
                        if (Logger.IsWarnEnabled)
                            Logger.WarnFormat("{0}: GetResponse exception received on retry. Will refresh cache: {1}", MyName, e.Message);
                    }
                    catch (EvteToOperationFailedNoRetry e)
                    {
                        if (Logger.IsWarnEnabled)
                            Logger.WarnFormat("{0}: GetResponse exception received on retry. Will not refresh cache: {1}", MyName, e.Message);
                        // Clearing doretry ends the loop after this pass. Control then reaches the
                        // final 201 response unless the response check below succeeds.
                        forceRefreshCache = false;
                        doretry = false;
                    }
                    catch (Exception e)
                    {
                        errMsg = e.Message;
                        if (Logger.IsErrorEnabled)
                            Logger.ErrorFormat("{0}: GetResponse failed on retry[{1}]: {2}", MyName, retryCount, errMsg);
                    }

                    // After an exception, response still holds the value from the previous
                    // attempt, because the assignment in the try block did not run.
                    if (response != null && response.GetDataList() != null && response.GetDataList().Count > 0)
                    {
                        if (Logger.IsWarnEnabled)
                            Logger.WarnFormat("{0}: got data on retry", MyName);
                        return response;
                    }
                }

                errMsg = "No data could be retrieved";
                if (Logger.IsWarnEnabled)
                    Logger.WarnFormat("{0}: {1}", MyName, errMsg);
                return new DTOResponse(taskParams.TaskID.ToString(), taskParams.ScanTime, "201 " + errMsg);
            }

            /// <summary>
            /// The base version returns a DTOResponse built with no arguments. Subclasses override
            /// this to do the actual scan.
            /// </summary>
            public virtual DTOResponse GetResponse(IVMwareSession session, EvteToParams taskParams)
            {
                return new DTOResponse();
            }

            /// <summary>
            /// Builds a response with one T_Data record whose Cooked array is empty. The record
            /// carries the task ID given to the constructor and the scan time from taskParams.
            /// </summary>
            public virtual DTOResponse GenerateBaseResponse(IVMwareSession session, EvteToParams taskParams)
            {
                List<T_Data> dataList = new List<T_Data>();
                T_Data data = new T_Data();
                data.LocalScanTime = taskParams.ScanTime;
                data.TaskID = m_TaskID;
                List<T_Cooked> cookedList = new List<T_Cooked>();
                data.Cooked = cookedList.ToArray();
                dataList.Add(data);
                return new DTOResponse(dataList.ToArray());
            }
        }

        /// <summary>
        /// Holds the session for the current Execute call. It is reset to null on each call and
        /// handed to whichever handler the service ID selects.
        /// </summary>
        protected EvteTo.IVMwareSession m_session = null;

        public override DTOResponse Execute(DTORequest taskParameter)
        {
            EvteToParams taskParams = new EvteToParams();
            try
            {
                // If validation fails, taskParams may be only partly filled. TaskID and ScanTime
                // were read first, though, so the 102 response below can use them.
                taskParams.ValidateParams(taskParameter.getTaskParameter(), Logger);
            }
            catch (MissingParameterException e)
            {
                Int32 id = taskParams.TaskID;
                return new DTOResponse(id.ToString(), taskParams.ScanTime, "102 " + e.Message);
            }

            Int32 cimport = Convert.ToInt32(taskParams.CIMPort);
            Int32 webport = Convert.ToInt32(taskParams.WEBPort);

            // This clears any session left from an earlier call, so the null test in the catch
            // below refers to this call only.
            m_session = null;

            try
            {
                // The session is built from the validated values: cache timeout, URI, credentials,
                // numeric web port, the secure flag, and the parsed CIM port sequence.
                var sessionParams = new EvteToSessionParams("EvteToServices", taskParams.CacheTimeout, taskParams.TargetURI, taskParams.Username, taskParams.Password, webport, taskParams.IsWebPortSecure, taskParams.CimPorts, Logger.ILog);
                m_session = AdminProxy.GetEvteToSession(sessionParams, Logger.ILog);
            }
            catch (Exception e)
            {
                if (Logger.IsErrorEnabled)
                    Logger.ErrorFormat("Caught exception connecting to EvteTo service: {0}", e.Message);

                // A 102 connection error is returned only when no session was obtained.
                if (m_session == null)
                {
                    Int32 id = taskParams.TaskID;
                    return new DTOResponse(id.ToString(), taskParams.ScanTime, "102 " + NLocalMsg.Get_Exception_String("AG_ERR_EVTETO_017", 2));
                }
            }

            DTOResponse response;
            EvteToServiceModule hd = null;

            // Each listed service ID creates its own handler, built with the shared session. The
            // request then goes to that handler's Execute below.
            switch (taskParams.ServiceID)
            {
                case 183:
                    hd = new EvteToFanStatus(m_session);
                    break;
                case 184:
                    hd = new EvteToTemperatureStatus(m_session);
                    break;
                case 185:
                    hd = new EvteToPowerSupplyStatus(m_session);
                    break;
                case 186:
                    hd = new EvteToLogicalDriveStatus(m_session);
                    break;
                case 187:
                    hd = new EvteToPhysicalDriveStatus(m_session);
                    break;
                case 188:
                    hd = new EvteToRAIDStatus(m_session);
                    break;
                case 189:
                    hd = new EvteToNICStatus(m_session);
                    break;
                case 190:
                    hd = new EvteToCPUStatus(m_session);
                    break;
                case 191:
                    hd = new EvteToMemoryStatus(m_session);
                    break;
                case 192:
                    hd = new EvteToDataStoreStatus(m_session);
                    break;
                case 193:
                    hd = new EvteToMaintenanceModeStatus(m_session);
                    break;
                case 194:
                    hd = new EvteToLicensingStatus(m_session);
                    break;
                case 195:
                    hd = new EvteToDIMMStatus(m_session);
                    break;
                case 250:
                    hd = new EvteToGuestStatus(m_session);
                    break;
                case 251:
                    hd = new EvteToPowerConsumptionStatus(m_session);
                    break;
                case 252:
                    hd = new EvteToConnectivity(m_session);
                    break;
                default:
                    // An unlisted service ID runs the base EvteToScanDetails. Its GetResponse is
                    // the base version, so this goes through GenerateResponse's retry path.
                    EvteToScanDetails details = new EvteToScanDetails(taskParams.TaskID, Logger);
                    details.Logger = Logger;
                    return details.GenerateResponse(m_session, taskParams);
            }
            hd.Logger = Logger;
            // The handler gets the untouched original request, not the parsed taskParams.
            response = hd.Execute(taskParameter);

            return response;
        }

        /// <summary>
        /// Comparison ignores case, and the codes run from 6 for running down to 2 for notrunning.
        /// Any other input, null included, gets "1". For example, "Standby" gives "3".
        /// </summary>
        public static String mapEvteToGuestState(String evteToGuestStatus)
        {
            // types: running | shuttingdown | resetting | standby | notrunning | unknown
            // vCenter 5 uses: running | shuttingdown | resetting | standby | notrunning

            if (String.Compare(evteToGuestStatus, "running", true) == 0)
            {
                return "6";
            }
            else if (String.Compare(evteToGuestStatus, "shuttingdown", true) == 0)
            {
                return "5";
            }
            else if (String.Compare(evteToGuestStatus, "resetting", true) == 0)
            {
                return "4";
            }
            else if (String.Compare(evteToGuestStatus, "standby", true) == 0)
            {
                return "3";
            }
            else if (String.Compare(evteToGuestStatus, "notrunning", true) == 0)
            {
                return "2";
            }

            return "1"; // unknown
        }

        /// <summary>
        /// This uses the same codes as mapEvteToGuestState, so both sources of guest state report
        /// on one scale.
        /// </summary>
        public static String mapEvteToPowerStateToGuestState(String evteToPowerState)
        {
            // powerState | vCenter 4     | Map to
            //------------+---------------+-----------
            // poweredOn  | running       | running
            // suspended  | standBy       | standby 
            // poweredOff | poweredOff    | notrunning
            // -          | shuttingdown  | ignore 
            // -          | resetting     | ignore

            if (String.Compare(evteToPowerState, "poweredOn", true) == 0)
            {
                return "6"; // running
            }
            if (String.Compare(evteToPowerState, "suspended", true) == 0)
            {
                return "3"; // standby
            }
            if (String.Compare(evteToPowerState, "poweredOff", true) == 0)
            {
                return "2"; // notrunning
            }
            // Only three power states are recognized. Null and any other string, such as
            // "shuttingdown", give "1".
            return "1"; // unknown
        }

        /// <summary>
        /// Case-insensitive. "guestToolsCurrent" gives "0", "guestToolsNeedUpgrade" "1", and
        /// "guestToolsNotInstalled" "2". Every other value, including "guestToolsBlacklisted",
        /// "guestToolsUnmanaged" and null, gives "3".
        /// </summary>
        public static String mapEvteToToolsStatus(String evteToToolsInstallStatus)
        {
            // vCenter guestToolsStatus types: guestToolsCurrent | guestToolsNeedUpgrade | guestToolsNotInstalled | guestToolsBlacklisted | guestToolsUnmanaged
            // ESX guestToolsStatus types:     guestToolsCurrent | guestToolsNeedUpgrade | guestToolsNotInstalled | guestToolsUnmanaged

            if (String.Compare(evteToToolsInstallStatus, "guestToolsCurrent", true) == 0)
            {
                return "0";
            }
            if (String.Compare(evteToToolsInstallStatus, "guestToolsNeedUpgrade", true) == 0)
            {
                return "1";
            }
            if (String.Compare(evteToToolsInstallStatus, "guestToolsNotInstalled", true) == 0)
            {
                return "2";
            }
            return "3";
        }

        public static string mapEvteToToolsStatusDesc(string evteToToolsInstallStatus)
        {
            // vCenter guestToolsStatus types: guestToolsCurrent | guestToolsNeedUpgrade | guestToolsNotInstalled | guestToolsBlacklisted | guestToolsUnmanaged
            // ESX guestToolsStatus types:     guestToolsCurrent | guestToolsNeedUpgrade | guestToolsNotInstalled | guestToolsUnmanaged

            if (String.Compare(evteToToolsInstallStatus, "guestToolsCurrent", true) == 0)
            {
                return "EvteTo Tools is installed and the version is current.";
            }
            if (String.Compare(evteToToolsInstallStatus, "guestToolsNeedUpgrade", true) == 0)
            {
                return "EvteTo Tools is installed but the version is not current.";
            }
            if (String.Compare(evteToToolsInstallStatus, "guestToolsNotInstalled", true) == 0)
            {
                return "EvteTo Tools is not installed.";
            }
            // This text is returned for every unmatched value, not only for unmanaged tools.
            return "EvteTo Tools is installed but not managed.";
        }

        /// <summary>
        /// Only an exact case-insensitive "guestToolsNotRunning" gives "0". Anything else,
        /// including null or an unexpected string, counts as running and gives "1".
        /// </summary>
        public static String mapEvteToToolsRunning(String evteToToolsRunningStatus)
        {
            // vCenter guestToolsStatus types: guestToolsRunning | guestToolsNotRunning
            //                                 (no unknown state)

            if (String.Compare(evteToToolsRunningStatus, "guestToolsNotRunning", true) == 0)
            {
                return "0";
            }

            return "1";
        }

        public static String mapEvteToToolsRunningDescription(String evteToToolsRunningStatus)
        {
            // vCenter guestToolsStatus types: guestToolsRunning | guestToolsNotRunning
            //                                 (no unknown state)

            if (String.Compare(evteToToolsRunningStatus, "guestToolsNotRunning", true) == 0)
            {
                return "Not Running";
            }
            return "Running";
        }

        /// <summary>
        /// Accepts both naming sets, so "poweredOn" and "running" produce the same text. Unmatched
        /// input gets the unknown text.
        /// </summary>
        public static String mapEvteToGuestStateDescription(String evteToGuestStatus)
        {
            // vCenter guestState types: poweredOn | poweredOff | suspended
            // ESX guestState types:     running | shuttingdown | resetting | standby | notrunning | unknown
            // vCenter 5 uses: running | shuttingdown | resetting | standby | notrunning
            
            if (String.Compare(evteToGuestStatus, "running", true) == 0 || String.Compare(evteToGuestStatus, "poweredOn", true) == 0)
            {
                return "Guest is running normally (powered on).";
            }
            if (String.Compare(evteToGuestStatus, "shuttingdown", true) == 0)
            {
                return "Guest has a pending shutdown command.";
            }
            if (String.Compare(evteToGuestStatus, "resetting", true) == 0)
            {
                return "Guest has a pending reset command.";
            }
            if (String.Compare(evteToGuestStatus, "standby", true) == 0 || String.Compare(evteToGuestStatus, "suspended", true) == 0)
            {
                return "Guest has a pending standby command (or is in a suspended power state).";
            }
            if (String.Compare(evteToGuestStatus, "notrunning", true) == 0 || String.Compare(evteToGuestStatus, "poweredOff", true) == 0)
            {
                return "Guest is not running (powered off).";
            }
            return "Guest status information is unknown.";
        }

        /// <summary>
        /// Only 5 and 10 have their own codes. 15 through 35 share the default with every other
        /// value, including 0 and negatives, so all of them return "2".
        /// </summary>
        public static String mapEvteToHealthState(int evteToState)
        {
            switch (evteToState)
            {
                case 5:
                    return "0"; // Normal
                case 10:
                    return "1"; // Warning
                case 15:
                case 20:
                case 25:
                case 30:
                case 35:
                default: 
                    return "2"; // Error
            }
        }

        public static String mapEvteToHealthColor(String evteToHealthColor)
        {
            if (String.Compare(evteToHealthColor, "Green", true) == 0)
            {
                // These codes use the same 0/1/2 scale as mapEvteToHealthState.
                return "0"; // Normal
            }
            if (String.Compare(evteToHealthColor, "Yellow", true) == 0)
            {
                return "1"; // Warning
            }
            if (String.Compare(evteToHealthColor, "Red", true) == 0)
            {
                return "2"; // Red
            }

            return "2"; // unknown - treated as red
        }

        /// <summary>
        /// Case-insensitive like mapEvteToHealthColor. Null or any other color returns the unknown
        /// text.
        /// </summary>
        public static String mapEvteToHealthColorToString(String evteToHealthColor)
        {
            if (String.Compare(evteToHealthColor, "Green", true) == 0)
            {
                return "The entity is OK";
            }
            if (String.Compare(evteToHealthColor, "Yellow", true) == 0)
            {
                return "The entity might have a problem.";
            }
            if (String.Compare(evteToHealthColor, "Red", true) == 0)
            {
                return "The entity definitely has a problem.";
            }

            return "The status is unknown";
        }

        /// <summary>
        /// State 0 follows the configured EvteToMapUnknownState: "success" maps to OK and "failure"
        /// to error. Any other setting falls through to the default error result below.
        /// </summary>
        public static String mapEvteToEnabledState(int evteToEnabledState)
        {
            // The configuration is read again on each call with state 0. For example, state 0 with
            // the setting "Success" gives "0", with "FAILURE" gives "2", and with an empty setting
            // falls through to "2" as well.
            if (evteToEnabledState == 0)
            {
                if (String.Compare(ApplianceConfig.Instance.EvteToMapUnknownState, "success", true) == 0)
                {
                    return "0"; //OK
                }
                else if (String.Compare(ApplianceConfig.Instance.EvteToMapUnknownState, "failure", true) == 0)
                {
                    return "2"; //ERROR
                }
                // otherwise fall through to the default value
            }

            switch (evteToEnabledState)
            {
                case 0:
                    // unknown state but configured to not be considered a failure or success
                    break;
                // States 2 and 5 are the only values mapped to OK without depending on
                // configuration.
                case 2:
                    return "0"; //OK
                case 5:
                    return "0"; //OK
                default:
                    break;
            }

            // default is to consider it a failure, so that unknown states are visible via alerts.
            return "2";
        }
    }
}
