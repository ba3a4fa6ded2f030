/*
 * Turns raw workflow data into a PolicyDescription tree. Read unwraps the root to the policy
 * sequence, and ReadSequence and ReadActivity then recurse through activities and their
 * sub-sequences, setting parent links in both directions. Next, the global-parameter activities
 * are read and placed around the root sequence's activities, and an editor bound to the same raw
 * data is attached. Finally, each activity gets its policy and a consistency pass, which runs only
 * after every activity, including the globals, is in the tree.
 */
using System;
using System.Activities.Presentation.Model;
using System.Linq;
using AutomationManager.Common;
using PolicyExecutor;

namespace AutomationManager.Workflow
{
    public class PolicyReader
    {
        private readonly RawPolicyDataFormat _rawPolicyDataFormat;

        public PolicyReader(RawPolicyDataFormat rawPolicyDataFormat)
        {
            _rawPolicyDataFormat = rawPolicyDataFormat;
        }

        public PolicyDescription Read(RawPolicyData rawPolicyData)
        {
            if (rawPolicyData == null)
            {
                throw new NullReferenceException("Raw policy data is null");
            }

            var workflowRootItem = rawPolicyData.WorkflowModel.Root;

            //Check if we have a designer file or .xaml file
            if ((workflowRootItem.ItemType != typeof(PolicySequence)) && (workflowRootItem.Content != null))
            {
                // When the root is not the policy sequence itself but has content, the sequence is
                // taken from that content; the cast below expects a PolicySequence either way.
                workflowRootItem = workflowRootItem.Content.Value;
            }

            var policyRawObject = (PolicySequence)workflowRootItem.GetCurrentValue();

            var result = ReadPolicy(policyRawObject, rawPolicyData);
            // Globals are read after the main sequence so they can be placed at its start and end.
            ReadAllGlobalParameters(result, rawPolicyData);
            // The editor holds the same RawPolicyData instance, so its edits write into the data
            // this description was read from.
            result.Editor = new PolicyEditor(_rawPolicyDataFormat, rawPolicyData, result);

            // Find walks the finished tree, so the global activities also get Policy set here;
            // lookups such as FindLinkSource through an activity's Policy depend on it.
            foreach (var activityDescription in result.Find<ActivityDescription>())
            {
                activityDescription.Policy = result;
                _rawPolicyDataFormat.ActivityAccessors.GetAccessorByType(activityDescription.Type).EnsureConsistencyOfDependentData(activityDescription);
            }
            return result;
        }

        private SequenceDescription ReadSequence(object sequence, RawPolicyData rawPolicyData)
        {
            var result = _rawPolicyDataFormat.SequenceAccessor.Read(sequence);
            result.Activities =
                _rawPolicyDataFormat.SequenceAccessor.GetActivityObjects(sequence).Select(
                    activity => ReadActivity(activity, rawPolicyData)).Where(activity => activity != null).ToList();
            foreach (ActivityDescription activity in result.Activities)
            {
                activity.ParentSequence = result;
            }
            return result;
        }

        /// <summary>
        /// Any failure in reading an activity or its nested sequences is wrapped in
        /// AutomationObjectNotSupportedException, so a nested failure is wrapped again at each
        /// enclosing level.
        /// </summary>
        private ActivityDescription ReadActivity(object activity, RawPolicyData rawPolicyData)
        {
            try
            {
                var nfo = _rawPolicyDataFormat.ActivityAccessors.GetAccessor(activity);
                if (nfo == null) return null;

                var activityReference = nfo.Read(activity, rawPolicyData);
                var subsequences =
                    nfo.GetSubSequenceObjects(activity, rawPolicyData).Select(seq => ReadSequence(seq, rawPolicyData));

                // ToArray forces the lazy ReadSequence calls here, inside the try, so their errors
                // are caught and wrapped.
                activityReference.SubSequences = subsequences.ToArray();
                foreach (SequenceDescription subSequence in activityReference.SubSequences)
                {
                    subSequence.Parent = activityReference;
                }
                return activityReference;
            }
            catch(Exception ex)
            {
                // The type name for the error comes from a ScriptActivity's TypeName when the
                // object is one, and from ToString otherwise.
                var nfoExecScript = activity as ScriptActivity;
                var typeName = nfoExecScript != null ? nfoExecScript.TypeName : activity.ToString();

                throw new AutomationObjectNotSupportedException("Cannot read an automation object", ex, typeName);
            }
        }

        private PolicyDescription ReadPolicy(PolicySequence policy, RawPolicyData rawPolicyData)
        {
            return new PolicyDescription
            {
                NamingScheme = new PolicyNamingScheme(),
                Sequence = ReadSequence(policy, rawPolicyData)
            };
        }

        /// <summary>
        /// Reads a global parameters activity.
        /// </summary>
        /// <returns>The activity, attached to the policy's sequence and named by the naming scheme.</returns>
        private ActivityDescription ReadGlobalParameters(
            object paramsObject,
            GlobalActivityType globalActivityType,
            PolicyDescription policy,
            RawPolicyData rawPolicyData)
        {
            var namingInfo = policy.NamingScheme.GetNamingInfoForGlobalActivity(globalActivityType);
            // The accessor is chosen from the runtime object passed in, so the tuple built for
            // output parameters is routed by its own type.
            var result = _rawPolicyDataFormat.ActivityAccessors.GetAccessor(paramsObject).Read(paramsObject, rawPolicyData);
            result.ParentSequence = policy.Sequence;
            // Display name and moniker come from the naming scheme, and GetGlobalActivity later
            // finds the activity again by that moniker.
            result.DisplayName = namingInfo.DispalyName;
            result.Moniker = namingInfo.Moniker;
            return result;
        }

        private void ReadAllGlobalParameters(PolicyDescription policy, RawPolicyData rawPolicyData)
        {
            var policaVariables = ReadGlobalParameters(rawPolicyData.PolicyModel.GlobalVariables, GlobalActivityType.GlobalVariables, policy, rawPolicyData);
            var inputParameters = ReadGlobalParameters(rawPolicyData.PolicyModel.InputParameters, GlobalActivityType.InputParameters, policy, rawPolicyData);

            // Global variables and input parameters go first, in that order, ahead of every policy
            // activity; output parameters are appended last.
            policy.Sequence.Activities =  new[] { policaVariables, inputParameters }.Concat(policy.Sequence.Activities);

            // The output parameters are read from three objects, so the output list, link manager
            // and policy are bundled into one tuple for the accessor.
            var readRequest = Tuple.Create(rawPolicyData.OutputParameters, rawPolicyData.LinkManager, policy);

            var outputParameters = ReadGlobalParameters(readRequest, GlobalActivityType.OutputParameters, policy, rawPolicyData);
            policy.Sequence.Activities = policy.Sequence.Activities.Concat(new[] { outputParameters });
        }

    }
}
