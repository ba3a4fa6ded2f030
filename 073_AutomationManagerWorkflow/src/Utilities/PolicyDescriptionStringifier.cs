/*
 * Renders a policy as indented text: the root variables first, then each activity with its in
 * arguments (->), out arguments (<-) and nested activities indented further. The nesting comes
 * from recursing through sub-sequences, and each entry's text comes from that object's ToString.
 */
using System.Linq;
using System.Text;

namespace AutomationManager.Workflow.Utilities
{
    public static class PolicyDescriptionStringifier
    {
        private static void Write(PolicyDescription policy, StringBuilder builder)
        {
            builder.AppendLine("Policy");

            foreach (var variable in policy.Sequence.Variables)
            {
                builder.AppendFormat("   var {0}", variable);
                builder.AppendLine();
            }

            foreach (var activity in policy.Sequence.Activities)
            {
                Write(activity, builder, "   ");
            }

            builder.AppendLine();
            builder.AppendLine("Links");
        }

        private static void Write(ActivityDescription parent, StringBuilder builder, string indent)
        {
            builder.AppendFormat("{0}{1}", indent, parent);
            builder.AppendLine();
            foreach (var inArg in parent.InArguments)
            {
                builder.AppendFormat("{0}{1}", indent + "-> ", inArg);
                builder.AppendLine();
            }

            foreach (var outArg in parent.OutArguments)
            {
                builder.AppendFormat("{0}{1}", indent + "<- ", outArg);
                builder.AppendLine();
            }

            // Activities of all sub-sequences are flattened into one list, so sequence boundaries
            // don't appear; each nesting level adds six spaces of indent.
            foreach (var subActivity in parent.SubSequences.SelectMany(s => s.Activities))
            {
                Write(subActivity, builder, indent + "      ");
            }

            builder.AppendLine();
        }

        public static string Stringify(PolicyDescription description)
        {
            var result = new StringBuilder();
            Write(description, result);
            return result.ToString();
        }
    }
}
