using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Text;
using ValteMex.Logging;
using ValteMex.Common.Snmp;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Common.Enums;
using ValteMex.Orion.Core.Models.OldDiscoveryModels;

namespace ValteMex.Orion.Core.Discovery.DataAccess
{
	/// <summary>
	/// This is a table of nodes that were discovered in a profile. 
	/// It contains information about the nodes, including the addresses associated with them, 
	/// the status of their import, management, and the last in which the node was checked 
	/// based on the schedule of its parent profile. This table should contain only one entry 
	/// for each node per profile. The same nodes can be present in multiple profiles.
	/// </summary>
	public class DiscoveryNodeEntry : BaseEntry
	{
		private static readonly Log log = new Log();

		private string primaryAddress;

		/// <summary>
		/// ID of the engine on which the profile was run.
		/// </summary>
		public int EngineID { get; private set; }

		/// <summary>
		/// ID of the node discovered, assuming it already exists in Orion, if this is not the case, then this shouldn't be seen.
		/// </summary>
		public int NodeID { get; private set; }

		/// <summary>
		/// The profile on which this node was run.
		/// </summary>
		public int ProfileID { get; private set; }

		/// <summary>
		/// The name of this node.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// The SNMPOID found on the node. String form.
		/// </summary>
		public string SNMPOidString { get; set; }

		/// <summary>
		/// A textual description of the node.
		/// </summary>
		public string SystemDescription { get; set; }

		/// <summary>
		/// The value of sysDescr in the SNMP mib-2 System table.
		/// </summary>
		public string SNMPDescription { get; set; }

		/// <summary>
		/// The value of sysLocation in the MIB-2 System Group. 
		/// </summary>
		public string SNMPLocation { get; set; }

		/// <summary>
		/// The operating system associated with this node (e.g. Windows 98, Windows XP).
		/// </summary>
		public string OperatingSystem { get; set; }

		/// <summary>
		/// The IP Address associated with this node, that should be used for querying it.
		/// </summary>
		public string PrimaryAddress { get; set; }

		/// <summary>
		/// If the RPC protcol is enabled, this is the username of the last person to log in.
		/// </summary>
		public string LastLoginUser { get; set; }

		/// <summary>
		/// If the RPC protocol is enabled, this is the datetime of the last login.
		/// </summary>
		public DateTime LastLoginTime { get; set; }

		/// <summary>
		/// The number of '1' valued bits in the snmp access rights mask of a host.
		/// </summary>
		public int IPAddressRetries { get; set; }

		/// <summary>
		/// The ID of the responder that discovered this node.
		/// </summary>
		public int ResponderKey { get; set; }

		/// <summary>
		/// Timestamp used for indentification of sessions, after import this will be set to the time
		/// when the node was imported.
		/// </summary>
		public long TimeStamp { get; set; }

		/// <summary>
		/// Timestamp used for indentification of sessions.
		/// </summary>
		public DateTime TimeStampDateTime { get { return new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(TimeStamp); } }
        
        /// <summary>
        /// ID of node in DiscoveryIngnoredNodes.
        /// Null, when discovered node is not in ignored list.
        /// </summary>
        public int? IgnoredNodeID {get; private set;}

        /// <summary>
        /// Id of node in Nodes.
        /// </summary>
        public int ManagedNodeID { get; private set; }

		/// <summary>
		/// Type of the discovered machine.
		/// Can be null if sysObjectID from ferret does not match any type.
		/// In that case default icons (insted of type icons) will be used on node grids.
		/// </summary>
		public string MachineType { get; set; }

        /// <summary>
        /// Tells whether node have any new interfaces.
        /// All interface which were discovered are marked as new imediately after discovery.
        /// Thus node whose interfaces are not ignored have at least 1 new interface
        /// after the discovery unless total interface count is 0. 
        /// </summary>
        public int NewInterfacesCount { get; private set; }

        /// <summary>
        /// Tells whether node have any new volumes.
        /// All volumes which were discovered and have no exact match in node Volumes table are marked as new imediately after the discovery.
        /// Thus node whose volumes are not ignored have at least 1 new volume after the discovery unless their match exists in node Volumes.
        /// </summary>
        public int NewVolumesCount { get; private set; }

        /// <summary>
        /// Contains count of all interfaces found by the discovery.
        /// </summary>
        public int TotalInterfacesCount { get; private set; }

        /// <summary>
        /// Contains count of all volumes found by the discovery.
        /// </summary>
        public int TotalVolumesCount { get; private set; }

        /// <summary>
        /// Status calculated for node being discovered.
        /// </summary>
        public DiscoveryNodeStatus NodeStatus { get; private set; }

        /// <summary>
        /// Status that caused node record to be loaded.
        /// </summary>
        public DiscoveryNodeStatus InputStatus { get; private set; }

	    /// <summary>
		/// Indicates whether the device being discovered is EvteTo ESX/ESXi server.
		/// </summary>
		public bool? EvteToESX { get; set; }

		/// <summary>
		/// Gets or sets the ESX server URI reference to the SWIS server ID.
		/// </summary>
		/// <value>The VM service URI.</value>
		public long? VMServiceURIID { get; set; }

		/// <summary>
		/// Gets or sets the VM ESX credentials reference to the credentials stored in credential library.
		/// </summary>
		/// <value>The VM credentials.</value>
		public long? VMCredentialID { get; set; }

		/// <summary>
		/// Gets or sets the product name of VM server.
		/// </summary>
		/// <value>The name of the VM product.</value>
		public string VMProductName { get; set; }

		/// <summary>
		/// Gets or sets the product version of VM server.
		/// </summary>
		/// <value>The VM product version.</value>
		public string VMProductVersion { get; set; }

		/// <summary>
		/// Gets or sets the parent VCenter IP address.
		/// </summary>
		/// <value>The parent VCenter IP address.</value>
		public string VMParentVCenterIp { get; set; }

		/// <summary>
		/// Gets or sets the IP addresses of VM servers.
		/// </summary>
		/// <value>The VM IP addresses.</value>
		public List<string> VMIPAddresses { get; set; }

		/// <summary>
		/// Gets or sets a value indicating the timestamp from the vendor MIB, or the administratively assigned name for the network management subsystem.
		/// </summary>
		/// <value>The MIB-2 System.sysName.</value>
		public string Vendor { get; set; }

		/// <summary>
		/// Gets or sets an icon that will be displayed in Orion.
		/// </summary>
		/// <value>The icon name of the node.</value>
		public string VendorIcon { get; set; }

		public List<DiscoveryItemGroup> Groups { get; set; }

        /// <summary>
        /// Initializes a new instance of the DiscoveryNodeEntry class.
        /// This Constructor is used for object factory methods.
        /// </summary>
        private DiscoveryNodeEntry()
		{
			EngineID = 0;
			NodeID = 0;
			ProfileID = 0;
			Name = string.Empty;
			SNMPOidString = string.Empty;
			SystemDescription = string.Empty;
			SNMPDescription = string.Empty;
			SNMPLocation = string.Empty;
			OperatingSystem = string.Empty;
			// This writes the private field, not the PrimaryAddress property, so PrimaryAddress
			// stays null until it is assigned.
			primaryAddress = IPAddress.None.ToString();
			LastLoginUser = string.Empty;
			LastLoginTime = new DateTime(1970, 1, 1);
			IPAddressRetries = 0;
			ResponderKey = 0;
			TimeStamp = 0;
            IgnoredNodeID = null;
            // -1 means the node is not managed, matching a NULL ManagedNodeID in UpdateData.
            ManagedNodeID = -1;
			MachineType = String.Empty;

			EvteToESX = null;
			VMServiceURIID = null;
			VMCredentialID = null;
			VMProductName = String.Empty;
			VMProductVersion = String.Empty;
			VMIPAddresses = new List<string>();

			Groups = new List<DiscoveryItemGroup>();
		}

		internal static DiscoveryNodeEntry CreateTestNodeEntry(int nodeId, int profileId)
		{
			// Sets only the key fields. Everything else keeps the constructor defaults.
			return new DiscoveryNodeEntry { NodeID = nodeId, ProfileID = profileId };
		}

        /// <summary>
		/// Returns an Instance of DiscoveryNodeEntry with the values listed in the specified row.
		/// All of the values of the Instance will correspond directly to the row in the database.
		/// </summary>
		/// <param name="nodeID">ID of the node discovered, assuming it already exists in Orion, if this is not the case, then this shouldn't be seen.</param>
		/// <param name="profileID">The profile on which this node was run.</param>
        /// <returns>Populated DiscoveryNodeEntry instance. Returns null if no record is found.</returns>
		public static DiscoveryNodeEntry GetNodeById(int nodeID, int profileID)
		{
			string query = "SELECT * FROM " + discoveryNodesView + " WHERE NodeID = @NodeID AND ProfileID = @ProfileID";

			var parameters = new SqlParameter[] {
				new SqlParameter("@NodeID", nodeID),
				new SqlParameter("@ProfileID", profileID)
			};
            DataTable entries = ExecuteDataTable(query, parameters);

			// Missing or empty results give null instead of throwing, so callers must check for
			// null.
			if(entries == null || entries.Rows.Count == 0)
			{
				return null;
			}
			// Only the first row is used when there are duplicates. The warning is logged but the
			// call still succeeds.
			if (entries.Rows.Count > 1)
			{
				log.WarnFormat("Query for method ValteMex.Orion.Core.Discovery.DataAccess.DiscoveryNodeEntry.GetNodeById() returned {0} rows for NodeID = {1}. Only 1 row was expected. The Nodes table probably contains duplicated records.", entries.Rows.Count, nodeID);
			}
			DiscoveryNodeEntry entry = new DiscoveryNodeEntry();
			entry.ComplexUpdateData(entries.Rows[0]);

			return entry;
		}

	    public static List<DateTime> GetListOfDatesByStatus(DiscoveryNodeStatus status)
	    {
            List<DateTime> result = new List<DateTime>();
            StringBuilder sql = new StringBuilder();

            sql.Append("SELECT TimeStamp FROM " + discoveryNodesView);
	        sql.AppendLine(GetSqlWhereForNodesByStatus(status));
	        sql.AppendLine("GROUP BY TimeStamp");

	        var dataTable = ExecuteDataTable(sql.ToString());

	        if (dataTable != null)
	        {
                foreach (DataRow row in dataTable.Rows)
                {
                    // Timestamp must come back as bigint for this cast to work. The view casts it
                    // that way. A row whose profile has no LastRun gives NULL here, and the cast
                    // throws.
                    result.Add(new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds((long)row["TimeStamp"]));
                }
	        }

	        return result;
	    }

        public static List<int> GetListOfProfilesByStatus(DiscoveryNodeStatus status)
	    {
            List<int> result = new List<int>();
            StringBuilder sql = new StringBuilder();

            sql.Append("SELECT ProfileID FROM " + discoveryNodesView);
            sql.AppendLine(GetSqlWhereForNodesByStatus(status));
            sql.AppendLine("GROUP BY ProfileID ");

            var dataTable = ExecuteDataTable(sql.ToString());

            if (dataTable != null)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    result.Add((int)row["ProfileID"]);
                }
            }

            return result;
	    }

        public static List<string> GetListOfMachineTypesByStatus(DiscoveryNodeStatus status)
	    {
            List<string> result = new List<string>();
            StringBuilder sql = new StringBuilder();


            string condition = GetSqlWhereForNodesByStatus(status);
            // Leaves out NULL machine types so that the string cast below does not fail on DBNull.
            AddWhereCondition(ref condition, "AND", "MachineType IS NOT NULL");

            sql.Append("SELECT MachineType FROM " + discoveryNodesView);
            sql.AppendLine(condition);
            sql.AppendLine("GROUP BY MachineType ");

            var dataTable = ExecuteDataTable(sql.ToString());

            if (dataTable != null)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    result.Add((string)row["MachineType"]);
                }
            }

            return result;
	    }

		public static ICollection<DiscoveryNodeEntry> GetNodesByStatus(DiscoveryNodeStatus status, DiscoveryResultsFilterType filterType, object filterValue)
		{
			bool thereIsMoreNodes;
			return GetNodesByStatus(status, filterType, filterValue, false, out thereIsMoreNodes);
		}

	    public static ICollection<DiscoveryNodeEntry> GetNodesByStatus(DiscoveryNodeStatus status, DiscoveryResultsFilterType filterType, object filterValue, bool selectOnlyTop1000, out bool thereIsMoreNodes)
	    {
		    const int nodesLimit = 1000;

			// The node limit is only applied when selectOnlyTop1000 is set. In every other case
			// all matching rows are loaded.
			StringBuilder querySql = new StringBuilder(selectOnlyTop1000 ? "SELECT TOP " + nodesLimit + " * FROM " : "SELECT * FROM ");
            querySql.AppendLine(discoveryNodesView);

            string filterCondition = GetSqlWhereForNodesByStatus(status);

            SqlParameter parameter = null;

			switch(filterType)
			{
                case DiscoveryResultsFilterType.NoFilter:
                    break;
                case DiscoveryResultsFilterType.GetByExactTime:
                    // filterValue must match the filter type: a DateTime here, an int for profile,
                    // and a string for machine type. Any other type throws InvalidCastException,
                    // and a null value throws NullReferenceException when it is unboxed.
                    DateTime timeStamp = (DateTime)filterValue;
                    // Converts the filter time to whole seconds since 1970-01-01, the same unit as
                    // the view's Timestamp column. Example: 1970-01-02 00:00:00 gives 86400.
                    // Fractional seconds are rounded, so the filter value should come from a
                    // whole-second timestamp, such as one returned by GetListOfDatesByStatus.
                    long intTimeStamp = Convert.ToInt64((timeStamp - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
                    parameter = new SqlParameter("@TimeStamp", intTimeStamp);
                    AddWhereCondition(ref filterCondition, "AND", "TimeStamp = @TimeStamp");
                    break;
                case DiscoveryResultsFilterType.GetUnknownByProfileID:
                    int profileID = (int)filterValue;
                    parameter = new SqlParameter("@ProfileID", profileID);
                    AddWhereCondition(ref filterCondition, "AND", "ProfileID = @ProfileID");
                    break;
                case DiscoveryResultsFilterType.GetUnknownByMachineType:
                    string machineType = (string)filterValue;
                    parameter = new SqlParameter("@MachineType", machineType);
                    AddWhereCondition(ref filterCondition, "AND", "MachineType = @MachineType");
                    break;
				default:
					throw new NotImplementedException("In DiscoveryNodeEntry.GetNodesByStatus isn't implemented case for: " + filterType.ToString());
			}

            querySql.AppendLine(filterCondition);

            string query = querySql.ToString();
            DataTable entries = (parameter == null) ? 
                                 ExecuteDataTable(query) : 
                                 ExecuteDataTable(query, new SqlParameter[] { parameter });

		    var nodes = GetListOfNodesFromDataTable(entries, status);
			
		    // Compares against the limit whether or not TOP was applied. Without TOP, a full
		    // result of 1000 or more rows also reports more nodes. With TOP, removing duplicate
		    // rows can leave fewer than 1000 entries even when more exist.
		    thereIsMoreNodes = nodes.Count >= nodesLimit;

            return nodes;
	    }

        /// <summary>
        /// Returns an Instance of DiscoveryNodeEntry with the values set from parameter values and set the current TimeStamp.
        /// All the values of the Instance will correspond with the corresponding row in the database after it is
        /// inserted. The rows core columns (things that were present when the node was ignored) will have values from the
        /// DiscoveryIgnoredNodes table, but can be overriden.
        /// </summary>
        /// <param name="nodeID">ID of the node discovered, assuming it already exists in Orion, if this is not the case, then this shouldn't be seen.</param>
        /// <param name="profileID">The profile on which this node was run.</param>
        /// <param name="name">The name of this node.</param>
        /// <param name="snmpoID"></param>
        /// <param name="sysDescription">A textual description of the node.</param>
        /// <param name="snmpDescription">The value of sysDescr in the SNMP mib-2 System table.</param>
        /// <param name="snmpLocation">The value of sysLocation in the MIB-2 System Group. </param>
        /// <param name="operatingSystem">The operating system associated with this node (e.g. Windows 98, Windows XP).</param>
        /// <param name="ipAddress">The IP Address associated with this node, that should be used for querying it.</param>
        /// <param name="lastLoginUser">If the RPC protcol is enabled, this is the username of the last person to log in.</param>
        /// <param name="lastLoginTime">If the RPC protocol is enabled, this is the datetime of the last login.</param>
        /// <param name="ipAddrRetries">The number of '1' valued bits in the snmp access rights mask of a host.</param>
        /// <param name="responderKey">The ID of the responder that discovered this node.</param>
        /// <param name="timeStamp">Timestamp used for indentification of sessions.</param>
        /// <param name="machineType">Type of discovered machine.</param>
		/// <param name="esx">Boolean value. Is device ESX server or not.</param>
		/// <param name="vmServiceURIID"> Reference to ESX server ID.</param>
		/// <param name="vmCredentialID">VM server credentials.</param>
		/// <param name="vmProductName">VM product name.</param>
		/// <param name="vmProductVersion">VMProductVersion, Ex:4.1.0</param>
		/// <param name="vmParentVCenterIp">Address of VCenter server if this node is member of cluster.</param>
		/// <param name="vmIpAddresses">IP adresses of VM server</param>
        /// <returns>Populated DiscoveryNodeEntry instance or null if insert operation didn't succeed.</returns>
		[System.Obsolete("This method belongs to old discovery process.", true)]
		public static DiscoveryNodeEntry Insert(int nodeID,
														int profileID,
														string name,
														DiscoverySNMPOidEntry snmpoID,
														string sysDescription,
														string snmpDescription,
														string snmpLocation,
														string operatingSystem,
														string ipAddress,
														string lastLoginUser,
														DateTime lastLoginTime,
														int ipAddrRetries,
														int responderKey,
														long timeStamp,
														string machineType, 
														bool? esx,
														long? vmServiceURIID,
														long? vmCredentialID,
														string vmProductName,
														string vmProductVersion,
														string vmParentVCenterIp,
														List<string> vmIpAddresses
														)
		{
			// Perform some simple error checking
			if (string.IsNullOrEmpty(ipAddress))
			{
				throw new ArgumentNullException("ipAddress");
			}
			IPAddress tempIP;
			if (!IPAddress.TryParse(ipAddress, out tempIP))
			{
				throw new ArgumentException("Value could not be parsed as an IP Address.", "ipaddress");
			}

			if (name == null) { name = string.Empty; }
			// "N/A" is replaced with the IP address, so the stored name is never that placeholder.
			if (name.Equals("N/A", StringComparison.InvariantCulture)) { name = ipAddress; }
			if (sysDescription == null) { sysDescription = string.Empty; }
			if (snmpDescription == null) { snmpDescription = string.Empty; }
			if (snmpLocation == null) { snmpLocation = string.Empty; }
			if (operatingSystem == null) { operatingSystem = string.Empty; }
			if (lastLoginUser == null) { lastLoginUser = string.Empty; }
			if (machineType == null) { machineType = string.Empty; }
			if (vmProductName == null) { vmProductName = String.Empty; }
			if (vmProductVersion == null) { vmProductVersion = String.Empty; }

			// Attempt to insert this entry into the database.
			// 
			//////////////////////////////////////////////////////
			// IGNORE NODES HANDLING
			//
			// Nodes are ignored by creation of row in DiscoveryIgnoredNodes
			// and save data we dont want to loose in InsertData procedure.
			// All information is kept in the row in DiscoveredNodes.
			// Unlimited count of rows in DiscoveredNodes can point to a single 
			// row in the DiscoveryIgnoredNodes.
			// Attempt to find single row in DiscoveredNodes
			// pointing to DiscoveryIgnoredNodes was proved impossible.
			//
			/////////////////////////////////////////////
			// ETIHER NO MATCH, OR MORE THAN ONE MATCH

			const string query =
				@"
DECLARE @IgnoredID int
SELECT @IgnoredID = ID FROM DiscoveryIgnoredNodes WHERE EngineID=(SELECT EngineID FROM DiscoveryProfiles WHERE ProfileID=@ProfileID) AND IPAddress=@IPAddr
INSERT INTO DiscoveryNodes (NodeID, ProfileID, Name, SNMPOID, SystemDescription, SNMPDescription, SNMPLocation, OperatingSystem, PrimaryAddress, 
LastLoginUser, LastLoginTime, IPAddressRetries, ResponderKey, Timestamp, MachineType, IgnoredNodeID, EvteToESX, VMServiceURIID, VMCredentialID, VMProductName, VMProductVersion, VMParentVCenterIp, VMIPAddresses) 
VALUES (@NodeID, @ProfileID, @Name, @OID, @SysDesc, @SNMPDesc, @SNMPLoc, @OS, @IPAddr, @LoginUser, @LoginTime, @AddrRetries, @ResponderKey, @Timestamp, 
 @MachineType, @IgnoredID, @EvteToESX, @VMServiceURIID, @VMCredentialID, @VMProductName, @VMProductVersion, @VMParentVCenterIp, @VMIPAddresses)";

			var parameters = new SqlParameter[] {
				new SqlParameter("@NodeID", nodeID),
				new SqlParameter("@ProfileID", profileID),
				new SqlParameter("@Name", name),
				new SqlParameter("@OID", snmpoID != null ? snmpoID.OID : (object)DBNull.Value),
				new SqlParameter("@SysDesc", sysDescription),
				new SqlParameter("@SNMPDesc", snmpDescription),
				new SqlParameter("@SNMPLoc", snmpLocation),
				new SqlParameter("@OS", operatingSystem),
				new SqlParameter("@IPAddr", ipAddress),
				new SqlParameter("@LoginUser", (string.IsNullOrEmpty(lastLoginUser) ? DBNull.Value : (object)lastLoginUser)),
				new SqlParameter("@LoginTime", lastLoginTime == DateTime.MinValue ? DBNull.Value : (object)lastLoginTime),
				new SqlParameter("@AddrRetries", ipAddrRetries),
				new SqlParameter("@ResponderKey", responderKey),
				new SqlParameter("@Timestamp", timeStamp),
				new SqlParameter("@MachineType", machineType),
				new SqlParameter("@EvteToESX", (esx != null ? (object)esx.Value : DBNull.Value) ),
				new SqlParameter("@VMServiceURIID",  (vmServiceURIID != null ? (object)vmServiceURIID.Value : DBNull.Value)),
				new SqlParameter("@VMCredentialID", (vmCredentialID != null ? (object)vmCredentialID.Value : DBNull.Value)),
				new SqlParameter("@VMProductName", vmProductName),
				new SqlParameter("@VMProductVersion", vmProductVersion),
				new SqlParameter("@VMParentVCenterIp", (string.IsNullOrEmpty(vmParentVCenterIp) ? DBNull.Value : (object)vmParentVCenterIp)),
				new SqlParameter("@VMIPAddresses", (vmIpAddresses != null ? String.Join(",", vmIpAddresses.ToArray()) : (object)DBNull.Value))			
			};

			int affectedRows = ExecuteNonQuery(query, parameters);

			// Null means nothing was inserted. The returned entry reflects only the arguments, not
			// values computed by the database.
			if (affectedRows == 0)
			{
				return null;
			}

			DiscoveryNodeEntry entry = new DiscoveryNodeEntry();
			entry.NodeID = nodeID;
			entry.ProfileID = profileID;
			entry.Name = name;
			if (snmpoID != null)
				entry.SNMPOidString = snmpoID.OID;
			entry.SystemDescription = sysDescription;
			entry.SNMPDescription = snmpDescription;
			entry.SNMPLocation = snmpLocation;
			entry.OperatingSystem = operatingSystem;
			entry.PrimaryAddress = ipAddress;
			entry.LastLoginUser = lastLoginUser;
			entry.LastLoginTime = lastLoginTime;
			entry.IPAddressRetries = ipAddrRetries;
			entry.ResponderKey = responderKey;
			entry.TimeStamp = timeStamp;
            entry.IgnoredNodeID = null;
            entry.ManagedNodeID = -1;
			entry.MachineType = machineType;

			entry.EvteToESX = esx;
			entry.VMServiceURIID = vmServiceURIID;
			entry.VMCredentialID = vmCredentialID;
			entry.VMProductName = vmProductName;
			entry.VMProductVersion = vmProductVersion;
			entry.VMParentVCenterIp = vmParentVCenterIp;
			entry.VMIPAddresses = vmIpAddresses;

			return entry;
		}

		/// <summary>
		/// This method returns boolean indicating whether the save was completed successfully.
		/// If the record does not exist prior to this save, the result would be false
		/// while the record gets saved into database.
		/// </summary>
		/// <returns></returns>
		[System.Obsolete("This method belongs to old discovery process.", true)]
		public bool Update()
		{
			const string query =
@"UPDATE DiscoveryNodes SET Name = @Name, SNMPOID = @OID, SystemDescription = @SysDesc, SNMPDescription = @SNMPDesc, SNMPLocation = @SNMPLoc, 
OperatingSystem = @OS, PrimaryAddress = @IPAddr, LastLoginUser = @User, LastLoginTime = @LoginTime, IPAddressRetries = @AddrRetries, 
ResponderKey = @ResponderKey, Timestamp = @Timestamp, MachineType = @MachineType, EvteToESX = @EvteToESX, VMServiceURIID = @VMServiceURIID, VMCredentialID = @VMCredentialID, VMProductName = @VMProductName, VMProductVersion = @VMProductVersion, VMParentVCenterIp = @VMParentVCenterIp, VMIPAddresses = @VMIPAddresses
WHERE NodeID = @NodeID AND ProfileID = @ProfileID";

			var parameters = new SqlParameter[] {
				new SqlParameter("@Name", Name),
				new SqlParameter("@OID", (string.IsNullOrEmpty(SNMPOidString) ? DBNull.Value : (object)SNMPOidString)),
				new SqlParameter("@SysDesc", SystemDescription),
				new SqlParameter("@SNMPDesc", SNMPDescription),
				new SqlParameter("@SNMPLoc", SNMPLocation),
				new SqlParameter("@OS", OperatingSystem),
				new SqlParameter("@IPAddr", PrimaryAddress),
				new SqlParameter("@User", LastLoginUser),
				new SqlParameter("@LoginTime", LastLoginTime == DateTime.MinValue ? DBNull.Value : (object)LastLoginTime),
				new SqlParameter("@AddrRetries", IPAddressRetries),
				new SqlParameter("@ResponderKey", ResponderKey),
				new SqlParameter("@Timestamp", TimeStamp),
				new SqlParameter("@NodeID", NodeID),
				new SqlParameter("@ProfileID", ProfileID),
				new SqlParameter("@MachineType", MachineType),
				new SqlParameter("@EvteToESX", (EvteToESX != null ? (object)EvteToESX.Value : DBNull.Value) ),
				new SqlParameter("@VMServiceURIID",  (VMServiceURIID != null ? (object)VMServiceURIID.Value : DBNull.Value)),
				new SqlParameter("@VMCredentialID", (VMCredentialID != null ? (object)VMCredentialID.Value : DBNull.Value)),
				new SqlParameter("@VMProductName", VMProductName),
				new SqlParameter("@VMProductVersion", VMProductVersion),
				new SqlParameter("@VMParentVCenterIp", (string.IsNullOrEmpty(VMParentVCenterIp) ? DBNull.Value : (object)VMParentVCenterIp)),
				new SqlParameter("@VMIPAddresses", (VMIPAddresses != null ? String.Join(",", VMIPAddresses.ToArray()) : (object)DBNull.Value))			
			};

			int affectedRows = ExecuteNonQuery(query, parameters);

			return (affectedRows > 0);
		}

		/// <summary>
		/// Removes this object from the database.
		/// </summary>
		/// <returns>True if delete was successful, otherwise false.</returns>
		[System.Obsolete("This method belongs to old discovery process.", true)]
		public bool Delete()
		{
			const string query = "DELETE FROM DiscoveryNodes WHERE NodeID = @NodeID AND ProfileID = @ProfileID";

			var parameters = new SqlParameter[] {
				new SqlParameter("@NodeID", NodeID),
				new SqlParameter("@ProfileID", ProfileID)
			};

			int affectedRows = ExecuteNonQuery(query, parameters);

			return (affectedRows > 0);
		}

		/// <summary>
		/// This is an override of the UpdateData method inherited from BaseClass. 
		/// Databse values are reflected in the objects properties. 
		/// The datarow can be null, this will result in an ArgumentNullException.
		/// </summary>
		/// <param name="dbData">A DataRow containing the record in the database to load</param>
		protected override void UpdateData(DataRow dbData)
		{
			if (dbData == null)
			{
				throw new ArgumentNullException("dbData");
			}

			EngineID = (int)dbData["EngineID"];
			NodeID = (int)dbData["NodeID"];
			ProfileID = (int)dbData["ProfileID"];

			// Optional text columns are assigned only when they hold a string. A DBNull leaves the
			// constructor default, which is an empty string.
			if (dbData["Name"] is string) { Name = (string)dbData["Name"]; }
			if (dbData["SNMPOID"] is string) { SNMPOidString = (string)dbData["SNMPOID"]; }
			if (dbData["SystemDescription"] is string) { SystemDescription = (string)dbData["SystemDescription"]; }
			if (dbData["SNMPDescription"] is string) { SNMPDescription = (string)dbData["SNMPDescription"]; }
			if (dbData["SNMPLocation"] is string) { SNMPLocation = (string)dbData["SNMPLocation"]; }
			if (dbData["OperatingSystem"] is string) { OperatingSystem = (string)dbData["OperatingSystem"]; }
			// PrimaryAddress is cast without a null check, so a NULL address in the row throws
			// InvalidCastException.
			PrimaryAddress = (string)dbData["PrimaryAddress"];
			if (dbData["LastLoginUser"] is string) { LastLoginUser = (string)dbData["LastLoginUser"]; }
			if (dbData["LastLoginTime"] is DateTime) { LastLoginTime = (DateTime)dbData["LastLoginTime"]; }
			if (dbData["MachineType"] is string) { MachineType = (string)dbData["MachineType"]; }

			IPAddressRetries = GetValueOrDefault<int>(dbData, "IPAddressRetries", 0);
			ResponderKey = GetValueOrDefault<int>(dbData, "ResponderKey", 0);
			TimeStamp = GetValueOrDefault<long>(dbData, "Timestamp", 0);
            IgnoredNodeID = dbData.IsNull("IgnoredNodeID") ? (int?)null : (int)dbData["IgnoredNodeID"];
            ManagedNodeID = dbData.IsNull("ManagedNodeID") ? -1 : (int)dbData["ManagedNodeID"];
            NewInterfacesCount = GetValueOrDefault<int>(dbData, "NewInterfacesCount", 0);
            NewVolumesCount = GetValueOrDefault<int>(dbData, "NewVolumesCount", 0);
	        TotalInterfacesCount = GetValueOrDefault<int>(dbData, "TotalInterfacesCount", 0);
	        TotalVolumesCount = GetValueOrDefault<int>(dbData, "TotalVolumesCount", 0);
            // ManagedNodeID is read again here with the same rule as above, so the status flags
            // below are based on it.
            ManagedNodeID = dbData.IsNull("ManagedNodeID") ? -1 : (int)dbData["ManagedNodeID"];
            NodeStatus = DiscoveryNodeStatus.Nothing;
            // The status always gets exactly one flag from each pair: Managed or Unmanaged,
            // Ignored or NotIgnored, Scheduled or NotScheduled. Here a ManagedNodeID of -1 stands
            // for a NULL column.
            NodeStatus |= ((ManagedNodeID == -1 ? DiscoveryNodeStatus.Unmanaged : DiscoveryNodeStatus.Managed));
            NodeStatus |= (!dbData.IsNull("IgnoredNodeID") ? DiscoveryNodeStatus.Ignored : DiscoveryNodeStatus.NotIgnored);
            // ChangedNodeInterfaces is only set for managed nodes. New items on unmanaged nodes do
            // not mark the node as changed. CreateNodeEntryFromRow may add this flag later because
            // of plugin counts.
            if(NodeStatus.Contains(DiscoveryNodeStatus.Managed))
            {
                if (NewVolumesCount > 0 || NewInterfacesCount > 0)
                {
                    NodeStatus |= DiscoveryNodeStatus.ChangedNodeInterfaces;
                }
            }
            // IsScheduled must be a non-null int column; the unboxing cast throws for any other
            // type. The view always produces 0 or 1.
            NodeStatus |= ((int)dbData["IsScheduled"] == 1 ? DiscoveryNodeStatus.Scheduled : DiscoveryNodeStatus.NotScheduled);

		    // When these columns are present but not of the expected CLR type, GetValueOrDefault
		    // quietly returns the default instead of throwing.
		    EvteToESX = dbData.IsNull("EvteToESX") ? new bool?() : GetValueOrDefault<bool>(dbData, "EvteToESX", false);
		    VMServiceURIID = dbData.IsNull("VMServiceURIID") ? new long?() : GetValueOrDefault<long>(dbData, "VMServiceURIID", 0);			
		    VMCredentialID = dbData.IsNull("VMCredentialID") ? new long?() : GetValueOrDefault<long>(dbData, "VMCredentialID", 0);
		    VMProductName = (dbData.IsNull("VMProductName") ? String.Empty : (string)dbData["VMProductName"]);
		    VMProductVersion = (dbData.IsNull("VMProductVersion") ? String.Empty : (string)dbData["VMProductVersion"]);
		    VMParentVCenterIp = (dbData.IsNull("VMParentVCenterIp") ? String.Empty : (string)dbData["VMParentVCenterIp"]);
		    // A non-null but empty string gives a list with one empty entry, not an empty list.
		    // The view always returns '' here.
		    VMIPAddresses = dbData.IsNull("VMIPAddresses") ? new List<string>() : new List<string>(((string)dbData["VMIPAddresses"]).Split(new char[] {','}));

			if (dbData["Vendor"] is string) { Vendor = (string)dbData["Vendor"]; }
			if (dbData["VendorIcon"] is string) { VendorIcon = (string)dbData["VendorIcon"]; }
		}

		private static T GetValueOrDefault<T>(DataRow row, string columnName, T defValue)
		{
			// Returns the value only if it is non-null and exactly of type T, since is T does no
			// numeric widening. For example, a bigint column read as int falls back to defValue
			// instead of converting.
			if (row.IsNull(columnName) == false && row[columnName] is T)
			{
				return (T)row[columnName];
			}
			else
			{
				return defValue;
			}
		}

		/// <summary>
		/// Select statement for discovery nodes view.
		/// </summary>
        private static string discoveryNodesView
        {
            get
            {
                return discoveryNodesViewNewDiscovery;
            }
        }

		/// <summary>
		/// Generates select statement for discovery nodes view.
		/// This is completely new definition of join used for newly designed discovery.
		/// </summary>
	    private static string discoveryNodesViewNewDiscovery
	    {
            get
            {
                string ignoredRemovableVolumes = string.Empty;
                // Unless the setting is "1", removable volume types are left out of the new-volume
                // count. The trailing "AND" is needed because the fragment is placed directly
                // before the next condition in that subquery.
                if (SettingsDAL.Get("Discovery-NotifyAboutRemovableVolumes") != "1")
                {
                    foreach(VolumeType type in VolumeTypeHelper.GetRemovableTypes())
                    {
                        // Builds a comma-separated list of numeric volume type values, for example
                        // "2,5". If GetRemovableTypes returns nothing, the result is "NOT IN ()",
                        // which SQL Server rejects.
                        ignoredRemovableVolumes += (ignoredRemovableVolumes == string.Empty ? "" : ",")  + ((int)type).ToString();
                    }
                    ignoredRemovableVolumes = string.Format("DV.[VolumeType] NOT IN ({0}) AND", ignoredRemovableVolumes);
                }
                
                // The whole select is wrapped as a derived table named DiscoveryNodes. This lets
                // callers filter on computed columns such as IsScheduled, NewInterfacesCount and
                // the plugin count columns in an ordinary WHERE. The query is rebuilt on every
                // access and reads settings and plugins each time.
                string query = @"(
SELECT 
    DP.EngineID, DN.NodeID, DN.ProfileID,    
    COALESCE(NULLIF(DN.Hostname,''),NULLIF(DN.SysName,''),DN.IPAddress) AS Name, 
    DN.SysObjectID AS SNMPOID, DN.SysDescription AS SystemDescription, 
    '' AS SNMPDescription, 
    '' AS SNMPLocation, 
    '' AS OperatingSystem, 
    DN.IPAddress AS PrimaryAddress, 
    '' AS LastLoginUser, 
    CAST(NULL AS datetime) AS LastLoginTime, 
    0 AS IPAddressRetries, 
    0 AS ResponderKey, 
    CAST(DATEDIFF(ss, '1970-01-01', DP.LastRun) AS bigint) AS [Timestamp], 
    DN.MachineType, 
    CAST(0 AS bit) AS EvteToESX, 
    CAST(0 AS bigint) AS VMServiceURIID, 
    CAST(0 AS bigint) AS VMCredentialID, 
    '' AS VMProductName, 
    '' AS VMProductVersion, 
    '' AS VMParentVCenterIp, 
    '' AS VMIPAddresses, 
    DIN.ID AS IgnoredNodeID, 
    Nodes.NodeID AS ManagedNodeID,
    CASE WHEN (DP.ScheduleRunAtTime IS NULL AND DP.ScheduleRunFrequency IS NULL AND DP.CronSchedule IS NULL) THEN 0 ELSE 1 END AS IsScheduled, " +  
	DiscoveryInterfaceCompare.SqlNewInterfacesCountForNode + "," + DiscoveryInterfaceCompare.IgnoredInterfacesCountForNode + @"
    ,
    (
        SELECT COUNT(*) FROM DiscoveredVolumes DV 
        WHERE " + ignoredRemovableVolumes + @"
            DV.IgnoredVolumeID IS NULL
            AND DV.ProfileID = DN.ProfileID 
            AND DV.DiscoveredNodeID = DN.NodeID AND 
	        (
                DV.[VolumeDescription] NOT IN 
                (
                    SELECT VolumeDescription FROM Volumes WHERE (NodeID = Nodes.NodeID)
                )
            )
    ) AS NewVolumesCount,
    (
        SELECT COUNT(*) FROM DiscoveredVolumes DV 
        WHERE 
            DV.DiscoveredNodeID = DN.NodeID AND 
            DV.ProfileID = DN.ProfileID AND
            DV.IgnoredVolumeID IS NULL        
    ) AS TotalVolumesCount,
    DN.Vendor,
    COALESCE(DN.VendorIcon, 'Unknown.gif') as VendorIcon,
    DNOS.ImportStatus
    -- plugins
    {0}
FROM DiscoveredNodes AS DN
LEFT JOIN DiscoveryProfiles AS DP 
ON 
    (DP.ProfileID = DN.ProfileID)
LEFT JOIN DiscoveryIgnoredNodes AS DIN 
ON 
    (DIN.ID = DN.IgnoredNodeID AND DIN.IsIgnored = 1)
LEFT JOIN DiscoveredNetObjectStatuses DNOS
ON 
    (DN.ProfileID = DNOS.ProfileID AND DN.NodeID = DNOS.DiscoveredObjectID AND DNOS.DiscoveredObjectType LIKE 'N')
LEFT JOIN Nodes 
ON 
    (Nodes.NodeID = DNOS.ManagedNetObjectID)
) AS DiscoveryNodes
";
                ScheduledDiscoveryPlugins plugins = DiscoveryHelper.GetScheduledDiscoveryPlugins();
                // Each plugin adds two columns, a total count and a new count, named by
                // SqlColumnTotalCount and SqlColumnNewTotalCount. GetSqlWhereForNodesByStatus and
                // CreateNodeEntryFromRow read these same names, so all three must use the same
                // plugin list.
                string pluginsSql = string.Concat(plugins.Items.Select(n => 
                    string.Format(" -- {0}\r\n,({1}) AS {2}\r\n,({3}) AS {4}", 
                        n.Plugin.ID, 
                        ResolveQueryMacros(n.Plugin.GetSqlQueryCount()), 
                        n.SqlColumnTotalCount,
                        ResolveQueryMacros(n.Plugin.GetSqlQueryNewCount()),  
                        n.SqlColumnNewTotalCount
                    )
                ));
                // {0} is the only format placeholder in the query. Any literal brace added to the
                // SQL text must be doubled, or string.Format throws.
                query = string.Format(query, pluginsSql);
                return query;
            }
        }
        
       private static string ResolveQueryMacros(String query)
        {
            // Plugin SQL refers to tables through macros. These are rewritten to the aliases used
            // in the view, so plugin queries must use these macros instead of table names or
            // different aliases.
            return query.Replace("{DiscoveredNodes}", "DN")
				.Replace("{DiscoveryProfiles}", "DP")
				.Replace("{DiscoveryIgnoredNodes}", "DIN")
				.Replace("{DiscoveredNetObjectStatuses}", "DNOS")
				.Replace("{Nodes}", "Nodes");
        }

        #region Helper methods
        private void ComplexUpdateData(DataRow dbData)
        {
            this.UpdateData(dbData);
        }

        public static int GetCountOfNodes(DiscoveryNodeStatus status)
        {
            string query = "SELECT COUNT(NodeID) FROM " + discoveryNodesView + GetSqlWhereForNodesByStatus(status);
            return Convert.ToInt32(ExecuteScalar(query.ToString()));
        }

        public static int GetCountOfNodesForProfile(DiscoveryNodeStatus status, int profileID)
        {
            string condition = GetSqlWhereForNodesByStatus(status);
            // profileID is an int and is concatenated as digits, so no SQL parameter is needed
            // here.
            AddWhereCondition(ref condition, "AND", "ProfileID = " + profileID);
            string query = "SELECT COUNT(NodeID) FROM " + discoveryNodesView + condition;
            return Convert.ToInt32(ExecuteScalar(query.ToString()));
        }

        private static void AddWhereCondition(ref string fullCondition, string operand, string conditionPart)
        {
            if (!string.IsNullOrEmpty(conditionPart))
            {
                // The first condition starts with WHERE and later ones are joined with the
                // operand. Each part is wrapped in parentheses, so an OR inside one part does not
                // bind across the others.
                fullCondition = fullCondition + string.Format(" {0} ({1}) ",
                    string.IsNullOrEmpty(fullCondition) ? " WHERE " : " " + operand + " ",
                    conditionPart);
            }
        }

        private static string GetSqlWhereForNodesByStatus(DiscoveryNodeStatus status)
        {
            var plugins = DiscoveryHelper.GetScheduledDiscoveryPlugins();

            string pluginsSqlNewCondition = string.Join(" OR ", plugins.Items.Select(n => string.Format("({0} > 0)",
                n.SqlColumnNewTotalCount)));

            // Plugin "new item" columns extend the changed-node test with OR. The leading " OR "
            // is added only when at least one plugin exists, so with no plugins the expression
            // stays valid.
            if (!string.IsNullOrEmpty(pluginsSqlNewCondition))
            {
                pluginsSqlNewCondition = " OR " + pluginsSqlNewCondition;
            }

            // build condition
            string condition = string.Empty;
            // Flags are applied independently. Requesting both Ignored and NotIgnored, or both
            // Scheduled and NotScheduled, ANDs contradictory conditions and matches no rows. A
            // status with no flags adds no WHERE clause at all.
            if (status.Contains(DiscoveryNodeStatus.Ignored))
            {
                AddWhereCondition(ref condition, "AND", "IgnoredNodeID IS NOT NULL");
            }

            if (status.Contains(DiscoveryNodeStatus.NotIgnored))
            {
                AddWhereCondition(ref condition, "AND", "IgnoredNodeID IS NULL");
            }

            if (status.Contains(DiscoveryNodeStatus.Managed))
            {
                AddWhereCondition(ref condition, "AND", "ManagedNodeID IS NOT NULL");
            }

            // When Unmanaged and ChangedNodeInterfaces are requested together, the result is the
            // union of unmanaged nodes and managed nodes with new items. ANDing the two separate
            // conditions would always be false, because one requires ManagedNodeID IS NULL and the
            // other IS NOT NULL.
            if (status.Contains(DiscoveryNodeStatus.Unmanaged) && status.Contains(DiscoveryNodeStatus.ChangedNodeInterfaces))
            {
                AddWhereCondition(ref condition, "AND", string.Format("(ManagedNodeID IS NULL) OR ((ManagedNodeID IS NOT NULL) AND ((NewInterfacesCount > 0) OR (NewVolumesCount > 0)) {0})", pluginsSqlNewCondition));
            }
            else
            {
                if (status.Contains(DiscoveryNodeStatus.Unmanaged))
                {
                    AddWhereCondition(ref condition, "AND", "ManagedNodeID IS NULL");
                }
                if (status.Contains(DiscoveryNodeStatus.ChangedNodeInterfaces))
                {
                    AddWhereCondition(ref condition, "AND", string.Format("(ManagedNodeID IS NOT NULL) AND ((NewInterfacesCount > 0) OR (NewVolumesCount > 0) {0})", pluginsSqlNewCondition));
                }
            }

            if (status.Contains(DiscoveryNodeStatus.Scheduled))
            {
                AddWhereCondition(ref condition, "AND", "IsScheduled = 1");
            }

            if (status.Contains(DiscoveryNodeStatus.NotScheduled))
            {
                AddWhereCondition(ref condition, "AND", "IsScheduled = 0");
            }

            return condition;
        }

	    private static ICollection<DiscoveryNodeEntry> GetListOfNodesFromDataTable(DataTable dataTable, DiscoveryNodeStatus inputStatus)
	    {
		    return GetListOfNodesFromDataTable(dataTable, inputStatus, CreateNodeEntryFromRow);
	    }

		internal static ICollection<DiscoveryNodeEntry> GetListOfNodesFromDataTable(DataTable dataTable, DiscoveryNodeStatus inputStatus, Func<DataRow, DiscoveryNodeStatus, DiscoveryNodeEntry> rowCreator)
        {
            ICollection<DiscoveryNodeEntry> list = new List<DiscoveryNodeEntry>();

            if (dataTable == null)
                return list;

			// The view can return more than one row for the same node and profile, because its
			// left joins fan out. Only the first row seen for each (NodeID, ProfileID) key is
			// kept, and the order of the rows in the table decides which one that is.
			var accumulator = new HashSet<Int64>();

            foreach (DataRow row in dataTable.Rows)
            {
				var node = rowCreator(row, inputStatus);
				var nodeIdProfile = CreateNodeHashKey(node);
				if (!accumulator.Contains(nodeIdProfile))
				{
					list.Add(node);
					accumulator.Add(nodeIdProfile);
				}
            }

            return list;
        }

		internal static DiscoveryNodeEntry CreateNodeEntryFromRow(DataRow row, DiscoveryNodeStatus inputStatus)
		{
			DiscoveryNodeEntry node = new DiscoveryNodeEntry();
			node.ComplexUpdateData(row);

			// Records the filter that loaded this node. This can differ from NodeStatus, which is
			// computed from the row's own data.
			node.InputStatus = inputStatus;

            bool changedDataPlugins = false;
            var plugins = DiscoveryHelper.GetScheduledDiscoveryPlugins();
            node.Groups.AddRange(plugins.Items.Select(n =>
            {
                var group = new DiscoveryItemGroup { 
                    GroupID = n.ID, 
                    TotalCount = GetValueOrDefault<int>(row, n.SqlColumnTotalCount, 0),
                    NewCount = GetValueOrDefault<int>(row, n.SqlColumnNewTotalCount, 0)
                };
                if (!changedDataPlugins)
                {
                    // Once any plugin reports new items, the flag stays true for the rest of the
                    // plugins. Select is evaluated inside AddRange, so the flag is set before it
                    // is read below.
                    changedDataPlugins = group.NewCount > 0;
                }
                return group;
            }));

			// Matches the rule in UpdateData: plugin changes only mark managed nodes.
			if (node.NodeStatus.Contains(DiscoveryNodeStatus.Managed))
			{
			    if (changedDataPlugins)
			    {
			        node.NodeStatus |= DiscoveryNodeStatus.ChangedNodeInterfaces;
			    }
			}
			return node;
		}

		internal static long CreateNodeHashKey(DiscoveryNodeEntry nodeEntry)
		{
			long nodeID = nodeEntry.NodeID;
			long profileId = nodeEntry.ProfileID;
			// Packs NodeID into the low 32 bits and ProfileID into the high 32 bits, so each
			// (node, profile) pair maps to one key. Example: NodeID 5 and ProfileID 2 give 2 << 32
			// | 5 = 8589934597. A negative NodeID sign-extends when widened to long and fills the
			// high bits, so only non-negative IDs keep the two halves apart.
			return nodeID | (profileId << 32);
		}
        #endregion
    }
}
