/*
 * Exposes the policy's global output parameters as one activity whose only arguments are inputs,
 * one per parameter. The activity object is a tuple holding a dictionary that maps each parameter
 * name to its display name, type literal and display value, plus a LinkManager and the
 * PolicyDescription. Read turns each parameter into a Reference input when a link in the
 * LinkManager targets it, and into a Literal of its display value otherwise. WriteInArgument
 * stores the parameter back and replaces its link. Link tuples hold the source "moniker.property",
 * the target moniker, an empty string and the parameter name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutomationManager.Workflow.Utilities;
using JetBrains.Annotations;
using PolicyExecutor;

namespace AutomationManager.Workflow.ActivityAccessors
{
	public class OutputParametersAccessor : IActivityAccessor
	{
		/// <summary>
		/// Created on first use by GetMoniker and then reused.
		/// </summary>
		[CanBeNull] private PolicyNamingScheme _namingScheme;

		[CanBeNull]
		private PolicyReader policyReader;

		private string GetMoniker(GlobalActivityType globalActivityType)
		{
			if (_namingScheme == null)
			{
				_namingScheme = new PolicyNamingScheme();
			}
			return _namingScheme.GetNamingInfoForGlobalActivity(globalActivityType).Moniker;
		}

		/// <summary>
		/// Expects "moniker.property" with at least one dot; any parts after the second are
		/// ignored. Links from global variables or output parameters resolve to the bare property
		/// name. A link from a known activity resolves to that out argument's ReferenceValue, so
		/// "m1.Result" with Result referencing "total" gives "total". If the activity or argument
		/// is not found, the raw string is returned.
		/// </summary>
		private string ConvertOutputLinkToProperExpression(PolicyDescription policy, string outputLinkStr)
		{
			var parts = outputLinkStr.Split('.');
			var sourceMoniker = parts[0];
			var sourcePropertyName = parts[1];

			if (new[] {GlobalActivityType.GlobalVariables, GlobalActivityType.OutputParameters}.Select(GetMoniker).Contains(sourceMoniker))
			{
				return sourcePropertyName;
			}
			var sourceActivity = policy.FindByMoniker(sourceMoniker);

			if (sourceActivity == null)
			{
				return outputLinkStr;
			}

			var referencedOutArg = sourceActivity.OutArguments.FirstOrDefault(a => a.Name == sourcePropertyName);

			if (referencedOutArg == null)
			{
				return outputLinkStr;
			}

			return referencedOutArg.ReferenceValue;
		}


		[CanBeNull]
		private string GetLinkExpression(string parameterName, [NotNull] PolicyDescription policy, [NotNull] PolicyExecutor.LinkManager linkManager)
		{
			var targetMoniker = GetMoniker(GlobalActivityType.OutputParameters);
			// Only the first link whose fourth item equals the parameter name is used.
			var linkInfo = linkManager.Get(targetMoniker).FirstOrDefault(l => l.Item4 == parameterName);

			if (linkInfo == null)
			{
				return null;
			}
			return ConvertOutputLinkToProperExpression(policy, linkInfo.Item1);
		}

		private InArgumentDescription ToInArgumentDescription(KeyValuePair<string, Tuple<string, string, object>> outputParameter, [NotNull] PolicyExecutor.LinkManager linkManager, PolicyDescription policy)
		{
			var linkExpression = GetLinkExpression(outputParameter.Key, policy, linkManager);
			// A null display value becomes an empty string.
			var inArgumentDescription = new SimpleInArgumentDescription
			{
				Name = outputParameter.Key,
				DisplayName = outputParameter.Value.Item1,
				Type = outputParameter.Value.Item2.GetTypeByLiteral(),
				DisplayValue = (outputParameter.Value.Item3 ?? string.Empty).ToString()
			};
			// A resolved link makes the value a Reference; without one, the display value itself
			// becomes the Literal expression.
			if (linkExpression != null)
			{
				inArgumentDescription.Value.Expression = linkExpression;
				inArgumentDescription.Value.ExpressionType = InArgumentExpressionType.Reference;
			}
			else
			{
				inArgumentDescription.Value.Expression = inArgumentDescription.DisplayValue;
				inArgumentDescription.Value.ExpressionType = InArgumentExpressionType.Literal;
			}

			return inArgumentDescription;
		}

		public ActivityDescription Read(object activityObj, RawPolicyData data)
		{
			var activityDescription = new ActivityDescription
			{
				InArguments = Enumerable.Empty<InArgumentDescription>(),
				OutArguments = Enumerable.Empty<OutArgumentDescription>(),
				SubSequences = Enumerable.Empty<SequenceDescription>(),
				IsGlobal = true,
				Type = typeof (Tuple<Dictionary<string, Tuple<string, string, object>>, PolicyExecutor.LinkManager, PolicyDescription>)
			};

			// A null object yields a description with no arguments that is still marked global and
			// carries the tuple type.
			if (activityObj == null)
			{
				return activityDescription;
			}
			
			var outputParameters = ((Tuple<Dictionary<string, Tuple<string, string, object>>, PolicyExecutor.LinkManager, PolicyDescription>) activityObj).Item1;
			var linkManager = ((Tuple<Dictionary<string, Tuple<string, string, object>>, PolicyExecutor.LinkManager, PolicyDescription>) activityObj).Item2;
			var policy = ((Tuple<Dictionary<string, Tuple<string, string, object>>, PolicyExecutor.LinkManager, PolicyDescription>)activityObj).Item3;

			activityDescription.InArguments = outputParameters.Select(p => ToInArgumentDescription(p, linkManager, policy)).ToList();
			// Each input gets its Parent set so it can be traced back to this activity
			// description.
			foreach (var arg in activityDescription.InArguments)
			{
				arg.Parent = activityDescription;
			}
			return activityDescription;
		}

		public IEnumerable<object> GetSubSequenceObjects(object activityObj, RawPolicyData data)
		{
			return Enumerable.Empty<object>();
		}

		public void EnsureConsistencyOfDependentData(ActivityDescription activityDescription)
		{
		}

		public void WriteInArgument(InArgumentDescription inArg, RawPolicyData data)
		{
			var moniker = GetMoniker(GlobalActivityType.OutputParameters);
			// The entry is replaced with the display name, the storage type's literal and the
			// display value.
			data.OutputParameters[inArg.Name] = Tuple.Create(inArg.DisplayName, inArg.StorageType.GetLiteralByType(), (object) inArg.DisplayValue);
			// The first existing link into this parameter is removed, so a literal write leaves
			// the parameter unlinked and a reference write ends with only the new link.
			var itemToRemove = data.LinkManager.hashset.FirstOrDefault(l => l.Item2 == moniker && l.Item4 == inArg.Name);
			if (itemToRemove != null)
			{
				data.LinkManager.hashset.Remove(itemToRemove);
			}

			if (!inArg.Value.IsReference)
			{
				return;
			}

			// The reader is built once and reused; the whole policy is re-read from data to find
			// the out argument that the reference points at.
			if (policyReader == null)
			{
				policyReader = new PolicyReader(new RawPolicyDataFormat(new ActivityAccessorsCollection(), new SequenceAccessor()));
			}
			var outArgDescription = policyReader.Read(data).FindLinkSource(inArg);

			// With no source found, the parameter stays unlinked.
			if (outArgDescription == null)
			{
				return;
			}

			// Uses the same "moniker.name" form that ConvertOutputLinkToProperExpression parses
			// back.
			var currentExpression = string.Format("{0}.{1}", outArgDescription.Parent.Moniker, outArgDescription.Name);

			data.LinkManager.hashset.Add(Tuple.Create(currentExpression, moniker, String.Empty, inArg.Name));
		}

		public void WriteOutArgument(OutArgumentDescription outArg, RawPolicyData data)
		{
			// Output parameters are exposed only as inputs, so writing an output always throws.
			throw new NotSupportedException("OutputParameters object cannot contain OutArgs.");
		}
	}
}
