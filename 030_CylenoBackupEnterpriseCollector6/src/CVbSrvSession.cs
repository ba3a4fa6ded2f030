/*
 * Wraps one open server session and hands out collector adapters for its exporter, sponsor and
 * services, passing each the inner object it gets from the session. The server name given at
 * construction flows to the exporter and file restore adapters and into the version errors.
 * Security, restore management and enterprise manager info are refused with an application error
 * naming the server and version 6.0.
 */
using Cyleno.Backup.Common;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.EnterpriseCollector.Common;

namespace Cyleno.Backup.EnterpriseCollector._6
{
   internal class CVbSrvSession : IVbSrvSession
   {
      ISession _sess;
      string _vbSrvName;

      void IVbSrvSession.Close()
      {
         _sess.Close();
      }

      /// <summary>
      /// Each call asks the session for a new inner exporter and wraps it; nothing is cached.
      /// </summary>
      IVbSrvDbExporter IVbSrvSession.CreateDbExporter()
      {
         return new CVbSrvDbExporter(_sess.CreateDbExporter(), _vbSrvName );
      }

      IVbSrvClientSponsor IVbSrvSession.ClientSponsor
      {
         // A new sponsor adapter is built on every read.
         get { return new CVbSrvClientSponsor(_sess.ClientSponsor); }
      }

      IVbSrvLicenseService IVbSrvSession.GetLicenseService()
      {
         return new CVbSrvLicenseService(_sess.GetLicenseService());
      }

      IVbSrvConfigService IVbSrvSession.GetConfigService()
      {
         return new CVbSrvConfigService(_sess.GetConfigService());
      }

      IVbSrvJobManagementService IVbSrvSession.GetJobManagementService()
      {
         // These services receive no server name, so their own refusals throw
         // NotSupportedException or log instead of naming the server.
         return new CVbSrvJobManagementService(_sess.GetJobManagementService());
      }

      IVbSrvSecurityService IVbSrvSession.GetSecurityService()
      {
         throw new CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", new object[] { _vbSrvName, "6.0" });
      }

      IVbSrvHierarchyBrowserService IVbSrvSession.GetHierarchyBrowserService()
      {
         return new CVbSrvHierarchyBrowserService(_sess.GetHierarchyBrowserService());
      }

      IVbSrvFileRestoreManagementService IVbSrvSession.GetFileRestoreService()
      {
         return new CVbSrvFileRestoreManagementService(_sess.GetFileRestoreService(), _vbSrvName);
      }

      IVbSrvRestoreManagementService IVbSrvSession.GetRestoreManagementService()
      {
         throw new CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", new object[] { _vbSrvName, "6.0" });
      }

      void IVbSrvSession.UpdateEMInfo( object newEMInfo )
      {
         throw new CAppException( "Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", new object[] { _vbSrvName, "6.0" });
      }

      object IVbSrvSession.GetEMInfo()
      {
         throw new CAppException( "Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", new object[] { _vbSrvName, "6.0" });
      }

      System.Guid IVbSrvSession.SessionUID
      {
         get { return _sess.SessionUID; }
      }

      public CVbSrvSession(ISession sess, string vbSrvName)
      {
         _sess = sess;
         _vbSrvName = vbSrvName;
      }
   }
}
