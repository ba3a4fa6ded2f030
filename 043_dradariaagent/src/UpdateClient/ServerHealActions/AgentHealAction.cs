using System;
using System.Diagnostics;
using log4net;
using dradaria.agent.framework.rpc;

namespace dradaria.agent.UpdateClient.ServerHealActions
{
    /// <summary>
    /// Asks the server which heal actions it wants of this appliance (MaintActionGet, in a session of its
    /// own) and carries them out: RESTART ends the process, so that the watchdog starts its service again.
    /// </summary>
    public class AgentHealAction
    {
        private readonly string processName;
        private readonly ILog logger;

        public AgentHealAction(string processName, ILog logger)
        {
            this.processName = processName;
            this.logger = logger;
        }

        public void PerformActions()
        {
            ServerProxy server = ServerProxy.Instance;
            server.SessionHello();
            try
            {
                foreach (string text in server.MaintActionGet())
                {
                    HealActions action;
                    if (!Enum.TryParse(text, true, out action))
                    {
                        logger.WarnFormat("AgentHealAction: unknown action [{0}]", text);
                        continue;
                    }
                    logger.InfoFormat("AgentHealAction: server asks for {0}", action);
                    if (action == HealActions.RESTART)
                    {
                        Restart();
                    }
                }
            }
            finally
            {
                server.SessionQuit(false);
            }
        }

        private void Restart()
        {
            foreach (Process process in Process.GetProcessesByName(processName))
            {
                logger.WarnFormat("AgentHealAction: ending process {0} ({1}) to restart it", processName, process.Id);
                process.Kill();
                process.WaitForExit(30000);
            }
        }
    }
}
