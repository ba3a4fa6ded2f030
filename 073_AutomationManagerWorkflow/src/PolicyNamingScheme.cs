/*
 * Produces names and labels for a policy. It builds unique variable names for out-arguments and
 * display texts for links, and holds a fixed display name and moniker for each kind of global
 * activity. The three scheme objects are static, so every PolicyNamingScheme shares them. The
 * "GlobalVariable" moniker is the same one RemoveOrphanedVariables matches against.
 */
using System.Linq;
using AutomationManager.Common.Helpers;

namespace AutomationManager.Workflow
{
    public class GlobalActivityNamingScheme
    {
        public string Moniker { get; set; }

        public string DispalyName { get; set; }
    }

    public class PolicyNamingScheme
    {
        private static GlobalActivityNamingScheme globalVariables = new GlobalActivityNamingScheme
        {
            DispalyName = "Global Variables",
            Moniker = "GlobalVariable"
        };

        private static GlobalActivityNamingScheme inputParameters = new GlobalActivityNamingScheme
        {
            DispalyName = "Input Parameters",
            Moniker = "InputParameter"
        };

        private static GlobalActivityNamingScheme outputParameters = new GlobalActivityNamingScheme
        {
            DispalyName = "Output Parameters",
            Moniker = "OutputObject"
        };

        /// <summary>
        /// Outputs of global activities keep their own name, with no uniqueness check. Other
        /// outputs are named from the activity's simple type name and the argument name, with
        /// spaces removed. For example, RunScript with "Exit Code" gives "RunScript_ExitCode", then
        /// "RunScript_ExitCode_1", "_2" and so on while those are taken.
        /// </summary>
        public string GetNameForVariable(PolicyDescription policyDescription, OutArgumentDescription arg)
        {
            if (arg.Parent.IsGlobal)
                return arg.Name;

            var result = $"{arg.Parent.Type.Name}_{arg.Name}";
            result = result.Replace(" ", "");
            // Names are checked against all variables in the policy, not only those in the
            // output's own sequence.
            var existingNames = policyDescription.Find<VariableDescription>().Select(v => v.Name).ToArray();
            if (!existingNames.Contains(result))
                return result;

            var counter = 1;
            while (true)
            {
                var newName = $"{result}_{counter}";
                if (!existingNames.Contains(newName))
                    return newName;

                counter += 1;
            }
        }

        /// <summary>
        /// Finds the link source of the in-argument and labels it with the in-argument's selected
        /// property.
        /// </summary>
        public string GetDisplayValueForLink(PolicyDescription policyDescription, InArgumentDescription targetArgument)
        {
            var sourceArgument = policyDescription.FindLinkSource(targetArgument);
            return GetDisplayValueForLink(policyDescription, sourceArgument, targetArgument.SourceValuePropertyName);
        }

        public string GetDisplayValueForLink(PolicyDescription policyDescription, OutArgumentDescription sourceArgument, string sourcePropertyName = "")
        {
            // An inner-scope ForEachLoop output is labeled through the loop's collection link,
            // giving "Loop.SourceActivity.Output.Property". The result is "Invalid Link" when the
            // collection is a literal, has no source or lacks the property.
            if (sourceArgument.Parent.Type == typeof(PolicyExecutor.ForEachLoop) && sourceArgument.IsInnerScopeArgument)
            {
                var forEachCollectionArgument = ReflectionHelper.GetPropertyName<PolicyExecutor.ForEachLoop>(_ => _.CollectionName);
                var forEach = sourceArgument.Parent;
                // First throws if the ForEachLoop has no argument with the collection property's
                // name.
                var collectionArgument = forEach.InArguments.First(a => a.Name == forEachCollectionArgument);
                if (!collectionArgument.Value.IsReference)
                    return "Invalid Link";
                var collectionOutArgument = policyDescription.FindLinkSource(collectionArgument);
                if (collectionOutArgument == null)
                    return "Invalid Link";
                var property = collectionOutArgument.ComplexObjectProperties.FirstOrDefault(p => p.Name == sourcePropertyName);
                if (property == null)
                    return "Invalid Link";
                return $"{forEach.DisplayName}.{collectionOutArgument.Parent.DisplayName}.{collectionOutArgument.DisplayName}.{property.DisplayName}";
            }
            // Every other source is labeled "Activity.Argument", and sourcePropertyName is not
            // used.
            return $"{sourceArgument.Parent.DisplayName}.{sourceArgument.DisplayName}";
        }

        /// <summary>
        /// Returns the shared static objects, so changing their public setters affects every
        /// caller.
        /// </summary>
        public GlobalActivityNamingScheme GetNamingInfoForGlobalActivity(GlobalActivityType globalActivityType)
        {
            switch (globalActivityType)
            {
                case GlobalActivityType.GlobalVariables:
                    return globalVariables;
                case GlobalActivityType.InputParameters:
                    return inputParameters;
                case GlobalActivityType.OutputParameters:
                    return outputParameters;
                default:
                    throw new System.NotSupportedException($"Unexpected GlobalActivityType: {globalActivityType}");
            }
        }
    }
}
