/*
 * Maps rows of the DiscoveryProfiles table to entry objects and writes them back. The static
 * getters create an entry through the private constructor's defaults and then overlay a row on it
 * with UpdateData. Every Insert overload forwards to the widest one, which validates its
 * arguments, writes the row and returns an entry carrying the new identity. Update and Delete work
 * on the row whose key matches the entry's ProfileID. CronSchedule is stored as XML text through
 * ScheduleToXml and ScheduleFromXml. DateTime.MinValue and zero act as "not set" markers that are
 * written as database NULL and read back the same way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Logging;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Core.Strings;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace ValteMex.Orion.Core.Discovery.DataAccess
{
	/// <summary>
	/// Each instance mirrors one DiscoveryProfiles row; the column names used in the queries below
	/// must stay in step with the names that UpdateData reads.
	/// </summary>
	public class DiscoveryProfileEntry : BaseEntry
	{
		/// <summary>
		/// Shared by all instances; Update and the plugin upgrade report their failures here
		/// instead of throwing.
		/// </summary>
		private static readonly Log log = new Log();
		
		/// <summary>
		/// Set only by UpdateData and by Insert's initializer. Update and Delete use it as the
		/// WHERE key, so an entry that never received an ID would target ProfileID 0.
		/// </summary>
		public int ProfileID
		{
			get;
			private set;
		}

		public string Name { get; set; }
		public string Description { get; set; }
		public int RuntimeInSeconds { get; set; }
		/// <summary>
		/// DateTime.MinValue means no recorded run; it is written as NULL, and a loaded value comes
		/// back with its Kind set to Utc.
		/// </summary>
		public DateTime LastRun { get; set; }
		public int EngineID { get; set; }
		public DiscoveryComplexStatus Status { get; set; }
		public Guid JobID { get; set; }
		public int SIPPort { get; set; }
		public short HopCount { get; set; }
		public short SearchTimeout { get; set; }
		public short SNMPTimeout { get; set; }
		public short SNMPRetries { get; set; }
		/// <summary>
		/// Persisted as serialized XML in the CronSchedule column; null here means no cron-style
		/// schedule.
		/// </summary>
		public ReportSchedule CronSchedule { get; set; }
		public long RepeatInterval { get; set; }
		public bool Active { get; set; }
		public bool DuplicateNodes { get; set; }
		public bool ImportUpInterface { get; set; }
		public bool ImportDownInterface { get; set; }
		public bool ImportShutdownInterface { get; set; }
		public DiscoverySelectionMethod SelectionMethod { get; set; }
		public int JobTimeout { get; set; }
		/// <summary>
		/// Only the time of day survives a save, because Insert and Update move the value onto the
		/// current date; MinValue means unset.
		/// </summary>
		public DateTime ScheduleRunAtTime { get; set; }
		/// <summary>
		/// Zero means unset and is written as NULL; Insert rejects it when ScheduleRunAtTime is
		/// also set.
		/// </summary>
		public int ScheduleRunFrequency { get; set; }
		public bool PollESX { get; set; }
		public string PluginConfigurations { get; set; }
		public bool SNMPOnly { get; set; }
		public bool IsHidden { get; set; }
		public bool IsAutoImport { get; set; }

		/// <summary>
		/// True when any of the three schedule forms is set. For example, ScheduleRunFrequency = 60
		/// with the other two at their defaults gives true; all three at their defaults gives
		/// false.
		/// </summary>
		public bool IsScheduled
		{
			get
			{
				return ScheduleRunAtTime != DateTime.MinValue || ScheduleRunFrequency != 0 || CronSchedule != null;
			}
		}

		/// <summary>
		/// Private, so entries only come from the static getters and Insert. The defaults equal the
		/// "not set" markers that the save code turns into NULL, except Active and
		/// ImportUpInterface, which start as true.
		/// </summary>
		private DiscoveryProfileEntry()
		{
            Active = true;
			ProfileID = 0;
			Name = String.Empty;
			Description = String.Empty;
			RuntimeInSeconds = 0;
			LastRun = DateTime.MinValue;
			EngineID = 0;
			Status = new DiscoveryComplexStatus(DiscoveryStatus.Unknown, String.Empty);
			JobID = Guid.Empty;
			SIPPort = 0;
			HopCount = 0;
			SearchTimeout = 0;
			SNMPTimeout = 0;
			SNMPRetries = 0;
			RepeatInterval = 0;
			DuplicateNodes = false;
			ImportUpInterface = true;
			ImportDownInterface = false;
			ImportShutdownInterface = false;
			SelectionMethod = DiscoverySelectionMethod.Unknown;
			JobTimeout = 0;
			ScheduleRunAtTime = DateTime.MinValue;
			ScheduleRunFrequency = 0;
			PollESX = false;
			PluginConfigurations = String.Empty;
			SNMPOnly = false;
			IsHidden = false;
            IsAutoImport = false;
			CronSchedule = null;
		}

		public static DiscoveryProfileEntry GetProfileByID(int profileID)
		{
			// The column list has to contain every column that UpdateData reads by name, because
			// the DataRow indexer throws for a column that is not present.
			var tbl = ExecuteDataTable(@"SELECT [ProfileID], [Name], [Description], [RunTimeInSeconds], [LastRun], [EngineID], [Status], [StatusDescription], [JobID], [SIPPort], [HopCount], " + "\r\n" +
										@"[SearchTimeout], [SNMPTimeout], [SNMPRetries], [CronSchedule], [RepeatInterval], [Active], [DuplicateNodes], [ImportUpInterface]," + "\r\n" +
										@"[ImportDownInterface], [ImportShutdownInterface], [SelectionMethod], [JobTimeout], [ScheduleRunAtTime], [ScheduleRunFrequency], [PollESX], [PluginConfigurations], [SNMPOnly]" + "\r\n" +
                                        @",[IsHidden],[IsAutoImport] FROM [DiscoveryProfiles] WHERE [ProfileID] = @ProfileID",
											new SqlParameter("@ProfileID", profileID)
										);
			// A null table and an empty table are handled the same way: no matching profile, so
			// null is returned.
			if (tbl == null || tbl.Rows.Count == 0)
				return null;

			// More than one matching row is treated as an error rather than quietly taking the
			// first one.
			if (tbl.Rows.Count > 1)
				throw new ResultCountException(1, tbl.Rows.Count);
			
			// The row is applied over the constructor defaults, so nullable columns that are NULL
			// keep those defaults.
			var toReturn = new DiscoveryProfileEntry();
			toReturn.UpdateData(tbl.Rows[0]);
			return toReturn;
		}

		/// <summary>
		/// Never returns null; a null table yields an empty list, and each row becomes its own
		/// entry.
		/// </summary>
		public static ICollection<DiscoveryProfileEntry> GetAllProfiles()
		{
			var tbl = ExecuteDataTable(@"SELECT [ProfileID], [Name], [Description], [RunTimeInSeconds], [LastRun], [EngineID], [Status], [StatusDescription], [JobID], [SIPPort], [HopCount], " + "\r\n" +
										@"[SearchTimeout], [SNMPTimeout], [SNMPRetries], [CronSchedule], [RepeatInterval], [Active], [DuplicateNodes], [ImportUpInterface]," + "\r\n" +
										@"[ImportDownInterface], [ImportShutdownInterface], [SelectionMethod], [JobTimeout], [ScheduleRunAtTime], [ScheduleRunFrequency], [PollESX], [PluginConfigurations],[SNMPOnly] " + "\r\n" +
                                        @",[IsHidden],[IsAutoImport] FROM [DiscoveryProfiles]");
			ICollection<DiscoveryProfileEntry> toReturn = new List<DiscoveryProfileEntry>();
			if (tbl == null)
				return toReturn;
			
			foreach (DataRow row in tbl.Rows)
			{
				var o = new DiscoveryProfileEntry();
				o.UpdateData(row);
				toReturn.Add(o);
			}
			return toReturn;
		}

        /// <summary>
        /// Same mapping as GetAllProfiles, limited to rows with Active = 1.
        /// </summary>
        public static ICollection<DiscoveryProfileEntry> GetActiveProfiles()
        {
            var tbl = ExecuteDataTable(@"SELECT [ProfileID], [Name], [Description], [RunTimeInSeconds], [LastRun], [EngineID], [Status], [StatusDescription], [JobID], [SIPPort], [HopCount], " + "\r\n" +
                                        @"[SearchTimeout], [SNMPTimeout], [SNMPRetries], [CronSchedule], [RepeatInterval], [Active], [DuplicateNodes], [ImportUpInterface]," + "\r\n" +
                                        @"[ImportDownInterface], [ImportShutdownInterface], [SelectionMethod], [JobTimeout], [ScheduleRunAtTime], [ScheduleRunFrequency], [PollESX], [PluginConfigurations],[SNMPOnly] " + "\r\n" +
                                        @",[IsHidden],[IsAutoImport] FROM [DiscoveryProfiles] WHERE [Active] = 1");
            ICollection<DiscoveryProfileEntry> toReturn = new List<DiscoveryProfileEntry>();
            if (tbl == null)
                return toReturn;

            foreach (DataRow row in tbl.Rows)
            {
                var o = new DiscoveryProfileEntry();
                o.UpdateData(row);
                toReturn.Add(o);
            }
            return toReturn;
        }

        /// <summary>
        /// Forwards with snmpOnly, isHidden and isAutoImport all set to false.
        /// </summary>
        public static DiscoveryProfileEntry Insert(string name, string description, int runtimeInSeconds, DateTime lastRun, int engineID, DiscoveryComplexStatus status, Guid jobID, int sipPort, short hopCount, short searchTimeout, short snmpTimeout, short snmpRetries, long repeatInterval,
			bool active, bool duplicateNodes, bool importUpInterface, bool importDownInterface, bool importShutdownInterface, DiscoverySelectionMethod selectionMethod, int jobTimeout, DateTime scheduleRunAtTime, int scheduleRunFrequency, bool pollESX, string pluginConfigurations)
		{
			return Insert(name, description, runtimeInSeconds, lastRun, engineID, status, jobID, sipPort, hopCount, searchTimeout, snmpTimeout, snmpRetries, repeatInterval, active, duplicateNodes, importUpInterface, importDownInterface, importShutdownInterface, selectionMethod, jobTimeout, scheduleRunAtTime, scheduleRunFrequency, pollESX, pluginConfigurations, false, false, false);
		}
        /// <summary>
        /// Forwards with isHidden and isAutoImport set to false.
        /// </summary>
        public static DiscoveryProfileEntry Insert(string name, string description, int runtimeInSeconds, DateTime lastRun, int engineID, DiscoveryComplexStatus status,
            Guid jobID, int sipPort, short hopCount, short searchTimeout, short snmpTimeout,
            short snmpRetries, long repeatInterval, bool active, bool duplicateNodes,
            bool importUpInterface, bool importDownInterface, bool importShutdownInterface,
            DiscoverySelectionMethod selectionMethod, int jobTimeout, DateTime scheduleRunAtTime, int scheduleRunFrequency,
            bool pollESX, string pluginConfigurations, bool snmpOnly)
		{
			return Insert(name, description, runtimeInSeconds, lastRun, engineID, status, jobID, sipPort, hopCount, searchTimeout, snmpTimeout, snmpRetries, repeatInterval, active, duplicateNodes, importUpInterface, importDownInterface, importShutdownInterface, selectionMethod, jobTimeout, scheduleRunAtTime, scheduleRunFrequency, pollESX, pluginConfigurations, snmpOnly, false, false);
		}

        /// <summary>
        /// Forwards with a null schedule, which is still serialized by the widest overload.
        /// </summary>
        public static DiscoveryProfileEntry Insert(String name, String description, Int32 runtimeInSeconds, DateTime lastRun, Int32 engineID,
            DiscoveryComplexStatus status, Guid jobID, Int32 sipPort, Int16 hopCount, Int16 searchTimeout, Int16 snmpTimeout,
            Int16 snmpRetries, Int64 repeatInterval, Boolean active, Boolean duplicateNodes, Boolean importUpInterface, 
            Boolean importDownInterface, Boolean importShutdownInterface, DiscoverySelectionMethod selectionMethod, Int32 jobTimeout, 
            DateTime scheduleRunAtTime, Int32 scheduleRunFrequency, Boolean pollESX, String pluginConfigurations, Boolean snmpOnly,
            Boolean isHidden, Boolean isAutomImport)
        {
            return Insert(name, description, runtimeInSeconds, lastRun, engineID, status, jobID, sipPort, hopCount, searchTimeout,
                snmpTimeout, snmpRetries, repeatInterval, active, duplicateNodes, importUpInterface, importDownInterface, importShutdownInterface, 
                selectionMethod, jobTimeout, scheduleRunAtTime, scheduleRunFrequency, pollESX, pluginConfigurations, snmpOnly,
                isHidden, isAutomImport, null);
        }

        /// <summary>
        /// Every other Insert overload ends up here. Validation happens before anything is written,
        /// so an ArgumentException leaves the table untouched.
        /// </summary>
        public static DiscoveryProfileEntry Insert(String name, String description, Int32 runtimeInSeconds, DateTime lastRun, Int32 engineID, 
            DiscoveryComplexStatus status, Guid jobID, Int32 sipPort, Int16 hopCount, Int16 searchTimeout, Int16 snmpTimeout, 
            Int16 snmpRetries, Int64 repeatInterval, Boolean active, Boolean duplicateNodes, Boolean importUpInterface, Boolean importDownInterface, 
            Boolean importShutdownInterface, DiscoverySelectionMethod selectionMethod, Int32 jobTimeout, DateTime scheduleRunAtTime, Int32 scheduleRunFrequency,
            Boolean pollESX, String pluginConfigurations, Boolean snmpOnly, Boolean isHidden, Boolean isAutomImport, ReportSchedule schedule)
		{
			// Null name and description become empty strings, so neither the new row nor the
			// returned entry holds null in these fields.
			if (name == null)
				name = String.Empty;
			
			if (description == null)
				description = String.Empty;
			
			// Zero is accepted; only negative engine IDs are rejected.
			if (engineID < 0)
				throw new ArgumentException("EngineID can't be negative");
			
			// A run-at time combined with a frequency is refused. For example, a time of 14:30
			// together with frequency 60 throws, while 14:30 with frequency 0 is accepted.
			if (!scheduleRunAtTime.Equals(DateTime.MinValue) && scheduleRunFrequency != 0)
				throw new ArgumentException("Only one of scheduleRunAtTime and scheduleRunFrequency can be filled.");

			// Keeps only the time of day and moves it onto today's local date, so a value with a
			// time of 14:30 is stored as today at 14:30 whatever its original date was.
			if (scheduleRunAtTime != DateTime.MinValue)
				scheduleRunAtTime = DateTime.Now.Date + scheduleRunAtTime.TimeOfDay;
            // Serialized before the query is built; an exception from serialization escapes before
            // anything is written.
            var _xmlSchedule = ScheduleToXml(schedule);
            int newID;

			// The INSERT and the SELECT run in one batch, so SCOPE_IDENTITY returns the identity
			// created by this insert and ExecuteScalar picks it up as the single result.
			const string QUERY = @"INSERT INTO DiscoveryProfiles " + "\r\n" +
				@"([Name], [Description], [RunTimeInSeconds], [LastRun], [EngineID], [Status], [StatusDescription], [JobID], [SIPPort], [HopCount], [SearchTimeout]," + "\r\n" +
				@"[SNMPTimeout], [SNMPRetries], [CronSchedule], [RepeatInterval], [Active], [DuplicateNodes], [ImportUpInterface], [ImportDownInterface]," + "\r\n" +
				"[ImportShutdownInterface], [SelectionMethod], [JobTimeout], [ScheduleRunAtTime], [ScheduleRunFrequency], [PollESX],[PluginConfigurations],[SNMPOnly]," + "\r\n" +
                @"[IsHidden], [IsAutoImport])" + "\r\n" +
				@"VALUES (@Name, @Description, @RunTimeInSeconds, @LastRun, @EngineID, @Status, @StatusDescription, @JobID, @SIPPort, @HopCount, @SearchTimeout, @SNMPTimeout, " + "\r\n" +
				@"@SNMPRetries, @CronSchedule, @RepeatInterval, @Active,  @DuplicateNodes, @ImportUpInterface, @ImportDownInterface, @ImportShutdownInterface, " + "\r\n" +
                @"@SelectionMethod, @JobTimeout, @ScheduleRunAtTime, @ScheduleRunFrequency, @PollESX,@PluginConfigurations,@SNMPOnly," + "\r\n" +
                @"@IsHidden, @IsAutoImport)" + "\r\n" +
				@"SELECT NewID = SCOPE_IDENTITY()";

			// SCOPE_IDENTITY returns a numeric value, which Convert.ToInt32 narrows to the int
			// key.
			newID = Convert.ToInt32(ExecuteScalar(QUERY, 
				new SqlParameter("@Name", name),
				new SqlParameter("@Description", description),
				new SqlParameter("@RunTimeInSeconds", runtimeInSeconds),
				new SqlParameter("@LastRun", lastRun == DateTime.MinValue ? (object) DBNull.Value : lastRun),
				new SqlParameter("@EngineID", engineID),
				new SqlParameter("@Status", (int) status.Status),
				new SqlParameter("@StatusDescription", status.Description),
				new SqlParameter("@JobID", jobID),
				new SqlParameter("@SIPPort", sipPort),
				new SqlParameter("@HopCount", hopCount),
				new SqlParameter("@SearchTimeout", searchTimeout),
				new SqlParameter("@SNMPTimeout", snmpTimeout),
				new SqlParameter("@SNMPRetries", snmpRetries),
                new SqlParameter("@CronSchedule", !string.IsNullOrWhiteSpace(_xmlSchedule)?_xmlSchedule:(object)DBNull.Value),
				new SqlParameter("@RepeatInterval", repeatInterval),
				new SqlParameter("@Active", active),
				new SqlParameter("@DuplicateNodes", duplicateNodes),
				new SqlParameter("@ImportUpInterface", importUpInterface),
				new SqlParameter("@ImportDownInterface", importDownInterface),
				new SqlParameter("@ImportShutdownInterface", importShutdownInterface),
				new SqlParameter("@SelectionMethod", selectionMethod),
				new SqlParameter("@JobTimeout", jobTimeout),
				new SqlParameter("@ScheduleRunAtTime", scheduleRunAtTime.Equals(DateTime.MinValue) ? (object) DBNull.Value : scheduleRunAtTime),
				new SqlParameter("@ScheduleRunFrequency", scheduleRunFrequency.Equals(0) ? (object) DBNull.Value : scheduleRunFrequency),
				new SqlParameter("@PollESX", pollESX),
				new SqlParameter("@PluginConfigurations", pluginConfigurations),
				new SqlParameter("@SNMPOnly", snmpOnly),
				new SqlParameter("@IsHidden", isHidden),
				new SqlParameter("@IsAutoImport", isAutomImport)
				));
			
			// Built from the arguments without reading the row back. It holds the normalized name
			// and description and the date-shifted ScheduleRunAtTime, but LastRun keeps the
			// caller's Kind, whereas a loaded entry always gets Utc.
			return new DiscoveryProfileEntry
			       	{
			       		ProfileID = newID,
			       		Name = name,
			       		Description = description,
			       		RuntimeInSeconds = runtimeInSeconds,
			       		LastRun = lastRun,
			       		EngineID = engineID,
			       		Status = status,
			       		JobID = jobID,
			       		SIPPort = sipPort,
			       		HopCount = hopCount,
			       		SearchTimeout = searchTimeout,
			       		SNMPTimeout = snmpTimeout,
			       		SNMPRetries = snmpRetries,
			       		RepeatInterval = repeatInterval,
			       		CronSchedule = schedule,
			       		Active = active,
			       		DuplicateNodes = duplicateNodes,
			       		ImportDownInterface = importDownInterface,
			       		ImportUpInterface = importUpInterface,
			       		ImportShutdownInterface = importShutdownInterface,
			       		SelectionMethod = selectionMethod,
			       		JobTimeout = jobTimeout,
			       		ScheduleRunAtTime = scheduleRunAtTime,
			       		ScheduleRunFrequency = scheduleRunFrequency,
			       		PollESX = pollESX,
			       		PluginConfigurations = pluginConfigurations,
			       		SNMPOnly = snmpOnly,
						IsHidden = isHidden,
                        IsAutoImport = isAutomImport
			       	};
		}

		/// <summary>
		/// Writes every column of the entry to the row matching ProfileID and returns true when at
		/// least one row changed. Query errors are logged rather than rethrown, so false covers
		/// both a failed query and a missing row.
		/// </summary>
		public bool Update()
		{
			// This changes the entry itself, so after the call the caller sees ScheduleRunAtTime
			// moved onto today's date.
			if (ScheduleRunAtTime != DateTime.MinValue)
				ScheduleRunAtTime = DateTime.Now.Date + ScheduleRunAtTime.TimeOfDay;
			var updatedRows = 0;
			// Runs outside the try block, so a serialization exception reaches the caller instead
			// of being logged.
			var _xmlSchedule = ScheduleToXml(CronSchedule);
			try
			{
				const string QUERY = @"UPDATE DiscoveryProfiles SET Name = @Name, Description = @Description, RunTimeInSeconds = @RunTimeInSeconds, LastRun = @LastRun, EngineID = @EngineID, " + "\r\n" +
					@"Status = @Status, StatusDescription = @StatusDescription, JobID = @JobID, SIPPort = @SIPPort, HopCount = @HopCount, SearchTimeout = @SearchTimeout, SNMPTimeout = @SNMPTimeout, " + "\r\n" +
					@"SNMPRetries = @SNMPRetries, CronSchedule = @CronSchedule, RepeatInterval = @RepeatInterval, Active = @Active, SelectionMethod = @SelectionMethod," + "\r\n" +
					@"DuplicateNodes = @DuplicateNodes, ImportUpInterface = @ImportUpInterface, ImportDownInterface = @ImportDownInterface, ImportShutdownInterface = @ImportShutdownInterface," + "\r\n" +
					@"JobTimeout=@JobTimeout, ScheduleRunAtTime = @ScheduleRunAtTime, ScheduleRunFrequency = @ScheduleRunFrequency, PollESX = @PollESX, PluginConfigurations= @PluginConfigurations, " + "\r\n" +
					@"SNMPOnly=@SNMPOnly, IsHidden=@IsHidden, IsAutoImport=@IsAutoImport " +
					@"WHERE ProfileID = @ProfileID";
				updatedRows = ExecuteNonQuery(QUERY,
				                              new SqlParameter("@Name", Name),
				                              new SqlParameter("@Description", Description),
				                              new SqlParameter("@RunTimeInSeconds", RuntimeInSeconds),
				                              new SqlParameter("@LastRun", LastRun == DateTime.MinValue ? (object) DBNull.Value : LastRun),
				                              new SqlParameter("@EngineID", EngineID),
				                              new SqlParameter("@Status", (int) Status.Status),
				                              new SqlParameter("@StatusDescription", Status.Description),
				                              new SqlParameter("@JobID", JobID),
				                              new SqlParameter("@SIPPort", SIPPort),
				                              new SqlParameter("@HopCount", HopCount),
				                              new SqlParameter("@SearchTimeout", SearchTimeout),
				                              new SqlParameter("@SNMPTimeout", SNMPTimeout),
				                              new SqlParameter("@SNMPRetries", SNMPRetries),
				                              new SqlParameter("@RepeatInterval", RepeatInterval),
                                              new SqlParameter("@CronSchedule", !string.IsNullOrWhiteSpace(_xmlSchedule) ? _xmlSchedule : (object) DBNull.Value),
				                              new SqlParameter("@ProfileID", ProfileID),
				                              new SqlParameter("@Active", Active),
				                              new SqlParameter("@DuplicateNodes", DuplicateNodes),
				                              new SqlParameter("@ImportUpInterface", ImportUpInterface),
				                              new SqlParameter("@ImportDownInterface", ImportDownInterface),
				                              new SqlParameter("@ImportShutdownInterface", ImportShutdownInterface),
				                              new SqlParameter("@SelectionMethod", SelectionMethod),
				                              new SqlParameter("@JobTimeout", JobTimeout),
				                              new SqlParameter("@ScheduleRunAtTime", ScheduleRunAtTime.Equals(DateTime.MinValue) ? (object) DBNull.Value : ScheduleRunAtTime),
				                              new SqlParameter("@ScheduleRunFrequency", ScheduleRunFrequency.Equals(0) ? (object) DBNull.Value : ScheduleRunFrequency),
				                              new SqlParameter("@PollESX", PollESX),
				                              new SqlParameter("@PluginConfigurations", PluginConfigurations),
				                              new SqlParameter("@SNMPOnly", SNMPOnly),
				                              new SqlParameter("@IsHidden", IsHidden),
                                              new SqlParameter("@IsAutoImport", IsAutoImport));
			}
			catch (Exception e)
			{
				log.Error(string.Format("Error during update profile: {0}. {1}", ProfileID, e.Message));
			}
			// Also runs after a caught exception, because updatedRows is still 0 then; a failed
			// query therefore logs two errors.
			if (updatedRows == 0)
			{
				log.Error(string.Format("Profile: {0} wasn't updated. RowCount == 0.", ProfileID));
			}
			return updatedRows > 0;
		}

		/// <summary>
		/// Unlike Update, a failure is rethrown, wrapped in an exception that names the profile ID.
		/// A delete that matches no row returns false without throwing.
		/// </summary>
		public bool Delete()
		{
			var deletedRows = 0;
			try
			{
				const string QUERY = @"DELETE FROM DiscoveryProfiles WHERE ProfileID = @ProfileID";
				deletedRows = ExecuteNonQuery(QUERY,
				                              new SqlParameter("@ProfileID", ProfileID));
				
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format("Deleting of profile {0} failed.", ProfileID), ex);
			}
			return deletedRows > 0;
		}

		/// <summary>
		/// Loads every profile and saves each one still marked Running with status
		/// AbortedAfterRestart. The bool returned by Update is ignored, so a failed save shows up
		/// only in the log.
		/// </summary>
		public static void CheckCrashedJobsAfterStartup()
		{
			var profiles = GetAllProfiles();
			foreach (var profil in profiles)
			{
				if (profil.Status.Status == DiscoveryStatus.Running)
				{
					profil.Status = new DiscoveryComplexStatus(DiscoveryStatus.AbortedAfterRestart, Resources.LIBCODE_TM0_24);
					profil.Update();
				}
			}
		}


        /// <summary>
        /// Overlays a row on the current values. For Description, LastRun, JobID and
        /// PluginConfigurations a NULL column leaves the previous value in place, while the two
        /// schedule fields are reset explicitly.
        /// </summary>
        protected override void UpdateData(DataRow dbData)
        {
            if (dbData == null)
                throw new ArgumentNullException("dbData");

			// Columns cast directly like this are expected to be non-NULL; unboxing DBNull to
			// bool, int, short or long throws InvalidCastException.
			Active = (bool) dbData["Active"];
			ProfileID = (int) dbData["ProfileID"];
			Name = (string) dbData["Name"];
			if (dbData["Description"] is string)
				Description = (string) dbData["Description"];
			RuntimeInSeconds = (int) dbData["RuntimeInSeconds"];
			if (dbData["LastRun"] is DateTime)
				LastRun = new DateTime(((DateTime) dbData["LastRun"]).Ticks, DateTimeKind.Utc);
			EngineID = (int) dbData["EngineID"];
			// Enum.ToObject accepts integers that are not defined in DiscoveryStatus without
			// throwing, so an unknown stored code passes through unchanged.
			Status = new DiscoveryComplexStatus(
				(DiscoveryStatus) Enum.ToObject(typeof (DiscoveryStatus), (int) dbData["Status"]),
				dbData.IsNull("StatusDescription") ? string.Empty : (string) dbData["StatusDescription"]);

			if (dbData["JobID"] is Guid)
				JobID = (Guid) dbData["JobID"];
			SIPPort = (int) dbData["SIPPort"];
			HopCount = (short) dbData["HopCount"];
			SearchTimeout = (short) dbData["SearchTimeout"];
			SNMPTimeout = (short) dbData["SNMPTimeout"];
			SNMPRetries = (short) dbData["SNMPRetries"];
            // NULL gives a null schedule; any other value must be a string containing
            // ReportSchedule XML.
            CronSchedule = dbData["CronSchedule"] == DBNull.Value ? null : ScheduleFromXml((string)dbData["CronSchedule"]);
			RepeatInterval = (long) dbData["RepeatInterval"];
			DuplicateNodes = (bool) dbData["DuplicateNodes"];
			ImportUpInterface = (bool) dbData["ImportUpInterface"];
			ImportDownInterface = (bool) dbData["ImportDownInterface"];
			ImportShutdownInterface = (bool) dbData["ImportShutdownInterface"];
			// The value is unboxed to int first, because casting the boxed object straight to the
			// enum type would fail.
			SelectionMethod = (DiscoverySelectionMethod) (int) dbData["SelectionMethod"];
			JobTimeout = (int) dbData["JobTimeout"];
			// A NULL column resets the value to the MinValue marker instead of keeping a previous
			// time, so IsScheduled reflects the row.
			if (dbData["ScheduleRunAtTime"] is DateTime)
				ScheduleRunAtTime = new DateTime(((DateTime) dbData["ScheduleRunAtTime"]).Ticks, DateTimeKind.Utc);
			else
				ScheduleRunAtTime = DateTime.MinValue;
			if (dbData["ScheduleRunFrequency"] is int)
				ScheduleRunFrequency = (int) dbData["ScheduleRunFrequency"];
			else
				ScheduleRunFrequency = 0;
			// NULL is read as false instead of throwing.
			PollESX = !dbData.IsNull("PollESX") && (bool) dbData["PollESX"];
			if (dbData["PluginConfigurations"] is string)
				PluginConfigurations = (string) dbData["PluginConfigurations"];
			// Field<bool?> returns null for DBNull, and ?? then turns that into false.
			SNMPOnly = dbData.Field<bool?>("SNMPOnly") ?? false;
			IsHidden = dbData.Field<bool?>("IsHidden") ?? false;
            IsAutoImport = dbData.Field<bool?>("IsAutoImport") ?? false;
            if (dbData["CronSchedule"] is string)
                CronSchedule = ScheduleFromXml((string)dbData["CronSchedule"]);
        }

        /// <summary>
        /// Rewrites PluginConfigurations by parsing it into plugin items and serializing them
        /// again. With updateDatabase true, only that column is saved; errors and zero-row results
        /// are logged, not thrown.
        /// </summary>
        internal void UpgradePluginConfigurationsToDefaultValues(Boolean updateDatabase)
		{
			// An empty or whitespace-only value is left as it is and nothing is saved.
			if (string.IsNullOrWhiteSpace(PluginConfigurations))
			{
				return;
			}

			var toDeserialize = new DiscoveryPluginItems<DiscoveryPluginConfigurationBase>(PluginConfigurations);
			
			// The stored string becomes whatever ToXml produces for the parsed items, and it
			// replaces the property even when the database is not updated.
			PluginConfigurations = toDeserialize.ToXml();

			// With false, only the in-memory entry changes, and a later Update writes it together
			// with the other columns.
			if (!updateDatabase)
				return;

			int updatedRows = 0;
			try
			{
				const string QUERY = @"UPDATE DiscoveryProfiles SET PluginConfigurations= @PluginConfigurations WHERE ProfileID = @ProfileID";
				updatedRows = ExecuteNonQuery(QUERY,
					                              new SqlParameter("@ProfileID", ProfileID),
					                              new SqlParameter("@PluginConfigurations", PluginConfigurations));
			}
			catch (Exception e)
			{
				log.Error(string.Format("Error during upgraded profile: {0}. {1}", ProfileID, e.Message));
			}
			// Also reached after a caught exception, because updatedRows is still 0 then.
			if (updatedRows == 0)
			{
				log.Error(string.Format("Profile: {0} wasn't upgraded. RowCount == 0.", ProfileID));
			}

		}

        /// <summary>
        /// The string's UTF-16 bytes are wrapped in a stream for XmlSerializer; malformed XML
        /// throws and propagates out of UpdateData.
        /// </summary>
        private static ReportSchedule ScheduleFromXml(string xmlString)
        {
            using (var ms = new MemoryStream(Encoding.Unicode.GetBytes(xmlString)))
            {
                var serializer = new XmlSerializer(typeof(ReportSchedule));
                return (ReportSchedule)serializer.Deserialize(ms);
            }
        }

        /// <summary>
        /// Serializes into memory and returns the text. This is called even for a null schedule,
        /// and the result is checked for blankness by the callers.
        /// </summary>
        private static String ScheduleToXml(ReportSchedule schedule)
        {
            using (var ms = new MemoryStream())
            {
                var serializer = new XmlSerializer(typeof(ReportSchedule));
                serializer.Serialize(ms, schedule);
                // The stream is rewound because Serialize leaves the position at the end; without
                // this, ReadToEnd would return an empty string.
                ms.Position = 0;
                return new StreamReader(ms).ReadToEnd();
            }
        }
    }
}
