/*
 * Carries out connection-state operations (check-out, check-in, edit locks, closing running
 * sessions) for a server data source by forwarding each one to the parent data source's Client.
 * Every public operation first runs the same guards: server version support, the
 * AllowConnectionStates setting, a non-empty connection ID where one is taken, and not being
 * offline. If any guard fails, it returns false or null without contacting the server. Boolean
 * operations report success either as a SaveResult.Saved reply or as true once the call is made,
 * and queries hand back the client's result. DeleteAllStatesFromConnection chains three of these
 * operations for one connection.
 */
using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Backend;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Business.Termsrv;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business.Results;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
	public class RDMSStateSubDataSource : StateSubDataSource
	{
		public RDMSStateSubDataSource() : base()
		{
		}

		/// <summary>
		/// Gates every operation in this class on the server supporting VERSION_282 or later.
		/// </summary>
		public override bool IsSupported => this.DataSource.IsSupportedSinceVersion(Business.Resources.Constants.RDMSVersion.VERSION_282, true);
		public override bool IsSupportedCheckInOverride => this.DataSource.IsSupportedSinceVersion(Business.Resources.Constants.RDMSVersion.VERSION_284, true);
		/// <summary>
		/// Read from the server info rather than from a version check; MarkAsClosedRunnings is the
		/// only method here that consults it, alongside IsSupported.
		/// </summary>
		public override bool IsSupportedMarkAsClosedRunnings => this.DataSource.ServerInfo.SupportsMarkAsClosedRunnings;
		/// <summary>
		/// Null when Parent is not an RDMSConnectionDataSource; DeleteAllStatesFromConnection tests
		/// for this before making its calls.
		/// </summary>
		protected RDMSConnectionDataSource DataSource => this.Parent as RDMSConnectionDataSource;

		public override bool CheckIn(Guid connectionID)
		{
			if (!this.IsSupported)
			{
				return false;
			}

			if (!DataSourceManager.DataSourceSettings.AllowConnectionStates)
			{
				return false;
			}

			if (connectionID == Guid.Empty)
			{
				return false;
			}

			if (OfflineManager.IsOffline)
			{
				return false;
			}
		
			// Only a Saved result counts as success; any other SaveResult yields false.
			return this.DataSource.Client.CheckIn(connectionID).Result == SaveResult.Saved;
		}

		public override bool CheckOut(Connection connection, string comment, DateTime? expirationDate)
		{
			if (!this.IsSupported)
			{
				return false;
			}

			if (!DataSourceManager.DataSourceSettings.AllowConnectionStates)
			{
				return false;
			}

			if (connection.ID == Guid.Empty)
			{
				return false;
			}

			if (OfflineManager.IsOffline)
			{
				return false;
			}
			
			// comment and expirationDate are forwarded unchanged, so a null expirationDate reaches
			// the client as null.
			var result = this.DataSource.Client.CheckOut(connection.ID, comment, expirationDate);
			return result.Result == SaveResult.Saved;
		}

		public override bool DeleteAllStatesFromConnection(Guid connectionID)
		{
			if (!this.IsSupported)
			{
				return false;
			}

			if (!DataSourceManager.DataSourceSettings.AllowConnectionStates)
			{
				return false;
			}

			if (OfflineManager.IsOffline)
			{
				return false;
			}

			if (connectionID == Guid.Empty)
			{
				return false;
			}

			if (this.DataSource == null)
			{
				return false;
			}

			// Releases states in this order: check-out, then running sessions, then edit lock.
			// Each call re-runs its own guards, and their return values are not combined, so the
			// method returns true whenever the guards above pass.
			var statesSaved = this.CheckIn(connectionID);
			var statesMarkAsClosed = this.MarkAsClosedRunnings(connectionID);
			var statesEdit = this.ReleaseLockEdit(connectionID);

			return true;
		}

		/// <summary>
		/// There is no per-connection guard here, and a failed gate returns null rather than an
		/// empty array, so callers must handle null.
		/// </summary>
		public override ConnectionStateInformation[] GetAllConnectionStates()
		{
			if (!this.IsSupported)
			{
				return null;
			}

			if (!DataSourceManager.DataSourceSettings.AllowConnectionStates)
			{
				return null;
			}

			if (OfflineManager.IsOffline)
			{
				return null;
			}
			return this.DataSource.Client.GetAllConnectionStates();
		}

		/// <summary>
		/// The ID arrives as a string. Null or empty returns null, while a non-empty string that is
		/// not a GUID makes Guid.Parse throw a FormatException to the caller.
		/// </summary>
		public override ConnectionStateInformationDetail GetCheckOut(string connectionID, bool canRetry = true)
		{
			if (!this.IsSupported)
			{
				return null;
			}

			if (!DataSourceManager.DataSourceSettings.AllowConnectionStates)
			{
				return null;
			}

			if (String.IsNullOrEmpty(connectionID))
			{
				return null;
			}

			if (OfflineManager.IsOffline)
			{
				return null;
			}
		
			return this.DataSource.Client.GetCheckOut(Guid.Parse(connectionID));
		}

		public override ConnectionStateInformationDetail GetLockEdit(string connectionID)
		{
			if (!this.IsSupported)
			{
				return null;
			}

			if (!DataSourceManager.DataSourceSettings.AllowConnectionStates)
			{
				return null;
			}

			// Same string handling as GetCheckOut: empty input yields null, and a malformed GUID
			// throws from Guid.Parse.
			if (String.IsNullOrEmpty(connectionID))
			{
				return null;
			}

			if (OfflineManager.IsOffline)
			{
				return null;
			}
				
			return this.DataSource.Client.GetLockEdit(Guid.Parse(connectionID));
		}

		public override bool LockEdit(Connection connection)
		{
			if (!this.IsSupported)
			{
				return false;
			}

			if (!DataSourceManager.DataSourceSettings.AllowConnectionStates)
			{
				return false;
			}

			if (connection.ID == Guid.Empty)
			{
				return false;
			}

			if (OfflineManager.IsOffline)
			{
				return false;
			}
			var result = this.DataSource.Client.LockEdit(connection.ID);
			return result.Result == SaveResult.Saved;
		}

		public override bool MarkAsClosed(Guid connectionID)
		{
			if (!this.IsSupported)
			{
				return false;
			}

			if (!DataSourceManager.DataSourceSettings.AllowConnectionStates)
			{
				return false;
			}

			if (connectionID == Guid.Empty)
			{
				return false;
			}

			if (OfflineManager.IsOffline)
			{
				return false;
			}
			var result = this.DataSource.Client.MarkAsClosed(connectionID);
			return true;
		}

		public override bool MarkAsClosedRunnings(Guid connectionID)
		{
			if (!this.IsSupported)
			{
				return false;
			}

			// This guard is specific to this operation: the server must advertise
			// SupportsMarkAsClosedRunnings as well as meet the base version.
			if (!this.IsSupportedMarkAsClosedRunnings)
			{
				return false;
			}

			if (DataSourceManager.DataSourceSettings.AllowConnectionStates == false)
			{
				return false;
			}

			if (connectionID == Guid.Empty)
			{
				return false;
			}

			if (OfflineManager.IsOffline)
			{
				return false;
			}
			var result = this.DataSource.Client.MarkAsClosedRunnings(connectionID);
			return true;
		}

		public override bool ReleaseLockEdit(Guid connectionID)
		{
			if (!this.IsSupported)
			{
				return false;
			}

			if (!DataSourceManager.DataSourceSettings.AllowConnectionStates)
			{
				return false;
			}

			if (connectionID == Guid.Empty)
			{
				return false;
			}

			if (OfflineManager.IsOffline)
			{
				return false;
			}
		
			var result = this.DataSource.Client.ReleaseLockEdit(connectionID);
			return true;
		}
	}
}
