using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Common.Models
{
    [DataContract]
    [Serializable]
    public class Node
    {
        [DataMember] public int ID { get; set; }
        [DataMember] public int EngineID { get; set; }
        [DataMember] public string IPAddress { get; set; }
    }

    /// <summary>A poller type assigned to a net object ("N" node, "V" volume, "I" interface).</summary>
    [DataContract]
    [Serializable]
    public class PollerAssignment
    {
        public PollerAssignment()
        {
        }

        public PollerAssignment(string netObjectPrefix, int netObjectID, string pollerType)
        {
            NetObjectPrefix = netObjectPrefix;
            NetObjectID = netObjectID;
            PollerType = pollerType;
            Enabled = true;
        }

        [DataMember] public string NetObjectPrefix { get; set; }
        public string NetObjectType { get { return NetObjectPrefix; } set { NetObjectPrefix = value; } }
        [DataMember] public int NetObjectID { get; set; }
        [DataMember] public string PollerType { get; set; }
        [DataMember] public bool Enabled { get; set; }
    }

    /// <summary>An inventory that the host runs for a node in the background, then hands its result back to store.</summary>
    public interface IBackgroundInventoryPlugin
    {
        string FlagName { get; }

        InventoryResultBase DoInventory(GlobalSettingsBase setting, Credential credential, Node node);

        bool ProcessResults(InventoryResultBase result, Node node);
    }
}

namespace ValteMex.Orion.Core.Common.DALs
{
    using ValteMex.Orion.Core.Common.Models;

    public interface IPollersDAL
    {
        IEnumerable<PollerAssignment> GetNetObjectPollers(string netObjectPrefix, int netObjectID, string[] pollerTypes);

        void Insert(PollerAssignment assignment);

        void Delete(string netObjectPrefix, int netObjectID, string pollerType);
    }

    /// <summary>
    /// Poller assignments held by this process. The product's database that keeps them for the other programs is
    /// not part of this code base.
    /// </summary>
    public class PollersDAL : IPollersDAL
    {
        private static readonly List<PollerAssignment> assignments = new List<PollerAssignment>();

        public IEnumerable<PollerAssignment> GetNetObjectPollers(string netObjectPrefix, int netObjectID, string[] pollerTypes)
        {
            lock (assignments)
                return assignments.Where(a => a.NetObjectPrefix == netObjectPrefix && a.NetObjectID == netObjectID
                    && (pollerTypes == null || pollerTypes.Any(t => t.EndsWith("%") ? a.PollerType.StartsWith(t.TrimEnd('%'), StringComparison.OrdinalIgnoreCase) : t == a.PollerType))).ToList();
        }

        public void Insert(PollerAssignment assignment)
        {
            lock (assignments)
                assignments.Add(assignment);
        }

        public void Delete(string netObjectPrefix, int netObjectID, string pollerType)
        {
            lock (assignments)
                assignments.RemoveAll(a => a.NetObjectPrefix == netObjectPrefix && a.NetObjectID == netObjectID && a.PollerType == pollerType);
        }
    }
}
