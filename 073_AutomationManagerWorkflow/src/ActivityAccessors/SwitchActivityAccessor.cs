/*
 * Lists a switch activity's nested sequences for traversal: the case sequence first, then the
 * default option. Everything else comes from the base accessor.
 */
using System.Collections.Generic;
using PolicyExecutor;

namespace AutomationManager.Workflow.ActivityAccessors
{
	public class SwitchActivityAccessor : ActivityAccessor
	{
		#region Overrides of ActivityAccessor

		public override IEnumerable<object> GetSubSequenceObjects(object activityObj, RawPolicyData rawPolicyData)
		{
			var switchObject = (SwitchObject)activityObj;
			return new SequenceActivity[] { switchObject.CaseSequence, switchObject.DefaultOption };
		}

		#endregion
	}
}
