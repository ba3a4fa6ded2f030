/*
 * Exposes a server's file-level restore service through two collector interfaces, one for restore
 * operations and one for leases. Supported calls pass straight through, and opaque object
 * arguments are cast to the restore spec type the server expects. Lease calls reuse the same
 * underlying object by casting it to the lease service, and the V70 close raises
 * NotSupportedException.
 */
using Cyleno.Backup.Common;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.EnterpriseCollector.Common;

namespace Cyleno.Backup.EnterpriseCollector._6
{
   public class CVbSrvFileRestoreManagementService : IVbSrvFileRestoreManagementService, IVbSrvLeaseService
   {
      /// <summary>
      /// This is the single underlying service. It must also implement the lease interface, or
      /// every lease call fails with an invalid cast.
      /// </summary>
      IFileRestoreManagementService _frmService;
      /// <summary>
      /// Server name, used only to fill the version error message.
      /// </summary>
      string _vbSrvName;

      public System.Guid OpenRestoreSession( object flrSpec )
      {
         // flrSpec must be a CFileLevelRestoreSpec; any other type throws InvalidCastException
         // before the server is contacted. The returned id is the restoreSessionId that the later
         // calls take.
         return _frmService.OpenRestoreSession( (Cyleno.Backup.Model.CFileLevelRestoreSpec) flrSpec );
      }

      public object Mount( System.Guid restoreSessionId, System.Guid leaseId, System.Guid oib )
      {
         return _frmService.Mount( restoreSessionId, leaseId, oib );
      }

      public void StartSrvAgent( System.Guid restoreSessionId,
                                 out string srvLogin, out string srvPwd, out int portNumber )
      {
         // The login, password and port come back through out parameters filled in by the server
         // call.
         _frmService.StartSrvAgent( restoreSessionId, out srvLogin, out srvPwd, out portNumber );
      }

      public void StopSrvAgent( System.Guid restoreSessionId )
      {
         _frmService.StopSrvAgent( restoreSessionId );
      }

      public void Unmount( System.Guid restoreSessionId )
      {
         _frmService.Unmount( restoreSessionId );
      }

      public void CloseRestoreSession( System.Guid restoreSessionId, bool success, string additionalInfo )
      {
         _frmService.CloseRestoreSession( restoreSessionId, success, additionalInfo );
      }

      public void CloseRestoreSessionV70(System.Guid restoreSessionId, bool success, string additionalInfo, object failedItemsMessages)
      {
         throw new System.NotSupportedException();
      }

      public System.Guid StartFileLevelRestoreJob( object info )
      {
        // Same cast rule as OpenRestoreSession: info must be a CFileLevelRestoreSpec.
        return _frmService.StartFileLevelRestoreJob( (Cyleno.Backup.Model.CFileLevelRestoreSpec) info );
      }

      public object GetRestoreJobInfo( System.Guid sessionId, long logUsn, long fileLogUsn )
      {
         // logUsn and fileLogUsn are forwarded unchanged, and the result comes back as an untyped
         // object.
         return _frmService.GetRestoreJobInfo( sessionId, logUsn, fileLogUsn );
      }
      
      public bool LocalPathExists(  string path, bool isDir, out ulong size )
      {
         return _frmService.LocalPathExists(path, isDir, out size);
      }

      public bool IsVssCredsExists( System.Guid oibId, out string guestName )
      {
         return _frmService.IsVssCredsExists( oibId, out guestName );
      }

      /// <summary>
      /// These are explicit interface members, reachable only through IVbSrvLeaseService. Each one
      /// casts the restore service to ILeaseService on every call.
      /// </summary>
      System.Guid IVbSrvLeaseService.CreateLease( System.TimeSpan ttl, System.Guid sessionId )
      {
         return ((ILeaseService) _frmService).CreateLease(ttl, sessionId);
      }

      void IVbSrvLeaseService.DestroyLease( System.Guid leaseId )
      {
         ((ILeaseService)_frmService).DestroyLease(leaseId);
      }

      void IVbSrvLeaseService.KeepAlive( System.Guid leaseId )
      {
         ((ILeaseService)_frmService).KeepAlive(leaseId);
      }

      System.TimeSpan IVbSrvLeaseService.GetTTL( System.Guid leaseId )
      {
         return ((ILeaseService)_frmService).GetTTL(leaseId);
      }

      public object BrowseGuestFileSystem( System.Guid restoreSessionId, string guestDirectoryPath )
      {
         // Guest browsing, guest file access and all four log-record methods below throw the same
         // application error, naming the stored server and version 6.0.
         throw new CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", new object[] { _vbSrvName, "6.0" });
      }

      public IVbSrvFlrFileStream OpenGuestFile( System.Guid restoreSessionId, string guestFilePath )
      {
         throw new CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", new object[] { _vbSrvName, "6.0" });
      }

      public ulong AddLogRecord( System.Guid restoreSessionId, object logRecord )
      {
         throw new CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", new object[] { _vbSrvName, "6.0" });
      }

      public void UpdateLogRecord( System.Guid restoreSessionId, object logRecord )
      {
         throw new CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", new object[] { _vbSrvName, "6.0" });
      }

      public ulong AddFileLogRecord( System.Guid restoreSessionId, object fileLogRecord )
      {
         throw new CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", new object[] { _vbSrvName, "6.0" });
      }

      public void UpdateFileLogRecord( System.Guid restoreSessionId, object fileLogRecord )
      {
         throw new CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", new object[] { _vbSrvName, "6.0" });
      }

      public CVbSrvFileRestoreManagementService( IFileRestoreManagementService frmService, string vbSrvName )
      {
         _frmService = frmService;
         _vbSrvName = vbSrvName;
      }
   }
}
