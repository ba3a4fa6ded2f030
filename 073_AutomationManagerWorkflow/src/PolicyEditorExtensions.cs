/*
 * Adds a two-argument LinkArguments overload that links the whole out-argument by passing null as
 * the source property.
 */
namespace AutomationManager.Workflow
{
    public static class PolicyEditorExtensions
    {
        public static void LinkArguments(this IPolicyEditor policyEditor, OutArgumentDescription sourceArgument,
            InArgumentDescription targetArgument)
        {
            policyEditor.LinkArguments(sourceArgument, targetArgument, null);
        }
    }
}
