/*
 * Reads, inserts and deletes rows of DiscoveryProfileIPBulk, where each row pairs a profile ID
 * with a host string. The readers map each row through UpdateData. GetIPBulkEntry is marked
 * Obsolete as an error, so calls to it fail to compile, while GetIPBulkByProfile is marked
 * Obsolete as a warning only. Insert and Delete report success based on the number of affected
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ValteMex.Orion.Core.Discovery.DataAccess
{
    public class DiscoveryProfileIPBulkEntry : BaseEntry
    {
        #region Properties

        public int ProfileID { get; private set; }

        public string Host { get; private set; }

        #endregion

        #region Construction

        /// <summary>
        /// The constructor is private, so entries come only from the readers and Insert.
        /// </summary>
        private DiscoveryProfileIPBulkEntry()
        {
            this.ProfileID = 0;
            this.Host = string.Empty;
        }

        #endregion

        #region Static data extractors

        [Obsolete("This method belongs to old discovery process. Used by migration process.", true)]
        public static DiscoveryProfileIPBulkEntry GetIPBulkEntry(int profileID, string host)
        {
            if (string.IsNullOrEmpty(host))
                throw new ArgumentNullException("host");

            DataTable table = ExecuteDataTable(
                "SELECT ProfileID, Host FROM DiscoveryProfileIPBulk WHERE ProfileID = @ProfileID AND Host = @Host",
                new SqlParameter("@ProfileID", profileID),
                new SqlParameter("@Host", host));

            if (table == null || table.Rows.Count == 0)
                return null;

            // More than one match throws.
            if (table.Rows.Count > 1)
                throw new ResultCountException(1, table.Rows.Count);

            DiscoveryProfileIPBulkEntry returnData = new DiscoveryProfileIPBulkEntry();
            returnData.UpdateData(table.Rows[0]);

            return returnData;
        }

        [Obsolete("This method belongs to old discovery process. Used by migrate process.", false)]
        public static ICollection<DiscoveryProfileIPBulkEntry> GetIPBulkByProfile(int profileID)
        {
            DataTable table = ExecuteDataTable(
                "SELECT ProfileID, Host FROM DiscoveryProfileIPBulk WHERE ProfileID = @ProfileID", new SqlParameter("@ProfileID", profileID));

            ICollection<DiscoveryProfileIPBulkEntry> returnData = new List<DiscoveryProfileIPBulkEntry>();

            // A null table gives an empty collection rather than null.
            if (table == null)
                return returnData;

            foreach (DataRow row in table.Rows)
            {
                DiscoveryProfileIPBulkEntry data = new DiscoveryProfileIPBulkEntry();
                data.UpdateData(row);
                returnData.Add(data);
            }

            return returnData;
        }

        #endregion

        #region DML operations

        /// <summary>
        /// The host is not checked for null or empty here. The method returns null when the INSERT
        /// affects no rows; otherwise it builds the entry from the arguments without reading it
        /// back.
        /// </summary>
        public static DiscoveryProfileIPBulkEntry Insert(int profileID, string host)
        {
            int result = ExecuteNonQuery(
                "INSERT INTO DiscoveryProfileIPBulk (ProfileID, Host) VALUES (@ProfileID, @Host)",
                new SqlParameter("@ProfileID", profileID),
                new SqlParameter("@Host", host)
                );

            if (result == 0)
                return null;

            else
                return new DiscoveryProfileIPBulkEntry
                    {
                        ProfileID = profileID,
                        Host = host
                    };
        }

        /// <summary>
        /// The DELETE matches both ProfileID and Host, and it returns false when no row matched.
        /// </summary>
        public bool Delete()
        {
            int result = ExecuteNonQuery(
                "DELETE FROM DiscoveryProfileIPBulk WHERE ProfileID = @ProfileID AND Host = @Host",
                new SqlParameter("@ProfileID", this.ProfileID),
                new SqlParameter("@Host", this.Host)
                );

            return (result > 0);
        }

        #endregion

        /// <summary>
        /// The string cast throws InvalidCastException when Host is DBNull.
        /// </summary>
        protected override void UpdateData(DataRow dbData)
        {
            if (dbData == null)
                throw new ArgumentNullException("dbData");

            this.ProfileID = (int)dbData["ProfileID"];
            this.Host = (string)dbData["Host"];
        }
    }
}
