namespace dradaria.agent.framework.util
{
    /// <summary>
    /// The modules that the agent sets up tasks for itself: class, file and service id.
    /// </summary>
    public static class ModuleInfo
    {
        public const string TOPOLOGY_DISCO_CLASSNAME = "dradaria.agent.module.TopologyModule.TopologyEngine";
        public const string TOPOLOGY_DISCO_MODULE = "TopologyModule.dll";
        public const string TOPOLOGY_DISCO_SERVICE_ID = "1050";
    }
}
