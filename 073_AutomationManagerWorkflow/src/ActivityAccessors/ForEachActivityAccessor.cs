/*
 * Adds for-each loop handling to the standard accessor. The loop body Each is the only nested
 * sequence, and the ItemValue out-argument is flagged as living in the inner scope. After linking,
 * the iterator's complex-object properties are copied from whichever out-argument feeds the
 * CollectionName in-argument. Both property names are resolved once, in the static constructor.
 */
using System.Collections.Generic;
using System.Linq;
using AutomationManager.Common.Helpers;
using AutomationManager.Workflow.Utilities;
using PolicyExecutor;

namespace AutomationManager.Workflow.ActivityAccessors
{
  public class ForEachActivityAccessor : ActivityAccessor
  {
    private static readonly string _collectionValuePropertyName;
    private static readonly string _iteratorValuePropertyName;

    static ForEachActivityAccessor()
    {
      _collectionValuePropertyName = ReflectionHelper.GetPropertyName<ForEachLoop>(f => f.CollectionName);
      _iteratorValuePropertyName = ReflectionHelper.GetPropertyName<ForEachLoop>(f => f.ItemValue);
    }

    protected override OutArgumentDescription ReadOutArgument(object activityObj, string argName, RawPolicyData rawPolicyData)
    {
      OutArgumentDescription argDescription = base.ReadOutArgument(activityObj, argName, rawPolicyData);

      // Only the iterator variable is marked inner-scope.
      if (argDescription.Name == _iteratorValuePropertyName)
        argDescription.IsInnerScopeArgument = true;

      return argDescription;
    }

    public override IEnumerable<object> GetSubSequenceObjects(object activityObj, RawPolicyData rawPolicyData)
    {
      ForEachLoop forEachLoop = (ForEachLoop)activityObj;

      yield return forEachLoop.Each;
    }

    private IEnumerable<ComplexObjectPropertyDescription> GetComplexObjectPropertiesFromLinkedSource(ActivityDescription activityDescription, PolicyDescription policyDescription)
    {
      // First throws if the description lacks the collection in-argument.
      InArgumentDescription collectionValueDescription = activityDescription.InArguments.First(a => a.Name == _collectionValuePropertyName);

      // Only a reference to another variable can be traced back to a source; a literal collection
      // yields null.
      if (!collectionValueDescription.Value.IsReference)
        return null;

      OutArgumentDescription complexObjectDescriptionToUpdate = policyDescription.FindLinkSource(collectionValueDescription);

      if (complexObjectDescriptionToUpdate == null)
        return null;

      return complexObjectDescriptionToUpdate.ComplexObjectProperties.AsEnumerable();
    }

    public override void EnsureConsistencyOfDependentData(ActivityDescription activityDescription)
    {
      OutArgumentDescription complexObjectDescription = activityDescription.OutArguments.First(a => a.Name == _iteratorValuePropertyName);
      // Null is assigned when no source is found, so properties from an earlier link are cleared
      // rather than kept.
      complexObjectDescription.ComplexObjectProperties = GetComplexObjectPropertiesFromLinkedSource(activityDescription, activityDescription.Policy);
    }
  }
}
