/*
 * Reads a PowerShell-script argument from the dynamic argument dictionary instead of from
 * properties.
 */
using System;
using AutomationManager.Workflow.Utilities;
using PolicyExecutor;

namespace AutomationManager.Workflow.ActivityAccessors
{
  public class RunPowerShellScriptActivityAccessor : DynamicArgumentsActivityAccessor
  {
    protected override InArgumentDescription ReadInArgument(object activityObj, string argName, RawPolicyData rawPolicyData)
    {
      InArg arg = GetInArgsDictionary(activityObj)[argName];

      return new WeaklyTypedSimpleInArgumentDescription()
      {
        Name = arg.Name,
        DisplayName = arg.DisplayName,
        Type = TypeNamesHelper.GetTypeByLiteral(arg.ArgType),
        DisplayValue = arg.DisplayArg,
        Value = arg.Arg.GetValueDescription() ?? arg.Item.GetValueDescription(),
        SourceValuePropertyName = arg.ItemProp,
      };
    }
  }
}
