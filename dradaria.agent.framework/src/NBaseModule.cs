using log4net;

namespace dradaria.agent.framework
{
    /// <summary>
    /// Base of every agent module: the agent creates the module that a task names and calls
    /// Execute with the task's request; the response goes back to the server.
    /// </summary>
    public abstract class NBaseModule
    {
        protected string moduleName;

        private AgentLog logger;

        protected NBaseModule()
        {
            logger = new AgentLog(LogManager.GetLogger(GetType()), null, null);
        }

        public AgentLog Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        public abstract DTOResponse Execute(DTORequest request);
    }
}
