/*
 * Adapts the server's job management service to the collector interface. Most job control calls
 * pass straight through. Backup job item lists are converted both ways between the collector's
 * model job items and the server's reporting job items, including their hierarchy entities.
 * Several newer operations throw NotSupportedException, and the repository and job listings return
 * null without calling the server. Explicitly implemented members are reachable only through
 * IVbSrvJobManagementService, while the public ones can also be called on the class.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Cyleno.Backup.Model;
using Cyleno.Backup.Common;
using Cyleno.Backup.Interaction;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Interaction.Reporting;
using Cyleno.Backup.EnterpriseCollector.Common;

namespace Cyleno.Backup.EnterpriseCollector._6
{
   public class CVbSrvJobManagementService : IVbSrvJobManagementService
   {
      /// <summary>
      /// The single server service that every forwarded call goes through; it is set once in the
      /// constructor.
      /// </summary>
      IJobManagementService m_jobMgmtService;

      bool IVbSrvJobManagementService.IsAvailable 
      {
         get
         {
            return m_jobMgmtService.IsAvailable;
         }
      }

      Guid IVbSrvJobManagementService.StartJob(Guid jobId)
      {
         return m_jobMgmtService.StartJob(jobId);
      }

      Guid IVbSrvJobManagementService.RetryJob(Guid jobId)
      {
         return m_jobMgmtService.RetryJob(jobId);
      }

      void IVbSrvJobManagementService.StopSession(Guid sessId)
      {
         m_jobMgmtService.StopSession(sessId);
      }

      Guid IVbSrvJobManagementService.StartFullBackupJob(Guid jobId)
      {
         return m_jobMgmtService.StartFullBackupJob(jobId);
      }

      void IVbSrvJobManagementService.StopJob(Guid jobId)
      {
         m_jobMgmtService.StopJob(jobId);
      }

      void IVbSrvJobManagementService.DisableJobSchedule(Guid jobId)
      {
         m_jobMgmtService.DisableJobSchedule(jobId);
      }

      Guid IVbSrvJobManagementService.StartDrvJob(Guid jobId, DateTime backupDate)
      {
         return m_jobMgmtService.StartDrvJob(jobId, backupDate);
      }

      void IVbSrvJobManagementService.StopDrvSession(Guid sessId, string reason)
      {
         m_jobMgmtService.StopDrvSession(sessId, reason);
      }

      /// <summary>
      /// All five arguments, including the two switches, go to the server unchanged.
      /// </summary>
      Guid IVbSrvJobManagementService.StartDrvOib(Guid jobId, Guid sessId, Guid oibId, bool powerOffVmOnFail, bool troubleshootMode)
      {
         return m_jobMgmtService.StartDrvOib(jobId, sessId, oibId, powerOffVmOnFail, troubleshootMode);
      }

      void IVbSrvJobManagementService.StopDrvOib(Guid taskSessId)
      {
         m_jobMgmtService.StopDrvOib(taskSessId);
      }

      bool IVbSrvJobManagementService.WouldTheFailedJobBeRetried(Guid sessionId)
      {
         return m_jobMgmtService.WouldTheFailedJobBeRetried(sessionId);
      }

      /// <summary>
      /// Returned as object. UpdateBackupJob and CloneBackupJob accept jobInfo only if it is a
      /// CDbBackupJobInfo; anything else throws InvalidCastException.
      /// </summary>
      public object EditBackupJob( Guid jobId )
      {
         return m_jobMgmtService.EditBackupJob(jobId);
      }

      /// <summary>
      /// Rebuilds each model job item as a reporting job item for the server. The items must be
      /// model CJobItem instances, or the foreach cast throws.
      /// </summary>
      public void UpdateBackupJob( object jobInfo, IEnumerable sourceObjects )
      {
         List<Cyleno.Backup.Interaction.Reporting.CJobItem> newJobItems = new List<Cyleno.Backup.Interaction.Reporting.CJobItem>();
         foreach (Cyleno.Backup.Model.CJobItem jobItem in sourceObjects)
         {
            // The reporting entity takes only six values, so the model entity's platform is not
            // carried over.
            Cyleno.Backup.Interaction.Reporting.CHierarchyEntity newObjectEntry = new Cyleno.Backup.Interaction.Reporting.CHierarchyEntity( jobItem.ObjectEntry.Name,
                                                                           jobItem.ObjectEntry.Reference,
                                                                           jobItem.ObjectEntry.Type,
                                                                           jobItem.ObjectEntry.hasChilds,
                                                                           jobItem.ObjectEntry.ParentId,
                                                                           jobItem.ObjectEntry.HostId );
            // Size, inclusion flag, VSS child flag and order number are copied as is, and
            // VssOptions is cast to the model CVssOptions type.
            Cyleno.Backup.Interaction.Reporting.CJobItem newJobItem = new Cyleno.Backup.Interaction.Reporting.CJobItem( newObjectEntry, jobItem.Size, jobItem.IsIncluded, (Cyleno.Backup.Model.CVssOptions) jobItem.VssOptions, jobItem.IsVssChild, jobItem.OrderNum );
            newJobItems.Add(newJobItem);
         }
         m_jobMgmtService.UpdateBackupJob( (Cyleno.Backup.Model.CDbBackupJobInfo) jobInfo, (IEnumerable) newJobItems.ToArray() );
      }

      public object GetBackupJobObjects( Guid jobId )
      {
         // This is the reverse of UpdateBackupJob: each reporting item becomes a model item, and
         // the platform is computed from the entity's hierarchy type.
         IEnumerable jobItems = m_jobMgmtService.GetBackupJobObjects(jobId);
         List<Cyleno.Backup.Model.CJobItem> newJobItems = new List<Cyleno.Backup.Model.CJobItem>();
         foreach( Cyleno.Backup.Interaction.Reporting.CJobItem jobItem in jobItems )
         {
            Cyleno.Backup.Model.CHierarchyEntity newObjectEntry = new Cyleno.Backup.Model.CHierarchyEntity(  jobItem.ObjectEntry.Name,
                                                                           jobItem.ObjectEntry.Reference,
                                                                           jobItem.ObjectEntry.Type,
                                                                           jobItem.ObjectEntry.hasChilds,
                                                                           jobItem.ObjectEntry.ParentId,
                                                                           jobItem.ObjectEntry.HostId,
                                                                           Cyleno.Backup.Model.CHierarchyEntity.GetPlatformByHierarchyType( jobItem.ObjectEntry.Type ) );
            Cyleno.Backup.Model.CJobItem newJobItem = new Cyleno.Backup.Model.CJobItem( newObjectEntry, jobItem.Size, jobItem.IsIncluded, (Cyleno.Backup.Model.CVssOptions)jobItem.VssOptions, jobItem.IsVssChild, jobItem.OrderNum );
            newJobItems.Add(newJobItem);
         }
         // Returned as an array typed object; an empty server list gives an empty array, not null.
         return newJobItems.ToArray();
      }

      public bool TryToComputeNextJobRun( object options, object autoScheduleOptions, out DateTime nextRunTime )
      {
         // Both option objects are cast to their model schedule types, and a wrong type throws
         // InvalidCastException.
         return m_jobMgmtService.TryToComputeNextJobRun((Cyleno.Backup.Model.ScheduleOptions) options, (Cyleno.Backup.Model.CAutoScheduleOptions) autoScheduleOptions, out nextRunTime);
      }

      public void EnableJob( Guid jobId )
      {
         // Enable, disable and plain clone are not supported by this adapter and always throw.
         throw new NotSupportedException();
      }

      public void DisableJob( Guid jobId )
      {
         throw new NotSupportedException();
      }

      public void CloneBackupJob( Guid jobId, object jobInfo )
      {
         // Unlike CloneJob, cloning a backup job with new job info is forwarded to the server.
         m_jobMgmtService.CloneBackupJob( jobId, (Cyleno.Backup.Model.CDbBackupJobInfo) jobInfo);
      }

      public void CloneJob( Guid jobId )
      {
         throw new NotSupportedException();
      }

      public IEnumerable GetBackupRepositoriesInfo()
      {
         // Does nothing, need only for data collector compatibility
         return null;
      }

      public CVbSrvJobManagementService(IJobManagementService jobMgmtService)
      {
         m_jobMgmtService = jobMgmtService;
      }

      Guid IVbSrvJobManagementService.StartHierarchyScanJob(object jobSpec)
      {
         // The hierarchy scan and its result queries all throw NotSupportedException, so this
         // adapter never yields a session id that can be polled with IsComplete or GetResult.
         throw new NotSupportedException();
      }

      bool IVbSrvJobManagementService.IsComplete(Guid sessionId)
      {
         throw new NotSupportedException();
      }
      
      int IVbSrvJobManagementService.GetResult(Guid sessionId)
      {
         throw new NotSupportedException();
      }

      string IVbSrvJobManagementService.GetResultXml(Guid sessionId)
      {
         throw new NotSupportedException();
      }

      DataTable IVbSrvJobManagementService.GetResultData(Guid sessionId, string dataId)
      {
         throw new NotSupportedException();
      }
      
      IEnumerable IVbSrvJobManagementService.GetJobs()
      {
         // Does nothing, need only for data collector
         return null;
      }

      Guid IVbSrvJobManagementService.StartTapeJob(Guid jobId, bool isStartFull)
      {
         // Tape jobs are not supported through this adapter.
         throw new NotSupportedException();
      }
   }
}
