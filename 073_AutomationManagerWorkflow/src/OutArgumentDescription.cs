/*
 * Describes one output of an activity: its name, type, owning activity, any complex properties and
 * default value. ReferenceValue names the variable the output is bound to. Consistency checks and
 * naming match on that name to find links and to create or remove variables.
 */
using System;
using System.Collections.Generic;

namespace AutomationManager.Workflow
{
    public class OutArgumentDescription
    {
        public string Name { get; internal set; }
        public string DisplayName { get; internal set; }
        public string Description { get; internal set; }
        public Type Type { get; internal set; }
        public ActivityDescription Parent { get; internal set; }
        /// <summary>
        /// Marks outputs visible only inside the activity, which the naming scheme treats specially
        /// for ForEachLoop.
        /// </summary>
        public bool IsInnerScopeArgument { get; internal set; }
        public IEnumerable<ComplexObjectPropertyDescription> ComplexObjectProperties { get; internal set; }
        public object DefaultValue { get; internal set; }

        /// <summary>
        /// Reference to the variable this argument is bound to
        /// </summary>
        public string ReferenceValue { get; internal set; }

        /// <summary>
        /// Original object for compound dynamic arguments 
        /// </summary>
        public object SourceObject { get; internal set; }

        internal OutArgumentDescription()
        {
        }

        /// <summary>
        /// For example "System.String Output -&gt; [RunScript_Output]", with the arrow part left
        /// out when no variable is bound.
        /// </summary>
        public override string ToString()
        {
            var referenceValue = ReferenceValue != null ? $" -> [{ReferenceValue}]" : string.Empty;
            return $"{Type} {Name}{referenceValue}";
        }
    }
}
