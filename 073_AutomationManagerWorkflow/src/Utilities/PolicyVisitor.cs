/*
 * Walks a policy description tree depth-first in pre-order, calling the callback on each node
 * before its children. A policy's child is its sequence. A sequence's children are its activities,
 * then its variables. An activity's children are its in-arguments, out-arguments and
 * sub-sequences. Any other object is a leaf. The generic overloads filter nodes by type and
 * collect the matches into a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutomationManager.Workflow.ActivityAccessors;

namespace AutomationManager.Workflow.Utilities
{
    public class PolicyVisitor
    {
        private IEnumerable<object> SafeConcat(params IEnumerable<object>[] enums)
        {
            var emptyEnum = Enumerable.Empty<object>();
            IEnumerable<object> g = emptyEnum;
            // A null collection is treated as empty, so descriptions whose lists are unset can
            // still be traversed.
            return enums.Aggregate(g, (IEnumerable<object> current, IEnumerable<object> nextEnum) => current.Concat(nextEnum ?? emptyEnum));
        }
        private IEnumerable<object> GetChildren(object root)
        {
            if (root is PolicyDescription policyDescription) {
                return new[] { policyDescription.Sequence };
            }
            if (root is SequenceDescription sequenceDescription) {
                return SafeConcat(sequenceDescription.Activities, sequenceDescription.Variables);
            }
            if (root is ActivityDescription activityDescription) {
                return SafeConcat(activityDescription.InArguments, activityDescription.OutArguments, activityDescription.SubSequences);
            }
            return Enumerable.Empty<object>();
        }
        public void Traverse(object root, Action<object> call)
        {
            // A null root is still passed to call, and GetChildren then yields nothing.
            call(root);

            foreach (var child in GetChildren(root)) {
                // The recursion depth grows with how deeply sequences and activities are nested.
                Traverse(child, call);
            }
        }
        public void Traverse<TDescription>(object root, Action<TDescription> action)
        {
            Action<object> filter = delegate(object o) {
                // Nodes of other types, and null, are skipped.
                if (o is TDescription) {
                    TDescription val = (TDescription)o;
                    action(val);
                }
            };
            Traverse(root, filter);
        }
        public IEnumerable<TDescription> Get<TDescription>(object root, Func<TDescription, bool> predicate = null)
        {
            Func<TDescription, bool> func = predicate;
            if (func == null) {
                func = (TDescription o) => true;
            }
            predicate = func;
            // Matches are collected eagerly in traversal order, so the list's membership is fixed
            // when Get returns.
            List<TDescription> result = new List<TDescription>();
            Action<TDescription> action = delegate(TDescription o) {
                if (predicate(o)) {
                    TDescription val = o;
                    result.Add(val);
                }
            };
            Traverse(root, action);
            return result;
        }
    }
}
