/*
 * Reads and writes the arguments of activities that keep their inputs and outputs in the InArgs
 * and OutArgs dictionary properties instead of in typed properties. Reading works on the live
 * activity object through reflection. Writing goes through the designer model item found by the
 * argument's parent moniker, so reading and writing use different sources. Outputs can be of
 * either kind: typed OutArgument properties are handled by the base accessor, and only names
 * present in OutArgs are handled here.
 */
using System;
using System.Activities;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Activities.Presentation.Model;
using Microsoft.VisualBasic.Activities;
using PolicyExecutor;
using AutomationManager.Workflow.Utilities;

namespace AutomationManager.Workflow.ActivityAccessors
{
	public class DynamicArgumentsActivityAccessor : ActivityAccessor
	{
		#region Methods

		/// <summary>
		/// Looks up the activity's InArgs property by name through reflection, so it works for any
		/// activity type that exposes it.
		/// </summary>
		protected Dictionary<string, InArg> GetInArgsDictionary(object activityObj)
		{
			// ReSharper disable PossibleNullReferenceException
			return activityObj.GetType().GetPropertyValue<Dictionary<string, InArg>>(activityObj, "InArgs");
			// ReSharper restore PossibleNullReferenceException
		}

		protected override IEnumerable<string> GetInArgsList(object activityObj, RawPolicyData rawPolicyData)
		{
			return GetInArgsDictionary(activityObj).Keys;
		}

		protected override InArgumentDescription ReadInArgument(object activityObj, string argName, RawPolicyData rawPolicyData)
		{
			// argName should come from GetInArgsList; the dictionary indexer throws
			// KeyNotFoundException for an unknown name.
			var inArg = GetInArgsDictionary(activityObj)[argName];
			// The value comes from Arg, or from Item when Arg is null; Item is the slot used when
			// the input is bound to a source property named by ItemProp, matching how
			// WriteInArgument fills them.
			return new SimpleInArgumentDescription
				   	{
				   		Name = inArg.Name,
				   		DisplayName = inArg.DisplayName,
				   		Type = inArg.ArgType.GetTypeByLiteral(),
				   		DisplayValue = inArg.DisplayArg,
				   		Value = ((InArgument)(inArg.Arg ?? inArg.Item)).GetValueDescription(),
				   		SourceValuePropertyName = inArg.ItemProp
				   	};
		}

		private Dictionary<string, OutArg> GetOutArgsDictionary(object activityObj)
		{
			// ReSharper disable PossibleNullReferenceException
			return activityObj.GetType().GetPropertyValue<Dictionary<string, OutArg>>(activityObj, "OutArgs");
			// ReSharper restore PossibleNullReferenceException
		}

		protected override IEnumerable<string> GetOutArgsList(object activityObj, RawPolicyData rawPolicyData)
		{
			var staticOutArgs = GetOutArgsDictionary(activityObj).Keys;
			// Typed OutArgument property names come first and the OutArgs keys are appended after
			// them.
			var staticOutArgsNames = activityObj.GetType().GetPropertiesOfType<OutArgument>().Select(p => p.Name).ToList();
			staticOutArgsNames.AddRange(staticOutArgs);
			return staticOutArgsNames;
		}

		protected override OutArgumentDescription ReadOutArgument(object activityObj, string argName, RawPolicyData rawPolicyData)
		{
			// A typed OutArgument property with this name takes precedence, and OutArgs is
			// consulted only when none exists; an unknown name there throws KeyNotFoundException.
			var result = activityObj.GetType().GetPropertiesOfType<OutArgument>().FirstOrDefault(x => x.Name.Equals(argName));
			if (result == null)
			{
				var outArg = GetOutArgsDictionary(activityObj)[argName];

				return new OutArgumentDescription
				{
					Name = outArg.Name,
					DisplayName = outArg.DisplayName,
					Type = outArg.ArgType.GetTypeByLiteral(),
					ReferenceValue = outArg.Arg.GetExpressionString(typeof (VisualBasicReference<>))
				};
			}

			// Typed properties are read by the base accessor.
			return base.ReadOutArgument(activityObj, argName, rawPolicyData);
		} 

		#endregion

		#region Overrides of ActivityAccessor

		public override void WriteInArgument(InArgumentDescription inArg, RawPolicyData data)
		{
			var activityDescription = inArg.Parent;
			// ReSharper disable PossibleNullReferenceException
			var modelItem = data.WorkflowModel.FindByMoniker(activityDescription.Moniker);
			var dynamicArg = inArg.ToExpression();
			// Works on the dictionary currently held by the model item; a new entry, with its type
			// literal, is created only when the name is missing, so existing entries keep their
			// ArgType.
			var inArgs = (Dictionary<string, InArg>) modelItem.Properties["InArgs"].Value.GetCurrentValue();
			if (!inArgs.ContainsKey(inArg.Name))
			{
				inArgs[inArg.Name] = new InArg
				{
					ArgType = inArg.ActualValueType.GetLiteralByType()
				};
			}
			inArgs[inArg.Name].Name = inArg.Name;
			inArgs[inArg.Name].DisplayName = inArg.DisplayName;
			inArgs[inArg.Name].DisplayArg = inArg.DisplayValue;

			// Arg and Item are exclusive: a plain value goes to Arg, a value bound to a source
			// property goes to Item with ItemProp naming that property, and the other slot is
			// cleared.
			if (inArg.SourceValuePropertyName == null)
			{
				inArgs[inArg.Name].Arg = dynamicArg;
				inArgs[inArg.Name].Item = null;
				inArgs[inArg.Name].ItemProp = null;
			}
			else
			{
				inArgs[inArg.Name].Arg = null;
				inArgs[inArg.Name].Item = dynamicArg;
				inArgs[inArg.Name].ItemProp = inArg.SourceValuePropertyName;
			}
			
			// Writing the dictionary back through the model property makes the change go through
			// the model item instead of only mutating the object it holds.
			modelItem.Properties["InArgs"].SetValue(inArgs);
			// ReSharper restore PossibleNullReferenceException
		}

		public override void WriteOutArgument(OutArgumentDescription outArg, RawPolicyData data)
		{
			var activityDescription = outArg.Parent;

			// ReSharper disable PossibleNullReferenceException
			var modelItem = data.WorkflowModel.FindByMoniker(activityDescription.Moniker);
			var outArgs = (Dictionary<string, OutArg>)modelItem.Properties["OutArgs"].Value.GetCurrentValue();
			// Only names already in OutArgs are written here; any other name is treated as a typed
			// property and passed to the base accessor.
			if (outArgs.ContainsKey(outArg.Name))
			{
				// The generic types are built at run time from outArg.Type: for Type int and
				// ReferenceValue "total" this gives an OutArgument<int> wrapping a
				// VisualBasicReference<int> over "total".
				var reference = Activator.CreateInstance(typeof(VisualBasicReference<>).MakeGenericType(outArg.Type), outArg.ReferenceValue);
				var dynamicArg = Activator.CreateInstance(typeof(OutArgument<>).MakeGenericType(outArg.Type), reference) as OutArgument;
				
				outArgs[outArg.Name].Arg = dynamicArg;
				outArgs[outArg.Name].DisplayName = outArg.DisplayName;
				
				modelItem.Properties["OutArgs"].SetValue(outArgs);
			}
			else
			{
				base.WriteOutArgument(outArg, data);
			}
		}

		#endregion
	}
}
