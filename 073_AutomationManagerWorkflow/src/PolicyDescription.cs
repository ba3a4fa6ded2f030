/*
 * Holds the read-only tree of a policy (its root sequence, naming scheme and editor) and answers
 * queries over it by handing a predicate to a PolicyVisitor through Find. FindByMoniker,
 * FindLinkSource and GetGlobalActivity are all built on Find. GetScopeArguments walks from an
 * activity up through its enclosing sequences to collect the out arguments visible to it. Sequence
 * and NamingScheme must be set before these queries are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutomationManager.Workflow.Utilities;

namespace AutomationManager.Workflow
{
    /// <summary>
    /// Readonly description of a policy.
    /// </summary>
    public class PolicyDescription
    {
        #region Fields

        /// <summary>
        /// One visitor shared by every PolicyDescription instance; it is created on first use in
        /// Find, not in the constructor.
        /// </summary>
        private static PolicyVisitor visitor;

        #endregion

        #region Constructors

        internal PolicyDescription()
        {
            
        }

        #endregion

        #region Properties

        public SequenceDescription Sequence { get; internal set; }

        public PolicyNamingScheme NamingScheme { get; internal set; }

        public IPolicyEditor Editor { get; internal set; }        
        #endregion

        #region Methods

        public ActivityDescription FindByMoniker(string moniker)
        {
            return Find<ActivityDescription>(a => a.Moniker == moniker).FirstOrDefault();
        }

        /// <summary>
        /// Matches by comparing each out argument's ReferenceValue with the in argument's
        /// expression text. A literal in argument yields null without searching, and when several
        /// out arguments match, the first found wins.
        /// </summary>
        public OutArgumentDescription FindLinkSource(InArgumentDescription targetArgument)
        {
            return 
                targetArgument.Value.IsReference
                ? Find<OutArgumentDescription>(a => a.ReferenceValue == targetArgument.Value.Expression).FirstOrDefault()
                : null;
        }

        /// <summary>
        /// Builds the visible out arguments from the outermost scope inward: each enclosing
        /// activity's own scope comes first, then that activity's inner-scope arguments, then the
        /// out arguments of siblings placed before the activity in its sequence.
        /// </summary>
        IEnumerable<OutArgumentDescription> GetScopeArgumentsRecursive(ActivityDescription activity)
        {
            if (activity.ParentSequence == null)
            {
                // At the top level, every out argument of the root sequence's activities is in
                // scope, including those of the activity itself and of later ones; only
                // inner-scope arguments are left out.
                return Find<OutArgumentDescription>(outArg => Sequence.Activities.Contains(outArg.Parent)).Where(arg => !arg.IsInnerScopeArgument);
            }
            else
            {
                // TakeWhile stops at the activity itself by reference, so only earlier siblings
                // count; their inner-scope arguments belong to their own bodies and are dropped.
                var result = activity.ParentSequence.Activities.TakeWhile(a => !ReferenceEquals(a, activity)).SelectMany(a => a.OutArguments).Where(arg => !arg.IsInnerScopeArgument);

                var parentalActivity = Find<ActivityDescription>(a => a.SubSequences.Contains(activity.ParentSequence)).FirstOrDefault();

                if (parentalActivity != null)
                {
                    // The owning activity's inner-scope arguments are visible inside its
                    // sub-sequence, so they go ahead of the sibling arguments.
                    result = parentalActivity.OutArguments.Where(arg => arg.IsInnerScopeArgument).Concat(result);
                    // Recursing on the owning activity puts everything visible to it at the front,
                    // so the result runs from the outermost scope inward.
                    result = GetScopeArgumentsRecursive(parentalActivity).Concat(result);
                }

                // ToArray runs the lazy chain once, so callers don't repeat the recursive searches
                // on each enumeration.
                return result.ToArray();
            }
        }

        /// <summary>
        /// Returns OutArguments that are in scope of the given activity.
        /// </summary>
        public IEnumerable<OutArgumentDescription> GetScopeArguments(ActivityDescription activity)
        {
            var result = new List<OutArgumentDescription>();
            result.AddRange(GetScopeArgumentsRecursive(activity));
            return result; 
        }

        public IEnumerable<T> Find<T>(Func<T, bool> predicate = null)
        {
            if (visitor == null) visitor = new PolicyVisitor();
            return visitor.Get(this, predicate);
        }

        public ActivityDescription GetGlobalActivity(GlobalActivityType globalActivityType)
        {
            string moniker = NamingScheme.GetNamingInfoForGlobalActivity(globalActivityType).Moniker;
            return FindByMoniker(moniker);
        }
        #endregion
    }

}
