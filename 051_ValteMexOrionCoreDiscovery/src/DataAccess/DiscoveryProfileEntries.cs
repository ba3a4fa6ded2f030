using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Core.Common.SNMP;
using ValteMex.Orion.Core.Models.OldDiscoveryModels;
using ValteMex.Orion.Core.SharedCredentials.Credentials;

namespace ValteMex.Orion.Core.Discovery.DataAccess
{
    /// <summary>Builds the entries of a query's rows.</summary>
    internal static class EntryReader
    {
        public static ICollection<T> Read<T>(DataTable table, Func<DataRow, T> create)
        {
            return table == null ? new List<T>() : table.Rows.Cast<DataRow>().Select(create).ToList();
        }
    }

    /// <summary>One search range (first and last address) of a profile.</summary>
    public class DiscoveryProfileSearchRangeEntry : BaseEntry
    {
        public int ProfileID { get; private set; }
        public string RangeBegin { get; private set; }
        public string RangeEnd { get; private set; }

        public static ICollection<DiscoveryProfileSearchRangeEntry> GetSearchRangesByProfile(int profileID)
        {
            var table = ExecuteDataTable("SELECT ProfileID, RangeBegin, RangeEnd FROM DiscoveryProfileSearchRanges WHERE ProfileID = @ProfileID ORDER BY RangeID",
                new SqlParameter("@ProfileID", profileID));
            return EntryReader.Read(table, row => { var entry = new DiscoveryProfileSearchRangeEntry(); entry.UpdateData(row); return entry; });
        }

        public static DiscoveryProfileSearchRangeEntry Insert(string rangeBegin, string rangeEnd, int profileID)
        {
            ExecuteNonQuery("INSERT INTO DiscoveryProfileSearchRanges (ProfileID, RangeBegin, RangeEnd) VALUES (@ProfileID, @RangeBegin, @RangeEnd)",
                new SqlParameter("@ProfileID", profileID), new SqlParameter("@RangeBegin", rangeBegin), new SqlParameter("@RangeEnd", rangeEnd));
            return new DiscoveryProfileSearchRangeEntry { ProfileID = profileID, RangeBegin = rangeBegin, RangeEnd = rangeEnd };
        }

        public bool Delete()
        {
            return ExecuteNonQuery("DELETE FROM DiscoveryProfileSearchRanges WHERE ProfileID = @ProfileID AND RangeBegin = @RangeBegin AND RangeEnd = @RangeEnd",
                new SqlParameter("@ProfileID", ProfileID), new SqlParameter("@RangeBegin", RangeBegin), new SqlParameter("@RangeEnd", RangeEnd)) > 0;
        }

        protected override void UpdateData(DataRow dbData)
        {
            ProfileID = (int)dbData["ProfileID"];
            RangeBegin = (string)dbData["RangeBegin"];
            RangeEnd = (string)dbData["RangeEnd"];
        }
    }

    /// <summary>One subnet (address and mask) of a profile.</summary>
    public class DiscoveryProfileSubnetEntry : BaseEntry
    {
        public int ProfileID { get; private set; }
        public string SubnetIP { get; private set; }
        public string SubnetMask { get; private set; }
        public bool Selected { get; private set; }

        public static ICollection<DiscoveryProfileSubnetEntry> GetSubnetsByProfile(int profileID)
        {
            var table = ExecuteDataTable("SELECT ProfileID, SubnetIP, SubnetMask, Selected FROM DiscoveryProfileSubnets WHERE ProfileID = @ProfileID",
                new SqlParameter("@ProfileID", profileID));
            return EntryReader.Read(table, row => { var entry = new DiscoveryProfileSubnetEntry(); entry.UpdateData(row); return entry; });
        }

        public static DiscoveryProfileSubnetEntry Insert(int profileID, string subnetIP, string subnetMask, bool selected)
        {
            ExecuteNonQuery("INSERT INTO DiscoveryProfileSubnets (ProfileID, SubnetIP, SubnetMask, Selected) VALUES (@ProfileID, @SubnetIP, @SubnetMask, @Selected)",
                new SqlParameter("@ProfileID", profileID), new SqlParameter("@SubnetIP", subnetIP), new SqlParameter("@SubnetMask", subnetMask),
                new SqlParameter("@Selected", selected));
            return new DiscoveryProfileSubnetEntry { ProfileID = profileID, SubnetIP = subnetIP, SubnetMask = subnetMask, Selected = selected };
        }

        public bool Delete()
        {
            return ExecuteNonQuery("DELETE FROM DiscoveryProfileSubnets WHERE ProfileID = @ProfileID AND SubnetIP = @SubnetIP AND SubnetMask = @SubnetMask",
                new SqlParameter("@ProfileID", ProfileID), new SqlParameter("@SubnetIP", SubnetIP), new SqlParameter("@SubnetMask", SubnetMask)) > 0;
        }

        protected override void UpdateData(DataRow dbData)
        {
            ProfileID = (int)dbData["ProfileID"];
            SubnetIP = (string)dbData["SubnetIP"];
            SubnetMask = (string)dbData["SubnetMask"];
            Selected = (bool)dbData["Selected"];
        }
    }

    /// <summary>One option flag of a profile.</summary>
    public class DiscoveryProfileOptionEntry : BaseEntry
    {
        public int ProfileID { get; private set; }
        public DiscoveryProfileOption Option { get; private set; }

        public static ICollection<DiscoveryProfileOptionEntry> GetDiscoveryOptionsByProfile(int profileID)
        {
            var table = ExecuteDataTable("SELECT ProfileID, OptionID FROM DiscoveryProfileOptions WHERE ProfileID = @ProfileID", new SqlParameter("@ProfileID", profileID));
            return EntryReader.Read(table, row => { var entry = new DiscoveryProfileOptionEntry(); entry.UpdateData(row); return entry; });
        }

        public static DiscoveryProfileOptionEntry Insert(int profileID, DiscoveryProfileOption option)
        {
            ExecuteNonQuery("INSERT INTO DiscoveryProfileOptions (ProfileID, OptionID) VALUES (@ProfileID, @OptionID)",
                new SqlParameter("@ProfileID", profileID), new SqlParameter("@OptionID", (int)option));
            return new DiscoveryProfileOptionEntry { ProfileID = profileID, Option = option };
        }

        public bool Delete()
        {
            return ExecuteNonQuery("DELETE FROM DiscoveryProfileOptions WHERE ProfileID = @ProfileID AND OptionID = @OptionID",
                new SqlParameter("@ProfileID", ProfileID), new SqlParameter("@OptionID", (int)Option)) > 0;
        }

        protected override void UpdateData(DataRow dbData)
        {
            ProfileID = (int)dbData["ProfileID"];
            Option = (DiscoveryProfileOption)(int)dbData["OptionID"];
        }
    }

    /// <summary>A stored SNMP v1/v2c credential (community).</summary>
    public static class DiscoverySNMPCredentialsEntry
    {
        /// <summary>Stores the credential and returns its id.</summary>
        public static int Insert(BaseSNMPCredentials.SnmpVersions version, string community)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("INSERT INTO DiscoverySNMPCredentials (Version, Community) VALUES (@Version, @Community) RETURNING ID",
                new SqlParameter("@Version", (int)version), new SqlParameter("@Community", community)));
        }
    }

    /// <summary>A stored SNMP v3 credential.</summary>
    public static class DiscoverySNMPCredentialsV3Entry
    {
        public enum AuthenticationLevels { NoAuthNoPriv = 0, AuthNoPriv = 1, AuthPriv = 2 }
        public enum AuthenticationMethods { None = 0, MD5 = 1, SHA = 2 }
        public enum EncryptionMethods { None = 0, DES = 1, AES = 2, AES192 = 3, AES256 = 4 }

        /// <summary>Stores the credential and returns its id.</summary>
        public static int Insert(string userName, string context, string authPassword, string privPassword, AuthenticationLevels authLevel,
            AuthenticationMethods authMethod, EncryptionMethods privMethod, bool authIsKey, bool privIsKey)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(
                "INSERT INTO DiscoverySNMPCredentialsV3 (UserName, Context, AuthPassword, PrivPassword, AuthLevel, AuthMethod, PrivMethod, AuthIsKey, PrivIsKey) " +
                "VALUES (@UserName, @Context, @AuthPassword, @PrivPassword, @AuthLevel, @AuthMethod, @PrivMethod, @AuthIsKey, @PrivIsKey) RETURNING ID",
                new SqlParameter("@UserName", userName), new SqlParameter("@Context", (object)context ?? DBNull.Value),
                new SqlParameter("@AuthPassword", (object)authPassword ?? DBNull.Value), new SqlParameter("@PrivPassword", (object)privPassword ?? DBNull.Value),
                new SqlParameter("@AuthLevel", (int)authLevel), new SqlParameter("@AuthMethod", (int)authMethod), new SqlParameter("@PrivMethod", (int)privMethod),
                new SqlParameter("@AuthIsKey", authIsKey), new SqlParameter("@PrivIsKey", privIsKey)));
        }
    }

    /// <summary>A profile's use of a stored v1/v2c credential, with the credential's version and community.</summary>
    public class DiscoveryProfileCredentialsEntry : BaseEntry
    {
        public int ProfileID { get; private set; }
        public int CredentialID { get; private set; }
        public bool Selected { get; private set; }
        public int OrderID { get; private set; }
        public BaseSNMPCredentials.SnmpVersions Version { get; private set; }
        public string Community { get; private set; }

        public static ICollection<DiscoveryProfileCredentialsEntry> GetCredentialsByProfile(int profileID)
        {
            var table = ExecuteDataTable("SELECT P.ProfileID, P.CredentialID, P.Selected, P.OrderID, C.Version, C.Community FROM DiscoveryProfileCredentials P " +
                "JOIN DiscoverySNMPCredentials C ON C.ID = P.CredentialID WHERE P.ProfileID = @ProfileID ORDER BY P.OrderID", new SqlParameter("@ProfileID", profileID));
            return EntryReader.Read(table, row => { var entry = new DiscoveryProfileCredentialsEntry(); entry.UpdateData(row); return entry; });
        }

        public static void Insert(int profileID, int credentialID, bool selected, int orderID)
        {
            ExecuteNonQuery("INSERT INTO DiscoveryProfileCredentials (ProfileID, CredentialID, Selected, OrderID) VALUES (@ProfileID, @CredentialID, @Selected, @OrderID)",
                new SqlParameter("@ProfileID", profileID), new SqlParameter("@CredentialID", credentialID), new SqlParameter("@Selected", selected),
                new SqlParameter("@OrderID", orderID));
        }

        public bool Delete()
        {
            return ExecuteNonQuery("DELETE FROM DiscoveryProfileCredentials WHERE ProfileID = @ProfileID AND CredentialID = @CredentialID",
                new SqlParameter("@ProfileID", ProfileID), new SqlParameter("@CredentialID", CredentialID)) > 0;
        }

        protected override void UpdateData(DataRow dbData)
        {
            ProfileID = (int)dbData["ProfileID"];
            CredentialID = (int)dbData["CredentialID"];
            Selected = (bool)dbData["Selected"];
            OrderID = (int)dbData["OrderID"];
            Version = (BaseSNMPCredentials.SnmpVersions)(int)dbData["Version"];
            Community = (string)dbData["Community"];
        }
    }

    /// <summary>A profile's use of a stored v3 credential, with the credential's fields.</summary>
    public class DiscoveryProfileCredentialsV3Entry : BaseEntry
    {
        public int ProfileID { get; private set; }
        public int CredentialID { get; private set; }
        public bool Selected { get; private set; }
        public int OrderID { get; private set; }
        public string UserName { get; private set; }
        public string Context { get; private set; }
        public string AuthPassword { get; private set; }
        public string PrivPassword { get; private set; }
        public DiscoverySNMPCredentialsV3Entry.AuthenticationLevels AuthLevel { get; private set; }
        public DiscoverySNMPCredentialsV3Entry.AuthenticationMethods AuthMethod { get; private set; }
        public DiscoverySNMPCredentialsV3Entry.EncryptionMethods PrivMethod { get; private set; }

        public static ICollection<DiscoveryProfileCredentialsV3Entry> GetCredentialsByProfile(int profileID)
        {
            var table = ExecuteDataTable("SELECT P.ProfileID, P.CredentialID, P.Selected, P.OrderID, C.UserName, C.Context, C.AuthPassword, C.PrivPassword, " +
                "C.AuthLevel, C.AuthMethod, C.PrivMethod FROM DiscoveryProfileCredentialsV3 P JOIN DiscoverySNMPCredentialsV3 C ON C.ID = P.CredentialID " +
                "WHERE P.ProfileID = @ProfileID ORDER BY P.OrderID", new SqlParameter("@ProfileID", profileID));
            return EntryReader.Read(table, row => { var entry = new DiscoveryProfileCredentialsV3Entry(); entry.UpdateData(row); return entry; });
        }

        public static void Insert(int profileID, int credentialID, bool selected, int orderID)
        {
            ExecuteNonQuery("INSERT INTO DiscoveryProfileCredentialsV3 (ProfileID, CredentialID, Selected, OrderID) VALUES (@ProfileID, @CredentialID, @Selected, @OrderID)",
                new SqlParameter("@ProfileID", profileID), new SqlParameter("@CredentialID", credentialID), new SqlParameter("@Selected", selected),
                new SqlParameter("@OrderID", orderID));
        }

        public bool Delete()
        {
            return ExecuteNonQuery("DELETE FROM DiscoveryProfileCredentialsV3 WHERE ProfileID = @ProfileID AND CredentialID = @CredentialID",
                new SqlParameter("@ProfileID", ProfileID), new SqlParameter("@CredentialID", CredentialID)) > 0;
        }

        protected override void UpdateData(DataRow dbData)
        {
            ProfileID = (int)dbData["ProfileID"];
            CredentialID = (int)dbData["CredentialID"];
            Selected = (bool)dbData["Selected"];
            OrderID = (int)dbData["OrderID"];
            UserName = (string)dbData["UserName"];
            Context = dbData["Context"] as string;
            AuthPassword = dbData["AuthPassword"] as string;
            PrivPassword = dbData["PrivPassword"] as string;
            AuthLevel = (DiscoverySNMPCredentialsV3Entry.AuthenticationLevels)(int)dbData["AuthLevel"];
            AuthMethod = (DiscoverySNMPCredentialsV3Entry.AuthenticationMethods)(int)dbData["AuthMethod"];
            PrivMethod = (DiscoverySNMPCredentialsV3Entry.EncryptionMethods)(int)dbData["PrivMethod"];
        }
    }

    /// <summary>The host credentials of a profile, in order.</summary>
    public static class DiscoveryProfileEvteToCredentialsEntry
    {
        public static void Insert(int profileID, int orderID, UsernamePasswordCredential credential)
        {
            SqlHelper.ExecuteNonQuery("INSERT INTO DiscoveryProfileEvteToCredentials (ProfileID, OrderID, UserName, Password) VALUES (@ProfileID, @OrderID, @UserName, @Password)",
                new SqlParameter("@ProfileID", profileID), new SqlParameter("@OrderID", orderID), new SqlParameter("@UserName", credential.Username),
                new SqlParameter("@Password", credential.Password));
        }

        public static void DeleteEvteToCredentialsByProfile(int profileID)
        {
            SqlHelper.ExecuteNonQuery("DELETE FROM DiscoveryProfileEvteToCredentials WHERE ProfileID = @ProfileID", new SqlParameter("@ProfileID", profileID));
        }
    }

    /// <summary>A sysObjectID as the node list keeps it.</summary>
    public class DiscoverySNMPOidEntry
    {
        public DiscoverySNMPOidEntry(string oid)
        {
            OID = oid;
        }

        public string OID { get; private set; }
    }

    /// <summary>An interface of a discovered node, from the interfaces the network module's plug-in stored.</summary>
    public class DiscoveryNodePhysicalIfEntry : BaseEntry
    {
        public int IfID { get; private set; }
        public int Type { get; private set; }
        public string Description { get; private set; }
        public int OperatingStatus { get; private set; }
        public int InterfaceStatus { get; private set; }
        public string IfxName { get; private set; }
        public string PhysicalAddress { get; private set; }
        public string IfxAlias { get; private set; }

        /// <summary>
        /// Interfaces of the node in the profile; loadIgnored keeps ignored ones, loadOnlyNew leaves out those that the
        /// managed node already monitors.
        /// </summary>
        public static ICollection<DiscoveryNodePhysicalIfEntry> GetIfsByNode(int nodeID, int profileID, int managedNodeID, bool loadIgnored, bool loadOnlyNew)
        {
            var sql = "SELECT DI.InterfaceIndex, DI.InterfaceType, DI.InterfaceName, DI.OperStatus, DI.AdminStatus, DI.IfName, DI.PhysicalAddress, DI.InterfaceAlias " +
                "FROM DiscoveredInterfaces DI WHERE DI.DiscoveredNodeID = @NodeID AND DI.ProfileID = @ProfileID" +
                (loadIgnored ? string.Empty : " AND DI.IgnoredInterfaceID IS NULL") +
                (loadOnlyNew ? " AND DI.InterfaceIndex NOT IN (SELECT InterfaceIndex FROM Interfaces WHERE NodeID = @ManagedNodeID)" : string.Empty) +
                " ORDER BY DI.InterfaceIndex";
            var table = ExecuteDataTable(sql, new SqlParameter("@NodeID", nodeID), new SqlParameter("@ProfileID", profileID), new SqlParameter("@ManagedNodeID", managedNodeID));
            return EntryReader.Read(table, row => { var entry = new DiscoveryNodePhysicalIfEntry(); entry.UpdateData(row); return entry; });
        }

        protected override void UpdateData(DataRow dbData)
        {
            IfID = (int)dbData["InterfaceIndex"];
            Type = (int)dbData["InterfaceType"];
            Description = dbData["InterfaceName"] as string;
            OperatingStatus = (int)dbData["OperStatus"];
            InterfaceStatus = (int)dbData["AdminStatus"];
            IfxName = dbData["IfName"] as string;
            PhysicalAddress = dbData["PhysicalAddress"] as string;
            IfxAlias = dbData["InterfaceAlias"] as string;
        }
    }

    public static class DiscoveryNodeStatusCompare
    {
        public static bool Contains(DiscoveryNodeStatus status, DiscoveryNodeStatus flag)
        {
            return status.Contains(flag);
        }
    }

    /// <summary>The interface columns of the discovered node list, as SQL over the view's aliases (DN, Nodes).</summary>
    public static class DiscoveryInterfaceCompare
    {
        public static string SqlNewInterfacesCountForNode
        {
            get
            {
                return @"
    (
        SELECT COUNT(*) FROM DiscoveredInterfaces DI
        WHERE DI.ProfileID = DN.ProfileID AND DI.DiscoveredNodeID = DN.NodeID AND DI.IgnoredInterfaceID IS NULL
            AND DI.InterfaceIndex NOT IN (SELECT InterfaceIndex FROM Interfaces WHERE Interfaces.NodeID = Nodes.NodeID)
    ) AS NewInterfacesCount";
            }
        }

        public static string IgnoredInterfacesCountForNode
        {
            get
            {
                return @"
    (
        SELECT COUNT(*) FROM DiscoveredInterfaces DI
        WHERE DI.ProfileID = DN.ProfileID AND DI.DiscoveredNodeID = DN.NodeID AND DI.IgnoredInterfaceID IS NULL
    ) AS TotalInterfacesCount";
            }
        }
    }
}
