namespace dradaria.agent.framework.rpc
{
    /// <summary>
    /// The agent's connections to the central server by kind.
    /// </summary>
    public enum ServerProxyType
    {
        Normal
    }

    /// <summary>
    /// The agent's run states: work that waits watches for the one that ends it.
    /// </summary>
    public enum AgentStatus
    {
        Running,
        STOPPING,
        Shutdown,
        RebootManager_Stop
    }

    public interface IStatusMachine
    {
        AgentStatus Status { get; }
    }

    /// <summary>
    /// The agent's state towards the central server: its run state and the session that each kind
    /// of connection holds.
    /// </summary>
    public class StatusMachine : IStatusMachine
    {
        private static readonly StatusMachine instance = new StatusMachine();

        public static StatusMachine Instance
        {
            get { return instance; }
        }

        public AgentStatus Status { get; set; }

        /// <summary>
        /// The session id of the connection, -1 while it has opened none.
        /// </summary>
        public int GetSessionId(ServerProxyType proxyType)
        {
            return ServerProxy.Instance.SessionID;
        }
    }
}
