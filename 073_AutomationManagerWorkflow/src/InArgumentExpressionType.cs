/*
 * Tells whether an input's expression is a literal or a reference.
 */
namespace AutomationManager.Workflow
{
	public enum InArgumentExpressionType
	{
		Literal,
		Reference
	}
}
