/*
 * Loads the discovered volumes of one discovered node and profile from SQL Server and turns each
 * row into an entry, dropping duplicate rows. Both readers build the same SELECT through
 * GetBaseSqlSelect, which left-joins DiscoveredVolumes to the managed node's Volumes rows by
 * matching description. UpdateData then maps each row and derives the volume status: a missing
 * join match gives ManagedVolumeID -1 and status New, and any match gives Imported.
 * GetStorageByNode keeps the first row for each node, profile and index triple, while
 * GetStorageByNodeIndexedByID keeps the first row for each StorageID. Insert, Update and Delete
 * carry Obsolete with error set, so any call to them fails to compile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Orion.Core.Models.OldDiscoveryModels;

namespace ValteMex.Orion.Core.Discovery.DataAccess
{
    /// <summary>
    /// The constructor is private, so instances come only from the static readers or Insert, and
    /// UpdateData fills them from a data row.
    /// </summary>
    public class DiscoveryNodeStorageEntry : BaseEntry
    {
        #region Properties

        public int StorageID { get; private set; }

        public int NodeID { get; private set; }

        public int ProfileID { get; private set; }

        public int StorageIndex { get; private set; }

        public int Type { get; set; }

        public string Description { get; set; }

        public int AllocationUnits { get; set; }

        public int StorageSize { get; set; }

        public int StorageUsed { get; set; }

        public int AllocationFailures { get; set; }

        /// <summary>
        /// The select built by GetBaseSqlSelectNewDiscovery returns the constant 0 for this column,
        /// so rows loaded through it carry 0 here rather than null.
        /// </summary>
        public int? IgnoredVolumeID { get; set; }

        /// <summary>
        /// Holds -1 when the discovered volume has no matching row in Volumes; UpdateData derives
        /// VolumeStatus from this value.
        /// </summary>
        public int ManagedVolumeID { get; private set; }

        public DiscoveryVolumeStatus VolumeStatus { get; private set; }

        #endregion

        #region Construction

        /// <summary>
        /// Setting ManagedVolumeID to -1 together with status New matches how UpdateData marks a
        /// volume that has no managed match.
        /// </summary>
        private DiscoveryNodeStorageEntry()
        {
            this.StorageID = 0;
            this.NodeID = 0;
            this.ProfileID = 0;
            this.StorageID = 0;
            this.Type = 0;
            this.Description = string.Empty;
            this.AllocationFailures = 0;
            this.AllocationUnits = 0;        
            this.StorageSize = 0;
            this.StorageUsed = 0;
            this.IgnoredVolumeID = null;
            this.ManagedVolumeID = -1;
            this.VolumeStatus = DiscoveryVolumeStatus.New;
        }

        #endregion

        #region Static data extractors

        /// <summary>
        /// The managedNodeID value is written into the SQL text through String.Format, while nodeID
        /// and profileID are passed as parameters; loadIgnored and loadOnlyNew only change the
        /// query text.
        /// </summary>
        public static ICollection<DiscoveryNodeStorageEntry> GetStorageByNode(int nodeID, int profileID, int managedNodeID, bool loadIgnored, bool loadOnlyNew)
        {
            var sql = GetBaseSqlSelect(managedNodeID, loadIgnored) + " AND DV.DiscoveredNodeID = @NodeID AND DV.ProfileID = @ProfileID";

            //only for new_discoveries
            if (loadOnlyNew)
            {
                // The filter goes in an outer query because ManagedVolumeID is a column alias, and
                // SQL Server cannot reference an alias in the WHERE clause of the same SELECT. A
                // NULL here means the join found no managed volume.
                sql = "SELECT * FROM (" + sql + ") AS A WHERE ManagedVolumeID IS NULL";
            }

            DataTable table = ExecuteDataTable(sql,
                new SqlParameter("@NodeID", nodeID),
                new SqlParameter("@ProfileID", profileID));

            ICollection<DiscoveryNodeStorageEntry> returnData = new List<DiscoveryNodeStorageEntry>();

            // A null table yields an empty list, not null, so callers can iterate over the result
            // without checking.
            if (table == null)
                return returnData;

            //as we have released these columns from primary key and this is data duplicity..
            HashSet<Triple> triplesStorage = new HashSet<Triple>();

            // The join can return one discovered volume more than once, for example when two
            // Volumes rows share its description. Rows for (node 5, profile 2, index 3) seen twice
            // produce one entry. The query has no ORDER BY, so the server's row order decides
            // which copy is kept.
            foreach (DataRow row in table.Rows)
            {
                DiscoveryNodeStorageEntry data = new DiscoveryNodeStorageEntry();
                data.UpdateData(row);

                var triple = new Triple{NodeId = data.NodeID, ProfileId = data.ProfileID, StorageIndexId = data.StorageIndex};

                // The HashSet lookup relies on Triple's value-based Equals and GetHashCode; with
                // reference equality every triple would count as new.
                if (!triplesStorage.Contains(triple))
                {
                    returnData.Add(data);
                    triplesStorage.Add(triple);
                }
            }

            return returnData;
        }

        /// <summary>
        /// The key is StorageID, which the select takes from VolumeIndex, so it has the same value
        /// as StorageIndex. This variant has no loadOnlyNew option.
        /// </summary>
        public static Dictionary<int, DiscoveryNodeStorageEntry> GetStorageByNodeIndexedByID(int nodeID, int profileID, int managedNodeID, bool loadIgnored)
        {
            // This filter uses DV.DiscoveredNodeID, as GetStorageByNode does.
            DataTable table = ExecuteDataTable(GetBaseSqlSelect(managedNodeID, loadIgnored) + " AND DV.DiscoveredNodeID = @NodeID AND DV.ProfileID = @ProfileID",
                new SqlParameter("@NodeID", nodeID),
                new SqlParameter("@ProfileID", profileID));

            Dictionary<int, DiscoveryNodeStorageEntry> returnData = new Dictionary<int, DiscoveryNodeStorageEntry>();

            if (table == null)
                return returnData;

            Dictionary<int, int> debugStorageIndexer = new Dictionary<int, int>();

            foreach (DataRow row in table.Rows)
            {
                DiscoveryNodeStorageEntry data = new DiscoveryNodeStorageEntry();
                data.UpdateData(row);

                // Dictionary.Add throws ArgumentException on a repeated key, so this check is what
                // lets duplicate rows be skipped instead of ending the load; the first row for
                // each StorageID wins.
                if(!debugStorageIndexer.ContainsKey(data.StorageID))
                {
                    returnData.Add(data.StorageID, data);
                    debugStorageIndexer.Add(data.StorageID, data.StorageID);
                }
            }

            return returnData;
        }

        #endregion

        #region DML operations

        /// <summary>
        /// The SQL looks up an ignored-volume ID for the node's ignored node by exact description
        /// and stores it, or NULL when none matches. The method returns null when no row was
        /// inserted.
        /// </summary>
        [Obsolete("This method belongs to old discovery process.", true)]
        public static DiscoveryNodeStorageEntry Insert(int storageID, int nodeID, int profileID, int index, int type, string description, int allocationUnits, int storageSize, int storageUsed, int allocationFailures)
        {
            // Math.Min keeps Substring in range: a 150-character description becomes 100
            // characters, and a 40-character one stays as it is. A null description throws here.
            description = description.Substring(0, Math.Min(description.Length, 100));

            int result = ExecuteNonQuery(@"
DECLARE @IgnoredID int
SELECT @IgnoredID = ID FROM DiscoveryIgnoredVolumes WHERE IgnoredNodeID=(SELECT IgnoredNodeID FROM DiscoveryNodes WHERE ProfileID=@ProfileID AND NodeID=@NodeID) AND Description=@Description

INSERT INTO DiscoveryNodeStorage (StorageID, NodeID, ProfileID, StorageIndex, Type, Description, AllocationUnits, StorageSize, StorageUsed, AllocationFailures, IgnoredVolumeID)
VALUES (@StorageID, @NodeID, @ProfileID, @Index, @Type, @Description, @AllocationUnits, @Size, @Used, @AllocationFailures, @IgnoredID)",
                new SqlParameter("@StorageID", storageID),
                new SqlParameter("@NodeID", nodeID),
                new SqlParameter("@ProfileID", profileID),
                new SqlParameter("@Index", index),
                new SqlParameter("@Type", type),
                new SqlParameter("@Description", description),
                new SqlParameter("@AllocationUnits", allocationUnits),
                new SqlParameter("@Size", storageSize),
                new SqlParameter("@Used", storageUsed),
                new SqlParameter("@AllocationFailures", allocationFailures)
                );

            if (result == 0)
                return null;

            else
                return new DiscoveryNodeStorageEntry
                    {
                        StorageID = storageID,
                        NodeID = nodeID,
                        ProfileID = profileID,
                        StorageIndex = index,
                        Type = type,
                        Description = description,
                        AllocationUnits = allocationUnits,
                        AllocationFailures = allocationFailures,
                        StorageSize = storageSize,
                        StorageUsed = storageUsed,
                        IgnoredVolumeID = null,
                        ManagedVolumeID = -1
                    };
        }

        [Obsolete("This method belongs to old discovery process.", true)]
        public bool Update()
        {
            // The truncation changes this object's Description too, not just the value that is
            // written.
            this.Description = this.Description.Substring(0, Math.Min(this.Description.Length, 100));

            int result = ExecuteNonQuery(
                @"UPDATE DiscoveryNodeStorage SET StorageIndex = @StorageIndex, Type = @Type, Description = @Description, AllocationUnits = @AllocationUnits,    
StorageSize = @Size, StorageUsed = @Used, AllocationFailures = @AllocationFailures, IgnoredVolumeID = @IgnoredVolumeID
WHERE NodeID = @NodeID AND ProfileID = @ProfileID AND StorageID = @StorageID",
               new SqlParameter("@StorageIndex", this.StorageIndex),
               new SqlParameter("@Type", this.Type),
               new SqlParameter("@Description", this.Description),
               new SqlParameter("@AllocationUnits", this.AllocationUnits),
               new SqlParameter("@Size", this.StorageSize),
               new SqlParameter("@Used", this.StorageUsed),
               new SqlParameter("@AllocationFailures", this.AllocationFailures),
               new SqlParameter("@IgnoredVolumeID", this.IgnoredVolumeID),
               new SqlParameter("@NodeID", this.NodeID),
               new SqlParameter("@ProfileID", this.ProfileID),
               new SqlParameter("@StorageID", this.StorageID)
               );

            // The result is true when the UPDATE changed at least one row matching node, profile
            // and storage ID.
            return result > 0;
        }

        [Obsolete("This method belongs to old discovery process.", true)]
        public bool Delete()
        {
            int result = ExecuteNonQuery(
                "DELETE FROM DiscoveryNodeStorage WHERE StorageID = @StorageID AND NodeID = @NodeID AND ProfileID = @ProfileID",
                new SqlParameter("@StorageID", this.StorageID),
                new SqlParameter("@NodeID", this.NodeID),
                new SqlParameter("@ProfileID", this.ProfileID)
                );

            return (result > 0);
        }

        #endregion

        /// <summary>
        /// The int casts unbox directly, so a DBNull or non-int column throws InvalidCastException.
        /// A DBNull Description leaves the previous value in place, which is the empty string from
        /// the constructor.
        /// </summary>
        protected override void UpdateData(DataRow dbData)
        {
            if (dbData == null)
                throw new ArgumentNullException("dbData");

            this.StorageID = (int)dbData["StorageID"];
            this.NodeID = (int)dbData["NodeID"];
            this.ProfileID = (int)dbData["ProfileID"];
            this.StorageIndex = (int)dbData["StorageIndex"];
            this.Type = (int)dbData["Type"];
            this.AllocationUnits = (int)dbData["AllocationUnits"];
            this.StorageSize = (int)dbData["StorageSize"];
            this.StorageUsed = (int)dbData["StorageUsed"];
            this.AllocationFailures = (int)dbData["AllocationFailures"];
            IgnoredVolumeID = (dbData.IsNull("IgnoredVolumeID")) ? null : (int?)dbData["IgnoredVolumeID"];
            if (dbData["Description"] is string)
                this.Description = (string)dbData["Description"];

            // A NULL ManagedVolumeID gives -1 and status New, and a value such as 42 gives
            // Imported.
            ManagedVolumeID = dbData.IsNull("ManagedVolumeID") ? -1 : (int)dbData["ManagedVolumeID"];
            VolumeStatus = (ManagedVolumeID == -1) ? DiscoveryVolumeStatus.New : DiscoveryVolumeStatus.Imported;
        }

        private static string GetBaseSqlSelect(int managedNodeID, bool loadIgnored)
        {
            return GetBaseSqlSelectNewDiscovery(managedNodeID, loadIgnored);
        }

        /// <summary>
        /// VolumeIndex supplies both StorageID and StorageIndex, and the size and allocation
        /// columns are constant zeros. The WHERE clause always ends with a condition ("1=1" or the
        /// ignored filter), so callers can append "AND ..." clauses in either case.
        /// </summary>
        private static string GetBaseSqlSelectNewDiscovery(int managedNodeID, bool loadIgnored)
        {
            var query = String.Format(@"            
SELECT 
	DV.VolumeIndex AS StorageID, 
	DV.DiscoveredNodeID AS NodeID, 
	ProfileID, 
	DV.VolumeIndex AS StorageIndex, 
	DV.VolumeType AS Type, 
	DV.VolumeDescription AS Description, 
	0 AS AllocationUnits, 
	0 AS StorageSize, 
	0 AS StorageUsed, 
	0 AS AllocationFailures, 
	0 AS IgnoredVolumeID, 
	Volumes.VolumeID AS ManagedVolumeID
FROM DiscoveredVolumes AS DV
LEFT JOIN Volumes ON (Volumes.NodeID = {0} AND (Volumes.VolumeDescription = DV.VolumeDescription)) 
WHERE " + (loadIgnored ? "1=1 " : "DV.IgnoredVolumeID IS NULL "), managedNodeID
               );

            return query;
        }

        //This class is made due to changed primary key for table [DiscoveryNodeStorage].
        private class Triple : IEquatable<Triple>
        {
            /// <summary>
            /// Together these three values identify a discovered volume row for deduplication in
            /// GetStorageByNode.
            /// </summary>
            public int NodeId;
            public int ProfileId;
            public int StorageIndexId;

            public bool Equals(Triple other)
            {
                // A null argument compares unequal, so the object overload can pass the result of
                // "as" straight through.
                if (ReferenceEquals(other, null))
                    return false;

                return NodeId == other.NodeId && ProfileId == other.ProfileId && StorageIndexId == other.StorageIndexId;
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as Triple);
            }

            /// <summary>
            /// The multiply-by-397 and XOR steps mix all three fields, and unchecked lets overflow
            /// wrap. Example: (1, 2, 3) gives 397 ^ 2 = 399, then 399 * 397 = 158403, and 158403 ^
            /// 3 = 158400.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    int hash = NodeId;
                    hash = (hash * 397) ^ ProfileId;
                    hash = (hash * 397) ^ StorageIndexId;
                    return hash;
                }
            }
        }
    }
}
