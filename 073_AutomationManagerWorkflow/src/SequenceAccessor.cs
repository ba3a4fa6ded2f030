/*
 * Reads and writes workflow sequences through reflection. Read and GetActivityObjects pull
 * DisplayName, Variables and Activities by property name from any object that has them.
 * AddVariable builds a typed Variable and adds it to the sequence's model item.
 * FindSequenceModelItem locates that model item through the sequence's first ordinary activity, so
 * it depends on the description tree and the workflow model being in step.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using AutomationManager.Common.Helpers;
using AutomationManager.Workflow.Utilities;
using PolicyExecutor;

namespace AutomationManager.Workflow
{
    public class SequenceAccessor
    {
        public SequenceDescription Read(object policySequenceObject)
        {
            var type = policySequenceObject.GetType();
            var displayName = type.GetPropertyValue<string>(policySequenceObject, "DisplayName");
            var variables = type.GetPropertyValue<IEnumerable<Variable>>(policySequenceObject, "Variables");

            var result = new SequenceDescription
            {
                Name = displayName,
                Variables = variables.Select(ReadVariable).ToList()
            };

            // ReadVariable creates each variable with no parent, so the parent is filled in here
            // once the sequence description exists.
            foreach (VariableDescription variable in result.Variables)
            {
                variable.Parent = result;
            }

            return result;
        }

        public IEnumerable<object> GetActivityObjects(object policySequenceObject)
        {
            var type = policySequenceObject.GetType();
            return type.GetPropertyValue<IEnumerable<Activity>>(policySequenceObject, "Activities");
        }

        public void AddVariable(SequenceDescription sequence, string variableName, Type variableType, RawPolicyData rawPolicyData, object defaultValue)
        {
            Type varType = typeof(Variable<>).MakeGenericType(variableType);
            // An empty string default counts as no default, so the Variable is created with its
            // name only.
            if (defaultValue is string && defaultValue.ToString() == string.Empty)
                defaultValue = null;

            var ctrParams = new object[] { variableName };
            if (defaultValue != null)
            {
                // Convert.ChangeType turns the default into the variable's type, for example the
                // string "5" into 5 for Int32; a value that can't be converted throws before
                // anything is added.
                defaultValue = Convert.ChangeType(defaultValue, variableType);
                ctrParams = ctrParams.Concat(new object[] { defaultValue }).ToArray();
            }

            // Activator picks the Variable<T> constructor that takes either a name, or a name and
            // a default, by matching the argument count.
            var variable = Activator.CreateInstance(varType,ctrParams) as Variable;

            var modelItem = FindSequenceModelItem(sequence, rawPolicyData);
            modelItem.Properties["Variables"].Collection.Add(variable);
        }


        private VariableDescription ReadVariable(Variable variable)
        {
            object defaultValue = null;
            // A variable without a Default expression keeps a null default value.
            if (variable.Default != null) defaultValue = ReflectionHelper.GetPropertyValue<object>(variable.Default, "Value");
            return new VariableDescription(variable.Name, variable.Type, defaultValue, null);
        }

        internal ModelItem FindSequenceModelItem(SequenceDescription sequence, RawPolicyData rawPolicyData)
        {
            // Global activities and the one named ErrorActivity are skipped, so the search starts
            // from an activity that is then looked up in the workflow model by moniker.
            var firstNonStartActivity = sequence.Activities.FirstOrDefault(activityDescription => !activityDescription.IsGlobal && activityDescription.DisplayName != "ErrorActivity");

            // With such an activity, the model item two levels above its own is taken; with none,
            // the root's content is used.
            var modelItem =
                firstNonStartActivity == null
                ? rawPolicyData.WorkflowModel.Root.Content.Value
                : rawPolicyData.WorkflowModel.FindByMoniker(firstNonStartActivity.Moniker).Parent.Parent;

            return modelItem;
        }
    }
}
