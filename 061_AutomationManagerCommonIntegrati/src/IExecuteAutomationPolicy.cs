/*
 * Declares operations for running, stopping, monitoring and collecting results of automation
 * policies, together with settable automation manager, policy utility and status machine
 * dependencies. Execute returns its error text through an out parameter, while the other methods
 * use ref.
 */
using dradaria.agent.framework;
using dradaria.agent.framework.rpc;
using dradaria.agent.framework.util;
using System;

namespace AutomationManagerCommonIntegration
{
    public interface IExecuteAutomationPolicy
    {
        bool Execute(RemediationParameters remediationParameters, string TaskID, AMExecutionParameters amExecutionParameters,  out string ErrorMsg);
        void StopPolicyExecution(string policyInstanceID, ref string ErrorMsg);
        bool GetResultsFromGVExecutionLog(RemediationParameters remediationParameters, string TaskID, string policyInstanceID, ref string ErrorMsg);
        bool MonitorExecution(RemediationParameters remediationParameters, string TaskID, string policyInstanceID, DateTime monitoringExpiryTime, ref string ErrorMsg);
        IAutomationManager AutomationManagerInstance { get; set; }
        IAutomationPolicyUtil AutomationPolicyUtil { get; set; }
        IStatusMachine StatusMachineInstance { get; set; }
    }
}
