/*
 * Exposes both branches of an if-else, IfOption then ElseOption, as nested sequences built at call
 * time.
 */
using System.Collections.Generic;
using PolicyExecutor;

namespace AutomationManager.Workflow.ActivityAccessors
{
  public class IfElseActivityAccessor : ActivityAccessor
  {
    public override IEnumerable<object> GetSubSequenceObjects(object activityObj, RawPolicyData rawPolicyData)
    {
      IfElse ifElse = (IfElse)activityObj;

      return new[] { ifElse.IfOption, ifElse.ElseOption };
    }
  }
}
