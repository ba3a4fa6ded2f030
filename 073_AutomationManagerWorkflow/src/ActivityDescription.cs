/*
 * Holds the description of one activity in a policy tree: its type, names, parent sequence, in-
 * and out-argument descriptions and nested sequences. Setters are internal, so only this assembly
 * fills an instance in. GetAncestors climbs the tree by moving from an activity to its parent
 * sequence and then to that sequence's owning activity. The factory methods build in-argument
 * drafts whose Parent is this activity. Each draft holds either a literal value or a reference to
 * a variable name, and comes in a strict or a weakly typed form.
 */
using System;
using System.Collections.Generic;

namespace AutomationManager.Workflow
{
    public class ActivityDescription
    {
        public Type Type { get; internal set; }

        public string DisplayName { get; internal set; }

        public string TypeDescription { get; internal set; }

        public string Moniker { get; internal set; }

        public SequenceDescription ParentSequence { get; internal set; }

        public IEnumerable<InArgumentDescription> InArguments { get; internal set; }

        public IEnumerable<OutArgumentDescription> OutArguments { get; internal set; }

        public IEnumerable<SequenceDescription> SubSequences { get; internal set; }

        /// <summary>
        /// Internal, so outside code can only receive instances and cannot create them.
        /// </summary>
        internal ActivityDescription()
        {
        }

        public override string ToString()
        {
            return $"{DisplayName} ({Type})";
        }

        public bool IsGlobal { get; internal set; }
        public PolicyDescription Policy { get; internal set; }

        /// <summary>
        /// Yields the enclosing activities from nearest to outermost and never this activity
        /// itself. It stops when a sequence is missing or a sequence has no owning activity. As an
        /// iterator it is evaluated lazily, so it sees the tree as it is when enumerated.
        /// </summary>
        public IEnumerable<ActivityDescription> GetAncestors()
        {
            var curActivity = this;
            while (curActivity.ParentSequence != null && curActivity.ParentSequence.Parent != null)
            {
                curActivity = curActivity.ParentSequence.Parent;
                yield return curActivity;
            }
        }

        /// <summary>
        /// Factory method for creating in-arguments
        /// </summary>
        public InArgumentDescription CreateInArgumentDraft(string name, string displayName, Type type,
            string linkSourceVariableName, string linkSourcePropertyName, string displayValue)
        {
            // The reference form stores the variable name as the expression, and
            // SourceValuePropertyName picks one property of a complex source value. The draft is
            // only returned and is not added to InArguments.
            var arg = new SimpleInArgumentDescription
            {
                Parent = this,
                Name = name,
                DisplayName = displayName,
                DisplayValue = displayValue,
                Type = type,
                Value = new InArgumentValue(InArgumentExpressionType.Reference, linkSourceVariableName),
                SourceValuePropertyName = linkSourcePropertyName
            };
            return arg;
        }

        /// <summary>
        /// Factory method for creating in-arguments
        /// </summary>
        public InArgumentDescription CreateInArgumentDraft(string name, string displayName, Type type, string value,
            string displayValue)
        {
            // The literal form keeps the value text as the expression and leaves
            // SourceValuePropertyName null.
            var arg = new SimpleInArgumentDescription
            {
                Parent = this,
                Name = name,
                DisplayName = displayName,
                DisplayValue = displayValue,
                Type = type,
                Value = new InArgumentValue(InArgumentExpressionType.Literal, value)
            };
            return arg;
        }

        /// <summary>
        /// Factory method for creating weakly typed in-arguments
        /// </summary>
        public InArgumentDescription CreateWeaklyTypedInArgumentDraft(string name, string displayName, Type type,
            string linkSourceVariableName, string linkSourcePropertyName, string displayValue)
        {
            // Same as the strict reference draft, but the result is a
            // WeaklyTypedSimpleInArgumentDescription.
            var arg = new WeaklyTypedSimpleInArgumentDescription
            {
                Parent = this,
                Name = name,
                DisplayName = displayName,
                DisplayValue = displayValue,
                Type = type,
                Value = new InArgumentValue(InArgumentExpressionType.Reference, linkSourceVariableName),
                SourceValuePropertyName = linkSourcePropertyName
            };
            return arg;
        }

        /// <summary>
        /// Weakly typed counterpart of the literal draft.
        /// </summary>
        public InArgumentDescription CreateWeaklyTypedInArgumentDraft(string name, string displayName, Type type,
            string value,
            string displayValue)
        {
            var arg = new WeaklyTypedSimpleInArgumentDescription
            {
                Parent = this,
                Name = name,
                DisplayName = displayName,
                DisplayValue = displayValue,
                Type = type,
                Value = new InArgumentValue(InArgumentExpressionType.Literal, value)
            };
            return arg;
        }
    }
}
