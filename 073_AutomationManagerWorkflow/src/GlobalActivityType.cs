/*
 * Identifies the policy-wide global activities, such as output parameters.
 */
namespace AutomationManager.Workflow
{
	public enum GlobalActivityType
	{
		InputParameters,
		OutputParameters,
		GlobalVariables,
		StartInputParameters
	}
}
