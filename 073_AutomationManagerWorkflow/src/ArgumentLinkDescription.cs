/*
 * Represents one link from an out-argument, optionally through one of its properties, to an
 * in-argument. ToString renders it as "Activity.Argument --> Activity.Argument" and puts "{null}"
 * for an end that is missing or has no parent activity.
 */
namespace AutomationManager.Workflow
{
    public class ArgumentLinkDescription
    {
        public OutArgumentDescription SourceArgument;
        public string SourceProperty;
        public InArgumentDescription TargetArgument;

        /// <summary>
        /// Internal, so links are built only inside this assembly, for example by the consistency
        /// checks.
        /// </summary>
        internal ArgumentLinkDescription()
        {
        }

        public override string ToString()
        {
            var sourceArgumentString = "{null}";
            var targetArgumentString = "{null}";
            if (SourceArgument != null && SourceArgument.Parent != null)
                sourceArgumentString = $"{SourceArgument.Parent.DisplayName}.{SourceArgument.Name}";
            if (TargetArgument != null && TargetArgument.Parent != null)
                targetArgumentString = $"{TargetArgument.Parent.DisplayName}.{TargetArgument.Name}";

            return $"{sourceArgumentString} --> {targetArgumentString}";
        }
    }
}
