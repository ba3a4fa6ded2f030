/*
 * Builds a connection to a backup server pinned to remote API version 6.0 and exposes it through
 * the collector's service interface. Opened sessions are wrapped with the connection's host name,
 * which later error messages report.
 */
using System;
using System.Net;
using Cyleno.Backup.Interaction.Management.Client;
using Cyleno.Backup.EnterpriseCollector.Common;

namespace Cyleno.Backup.EnterpriseCollector._6
{
   public class CVbSrvServiceProxy : IVbSrvService
   {
      CConnection _conn;
      Cyleno.Backup.Interaction.Management.ICylenoBackupService _proxy;

      IVbSrvSession IVbSrvService.OpenSession()
      {
         return new CVbSrvSession(_proxy.OpenSession(), _conn.HostName);
      }

      Version IVbSrvService.GetSrvVersion()
      {
         return _proxy.GetSrvVersion();
      }

      /// <summary>
      /// Private, so instances come only from Create. The API version is set on the connection
      /// before the proxy is built on it.
      /// </summary>
      private CVbSrvServiceProxy(string conName, string hostName, int hostPort, NetworkCredential creds)
      {
         _conn = new CConnection(conName, hostName, hostPort, creds);
         _conn.SetRemoteApiVersion(new Version("6.0"));
         _proxy = new CCylenoBackupServiceProxy(_conn);
      }

      public static IVbSrvService Create(string conName,
                                         string hostName,
                                         int hostPort,
                                         NetworkCredential creds)
      {
         return new CVbSrvServiceProxy(conName, hostName, hostPort, creds);
      }
   }
}
