/*
 * Activity that picks one child activity by a value computed from the endpoint. Setting Expression
 * compiles the expression into a delegate once. Execute evaluates that delegate for the endpoint
 * and invokes the activity stored in Cases under the result. It falls back to DefaultActivity only
 * when no case matches.
 */
using ValteMex.Orion.Discovery.Contract;
using System.Collections.Generic;

namespace ValteMex.Discovery.Statements
{
    public class Switch<T> : Activity
    {

        private ExpressionWrapper<T> expression;
        private System.Func<DiscoveredEndpoint, T> lambda;

        private Activity defaultActivity;
        private Dictionary<T, Activity> cases = new Dictionary<T, Activity>();

        public Switch()
            :
            base()
        { }

        protected override void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint)
        {

            if (expression == null)
            {
                // Execute requires Expression to be set first and throws otherwise.
                throw new System.InvalidOperationException("expression has not been set");
            }

            T value = lambda(endpoint);

            Activity activity;
            // TryGetValue throws ArgumentNullException when value is null, as happens when T is a
            // reference type and the expression returns null.
            if (cases.TryGetValue(value, out activity))
            {
                activity.Invoke(activityContext, endpoint);
                return;
            }

            //default
            if (defaultActivity != null)
            {
                // Reached only when no case matched. With no default set, Execute returns without
                // running anything.
                defaultActivity.Invoke(activityContext, endpoint);
            }

        }

        public ExpressionWrapper<T> Expression
        {
            get { return this.expression; }
            set
            {
                this.expression = value;

                if (this.expression == null)
                {
                    this.lambda = null;
                    return;
                }

                // Compiling once per assignment keeps Execute from recompiling for each endpoint.
                // Assigning null clears both fields.
                this.lambda = this.expression.Expression.Compile();
            }
        }

        public Activity DefaultActivity
        {
            get
            {
                return this.defaultActivity;
            }
            set
            {
                this.defaultActivity = value;
            }
        }

        /// <summary>
        /// Returns the live dictionary, so callers add cases through it. There is no setter.
        /// </summary>
        public IDictionary<T, Activity> Cases
        {
            get
            {
                return this.cases;
            }
        }

    }
}
