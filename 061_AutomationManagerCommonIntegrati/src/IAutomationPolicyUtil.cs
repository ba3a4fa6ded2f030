/*
 * Declares the PowerShell availability check, taking a logger, that AutomationPolicyUtil
 * implements.
 */
using dradaria.agent.framework;

namespace AutomationManagerCommonIntegration
{
    public interface IAutomationPolicyUtil
    {
        bool IsPowerShelllInstalled(IAgentLog automationMngLogger);
    }
}
