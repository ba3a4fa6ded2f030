/*
 * Exposes an if object's IfOption as its only nested sequence and keeps all argument handling.
 */
using System.Collections.Generic;
using PolicyExecutor;

namespace AutomationManager.Workflow.ActivityAccessors
{
  public class IfActivityAccessor : ActivityAccessor
  {
    public override IEnumerable<object> GetSubSequenceObjects(object activityObj, RawPolicyData rawPolicyData)
    {
      IfObject ifObject = (IfObject)activityObj;
      yield return ifObject.IfOption;
    }
  }
}
