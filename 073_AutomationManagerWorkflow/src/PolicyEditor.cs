/*
 * Applies edits to a policy in two places at once: the description objects and the raw workflow
 * data they were read from. Argument edits change the description first and then call Update,
 * which looks up the accessor for the owning activity's type, writes the argument back and has the
 * accessor bring the activity's dependent data in line. Variable and start-parameter edits go
 * through the sequence accessor or the policy model, then patch the description collections so
 * both sides stay in step.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Linq;
using AutomationManager.Common.Helpers;
using AutomationManager.Workflow.ActivityAccessors;

namespace AutomationManager.Workflow
{
    public class PolicyEditor : IPolicyEditor
    {
        private readonly RawPolicyData _rawPolicyData;
        private readonly RawPolicyDataFormat _rawPolicyDataFormat;
        private readonly PolicyDescription _policyDescription;

        public PolicyEditor(
            RawPolicyDataFormat rawPolicyDataFormat, RawPolicyData rawPolicyData, PolicyDescription policyDescription)
        {
            _rawPolicyData = rawPolicyData;
            _rawPolicyDataFormat = rawPolicyDataFormat;
            _policyDescription = policyDescription;
        }

        /// <summary>
        /// Every edit below mutates the description before calling here; the write comes first and
        /// the consistency pass on the parent activity second.
        /// </summary>
        public void Update(InArgumentDescription arg)
        {
            var accessor = _rawPolicyDataFormat.ActivityAccessors.GetAccessorByType(arg.Parent.Type);
            accessor.WriteInArgument(arg, _rawPolicyData);
            accessor.EnsureConsistencyOfDependentData(arg.Parent);
        }

        public void Update(OutArgumentDescription arg)
        {
            var accessor = _rawPolicyDataFormat.ActivityAccessors.GetAccessorByType(arg.Parent.Type);
            accessor.WriteOutArgument(arg, _rawPolicyData);
            accessor.EnsureConsistencyOfDependentData(arg.Parent);
        }

        public void Edit(OutArgumentDescription editedArgument, string name, string displayName, object defaultValue)
        {
            editedArgument.Name = name;
            editedArgument.DisplayName = displayName;
            editedArgument.DefaultValue = defaultValue;
            Update(editedArgument);
        }

        /// <summary>
        /// A link stores the source's ReferenceValue as the reference expression, and
        /// FindLinkSource later finds the source by matching that same text. propertyName selects a
        /// property of a complex source value and may be null.
        /// </summary>
        public void LinkArguments(OutArgumentDescription sourceArgument, InArgumentDescription targetArgument, string propertyName)
        {
            targetArgument.Value.ExpressionType = InArgumentExpressionType.Reference;
            targetArgument.Value.Expression = sourceArgument.ReferenceValue;
            
            targetArgument.SourceValuePropertyName = propertyName;
            Update(targetArgument);
        }

        public void SetLiteralValue(InArgumentDescription argument, string value)
        {
            // Clearing SourceValuePropertyName stops a property name from a former link from
            // staying on a literal value.
            argument.Value.ExpressionType = InArgumentExpressionType.Literal;
            argument.Value.Expression = value;
            argument.SourceValuePropertyName = null;
            Update(argument);
        }

        /// <summary>
        /// Resets the argument to a literal with no expression text; ToExpression returns null for
        /// such an argument.
        /// </summary>
        public void CleanValue(InArgumentDescription argument)
        {
            argument.DisplayValue = null;
            argument.Value.ExpressionType = InArgumentExpressionType.Literal;
            argument.Value.Expression = null;
            argument.SourceValuePropertyName = null;
            Update(argument);
        }

        public void SetDisplayValue(InArgumentDescription argument, string newDisplayValue)
        {
            argument.DisplayValue = newDisplayValue;
            Update(argument);
        }

        /// <summary>
        /// Variables are matched by name within the Variables of the variable's own sequence, so a
        /// variable of the same name in another scope is kept.
        /// </summary>
        public void Delete(VariableDescription variable)
        {
            // The raw sequence is located through the sequence accessor, and its Variables
            // collection holds the workflow Variable objects.
            var variableModelItems =
                _rawPolicyDataFormat.SequenceAccessor.FindSequenceModelItem(variable.Parent, _rawPolicyData).Properties["Variables"].Collection;

            // Only the first variable with a matching name is removed; if none matches, the method
            // returns and the description is left unchanged as well.
            var modelItem = variableModelItems.FirstOrDefault(vi => ((Variable)vi.GetCurrentValue()).Name == variable.Name);

            if (modelItem == null) return;

            // Removal goes through reflection on the collection's runtime type, calling its
            // Remove(object) with the underlying Variable rather than the ModelItem wrapper.
            modelItem.Parent.GetType().GetMethod("Remove", new[] { typeof(object) })
                .Invoke(modelItem.Parent, new[] { modelItem.GetCurrentValue() });

            // Except relies on VariableDescription equality, so every description with the same
            // name and type is dropped from the list.
            variable.Parent.Variables = variable.Parent.Variables.Except(new[] { variable });
        }

        public VariableDescription AddVariable(SequenceDescription parentSequence, string varName, Type varType, object defaultValue)
        {
            // The raw variable is added first; if that throws, for example on a default that won't
            // convert, the description list is not changed.
            _rawPolicyDataFormat.SequenceAccessor.AddVariable(parentSequence, varName, varType, _rawPolicyData, defaultValue);
            var variableDescription = new VariableDescription(varName, varType, defaultValue, parentSequence);
            parentSequence.Variables = parentSequence.Variables.Concat(new[] { variableDescription });
            return variableDescription;
        }

        public OutArgumentDescription AddStartVariable(string varName, string varDisplayName, Type varType, object defaultValue, GlobalActivityType parameterType)
        {
            var startParameter = new StartParameterDescription(varName, varDisplayName, varType, defaultValue);

            // The start parameter goes into the policy model's global variables or its input
            // parameters; any parameterType other than GlobalVariables lands in input parameters.
            if(parameterType == GlobalActivityType.GlobalVariables)
            {
                _rawPolicyData.PolicyModel.GlobalVariables.Add(startParameter);
            }
            else
            {
                _rawPolicyData.PolicyModel.InputParameters.Add(startParameter);
            }
            
            // After adding start var to a model need to read the Get/Set activity again
            var globalActivity = _policyDescription.GetGlobalActivity(parameterType);
            // A new StartParametersAccessor turns the parameter into an out argument of the
            // matching global activity, and appending it makes it show up in later scope queries.
            var accessor = new StartParametersAccessor();
            var outArg = accessor.Read(startParameter, globalActivity);
            globalActivity.OutArguments = globalActivity.OutArguments.Concat(new[] { outArg });
            
            return outArg;
        }

        public void SetOutputArgumentToReference(OutArgumentDescription outArg, VariableDescription variable)
        {
            // Points the out argument at the variable by name only; Update then writes that into
            // the raw data.
            outArg.ReferenceValue = variable.Name;
            Update(outArg);
        }
    }
}
