using System;
using System.Collections.Generic;
using System.Linq;
using PolicyExecutor;

namespace AutomationManager.Workflow.ActivityAccessors
{
  /// <summary>
  /// Shows policy start parameters as a global pseudo-activity whose only outputs are the
  /// parameters.
  /// </summary>
  public class StartParametersAccessor : IActivityAccessor
  {
    public OutArgumentDescription Read(StartParameterDescription startParameter, ActivityDescription parent)
    {
      return new OutArgumentDescription()
      {
        Name = startParameter.Name,
        DisplayName = startParameter.DisplayName,
        Type = startParameter.Type,
        DefaultValue = startParameter.DefaultValue != null ? startParameter.DefaultValue.ToString() : string.Empty,
        ReferenceValue = startParameter.Name, // There is no expression as associated variable is of the same name
        SourceObject = startParameter, //used later during write operation
        Parent = parent, // used to update reference of dependent InArguments
      };
    }

    public ActivityDescription Read(object activityObj, RawPolicyData data)
    {
      ActivityDescription result = new ActivityDescription()
      {
        InArguments = Enumerable.Empty<InArgumentDescription>(),
        OutArguments = Enumerable.Empty<OutArgumentDescription>(),
        SubSequences = Enumerable.Empty<SequenceDescription>(),
        IsGlobal = true,
        Type = typeof(IEnumerable<StartParameterDescription>)
      };

      // With no start parameters, the pseudo-activity is still returned, with empty argument
      // lists.
      if (activityObj == null)
      {
        // do not return null, as palceholders will not exist for input params which are not added to the policy.

        // returning empty result which is already initialized
        // as there is no policy.StartParameters
        return result;
      }

      IEnumerable<StartParameterDescription> startParameters = (IEnumerable<StartParameterDescription>)activityObj;

      // ToList fixes the descriptions, so SourceObject and Parent refer to one stable set.
      result.OutArguments = startParameters.Select(inputParam => Read(inputParam, result)).ToList();
      
      return result;
    }

    public IEnumerable<object> GetSubSequenceObjects(object activityObj, RawPolicyData data)
    {
      yield break;
    }

    public void WriteInArgument(InArgumentDescription inArg, RawPolicyData data)
    {
      throw new NotSupportedException("Input Parameters and Global Variables objects cannot contain InArgs.");
    }

    public void WriteOutArgument(OutArgumentDescription outArg, RawPolicyData data)
    {
      PolicyDescription policy = outArg.Parent.Policy;
      StartParameterDescription startParamDescription = (StartParameterDescription)outArg.SourceObject;
      // The old name is captured before renaming, so inputs that still reference it can be found.
      string originalVariableName = startParamDescription.Name;

      // Update start parameter
      startParamDescription.Name = outArg.Name;
      startParamDescription.DisplayName = outArg.DisplayName;

      startParamDescription.Type = outArg.Type;
      startParamDescription.DefaultValue = outArg.DefaultValue;

      outArg.ReferenceValue = startParamDescription.Name;

      // Update elements
      IEnumerable<InArgumentDescription> dependentInArguments = policy.Find((InArgumentDescription a) => a.Value != null && a.Value.IsReference && a.Value.Expression == originalVariableName);

      foreach (var dependentInArgument in dependentInArguments)
      {
        // Relinks each dependent input to the renamed parameter so its reference follows the new
        // name.
        policy.Editor.LinkArguments(outArg, dependentInArgument, null);
      }
    }

    public void EnsureConsistencyOfDependentData(ActivityDescription activityDescription) { }
  }
}
