/*
 * Connects the application's data store to a MySQL server. It holds host, port, database, timeout
 * and credential settings, builds MySQL connection strings from them, and supplies MySQL commands,
 * readers, adapters, parameters and sub data sources to the shared database base class. Reading
 * ConnectionString has side effects: when credentials must be asked for, it tries stored
 * PowerShell credentials or opens a login dialog, then writes the result into ConnectionUserName
 * and ConnectionPassword for later reads. The password is persisted only in encrypted form in
 * SafePassword, and the ShouldSerialize methods and DefaultValue attributes decide which settings
 * are written to XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using MySql.Data.MySqlClient;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business.DataSources.MySQL;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Services;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
	[Serializable]
	[XmlSerializerAssembly("Services.XmlSerializers")]
	public class MySQLConnectionDataSource : DatabaseConnectionDataSource
	{
		#region Variables

		private int _port;
		#endregion

		#region Constructor
		/// <summary>
		/// Sets a 5 second connect timeout, a 60 second command timeout and the standard MySQL
		/// port. Timeout and Port match their DefaultValue attributes, so untouched values are left
		/// out of the serialized XML.
		/// </summary>
		public MySQLConnectionDataSource()
		{
			this.Timeout = 5;
			this.CommandTimeout = 60;
			this.Port = 3306;
		}
		#endregion

		#region Properties

		public override bool AllowDataSourceSettingsHistory
		{
			get { return true; }
		}

		public override bool AttachmentHistorySupported
		{
			get { return true; }
		}

		public override Core.Graphics.IImage DashboardImageLarge
		{
			get { return ImageResources.DashboardMySQLLarge; }
		}

		public override Core.Graphics.IImage ImageLarge
		{
			get { return ImageResources.DataSourceMySQLLarge; }
		}

		public override Core.Graphics.IImage ImageSmall
		{
			get { return ImageResources.DataSourceMySQLSmall; }
		}
		/// <summary>
		/// Builds the connection string for normal work in this order: server, database and connect
		/// timeout. The port is set only when it is neither 3306 nor 0, so 0 leaves the driver's
		/// default. Credentials follow unless IntegratedSecurity is on. Reading this property can
		/// block on a login dialog and can throw UserCancelConnectionException when that dialog is
		/// cancelled.
		/// </summary>
		public override string ConnectionString
		{
			get
			{
				var cb = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder();
				cb.Server = this.Host;
				cb.Database = this.Database;
				cb.ConnectionTimeout = (uint)this.Timeout;

				if (this.Port != 3306 && this.Port != 0)
				{
					cb.Port = Convert.ToUInt32(this.Port);
				}

				if (!this.IntegratedSecurity)
				{
					// Asking happens only when the session password or the session user is
					// missing. Stored PowerShell credentials keyed by this data source's ID take
					// precedence over the dialog, and the wait progress is hidden before either is
					// tried.
					if (this.AlwaysAskForPassword)
					{
						if (this.ConnectionPassword.IsNullOrEmpty() || string.IsNullOrEmpty(this.ConnectionUserName))
						{
							UIService.HideWaitProgress();

							var powerShellCrendential = DataSourceManager.FindPowerShellCredentials(this.ID.ToString());

							if (powerShellCrendential != null)
							{
								this.ConnectionUserName = powerShellCrendential.UserName;
								this.ConnectionPassword = powerShellCrendential.Password;
							}
							else
							{
								LogManager.LogDebug("Using stack trace: " + new System.Diagnostics.StackTrace());

								LoginPrompt();
							}
						}
					}

					// Anything still missing falls back to the saved settings: the decrypted
					// Password and the User field. These values are written back to the session
					// properties, so later reads reuse them without prompting. For example, with
					// AlwaysAskForPassword off and User "app", ConnectionUserName becomes "app" on
					// the first read.
					if (ConnectionPassword.IsNullOrEmpty())
						this.ConnectionPassword = Password.ToSecureString();

					if (String.IsNullOrEmpty(ConnectionUserName))
						this.ConnectionUserName = this.User;

					if (!ConnectionPassword.IsNullOrEmpty())
						cb.Password = this.ConnectionPassword.FromSecureString();

					if (!String.IsNullOrEmpty(ConnectionUserName))
						cb.UserID = this.ConnectionUserName;
				}

				// Lets SQL text use MySQL user variables such as @name without the driver treating
				// them as missing parameters.
				cb.AllowUserVariables = true;

				var connectionString = cb.ToString();

				// Under integrated security, a User ID is appended after the builder has produced
				// its text. It comes from the current Windows user name as reduced by
				// GetMySqlUserNameFromDomainName, and no password is added on this path.
				if (this.IntegratedSecurity)
				{
					string mysqlUserName = GetMySqlUserNameFromDomainName(SecurityManager.CurrentWindowsUserName);
					connectionString = connectionString + $";Persist Security Info=True;User ID={mysqlUserName}";
				}

				return this.InjectAdvancedSettings(connectionString);
			}
		}

		public override DataSourceCategory DataSourceCategory
		{
			get { return DataSourceCategory.Database; }
		}

		public override DataSourceCategoryDetail DataSourceCategoryDetail
		{
			get { return DataSourceCategoryDetail.FullDatabaseSupport; }
		}

		public override DataSourceType DataSourceType
		{
			get { return DataSourceType.MySQLDatabase; }
		}

		public override DataSourceUsage DataSourceUsage
		{
			get { return DataSourceUsage.Production; }
		}

		/// <summary>
		/// Picks the user shown in the description: the localized Windows login text under
		/// integrated security, else the session user name, else the saved User.
		/// </summary>
		public override string Description
		{
			get
			{
				string user;

				if (IntegratedSecurity)
				{
					user = LocalizationManager.GetEnumText(SqlServerLoginMode.Windows);
				}
				else if (!string.IsNullOrEmpty(this.ConnectionUserName))
				{
					user = ConnectionUserName;
				}
				else
				{
					user = this.User;
				}

				return String.Format(MsgResources.MySQLConnectionDataSourceDescriptionFormat, base.Description, this.Database, user);
			}
		}

		public string Host { get; set; }

		[DefaultValue(false)]
		public bool IntegratedSecurity { get; set; }

		public override bool IsAdvancedDataSource
		{
			get
			{
				return true;
			}
		}
		public override bool IsDisableSqlUserManagementSupported
		{
			get
			{
				return true;
			}
		}

		public override bool IsDuplicateFolderRemovalSupported
		{
			get
			{
				return true;
			}
		}

		public override bool IsOriginalRepositoryIDSupported
		{
			get { return true; }
		}

		public override bool IsSystemAdministrator
		{
			get
			{
				return this.Security.IsSystemAdministrator;
			}
		}

		public override bool MasterPasswordEnabled
		{
			get { return true; }
		}

		public override int MaxUpgradeRetry
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Builds a connection string straight from the saved User and Password. It never prompts
		/// and never touches the session credentials. Otherwise it follows the same port,
		/// integrated-security and advanced-settings steps as ConnectionString.
		/// </summary>
		public string MySqlConnectionString
		{
			get
			{
				var cb = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder();
				cb.Server = this.Host;
				cb.UserID = this.User;
				cb.Password = this.Password;
				cb.Database = this.Database;
				cb.ConnectionTimeout = (uint)this.Timeout;

				// Under integrated security the saved credentials are removed here, and the
				// Windows-derived User ID is appended below.
				if (IntegratedSecurity)
				{
					cb.Password = null;
					cb.UserID = null;
				}

				if (this.Port != 3306 && this.Port != 0)
				{
					cb.Port = Convert.ToUInt32(this.Port);
				}

				cb.AllowUserVariables = true;

				var connectionString = cb.ToString();

				if (this.IntegratedSecurity)
				{
					string mysqlUserName = GetMySqlUserNameFromDomainName(SecurityManager.CurrentWindowsUserName);
					connectionString = connectionString + $";Persist Security Info=True;User ID={mysqlUserName}";
				}

				connectionString = this.InjectAdvancedSettings(connectionString);

				return connectionString;
			}
		}

		/// <summary>
		/// Plain-text view over SafePassword: reads decrypt and writes encrypt with the same fixed
		/// key. An empty value maps to an empty SafePassword in both directions. XmlIgnore keeps
		/// the plain text out of the XML, so only SafePassword is stored.
		/// </summary>
		[XmlIgnore]
		public string Password
		{
			get
			{
				if (String.IsNullOrEmpty(SafePassword))
					return string.Empty;

				return EncryptionManager.DecryptBasic(SafePassword, GetPasswordEncryptionKey());
			}
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					SafePassword = string.Empty;
					return;
				}

				SafePassword = EncryptionManager.EncryptBasic(value, GetPasswordEncryptionKey());
			}
		}

		[DefaultValue(3306)]
		public int Port
		{
			get { return this._port; }
			set { this._port = value; }
		}

		public string SafePassword { get; set; }

		public override ServerType ServerType
		{
			get { return ServerType.MySQL; }
		}

		public override bool SupportDatabaseDiagnostic
		{
			get { return true; }
		}

		public override bool SupportDataSourceInfoHtml
		{
			get { return true; }
		}

		public override bool SupportIntelligentCaching
		{
			get { return true; }
		}

		public override bool SupportLastUsageLogs
		{
			get
			{
				return true;
			}
		}

		public override bool SupportMultiVaultSearch
		{
			get { return true; }
		}

		public override bool SupportPingOnline
		{
			get { return true; }
		}

		public override bool SupportUserTimeBasedAccess
		{
			get { return true; }
		}
		public override string SvgName
		{
			get { return SvgNames.MySQL; }
		}

		// Timeout is in Seconds
		[DefaultValue(5)]
		public int Timeout { get; set; }

		public override string TypeName => BusinessResources.DataSourceType_MySQL;

		public string User { get; set; }

		internal override string SQLGetUtcDate
		{
			get { return ""; }
		}

		internal override string SQLIsNullSyntax
		{
			get { return ""; }
		}

		internal override string SQLNewGuid
		{
			get { return ""; }
		}

		internal override string SQLVariableDeclare
		{
			get { return ""; }
		}

		protected override string SQLConcatSeparator
		{
			get { return ""; }
		}

		protected override string SQLServerCurrentVersion
		{
			get { return ""; }
		}

		protected override bool SupportAttachmentCount
		{
			get { return true; }
		}

		protected override bool SupportHandbookCount
		{
			get { return true; }
		}

		protected override bool SupportTodoOpenCount
		{
			get { return true; }
		}
		#endregion

		#region Static

		/// <summary>
		/// Opens a short-lived connection with the given string and returns the driver's
		/// "Databases" schema collection. The connection is disposed when the method returns.
		/// </summary>
		public static DataTable GetDatabases(string connectionString)
		{
			using (MySqlConnection cn = MySQLHelper.NewConnectionSafe(connectionString, 3))
			{
				MySQLHelper.OpenConnectionSafe(cn);
				return cn.GetSchema("Databases");
			}
		}

		/// <summary>
		/// Turns a Windows account name into a MySQL user name. It removes the two listed domain
		/// prefixes and keeps at most the last 16 characters, and null or empty input is returned
		/// unchanged. Example: "NT AUTHORITY\NETWORK SERVICE" becomes "NETWORK SERVICE", which has
		/// 15 characters and is kept whole; a 20-character name keeps only its last 16.
		/// </summary>
		public static string GetMySqlUserNameFromDomainName(string userName)
		{
			if (String.IsNullOrEmpty(userName))
				return userName;

			string userNameWithoutDomain = userName.Replace(@"NT AUTHORITY\", String.Empty).Replace(@"BUILDPC\", String.Empty);
			if (userNameWithoutDomain.Length > 16)
				userNameWithoutDomain = userNameWithoutDomain.Substring(userNameWithoutDomain.Length - 16, 16);

			return userNameWithoutDomain;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Copies this instance's MySQL settings onto the argument, after base.Assign has run; the
		/// copy goes from this object to the parameter. A data source of another type receives only
		/// what base.Assign copies. The encrypted SafePassword is copied rather than the plain
		/// Password.
		/// </summary>
		public override void Assign(BaseConnectionDataSource dataSource)
		{
			base.Assign(dataSource);

			var mySQLDataSource = dataSource as MySQLConnectionDataSource;

			if (mySQLDataSource is null)
				return;

			mySQLDataSource.Database = this.Database;
			mySQLDataSource.IntegratedSecurity = this.IntegratedSecurity;
			mySQLDataSource.SafePassword = this.SafePassword;
			mySQLDataSource.Host = this.Host;
			mySQLDataSource.User = this.User;
			mySQLDataSource.AlwaysAskForPassword = this.AlwaysAskForPassword;
			mySQLDataSource.ConnectionPassword = this.ConnectionPassword;
			mySQLDataSource.ConnectionUserName = this.ConnectionUserName;
			mySQLDataSource.Timeout = this.Timeout;
			mySQLDataSource.CommandTimeout = this.CommandTimeout;
			mySQLDataSource.UserNameEditable = this.UserNameEditable;
			mySQLDataSource.AdvancedParameters = this.AdvancedParameters;
			mySQLDataSource.Port = this.Port;
		}

		/// <summary>
		/// Records a hash of the session password and the session user name for offline use. When
		/// the name is empty, it falls back to the logged-in user from Security. No server check is
		/// made, and the method returns true in every case.
		/// </summary>
		public override bool Authenticate()
		{
			OfflineEngine.OfflineHash = EncryptionManager.CreateHash(ConnectionPassword.FromSecureString());
			OfflineEngine.OfflineUserName = ConnectionUserName;

			if (string.IsNullOrEmpty(OfflineEngine.OfflineUserName))
			{
				if (this.Security != null)
				{
					OfflineEngine.OfflineUserName = this.Security.CurrentLoggedUserName;
				}
			}

			return true;
		}

		/// <summary>
		/// After the base class clears its credentials, this clears the saved user and the saved
		/// password; the Password setter turns the empty value into an empty SafePassword.
		/// </summary>
		public override void ClearCredentials()
		{
			base.ClearCredentials();
			this.Password = String.Empty;
			this.User = String.Empty;
		}

		/// <summary>
		/// Reverses the bytes before BitConverter reads them, so on a little-endian machine the
		/// array is read as big-endian: {0,0,0,0,0,0,0,1} gives 1. BitConverter needs at least
		/// eight bytes here.
		/// </summary>
		public override object ConvertVersionFromBytes(byte[] bytes)
		{
			return BitConverter.ToUInt64(Enumerable.Reverse(bytes).ToArray(), 0);
		}

		/// <summary>
		/// Inverse of ConvertVersionFromBytes for ulong values: 1 becomes {0,0,0,0,0,0,0,1} on a
		/// little-endian machine. Any other type goes to the base implementation.
		/// </summary>
		public override byte[] ConvertVersionToBytes(object value)
		{
			if (value is ulong)
			{
				ulong longValue = (ulong)value;
				return Enumerable.Reverse(BitConverter.GetBytes(longValue)).ToArray();
			}
			else
			{
				return base.ConvertVersionToBytes(value);
			}
		}

		/// <summary>
		/// Marks the data source ready only when the new connection is already open. Otherwise
		/// IsReady is left for OpenConnection to set.
		/// </summary>
		public override System.Data.IDbConnection CreateDbConnection(string connectionString)
		{
			var connection = MySQLHelper.NewConnectionSafe(connectionString, 3);

			if (connection.State == System.Data.ConnectionState.Open)
				this.IsReady = true;

			return connection;
		}

		/// <summary>
		/// After the base step, the saved encrypted password is dropped and AlwaysAskForPassword is
		/// turned on. The next ConnectionString read then looks for PowerShell credentials or
		/// prompts.
		/// </summary>
		public override void DisableDataSourcePassword()
		{
			base.DisableDataSourcePassword();

			this.SafePassword = string.Empty;
			this.AlwaysAskForPassword = true;
		}

		/// <summary>
		/// Runs a query inside a debug stopwatch scope and hands the command to the returned reader
		/// together with its result, so the command is not disposed here on success. If adding
		/// parameters, preparing or executing fails, the command is disposed and the exception is
		/// rethrown.
		/// </summary>
		public override IDataReader ExecuteReader(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters)
		{
			using (DebugStopwatchManager.Create(FormatLogSQL(sql)))
			{
				var dbCommand = CreateDbCommand(sql, dbConnection);

				try
				{
					AddParameters(dbCommand, parameters);

					PrepareDbCommand(dbCommand);

					return new MySqlDataReader(dbCommand, dbCommand.ExecuteReader());
				}
				catch
				{
					dbCommand?.Dispose();

					throw;
				}
			}
		}

		/// <summary>
		/// Works like the connection overload, but the command runs on the transaction's connection
		/// and is enlisted in the transaction. Parameters are added only when the array is neither
		/// null nor empty.
		/// </summary>
		public override IDataReader ExecuteReader(string sql, IDbTransaction dbTransaction, IDbDataParameter[] parameters = null)
		{
			using (DebugStopwatchManager.Create(FormatLogSQL(sql)))
			{
				var dbCommand = this.CreateDbCommand(sql, dbTransaction.Connection);

				try
				{
					dbCommand.Transaction = dbTransaction;

					if (!parameters.IsNullOrEmpty())
						DatabaseConnectionDataSource.AddParameters(dbCommand, parameters);

					this.PrepareDbCommand(dbCommand);

					return new MySqlDataReader(dbCommand, dbCommand.ExecuteReader());
				}
				catch
				{
					dbCommand?.Dispose();

					throw;
				}
			}
		}

		public override int ExecuteScript(string script, IDbConnection dbConnection)
		{
			return this.ExecuteScriptInternal(script, dbConnection, null);
		}

		/// <summary>
		/// Both ExecuteScript overloads go through ExecuteScriptInternal; this one takes its
		/// connection from the transaction.
		/// </summary>
		public override int ExecuteScript(string script, IDbTransaction dbTransaction)
		{
			var dbConnection = dbTransaction.Connection;

			return this.ExecuteScriptInternal(script, dbConnection, dbTransaction);
		}

		public override string GetErrorMessageInformation()
		{
			return "MySQL v. " + DatabaseVersion;
		}

		#region Schema methods

		public override string GetSchemaXml()
		{
			return MySQLHelper.GetDatabaseSchema(this.ConnectionString);
		}


		/// <summary>
		/// Decides whether the offline cache must be rebuilt after an edit. Nothing changes when
		/// the base already marked it dirty or when the original is not a MySQL data source.
		/// Otherwise the flag is set to true, and the method returns early, leaving it true, as
		/// soon as any check fires. The flag is reset to false only after every OriginalCompare and
		/// both flag comparisons pass.
		/// </summary>
		public override void OfflineCacheDirty(BaseConnectionDataSource original)
		{
			base.OfflineCacheDirty(original);

			if (base.IsOfflineCacheDirty)
				return;

			var originalDS = original as MySQLConnectionDataSource;

			if (originalDS == null)
				return;

			this.IsOfflineCacheDirty = true;

			if (BaseConnectionDataSource.OriginalCompare(originalDS.Database, this.Database))
				return;

			if (BaseConnectionDataSource.OriginalCompare(originalDS.SafePassword, this.SafePassword))
				return;

			if (BaseConnectionDataSource.OriginalCompare(originalDS.Host, this.Host))
				return;

			if (BaseConnectionDataSource.OriginalCompare(originalDS.User, this.User))
				return;

			if (BaseConnectionDataSource.OriginalCompare(originalDS.ConnectionPassword, this.ConnectionPassword))
				return;

			if (BaseConnectionDataSource.OriginalCompare(originalDS.ConnectionUserName, this.ConnectionUserName))
				return;

			if (originalDS.UserNameEditable != this.UserNameEditable)
				return;

			if (originalDS.IntegratedSecurity != this.IntegratedSecurity)
				return;

			this.IsOfflineCacheDirty = false;
		}

		/// <summary>
		/// Sets IsReady only when MySQLHelper reports that the open succeeded.
		/// </summary>
		public override void OpenConnection(IDbConnection dbConnection)
		{
			if (MySQLHelper.OpenConnectionSafe(dbConnection))
				this.IsReady = true;
		}

		/// <summary>
		/// An empty host counts as offline. A PingOnlineMethod of None, or a host containing
		/// "(localdb)", counts as online without probing. Otherwise host and port are checked
		/// through PingManager, and any exception is logged silently and reported as offline.
		/// </summary>
		public override bool PingOnline()
		{
			try
			{
				if (String.IsNullOrEmpty(this.Host))
					return false;

				if (this.PingOnlineMethod == PingOnlineMethod.None || this.Host.ToLower().Contains("(localdb)"))
					return true;

				return PingManager.IsOnline(new IsOnlineParameter(this.Host, this.Port));
			}
			catch (Exception ex)
			{
				LogManager.LogSilentError(ex);
				return false;
			}
		}

		/// <summary>
		/// Runs the cleanup batch with the current Windows and logged-in user names as parameters.
		/// Any failure is shown to the user as an error message and is not rethrown, so callers
		/// continue.
		/// </summary>
		public override void RemoveDuplicateFolders()
		{
			var parameters = new IDbDataParameter[]
			{
				this.CreateParameter("@WindowsName", ToSubstring(SecurityManager.CurrentWindowsUserName, 256)),
				this.CreateParameter("@DevoName", ToSubstring(SecurityManager.CurrentLoggedUserName, 256)),
			};

			try
			{
				var nb = this.ExecuteNonQuery(@"
				DROP TABLE IF EXISTS `tmp_u_ui`;
				CREATE TEMPORARY TABLE `tmp_u_ui` AS (
					SELECT

						u.Id

					FROM 

						tmp_un u

						INNER JOIN `{SQLTablePrefix}_UserAndGroup` ui

							ON u.Id = ui.ParentID
				   
							AND	ui.ChildName = @WindowsName

			);

			 

			DELETE FROM f USING `{SQLTablePrefix}_Folder` f 
								
					INNER JOIN tmp_u u 
								
						   ON f.ID = u.Id;
						   
			DELETE FROM ug USING `{SQLTablePrefix}_UserAndGroup` ug

					INNER JOIN tmp_u u 
								
						   ON ug.ParentID = u.Id;

		    DELETE FROM `tmp_u_ui` FROM `tmp_u_ui` u

					INNER JOIN `{SQLTablePrefix}_Folder` f


						ON u.Id = f.ID;

			DELETE FROM UG USING `{SQLTablePrefix}_UserAndGroup` UG

					INNER JOIN `tmp_u_ui` u


						   ON UG.ParentID = u.Id;
			", parameters);
			}
			catch (Exception ex)
			{
				UIService.ShowErrorMessage(ex.Message);
			}
		}

		public override void ResetCacheIDSQL()
		{
			var cacheResult = this.ExecuteNonQuery(String.Format(@"UPDATE `{0}_Cache` SET IDS = NULL WHERE IDS IS NOT NULL AND DevoName = @DevoName AND ID IN (SELECT ParentID FROM `{0}_Repository` WHERE ID IN (SELECT RepositoryID FROM `{0}_UserAndRepository` UR WHERE UR.DevoName = @DevoName))", this.SQLTablePrefix));
		}

		/// <summary>
		/// XmlSerializer consults these ShouldSerialize methods. The encrypted password, the user
		/// and UserNameEditable are written only when IntegratedSecurity is off, and the user only
		/// when it is not empty.
		/// </summary>
		public bool ShouldSerializeSafePassword()
		{
			return !IntegratedSecurity;
		}

		public bool ShouldSerializeUser()
		{
			if (!this.IntegratedSecurity)
				return !String.IsNullOrEmpty(this.User);

			return false;
		}

		public bool ShouldSerializeUserNameEditable()
		{
			return UserNameEditable && !IntegratedSecurity;
		}

		/// <summary>
		/// Builds MySQL date arithmetic, for example ("DAY", 7, "NOW()") gives "date_add(NOW(),
		/// INTERVAL 7 DAY)".
		/// </summary>
		public override string SQLGetDateAdd(string datepart, int number, string dateString)
		{
			return $"date_add({dateString}, INTERVAL {number} {datepart})";
		}

		/// <summary>
		/// Uses the given string, or ConnectionString when none is passed; reading ConnectionString
		/// may prompt. An empty result means success, a failed open returns the ConnectionFailed
		/// text, and an exception returns its message.
		/// </summary>
		public override string TestConnection(string connectionString = null)
		{
			try
			{
				var testingConnectionString = connectionString ?? this.ConnectionString;

				using (MySqlConnection cn = MySQLHelper.NewConnectionSafe(testingConnectionString, 3))
					return MySQLHelper.OpenConnectionSafe(cn) ? String.Empty : MsgResources.ConnectionFailed;
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}

		/// <summary>
		/// Does nothing without a transaction; otherwise the tmp_un insert batch runs inside that
		/// transaction.
		/// </summary>
		internal override void DeleteUsernameByRepository(IEnumerable<Connection> connections, IDbTransaction dbTransaction)
		{
			if (dbTransaction is null)
				return;

			var nb = this.ExecuteNonQuery(@"
			INSERT INTO tmp_un(id,ParentID) SELECT id,id FROM $x;INSERT INTO tmp_un(id,ParentID) SELECT distinct id, ParentID FROM `{SQLTablePrefix}_Connection` WHERE id in $ids AND (ParentID in (SELECT Id from tmp_un) OR ParentID = '00000000-0000-0000-0000-000000000000') AND repositoryID in $ids;", dbTransaction);
		}

		/// <summary>
		/// Replaces a null-column error from the MySQL client with a localized message naming the
		/// application. The message must contain both the column text and the client exception type
		/// name. Every other case, including a null exception, goes to the base implementation.
		/// </summary>
		internal override string ReplaceUsernameByHashedValue(Exception exception)
		{
			if (exception != null)
			{
				// Check is the error message contains this string constant '$'.
				if (exception.Message.Contains("Column '$' cannot be null"))
				{
					if (exception.Message.Contains("MySql.Data.MySqlClient.MySqlException"))
					{
						// Return localized message form of unable to upload user into database.
						return string.Format(MsgResources.MySQLUnableToSaveTheUserInTheDatabase, ApplicationManager.ApplicationName);
					}
				}
			}

			return base.ReplaceUsernameByHashedValue(exception);
		}


		/// <summary>
		/// Rewrites a connection string without touching this object. Setting a database or a
		/// timeout also turns pooling off. The timeout has a floor of 15 seconds and applies to
		/// both connect and command timeouts: 5 becomes 15, while 30 stays 30. Null or empty input
		/// is returned as is.
		/// </summary>
		internal override string FixConnectionString(string cs, string newDatabase = null, int? timeoutSecond = null)
		{
			if (String.IsNullOrEmpty(cs))
				return cs;

			var newCs = new MySqlConnectionStringBuilder(cs);

			if (!String.IsNullOrEmpty(newDatabase))
			{
				newCs.Database = newDatabase;
				newCs.Pooling = false;
			}

			if (timeoutSecond.HasValue)
			{
				newCs.ConnectionTimeout = Convert.ToUInt32(Math.Max(timeoutSecond.Value, 15));
				newCs.DefaultCommandTimeout = newCs.ConnectionTimeout;
				newCs.Pooling = false;
			}

			return newCs.ToString();
		}


		#endregion

		/// <summary>
		/// Values below 1 are raised to 1, so SQLTop(0) and SQLTop(1) both give " LIMIT 1".
		/// </summary>
		internal override string SQLTop(int recordCount = 1)
		{
			if (recordCount < 1)
				recordCount = 1;

			return string.Format(" LIMIT {0}", recordCount);
		}

		protected override AttachmentSubDataSource CreateAttachmentSubDataSource()
		{
			return new MySQLAttachmentSubDataSource();
		}

		protected override IDbDataAdapter CreateDbDataAdapter(IDbCommand dbCommand)
		{
			var dbDataAdapter = new MySqlDataAdapter();
			((IDbDataAdapter)dbDataAdapter).SelectCommand = dbCommand;
			return dbDataAdapter;
		}

		protected override HandbookSubDataSource CreateHandbookSubDataSource()
		{
			return new MySQLHandbookSubDataSource();
		}

		protected override InformationSubDataSource CreateInformationSubDataSource()
		{
			return new MySQLInformationSubDataSource();
		}

		protected override LogSubDataSource CreateLogSubDataSource()
		{
			return new MySQLLogSubDataSource();
		}

		protected override IDbDataParameter CreateParameter()
		{
			return new MySqlParameter();
		}

		protected override SecuritySubDataSource CreateSecuritySubDataSource()
		{
			return new MySQLSecuritySubDataSource();
		}

		protected override StateSubDataSource CreateStateSubDataSource()
		{
			return new MySQLStateSubDataSource();
		}

		protected override TodoSubDataSource CreateTodoSubDataSource()
		{
			return new MySQLTodoSubDataSource();
		}


		/// <summary>
		/// After the base settings are applied, each zero-date option is added only when its key is
		/// not already present. A ';' is ensured at the end before each key is added, so "Server=h"
		/// ends as "Server=h;Allow Zero Datetime=true;Convert Zero Datetime=true;".
		/// </summary>
		protected override string InjectAdvancedSettings(string connectionString)
		{
			connectionString = base.InjectAdvancedSettings(connectionString);

			// Allow ZeroDateTime
			if (!connectionString.Contains(";Allow Zero Datetime="))
			{
				connectionString = connectionString.EnsureTraillingString(";");
				connectionString += "Allow Zero Datetime=true;";
			}

			if (!connectionString.Contains(";Convert Zero Datetime="))
			{
				connectionString = connectionString.EnsureTraillingString(";");
				connectionString += "Convert Zero Datetime=true;";
			}

			return connectionString;
		}

		/// <summary>
		/// Returns no commands for anything that is not a MySqlCommand. Text that yields a single
		/// non-empty piece returns the original command itself. Otherwise each piece between
		/// semicolons gets its own clone of the command, so "A;B;" gives two commands with texts
		/// "A" and "B".
		/// </summary>
		protected override IEnumerable<IDbCommand> SplitCommands(IDbCommand dbCommand)
		{
			if (!(dbCommand is MySqlCommand))
				return new IDbCommand[] { };

			var commands = dbCommand.CommandText.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

			if (commands.Length == 1)
				return new IDbCommand[] { dbCommand };

			List<IDbCommand> cmds = new List<IDbCommand>();
			foreach (var command in commands)
			{
				var cloned = (MySqlCommand)(dbCommand as MySqlCommand).Clone();
				cloned.CommandText = command;
				cmds.Add(cloned);
			}

			return cmds;
		}

		protected override void UpdateConnection(Connection connection, IDbTransaction dbTransaction, ISecurityProvider provider, Guid? repositoryID)
		{
			connection.SerializationMode = SerializationMode.None;
			var data = provider.Encrypt((IConnectionDataSource)this, connection);

			if (string.IsNullOrEmpty(data))
				return;

			var sql = InsertIntoConnection;
			var parameters = new List<IDbDataParameter>();

			parameters.Add(this.CreateParameter("@Data", data));

			bool needLockQuery = true;

			if (this.IsAdvancedDataSource)
			{
				sql = InsertIntoConnectionAdvanced;

				object securityGroup = connection.SecurityGroup;

				// We don't want to save empty GUID as security group.
				if (securityGroup.ToGuid() == Guid.Empty)
					securityGroup = DBNull.Value;

				parameters.Add(this.CreateParameter("@SecurityGroup", securityGroup));
				parameters.Add(this.CreateParameter("@Name", connection.Name));
				parameters.Add(this.CreateParameter("@ConnectionType", connection.ConnectionType));
				parameters.Add(this.CreateParameter("@ConnectionSubType", connection.ConnectionSubType));
				parameters.Add(this.CreateParameter("@Folder", connection.Group));
				parameters.Add(this.CreateParameter("@MetaData", RDMOBusinessHelper.GetMetaDataString(connection)));
				parameters.Add(this.CreateParameter("@DateModified", DateTime.UtcNow));
				parameters.Add(this.CreateParameter("@WindowsName", ToSubstring(SecurityManager.CurrentWindowsUserName, 0)));
				parameters.Add(this.CreateParameter("@DevoName", ToSubstring(SecurityManager.CurrentLoggedUserName, 0)));
				SetUnsafePasswordParameter(connection, parameters);

				if (this.Security != null && this.Security.IsPermissionChangedSupported && connection.PermissionChanged)
				{
					sql = sql.Replace(PermissionChangedFieldReplace, string.Format(PermissionChangedFieldReplaceFormat, PermissionChangedAdvancedFormat));
					parameters.Add(this.CreateParameter("@PermissionChanged", GetGuidValue(Guid.NewGuid())));
				}
				else
				{
					sql = sql.Replace(PermissionChangedFieldReplace, string.Empty);
				}

				if (this.Security != null && this.Security.IsRepositorySupported)
				{
					// Check for a valid RepositoryID
					var repositoryParameters = new List<IDbDataParameter>();
					repositoryParameters.Add(this.CreateParameter("@RepositoryID", GetRepositoryID(connection, repositoryID)));
					repositoryParameters.Add(this.CreateParameter("@ID", GetGuidValue(connection.ID)));

					// When the lookup finds no row for this connection ID and repository, the
					// statement built so far is placed inside InsertIntoConnectionRepository at
					// its SQLStatementFieldReplace marker.
					if (this.ExecuteScalar<object>(string.Format(SelectConnectionRepositoryFormat, this.SQLTablePrefix), dbTransaction, repositoryParameters.ToArray()) == null)
						sql = InsertIntoConnectionRepository.Replace(SQLStatementFieldReplace, sql);

					sql = sql.Replace(RepositoryIDFieldReplace, string.Format(RepositoryIDFieldReplaceFormat, RepositoryIDAdvancedFormat));
					parameters.Add(this.CreateParameter("@RepositoryID", GetRepositoryID(connection, repositoryID)));
					parameters.Add(this.CreateParameter("@ID", GetGuidValue(connection.ID)));

					// @ID has just been added on the repository path, so the @ID step below is
					// skipped and the parameter is not added twice.
					needLockQuery = false;

					parameters.Add(this.CreateParameter("@DefaultRepositoryID", ConnectionDefinitionManager.DefaultRepositoryID));
				}
				else
				{
					sql = sql.Replace(RepositoryIDFieldReplace, string.Empty);
				}
			}

			if (needLockQuery)
				parameters.Add(this.CreateParameter("@ID", GetGuidValue(connection.ID)));

			// Table prefix markers are replaced after all other markers, so markers inside the
			// wrapped repository statement are covered too.
			sql = sql.Replace(SQLTableFieldPrefix, this.SQLTablePrefix);

			var nb = this.ExecuteNonQuery(sql, dbTransaction, parameters.ToArray());
		}

		/// <summary>
		/// Key shared by the Password getter and setter; values in SafePassword can be read back
		/// only with this same key.
		/// </summary>
		private static string GetPasswordEncryptionKey()
		{
			return "YOUR_PASSWORD_ENCRYPTION_KEY";
		}

		/// <summary>
		/// Builds a connection string from candidate credentials without changing the session
		/// properties. Only non-empty database, host, user and password are set, and the port is
		/// set whenever it differs from 3306.
		/// </summary>
		private string BuildConnectionString(string userID, string password)
		{
			var cb = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder();

			if (!String.IsNullOrEmpty(this.Database))
				cb.Database = this.Database;

			if (!String.IsNullOrEmpty(this.Host))
				cb.Server = this.Host;

			if (!String.IsNullOrEmpty(userID))
				cb.UserID = userID;

			if (!String.IsNullOrEmpty(password))
				cb.Password = password;

			if (this.Port != 3306)
				cb.Port = (uint)this.Port;

			cb.ConnectionTimeout = (uint)this.Timeout;

			return this.InjectAdvancedSettings(cb.ConnectionString);
		}

		/// <summary>
		/// Splits the script on every character of the upgrader's separator and runs each non-blank
		/// piece on one reused command, optionally inside the transaction. It returns the
		/// affected-row count of the last piece run, or -1 when no piece ran.
		/// </summary>
		private int ExecuteScriptInternal(string script, IDbConnection dbConnection, IDbTransaction dbTransaction)
		{
			var scripts = script.Split(this.Upgrader.UpgradeScriptSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			var res = -1;

			using (MySqlCommand cmd = new MySqlCommand())
			{
				cmd.Connection = (MySqlConnection)dbConnection;

				if (dbTransaction != null)
				{
					cmd.Transaction = (MySqlTransaction)dbTransaction;
				}

				foreach (string sql in scripts)
				{
					if (!string.IsNullOrWhiteSpace(sql))
					{
						cmd.CommandText = sql;
						res = cmd.ExecuteNonQuery();
					}
				}
			}

			return res;
		}

		/// <summary>
		/// Tries the credentials on a new connection and returns the thrown exception, or null when
		/// none was thrown. The connection is disposed either way.
		/// </summary>
		private Exception TestConnection(string userName, string password)
		{
			try
			{
				using (var cn = this.CreateDbConnection(this.BuildConnectionString(userName, password)))
				{
					this.OpenConnection(cn);
					return null;
				}
			}
			catch (Exception ex)
			{
				return ex;
			}
		}

		/// <summary>
		/// Shows the MySQL login dialog; cancelling throws UserCancelConnectionException.
		/// Credentials that connect become the session credentials. On failure an error is shown
		/// and nothing is stored, so ConnectionString falls back to the saved Password and User.
		/// </summary>
		private void LoginPrompt()
		{
			IMySQLLoginResult loginResult = UIService.ShowMySQLLogin(this.User, this.UserNameEditable, this.Database, false);

			if (loginResult.Cancel)
				throw new UserCancelConnectionException();

			var exception = this.TestConnection(loginResult.UserName, loginResult.Password.FromSecureString());

			if (exception == null)
			{
				this.ConnectionUserName = loginResult.UserName;
				this.ConnectionPassword = loginResult.Password;
				return;
			}

			UIService.ShowUnableToConnectToDataSource(this, exception.Message, true);
		}
		#endregion
	}
}
