namespace dradaria.agent.framework.Communication.APC
{
    /// <summary>
    /// A probe as the appliance's settings list it: its host, version and priority.
    /// </summary>
    public class HostVersionPair<THost, TVersion, TPriority>
    {
        public HostVersionPair(THost host, TVersion version, TPriority priority)
        {
            Host = host;
            Version = version;
            Priority = priority;
        }

        public THost Host { get; private set; }

        public TVersion Version { get; private set; }

        public TPriority Priority { get; private set; }
    }

    /// <summary>
    /// A probe's download cache and the key that the agent authenticates with there.
    /// </summary>
    public class ProbeRepositoryEndpoint
    {
        public string Host { get; set; }

        public string AuthenticationKey { get; set; }
    }
}
