/*
 * Decides whether a sequence activity type may be added at a given spot: a CaseSequenceActivity
 * only where the target is a CaseObject, and any other type only where it is not.
 */
using System;
using System.Activities.Presentation.Model;
using PolicyExecutor;

namespace AutomationManager.Workflow
{
    public static class SequenceActivityHelper
    {
        public static bool CanActivityBeAdded(Type sequenceActivityType, ModelItem modelItem, object workflowItemType)
        {
            // The target counts as a case object if the model item's type is CaseObject or
            // workflowItemType's string equals CaseObject's assembly-qualified name; && binds
            // tighter than ||.
            bool shouldAddCaseSequenceActivity = modelItem != null && modelItem.ItemType == typeof(CaseObject)
                                                 || (workflowItemType != null &&
                                                     workflowItemType.ToString() ==
                                                     typeof(PolicyExecutor.CaseObject).AssemblyQualifiedName);

            if (sequenceActivityType == typeof(CaseSequenceActivity))
                return shouldAddCaseSequenceActivity; 
            return !shouldAddCaseSequenceActivity;
        }
    }
}
