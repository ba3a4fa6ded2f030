using System;
using dradaria.agent.framework.serverproxy;

namespace dradaria.agent.framework.rpc
{
    /// <summary>
    /// The agent's session with the central server over the SOAP proxy ServerMMS2; the server's
    /// address comes from ServerConfig.
    /// </summary>
    public class ServerProxy
    {
        private static readonly ServerProxy instance = new ServerProxy();

        private readonly ServerMMS2 server = new ServerMMS2();

        private int sessionID = -1;

        private ServerProxy()
        {
            server.Url = ServerConfig.Instance.Protocol + "://" + ServerConfig.Instance.ServerIP + ":" + ServerConfig.Instance.Port + "/dms2/services2/ServerMMS2";
        }

        public static ServerProxy Instance
        {
            get { return instance; }
        }

        public int SessionID
        {
            get { return sessionID; }
        }

        public int SessionHello()
        {
            sessionID = server.SessionHello("1.0", ApplianceConfig.Instance.ApplianceVersion, Environment.OSVersion.Platform.ToString(),
                Environment.OSVersion.VersionString, ApplianceConfig.Instance.ApplianceID, TimeZoneInfo.Local.Id);
            return sessionID;
        }

        public T_ManagementTask[] TaskList(bool changedOnly)
        {
            WrapperTaskList list = server.TaskList(sessionID, 0, 100, changedOnly);
            return list == null || list.Tasks == null ? new T_ManagementTask[0] : list.Tasks;
        }

        public void TaskSubmit(T_Data[] data)
        {
            server.TaskSubmit(sessionID, data);
        }

        public T_Config[] GetConfig(string[] configTypes)
        {
            return server.ApplianceGetConfig(sessionID, configTypes, new T_Config[0]);
        }

        public string RemediationActionReport(T_ActionReport[] reports)
        {
            return server.RemediationActionReport(sessionID, reports);
        }

        /// <summary>
        /// Sends the appliance's action updates (e.g. a job's state); the server's answers, one a line.
        /// </summary>
        public string SubmitApplianceActionUpdateRetString(T_ApplianceAction[] actions)
        {
            string[] answers = server.ApplianceActionUpdate(sessionID, ApplianceConfig.Instance.ApplianceID, actions);
            return answers == null ? "" : string.Join(Environment.NewLine, answers);
        }

        /// <summary>
        /// Reports the state of the appliance's components (one T_Config per component, its values as complex values).
        /// </summary>
        public string ComponentStatusUpdate(T_Config[] configUpdate)
        {
            return server.ComponentStatusUpdate(sessionID, ApplianceConfig.Instance.ApplianceID, configUpdate);
        }

        /// <summary>
        /// The maintenance actions the server asks of this appliance (e.g. "RESTART").
        /// </summary>
        public string[] MaintActionGet()
        {
            return server.MaintActionGet(sessionID, ApplianceConfig.Instance.ApplianceID) ?? new string[0];
        }

        public void MspaEvent(int mspaEvent)
        {
            server.MspaEvent(sessionID, ApplianceConfig.Instance.ApplianceID, mspaEvent);
        }

        public string SessionQuit(bool shutdown)
        {
            return server.SessionQuit(sessionID, shutdown);
        }
    }
}
