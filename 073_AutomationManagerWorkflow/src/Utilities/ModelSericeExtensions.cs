/*
 * Finds the first ScriptActivity model item under the service root whose Moniker property holds a
 * string equal to the given moniker. Items without a Moniker value are skipped, and the result is
 * null when nothing matches.
 */
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Linq;
using PolicyExecutor;

namespace AutomationManager.Workflow.Utilities
{
    public static class ModelSericeExtensions
    {
        public static ModelItem FindByMoniker(this ModelService service, string moniker)
        {
            var modelItem = service.Find(service.Root, typeof(ScriptActivity))
                .FirstOrDefault(mi => mi.Properties["Moniker"] != null && mi.Properties["Moniker"].Value != null && (string)mi.Properties["Moniker"].Value.GetCurrentValue() == moniker);

            return modelItem;
        }
    }
}
