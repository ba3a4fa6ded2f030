/*
 * Wraps a server configuration service behind the collector's interface. Catalog port and product
 * version pass through unchanged, retention is converted from days to months, and the
 * license-expiration switch only writes a log line.
 */
using System;
using Cyleno.Backup.Common;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.EnterpriseCollector.Common;

namespace Cyleno.Backup.EnterpriseCollector._6
{
   class CVbSrvConfigService : IVbSrvConfigService
   {
      IConfigService m_realConfigService;

      int IVbSrvConfigService.GetCatalogPort()
      {
         return m_realConfigService.GetCatalogPort();
      }

      Version IVbSrvConfigService.GetProductVersion()
      {
         return m_realConfigService.GetProductVersion();
      }

      /// <summary>
      /// Rounds days up to whole 30-day months. For example, 45 days gives 1.5, which rounds up to
      /// 2; 400 days gives 14, which is capped at 12; 0 or negative days end at -1.
      /// </summary>
      void IVbSrvConfigService.SetJobSessionsRetention(int jobSessionsRetentionInDays)
      {
         int jobSessionsRetentionInMonth = Convert.ToInt32(Math.Ceiling(jobSessionsRetentionInDays / 30.0));
         if (jobSessionsRetentionInMonth <= 0) jobSessionsRetentionInMonth = -1; //forever
         if (jobSessionsRetentionInMonth > 12) jobSessionsRetentionInMonth = 12; //max value in old versions
         m_realConfigService.SetJobSessionsRetention(jobSessionsRetentionInMonth);
      }

      void IVbSrvConfigService.DisableLicenseExpirationNotification(bool flag)
      {
         Log.Message("License support expiration notification is not available on v6.0 backup servers.");
      }

      public CVbSrvConfigService(IConfigService realConfigService)
      {
         m_realConfigService = realConfigService;
      }
   }
}
