/*
 * Exposes a case object's ThenOption as its single nested sequence and inherits everything else.
 */
using System.Collections.Generic;
using PolicyExecutor;

namespace AutomationManager.Workflow.ActivityAccessors
{
  public class CaseActivityAccessor : ActivityAccessor
  {
    public override IEnumerable<object> GetSubSequenceObjects(object activityObj, RawPolicyData rawPolicyData)
    {
      CaseObject caseObject = (CaseObject)activityObj;
      yield return caseObject.ThenOption;
    }
  }
}
