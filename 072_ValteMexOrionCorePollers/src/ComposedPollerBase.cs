using System;
using ValteMex.Logging;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.SharedCredentials;

namespace ValteMex.Orion.Core.Pollers
{
    /// <summary>
    /// Provides base implementation of underlying pollers.
    /// </summary>
    public abstract class ComposedPollerBase<TResult> : IPoller
        where TResult : PollerResultBase, new()
    {
        private static readonly Log log = new Log();

        /// <summary>
        /// Initializes a new instance of the <see cref="ComposedPollerBase{TResult}" /> class.
        /// </summary>
        /// <param name="name">Composed poller type (default type for composed poller)</param>
        public ComposedPollerBase(string name)
        {
            // The type name identifies this composed poller in its Description, so it must be
            // non-empty.
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            this.PollerType = name;
            
        }

        /// <summary>
        /// Gets or sets the type of the poller.
        /// </summary>
        /// <value>
        /// The type of the poller.
        /// </value>
        public string PollerType { get; private set; }

        /// <summary>
        /// Gets the actual underlying poller.
        /// Poller that was used to obtain result.
        /// </summary>
        public abstract IPoller[] Pollers { get; }

        /// <summary>
        /// Determines whether [is valid result] [the specified poller index].
        /// </summary>
        /// <param name="pollerIndex">Index of the poller.</param>
        /// <param name="result">The result.</param>
        /// <returns>
        ///   <c>true</c> if [is valid result] [the specified poller index]; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsValidResult(int pollerIndex, TResult result)
        {
            // The result is cast to TResult before this call. A poller returning some other type
            // gives null here or fails the cast, and both land in the catch of DoPoll.
            if (result == null)
                throw new ArgumentNullException("result");

            return result.Outcome == ResultState.Success;
        }

        /// <summary>
        /// Handles the actual polling
        /// </summary>
        public PollerResultBase DoPoll(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, 
            PollerSettingsBase pollerSettings, Credential credentials)
        {
            // Every poller's result type is checked before any poll runs, so a mismatched set
            // fails at once and never partway through polling.
            if (Pollers == null || Pollers.Length == 0)
                throw new ArgumentNullException("Pollers", "There's no pollers to compose");

            string expectedResultType = this.Description.ResultType;

            foreach (var poller in Pollers)
            {
                string resType = poller.Description.ResultType;

                if (expectedResultType != resType)
                    throw new ArgumentException(string.Format("Expected result type [{0}] but is was [{1}]", expectedResultType, resType), "Pollers");
            }

            // Pollers are tried in array order, and the first valid result wins. Failures and
            // exceptions are only logged at debug level and the loop moves on to the next poller.
            for (int pollerIndex = 0; pollerIndex < Pollers.Length; pollerIndex++)
            {
                var poller = Pollers[pollerIndex];
                try
                {
                    PollerResultBase result = poller.DoPoll(globalSettings, nodeSettings, pollerSettings, credentials);
                    if (IsValidResult(pollerIndex, (TResult)result))
                        return result;

                    log.DebugFormat("ComposedPoller {0} failed", poller.Description.PollerType);
                }
                catch (Exception ex)
                {
                    log.Debug(string.Format("ComposedPoller {0} failed in exception", poller.Description.PollerType), ex);
                }
            }

            // This is reached only when every poller failed or threw; the caller then receives an
            // empty TResult marked Error.
            return new TResult() { Outcome = ResultState.Error };
        }

        /// <summary>
        /// Cancels poling
        /// </summary>
        public void Cancel()
        {
            
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public PollerDescription Description
        {
            get
            {
                return new PollerDescription
                {
                    PollerType = this.PollerType,
                    ResultType = typeof(TResult).Name
                };
            }
        }
    }
}
