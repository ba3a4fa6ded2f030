using System;

namespace ValteMex.Orion.Discovery.Framework.Interfaces
{
    public interface IDiscoveryNetObjectStatusManager
    {
        /// <summary>
        /// Starts a batch of Orion database changes. The waitForChangesDelay of the update requests
        /// counts from the matching EndOrionDatabaseChanges.
        /// </summary>
        void BeginOrionDatabaseChanges();

        void EndOrionDatabaseChanges();

        /// <summary>
        /// Updates orion entity status for all discovery profiles.
        /// </summary>
        /// <param name="updateFinishedCallback">Callback for update finish event.</param>
        /// <param name="waitForChangesDelay">Time to wait after orion database change ends.</param>
        void RequestUpdateAsync(Action updateFinishedCallback, TimeSpan waitForChangesDelay);

        /// <summary>
        /// Updates orion entity status for the specified discovery profile.
        /// </summary>
        /// <param name="profileID">Discovery profile unique identifier.</param>
        /// <param name="updateFinishedCallback">Callback for update finish event.</param>
        /// <param name="waitForChangesDelay">Time to wait after orion database change ends.</param>
        void RequestUpdateForProfileAsync(int profileID, Action updateFinishedCallback, TimeSpan waitForChangesDelay);
    }
}
