/*
 * Turns a workflow activity into an ActivityDescription by reflection, and writes edited argument
 * descriptions back into the designer model. Reading starts from the activity's InArgument and
 * OutArgument properties. Each in-argument may have companion properties named with the suffixes
 * _DisplayArg, _Item, _ItemProp and _Type, and metadata from ObjectMetadataProvider decides which
 * kind of in-argument description is built. Writing finds the ModelItem through the description's
 * Parent moniker, so it needs a description that ActivityAccessorBase.Read produced.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutomationManager.Common.Helpers;
using AutomationManager.Workflow.Utilities;
using PolicyExecutionEngine.Metadata;
using PolicyExecutor;
using Microsoft.VisualBasic.Activities;

namespace AutomationManager.Workflow.ActivityAccessors
{
  /// <summary>
  /// Reads Activity arguments that are in the normal form: name, name + "_DisplayArg", name + "_Item", name + "_ItemProp", name + "_Type".
  /// </summary>
  public class ActivityAccessor : ActivityAccessorBase
  {
    /// <summary>
    /// Lists the InArgument properties left after hidden base-class duplicates are dropped, except
    /// AssemblyName and the _Item companions, which ReadInArgument reads as part of their main
    /// argument.
    /// </summary>
    protected override IEnumerable<string> GetInArgsList(object activityObj, RawPolicyData rawPolicyData)
    {
      return activityObj.GetType()
                        .GetPropertiesOfType<InArgument>()
                        .Select(p => p.Name)
                        .Where(n => n != "AssemblyName")
                        .Where(n => !n.EndsWith("_Item"));
    }

    protected override InArgumentDescription ReadInArgument(object activityObj, string argName, RawPolicyData rawPolicyData)
    {
      Type type = activityObj.GetType();
      // First throws InvalidOperationException when the metadata has no input parameter of this
      // name, so every listed property needs a metadata entry.
      ParameterMetadata meta = rawPolicyData.ObjectMetadataProvider.GetMetadata(type).InputParameters.First(p => p.Name == argName);
      PropertyInfo property = type.GetAccesibleProperty(argName);
      string argumentName = property.Name;
      string displayArgName = argumentName + "_DisplayArg";
      string valueItemName = argumentName + "_Item";
      string sourceValuePropertyItemName = argumentName + "_ItemProp";
      string displayValue = type.GetPropertyValueOrDefault<string>(activityObj, displayArgName);
      InArgument inArg = property.GetValue(activityObj, null) as InArgument;
      // The value comes from the _Item companion first, then from the argument itself, and falls
      // back to an empty InArgumentValue, so Value is never null.
      InArgumentValue value = type.GetPropertyValueOrDefault<InArgument>(activityObj, valueItemName).GetValueDescription() ?? inArg.GetValueDescription() ?? new InArgumentValue();

      string sourceValuePropertyItem = type.GetPropertyValueOrDefault<string>(activityObj, sourceValuePropertyItemName);
      InArgumentDescription inArgumentDescription = null;
      // UseSameTypeAs is only looked at once SupportedTypes is set. With no supported types the
      // type is the property's generic argument: InArgument<string> gives string, and a
      // non-generic InArgument gives null.
      if (meta.SupportedTypes == null)
      {
        inArgumentDescription = new SimpleInArgumentDescription()
        {
          Type = property.PropertyType.GetGenericArguments().FirstOrDefault(),
        };
      }
      else if (meta.UseSameTypeAs != null)
      {
        inArgumentDescription = new SameTypeInArgumentDescription()
        {
          PrimaryArgumentName = meta.UseSameTypeAs
        };
      }
      else
      {
        inArgumentDescription = new MultitypedInArgumentDescription()
        {
          Types = meta.SupportedTypes,
        };
      }
      inArgumentDescription.Name = argumentName;
      // For in-arguments the display name is just the property name; no metadata label is used.
      inArgumentDescription.DisplayName = property.Name;
      inArgumentDescription.DisplayValue = displayValue;
      inArgumentDescription.Value = value;
      inArgumentDescription.SourceValuePropertyName = sourceValuePropertyItem;
      inArgumentDescription.IsGlobalVariablesOnly = meta.IsGlobalVariablesOnly;

      return inArgumentDescription;
    }

    public override void WriteInArgument(InArgumentDescription inArg, RawPolicyData data)
    {
      // Parent is set by ActivityAccessorBase.Read, and its Moniker is only filled in
      // ReadBasicData for a ScriptActivity.
      ModelItem activityItem = data.WorkflowModel.FindByMoniker(inArg.Parent.Moniker);
      string isTextLinkPropertyName = ReflectionHelper.GetPropertyName<ScriptActivity>(@_ => @_.m_bTextLinkChange);
      ModelProperty modelPropertyIsTextLinkChange = activityItem.Properties[isTextLinkPropertyName];
      ModelProperty modelPropertyArg = activityItem.Properties[inArg.Name];
      ModelProperty modelPropertyDisplayArg = activityItem.Properties[inArg.Name + "_DisplayArg"];
      ModelProperty modelPropertyItem = activityItem.Properties[inArg.Name + "_Item"];
      ModelProperty modelPropertyItemProp = activityItem.Properties[inArg.Name + "_ItemProp"];
      ModelProperty modelPropertyType = activityItem.Properties[inArg.Name + "_Type"];

      // When the activity has no property of this name, it is left untouched and no editing scope
      // is opened.
      if (modelPropertyArg == null)
        return;

      ModelEditingScope modeEditingScope = activityItem.BeginEdit();
      bool isList = modelPropertyItem != null && modelPropertyItemProp != null;

      // A list argument that names a source property stores its value object-typed in _Item and
      // clears the main argument; otherwise the main argument gets the value and a list's _Item is
      // cleared, so the value is never held in both.
      bool valuePropertyItem = isList && inArg.SourceValuePropertyName != null;
      InArgument arg = valuePropertyItem ? null : inArg.ToExpression(null);
      InArgument item = valuePropertyItem ? inArg.ToExpression(typeof(object)) : null;

      // The text-link flag stays true while the properties below change and is reset only after
      // the scope completes.
      modelPropertyIsTextLinkChange.SetValue(true);

      if (modelPropertyDisplayArg != null)
        modelPropertyDisplayArg.SetValue(inArg.DisplayValue);

      modelPropertyArg.SetValue(arg);

      if (isList)
      {
        modelPropertyItem.SetValue(item);
        // _ItemProp is written even when SourceValuePropertyName is null, which clears an earlier
        // source property.
        modelPropertyItemProp.SetValue(inArg.SourceValuePropertyName);
      }

      if (modelPropertyType != null)
      {
        modelPropertyType.SetValue(inArg.ActualValueType);
      }

      modeEditingScope.Complete();

      modelPropertyIsTextLinkChange.SetValue(false);
    }

    public override void WriteOutArgument(OutArgumentDescription outArg, RawPolicyData data)
    {
      ModelItem activity = data.WorkflowModel.FindByMoniker(outArg.Parent.Moniker);
      // The element type is only known at runtime, so OutArgument<T> wrapping
      // VisualBasicReference<T> is built by reflection; Type string with ReferenceValue "total"
      // gives an OutArgument<string> bound to the VB expression total.
      object visualBasicValue = Activator.CreateInstance(typeof(VisualBasicReference<>).MakeGenericType(outArg.Type), outArg.ReferenceValue);
      object outArgument = Activator.CreateInstance(typeof(OutArgument<>).MakeGenericType(outArg.Type), visualBasicValue);
      activity.Properties[outArg.Name].SetValue(outArgument);
    }

    protected override IEnumerable<string> GetOutArgsList(object activityObj, RawPolicyData rawPolicyData)
    {
      return activityObj.GetType().GetPropertiesOfType<OutArgument>().Select(p => p.Name);
    }

    /// <summary>
    /// Returns null, not an empty sequence, when the output parameter or its property list is
    /// missing; the metadata Label becomes DisplayName.
    /// </summary>
    private IEnumerable<ComplexObjectPropertyDescription> GetComplexObjectProperties(ObjectMetadata objectMetadata, string propertyName)
    {
      ParameterMetadata outParameterMetadata = objectMetadata.OutputParameters.FirstOrDefault(p => p.Name == propertyName);

      if (outParameterMetadata == null)
        return null;

      if (outParameterMetadata.Properties == null)
        return null;

      return outParameterMetadata.Properties.Select(p => new ComplexObjectPropertyDescription()
      {
        Name = p.Name,
        DisplayName = p.Label,
        Type = p.Type,
        Description = p.Description
      });
    }

    protected override OutArgumentDescription ReadOutArgument(object activityObj, string argName, RawPolicyData rawPolicyData)
    {
      Type type = activityObj.GetType();
      System.Reflection.PropertyInfo property = type.GetAccesibleProperty(argName);
      OutArgument outArg = property.GetValue(activityObj, null) as OutArgument;
      ObjectMetadata meta = rawPolicyData.ObjectMetadataProvider.GetMetadata(type);
      // First throws when the metadata has no output parameter of this name.
      ParameterMetadata paramMeta = meta.OutputParameters.First(a => a.Name == property.Name);

      // ReferenceValue is the expression text of the bound VisualBasicReference, which is the
      // reverse of what WriteOutArgument builds.
      return new OutArgumentDescription()
      {
        Name = property.Name,
        DisplayName = paramMeta.DisplayName,
        Description = paramMeta.Description,
        Type = property.PropertyType.GetGenericArguments().FirstOrDefault(),
        ReferenceValue = outArg.GetExpressionString(typeof(VisualBasicReference<>)),
        ComplexObjectProperties = GetComplexObjectProperties(meta, property.Name),
      };
    }

    protected override ActivityDescription ReadBasicData(object activityObj, RawPolicyData rawPolicyData)
    {
      // The cast throws InvalidCastException for non-Activity objects. Missing metadata here only
      // leaves TypeDescription null, unlike in the argument readers.
      Activity activityUnkn = (Activity)activityObj;
      Type type = activityUnkn.GetType();
      ObjectMetadata meta = rawPolicyData.ObjectMetadataProvider.GetMetadata(type);
      string activityDescription = meta != null ? meta.Description : null;
      ActivityDescription result = new ActivityDescription()
      {
        Type = type,
        DisplayName = activityUnkn.DisplayName,
        TypeDescription = activityDescription,
      };
      if (activityUnkn is ScriptActivity)
      {
        result.Moniker = (activityUnkn as ScriptActivity).Moniker;
      }
      return result;
    }

    /// <summary>
    /// A plain activity has no nested sequences; the control-flow accessors override this.
    /// </summary>
    public override IEnumerable<object> GetSubSequenceObjects(object activityObj, RawPolicyData rawPolicyData)
    {
      yield break;
    }
  }
}
