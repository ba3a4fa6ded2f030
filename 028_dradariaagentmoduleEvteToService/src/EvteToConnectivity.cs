/*
 * Checks whether an ESX server can be reached on its CIM and web ports and reports the outcome as
 * six cooked scan details. Execute fills EvteToConnectivityParams from the task's table and hands
 * it to EvteToConnectivityScanDetails.GenerateResponse. That method runs four probes in order: a
 * TCP connect to the CIM port, a CIM instance query, a TCP connect to the web port, and a web
 * session with a service instance request. A failing probe clears its port's ok flag and
 * overwrites its description, and an earlier failure never stops a later probe. The flags and the
 * last descriptions are then appended to the base response's first data record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.util;
using dradaria.agent.framework;
using EvteTo;
using dradaria.agent.framework.serverproxy;
using System.Net.Sockets;
using Wbem;

namespace dradaria.agent.module.EvteToServiceModule {
    public class EvteToConnectivity : EvteToServiceModule {

        /// <summary>
        /// Adds the host address and the two ports to the common EvteTo parameters; none of the
        /// three is required here.
        /// </summary>
        public class EvteToConnectivityParams : EvteToParams {

            /// <summary>
            /// Both ports stay 0 when their keys are absent, and the URI stays null.
            /// </summary>
            private int m_CIM_PORT;
            private int m_WEB_PORT;
            private String m_URI;

            public void ValidateParams(Hashtable t, AgentLog logger) {

                base.ValidateParams(t, logger);

                if (t.ContainsKey(Keys.EvteTo_URI)){
                    if (logger.IsDebugEnabled) {
                        logger.DebugFormat("EvteToConnectivity: URI: {0}", (String)t[Keys.EvteTo_URI]);
                    }
                    m_URI = (String)t[Keys.EvteTo_URI];
                }

                if (t.ContainsKey(Keys.EvteTo_CIM_PORT)) {
                    if (logger.IsDebugEnabled) {
                        logger.DebugFormat("EvteToConnectivity: CIM_PORT: {0}", (String)t[Keys.EvteTo_CIM_PORT]);
                    }
                    // Int32.Parse throws FormatException on a non-numeric value, and because that
                    // is not a MissingParameterException it passes out of Execute uncaught; the
                    // same holds for the web port below.
                    m_CIM_PORT = Int32.Parse((String)t[Keys.EvteTo_CIM_PORT]);
                }

                if (t.ContainsKey(Keys.EvteTo_WEBPORT)) {
                    if (logger.IsDebugEnabled) {
                        logger.DebugFormat("EvteToConnectivity: WEB_PORT: {0}", (String)t[Keys.EvteTo_WEBPORT]);
                    }
                    m_WEB_PORT = Int32.Parse((String)t[Keys.EvteTo_WEBPORT]);
                }
            }

            public int intCimPort { get { return m_CIM_PORT; } set { m_CIM_PORT = value; } }
            public int intWebPort { get { return m_WEB_PORT; } set { m_WEB_PORT = value; } }
            public String URI { get { return m_URI; } set { m_URI = value; } }

        }

        public class EvteToConnectivityScanDetails : EvteToScanDetails {
            
            public EvteToConnectivityScanDetails(int taskID, AgentLog logger)
                : base(taskID, logger) {
                MyName = "Connectivity";
            }

            /// <summary>
            /// Expects an EvteToConnectivityParams. Each flag starts true and only a failure
            /// changes it, so a port is reported ok only when none of its probes throws.
            /// </summary>
            public DTOResponse GenerateResponse(IVMwareSession session, EvteToParams taskParams) {
                EvteToConnectivityParams connectivityParams = (EvteToConnectivityParams)taskParams;

                Boolean cimPortOk = true;
                Boolean webPortOk = true;
                String cimPortOkDesc = "Connection test succeeded.";
                String webPortOkDesc = "Connection test succeeded.";

                // first test telnet connectivity to cimPort
                TcpClient tcpClient = new TcpClient();
                // Any exception from the connect, such as a refused port or an unresolvable host,
                // is caught and recorded as a flag and a message instead of ending the scan.
                try {
                    tcpClient.Connect(connectivityParams.URI, connectivityParams.intCimPort);
                }
                catch (Exception e) {
                    cimPortOk = false;
                    cimPortOkDesc = "Unable to connect to CIM port: " + e.Message;

                    if (Logger.IsDebugEnabled) {
                        Logger.DebugFormat("EvteToConnectivity: exception:{0}", e.Message);
                    }

                    // recursively check inner exceptions
                    Exception innerException = e.InnerException;
                    // Walks the InnerException chain down to the innermost exception, logging each
                    // message at debug level only, while the description keeps just the outer
                    // message.
                    while (innerException != null) {
                        if (Logger.IsDebugEnabled) {
                            Logger.DebugFormat("MAR8 EvteToConnectivity: inner exception:{0}", innerException.Message);
                        }
                        innerException = innerException.InnerException;
                    }
                }
                // The client is closed whether or not the connect succeeded, because the connect
                // only tests that the port can be reached.
                tcpClient.Close();


                // second try establishing a CIM session
                CimManager cimManager = new CimManager(connectivityParams.URI, connectivityParams.Username, connectivityParams.Password, connectivityParams.intCimPort, connectivityParams.IsCimPortSecure);

                // first try connecting using ESXComputerSystem class
                try {
                    // If the first query throws, the query is run once more. A second failure is
                    // rethrown to the outer handler, which marks the CIM port down.
                    try {
                        if (Logger.IsDebugEnabled) {
                            Logger.Debug("EvteToConnectivity: GetInstances");
                        }
                        cimManager.GetInstances("EVTETO_ESXComputerSystem");
                    }
                    catch (Exception) {
                        // if this fails try using EVTETO_ESXComputerSystem
                        try {
                            if (Logger.IsDebugEnabled) {
                                Logger.Debug("EvteToConnectivity: GetInstances2");
                            }
                            cimManager.GetInstances("EVTETO_ESXComputerSystem");
                        }
                        catch (Exception) {
                            throw;
                        }
                    }
                }
                catch (Exception e) {
                    // This overwrites any TCP failure message, so when both probes fail the
                    // description names the CIM session failure. A refused TCP connect followed by
                    // a working query still reports "0", with the connect message kept.
                    cimPortOk = false;
                    cimPortOkDesc = "Unable to establish CIM session with ESX server: " + e.Message;

                    if (Logger.IsErrorEnabled) {
                        Logger.ErrorFormat("EvteToConnectivity: exception:{0}", e.Message);
                    }

                    // recursively check inner exceptions
                    Exception innerException = e.InnerException;
                    while (innerException != null) {
                        if (Logger.IsDebugEnabled) {
                            Logger.DebugFormat("EvteToConnectivity: inner exception:{0}", innerException.Message);
                        }
                        innerException = innerException.InnerException;
                    }
                }


                // then test telnet connectivity to webPort
                TcpClient webTcpClient = new TcpClient();
                // Failures here are not logged, and only the flag and the description record them.
                try {
                    webTcpClient.Connect(connectivityParams.URI, connectivityParams.intWebPort);
                }
                catch (Exception e) {
                    webPortOk = false;
                    webPortOkDesc = "Unable to connect to WEB port: " + e.Message;
                }
                webTcpClient.Close();




                try {
                    // The session is built from the same URI, credentials and web port. Timeout,
                    // IsWebPortSecure and CimPorts are inherited members of the parameters.
                    EvteToSessionParams sessionParams = new EvteToSessionParams("EvteToServices", connectivityParams.Timeout, connectivityParams.URI, connectivityParams.Username, connectivityParams.Password, connectivityParams.intWebPort, connectivityParams.IsWebPortSecure, connectivityParams.CimPorts, Logger.ILog);
                    // The new session is assigned to session, which GetServiceInstance and
                    // GenerateBaseResponse below then use.
                    session = AdminProxy.GetEvteToSession(sessionParams, Logger.ILog);
                }
                catch (Exception e) {
                    webPortOk = false;
                    webPortOkDesc = "Unable to establish Web session with ESX server: " + e.Message;
                }
                // This runs even when building the session failed, so a failure here replaces the
                // session message in webPortOkDesc.
                try {
                    session.GetServiceInstance();
                }
                catch (Exception e) {
                    webPortOk = false;
                    webPortOkDesc = "Unable to acquire Web service instance from ESX server: " + e.Message;
                }


                // Relies on the base response holding at least one data record, and only the first
                // one is extended and returned.
                DTOResponse dataResponse = GenerateBaseResponse(session, connectivityParams);

                // get the data 
                T_Data[] tdatas = dataResponse.GetData();

                // only one data
                T_Data tData = tdatas[0];

                // Entries the base response already cooked are kept ahead of the six connectivity
                // entries.
                T_Cooked[] cookeds = tData.Cooked;

                ArrayList cookedDataList = null;

                if (cookeds.Length > 0) {
                    cookedDataList = new ArrayList(cookeds);
                }
                else {
                    cookedDataList = new ArrayList();
                }

                // Six entries are appended in a fixed order: the CIM port, its flag and its
                // description, then the same three for the web port. Each flag is "1" when every
                // probe of that port succeeded and "0" otherwise.
                T_Cooked cookedData = new T_Cooked();

                cookedData.ScanDetail = "VM252_CIM_PORT";
                // The reported port value is the parameters' CIMPort member, not intCimPort parsed
                // from the table.
                cookedData.CookedData = connectivityParams.CIMPort;
                if (Logger.IsDebugEnabled) {
                    Logger.DebugFormat("Scan detail for CIM Port: [{0}].", cookedData.CookedData);
                }
                cookedDataList.Add(cookedData);

                cookedData = new T_Cooked();
                cookedData.ScanDetail = "VM252_CIM_PORT_OK";
                if (cimPortOk) {
                    cookedData.CookedData = "1";
                }
                else {
                    cookedData.CookedData = "0";
                }
                if (Logger.IsDebugEnabled) {
                    Logger.DebugFormat("Scan detail for CIM Port OK: [{0}].", cookedData.CookedData);
                }
                cookedDataList.Add(cookedData);

                cookedData = new T_Cooked();
                cookedData.ScanDetail = "VM252_CIM_PORT_OK_DESC";
                cookedData.CookedData = cimPortOkDesc;
                if (Logger.IsDebugEnabled) {
                    Logger.DebugFormat("Scan detail for CIM Port OK Description: [{0}].", cookedData.CookedData);
                }
                cookedDataList.Add(cookedData);

                cookedData = new T_Cooked();
                cookedData.ScanDetail = "VM252_WEB_PORT";
                // Likewise, the web port value comes from WEBPort rather than intWebPort.
                cookedData.CookedData = connectivityParams.WEBPort;
                if (Logger.IsDebugEnabled) {
                    Logger.DebugFormat("Scan detail for Web Port: [{0}].", cookedData.CookedData);
                }
                cookedDataList.Add(cookedData);

                cookedData = new T_Cooked();
                cookedData.ScanDetail = "VM252_WEB_PORT_OK";
                if (webPortOk) {
                    cookedData.CookedData = "1";
                }
                else {
                    cookedData.CookedData = "0";
                }
                if (Logger.IsDebugEnabled) {
                    Logger.DebugFormat("Scan detail for Web Port OK: [{0}].", cookedData.CookedData);
                }
                cookedDataList.Add(cookedData);

                cookedData = new T_Cooked();
                cookedData.ScanDetail = "VM252_WEB_PORT_OK_DESC";
                cookedData.CookedData = webPortOkDesc;
                if (Logger.IsDebugEnabled) {
                    Logger.DebugFormat("Scan detail for Web Port OK Description: [{0}].", cookedData.CookedData);
                }
                cookedDataList.Add(cookedData);


                cookedDataList.TrimToSize();

                if (cookedDataList.Count > 0) {
                    T_Cooked[] cookedDatas = new T_Cooked[cookedDataList.Count];
                    cookedDataList.CopyTo(cookedDatas);

                    // The rebuilt array replaces the record's Cooked entries, and the record is
                    // sent back alone in a new response.
                    tData.Cooked = cookedDatas;

                    T_Data[] datas = new T_Data[] { tData };

                    return new DTOResponse(datas);
                }
                else {
                    return new DTOResponse();
                }
            }
        }

        /// <summary>
        /// Only MissingParameterException becomes a response here, and parse errors and other
        /// failures propagate to the caller.
        /// </summary>
        public override DTOResponse Execute(DTORequest taskParameter) {
            EvteToConnectivityParams evtetoConnectivityParam = new EvteToConnectivityParams();

            try {
                evtetoConnectivityParam.ValidateParams(taskParameter.getTaskParameter(), Logger);

                EvteToConnectivityScanDetails scanDetails = new EvteToConnectivityScanDetails(taskParameter.TaskID, Logger);

                return scanDetails.GenerateResponse(m_session, evtetoConnectivityParam);

            }
            catch (MissingParameterException me) {
                String errorDescription = me.Message;
                if (Logger.IsErrorEnabled) {
                    Logger.Error(errorDescription);
                }
                // The failure is returned with the message prefixed by 102, together with the task
                // ID and scan time read from the params object.
                return new DTOResponse(evtetoConnectivityParam.TaskID.ToString(), evtetoConnectivityParam.ScanTime, "102 " + errorDescription);
            }
            // do not catch NotSupportedException or ManagementException - these must go up to stack
        }

        /// <summary>
        /// The session stored here is passed to GenerateResponse on every Execute.
        /// </summary>
        public EvteToConnectivity(IVMwareSession session) {
            m_session = session;
        }

    }
}
