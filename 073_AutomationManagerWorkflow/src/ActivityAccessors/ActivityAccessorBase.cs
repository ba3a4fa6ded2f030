/*
 * Implements IActivityAccessor.Read as a template. Subclasses supply the argument name lists, the
 * per-argument readers and the basic activity data, and Read assembles these into one
 * ActivityDescription. Writing arguments and listing nested sequences are left fully abstract.
 * EnsureConsistencyOfDependentData does nothing by default, so only accessors with derived data
 * override it.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic.Activities;

namespace AutomationManager.Workflow.ActivityAccessors
{
  /// <summary>
  /// Base class for implementation of <see cref="IActivityAccessor"/>.
  /// </summary>
  public abstract class ActivityAccessorBase : IActivityAccessor
  {
    #region Abstract members

    protected abstract IEnumerable<string> GetInArgsList(object activityObj, RawPolicyData data);
    protected abstract InArgumentDescription ReadInArgument(object activityObj, string argName, RawPolicyData data);
    protected abstract IEnumerable<string> GetOutArgsList(object activityObj, RawPolicyData data);
    protected abstract OutArgumentDescription ReadOutArgument(object activityObj, string argName, RawPolicyData data);
    protected abstract ActivityDescription ReadBasicData(object activityObj, RawPolicyData data);

    public abstract IEnumerable<object> GetSubSequenceObjects(object activityObj, RawPolicyData data);

    public abstract void WriteInArgument(InArgumentDescription inArg, RawPolicyData data);
    public abstract void WriteOutArgument(OutArgumentDescription outArg, RawPolicyData data);

    #endregion

    #region Private members

    private IEnumerable<InArgumentDescription> ReadInArguments(object activityObj, RawPolicyData data)
    {
      // This sequence is lazy: each enumeration calls ReadInArgument again and creates new
      // description objects.
      return GetInArgsList(activityObj, data).Select(argName => ReadInArgument(activityObj, argName, data));
    }

    private IEnumerable<OutArgumentDescription> ReadOutArguments(object activityObj, RawPolicyData data)
    {
      return GetOutArgsList(activityObj, data).Select(argName => ReadOutArgument(activityObj, argName, data));
    }
    #endregion

    #region Implementation of IActivityAccessor

    /// <see cref="IActivityAccessor.Read"/>
    public ActivityDescription Read(object activityObj, RawPolicyData data)
    {
      // ToArray builds each description once, so the Parent links set below land on the same
      // instances stored in desc. A lazy sequence would hand out fresh objects without Parent on
      // every enumeration.
      InArgumentDescription[] inArguments = ReadInArguments(activityObj, data).ToArray();
      OutArgumentDescription[] outArguments = ReadOutArguments(activityObj, data).ToArray();
      // Arguments are read before the basic data, so a failing argument lookup throws before any
      // description exists.
      ActivityDescription desc = ReadBasicData(activityObj, data);
      desc.InArguments = inArguments;
      desc.OutArguments = outArguments;
      // The write methods later use Parent to reach the owning activity.
      foreach (InArgumentDescription arg in inArguments)
      {
        arg.Parent = desc;
      }
      foreach (OutArgumentDescription arg2 in outArguments)
      {
        arg2.Parent = desc;
      }
      return desc;
    }

    /// <see cref="IActivityAccessor.EnsureConsistencyOfDependentData"/>
    public virtual void EnsureConsistencyOfDependentData(ActivityDescription activity)
    {
    }

    #endregion
  }
}
