/*
 * Implements a conditional activity. The Predicate setter compiles the wrapped boolean expression
 * into a delegate, and Execute calls it with the endpoint to invoke either the Then or the Else
 * activity. Both branches default to Activity.NoOp, and Then and Else return the instance so calls
 * can be chained.
 */
using System;
using System.Linq.Expressions;
using ValteMex.Orion.Discovery.Contract;

namespace ValteMex.Discovery.Statements
{
    public class If : Activity
    {
        private ExpressionWrapper<bool> predicate = null;
        private Func<DiscoveredEndpoint, bool> lambda = null;
        private Activity thenActivity = Activity.NoOp;
        private Activity elseActivity = Activity.NoOp;

        public If()
        {
        }

        protected override void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint)
        {
            if (activityContext == null) { throw new ArgumentNullException("activityContext"); }
            if (endpoint == null) { throw new ArgumentNullException("endpoint"); }

            // Predicate must be set before execution, because lambda stays null until then.
            if (lambda(endpoint))
                thenActivity.Invoke(activityContext, endpoint);
            else
                elseActivity.Invoke(activityContext, endpoint);
        }

        public If Then(Activity activity)
        {
            if (activity == null) { throw new ArgumentNullException("activity"); }

            thenActivity = activity;
            return this;
        }

        public If Else(Activity activity)
        {
            if (activity == null) { throw new ArgumentNullException("activity"); }

            elseActivity = activity;
            return this;
        }

        public ExpressionWrapper<bool> Predicate
        {
            get { return predicate; }
            set
            {
                predicate = value;
                // Compiling once here means each Execute only calls the cached delegate. Assigning
                // null clears both the wrapper and the delegate.
                if (value == null)
                    lambda = null;
                else
                    lambda = predicate.Expression.Compile();
            }
        }
    }//class
}
