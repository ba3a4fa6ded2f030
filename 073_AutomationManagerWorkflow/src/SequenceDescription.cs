/*
 * Holds one sequence of a policy: its name, activities, variables and owning activity. Parent is
 * set by the reader only for sub-sequences, so the root sequence's Parent stays null. Find
 * searches the tree below this sequence with a new PolicyVisitor on each call.
 */
using System;
using System.Collections.Generic;
using AutomationManager.Workflow.Utilities;

namespace AutomationManager.Workflow
{
    /// <summary>
    /// Readonly description of an sequence.
    /// </summary>
    public class SequenceDescription
    {
        #region Constructor

        internal SequenceDescription()
        {

        }

        #endregion

        #region Properties

        public string Name { get; internal set; }

        public IEnumerable<ActivityDescription> Activities { get; internal set; }

        public IEnumerable<VariableDescription> Variables { get; internal set; }

        public ActivityDescription Parent { get; internal set; }
        #endregion

        #region Methods

        internal IEnumerable<TDescription> Find<TDescription>(Func<TDescription, bool> predicate = null)
        {
            var visitor = new PolicyVisitor();
            return visitor.Get(this, predicate);
        }
        #endregion
    }
}
