using System;

namespace AutomationManagerCommonIntegration
{
    /// <summary>
    /// Operations on policies and their running instances; each reports through a result object
    /// rather than by throwing.
    /// </summary>
    public interface IAutomationManager
    {
        /// <summary>
        /// Execute a specified policy
        /// </summary>
        /// <param name="amep">the execution parameters of the policy</param>
        AutomationManagerExecutionResult Execute(AMExecutionParameters amep);

        /// <summary>
        /// Shuts down the AutomationManager
        /// </summary>
        AutomationManagerExecutionResult Shutdown();

        /// <summary>
        /// stop a specific policy. 
        /// </summary>
        /// <param name="policyInstanceID"></param>
        AutomationManagerExecutionResult Stop(string policyInstanceID);

        /// <summary>
        /// whether a specified policy is running
        /// </summary>
        /// <param name="policyID"></param>
        /// <param name="startTime">the time this policy started </param>
        /// <param name="isRunning">output to indicate whether the policy is running </param>
        AutomationManagerResult IsPolicyRunning(string policyID, out DateTime startTime, out bool isRunning);

        /// <summary>
        /// whether a specified policy is running
        /// </summary>
        /// <param name="policyID"></param>
        AutomationManagerResult IsPolicyRunning(string policyID);

        /// <summary>
        /// Get the policy log file
        /// </summary>
        /// <param name="policyInstanceID"></param>
        AutomationManagerLogResult GetLog(string policyInstanceID);

        /// <summary>
        /// Get the status of a specific policy instance
        /// </summary>
        /// <param name="policyInstanceID"></param>
        AutomationManagerStatusResult GetStatus(string policyInstanceID);

        
    }
}
