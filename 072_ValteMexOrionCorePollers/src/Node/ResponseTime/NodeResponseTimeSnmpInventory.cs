/*
 * A background inventory plugin, flagged "SnmpStatus", that proposes every sub-poller type of the
 * SNMP response-time poller without contacting the device. ProcessResults then adds any of these
 * types that the node lacks as disabled poller assignments. The data-access object can be passed
 * in; otherwise a new PollersDAL is used.
 */
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Orion.Pollers.Framework;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Core.Pollers.Node.ResponseTime;
using ValteMex.Orion.Core.Common.DALs;
using ValteMex.Orion.Core.Common.Models;

namespace ValteMex.Orion.Core.Pollers.Node.ResponseTime
{
    public class NodeResponseTimeSnmpInventory : IBackgroundInventoryPlugin
    {
        /// <summary>
        /// Used only by ProcessResults, to read existing assignments and insert new ones.
        /// </summary>
        private IPollersDAL pollersDAL;

        public string FlagName
        {
            get { return "SnmpStatus"; }
        }

        public NodeResponseTimeSnmpInventory()
            : this(new PollersDAL())
        { }

        public NodeResponseTimeSnmpInventory(IPollersDAL pollersDAL)
        {
            this.pollersDAL = pollersDAL;
        }

        /// <summary>
        /// The settings, credential and node are ignored. The result is always Success and carries
        /// the full static list of sub-poller types.
        /// </summary>
        public InventoryResultBase DoInventory(GlobalSettingsBase setting, Credential credential, Common.Models.Node node)
        {
            var pollersResult = new InventoryPollersResult { Outcome = ResultState.Success };

            pollersResult.PollerTypes.AddRange(NodeResponseTimeSnmpPoller.SubPollerTypes);
            return pollersResult;
        }

        public bool ProcessResults(InventoryResultBase result, Common.Models.Node node)
        {
            var pollersresult = result as InventoryPollersResult;
            // A null result, a result of another type, or a result whose outcome is not Success
            // returns false and writes nothing.
            if (pollersresult != null && pollersresult.Outcome == ResultState.Success)
            {
                if (pollersresult.PollerTypes.Count > 0)
                {
                    // Reads this node's existing "N" assignments, limited to the proposed types,
                    // and keeps only their type names.
                    var previousNodePollers = pollersDAL.GetNetObjectPollers("N", node.ID, pollersresult.PollerTypes.ToArray()).Select(np => np.PollerType).ToArray();
                    // Except yields the proposed types that are not yet assigned, with duplicates
                    // removed. For example, proposed A, B and C with A already assigned inserts B
                    // and C.
                    var currentNodePollers = pollersresult.PollerTypes.Except(previousNodePollers);
                    foreach (string pollerType in currentNodePollers)
                        pollersDAL.Insert(new PollerAssignment("N", node.ID, pollerType) { Enabled = false });
                }
                // Returns true for a successful result even when nothing was inserted.
                return true;
            }
            return false;
        }
    }
}
