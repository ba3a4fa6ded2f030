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
    /// The agent's state towards the central server: the session that each kind of connection holds.
    /// </summary>
    public class StatusMachine
    {
        private static readonly StatusMachine instance = new StatusMachine();

        public static StatusMachine Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The session id of the connection, -1 while it has opened none.
        /// </summary>
        public int GetSessionId(ServerProxyType proxyType)
        {
            return ServerProxy.Instance.SessionID;
        }
    }
}
