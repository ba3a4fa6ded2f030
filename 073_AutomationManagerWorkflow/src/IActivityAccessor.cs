using System.Collections.Generic;

namespace AutomationManager.Workflow
{
	/// <summary>
	/// One implementation per activity kind; the policy reader and writer call these to move
	/// arguments between the workflow and editor descriptions.
	/// </summary>
	public interface IActivityAccessor
	{
		/// Reads activity according type and reader's input parameters (serialization methods in best case)
		ActivityDescription Read(object activityObj, RawPolicyData data);
		/// Gets list of activity's subsequences
		IEnumerable<object> GetSubSequenceObjects(object activityObj, RawPolicyData data);
		/// Fills non-serialized properties of activity (e.g. build presentation properties from ObjectArgProperties)
		void EnsureConsistencyOfDependentData(ActivityDescription activity);
		/// Writes value of arg and marks this value as source
		void WriteInArgument(InArgumentDescription inArg, RawPolicyData data);
		/// Writes link to variable
		void WriteOutArgument(OutArgumentDescription outArg, RawPolicyData data);
	}
 }
