/*
 * Opens the enterprise database from registry options at construction and hands that connection to
 * each offline-points cleanuper it creates. It also has static helpers to start or stop the
 * well-known services by enum value. Objects added to m_disposableObjects are released together on
 * Dispose.
 */
using System;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Enterprise.Core;
using Cyleno.Backup.Reporting.DbLayer;

namespace VBRCatalogTools
{
    internal class CVBRCatalogTools : IDisposable
	{
		private CEnterpriseDb m_entDb;
        private COfflinePointsCleanuper m_pointsCleanuper;

        private readonly object m_lock = new object();
        private CDisposableList m_disposableObjects = new CDisposableList();

		public CVBRCatalogTools()
		{
			try
			{
				var regOptions = CEnterpriseRegistryOptions.Load();
            
                m_entDb = OpenEnterpriseDb(regOptions);
				m_disposableObjects.Add(m_entDb);
            }
			catch(Exception)
			{
                // If opening the database fails, the caller never gets an instance to dispose, so
                // anything already added is released here before the exception propagates.
                m_disposableObjects.Dispose();
				throw;
			}
		}

        public COfflinePointsCleanuper CreateOfflinePointsCleanuper()
        {
            m_pointsCleanuper = new COfflinePointsCleanuper(m_entDb);
            // Each call replaces the cleanuper that GetOfflinePointsCleanuper returns; the new one
            // is read back under m_lock.
            return GetOfflinePointsCleanuper();
        }

        public COfflinePointsCleanuper GetOfflinePointsCleanuper()
        {
            lock(m_lock)
            {
                return m_pointsCleanuper;
            }
        }

        public static void StartService(WellKnownServices svc)
        {
            Log.Message("Starting service [{0}]", svc);
            // The using block disposes the wrapper, which in turn disposes its ServiceController.
            using(var svcController = CWellKnownSvcController.Get(svc))
            {
                svcController.Start();
            }
        }

        public static void StopService(WellKnownServices svc)
        {
            Log.Message("Stopping service [{0}]", svc);
            using (var svcController = CWellKnownSvcController.Get(svc))
            {
                svcController.Stop();
            }
        }

        public void Dispose()
		{
			m_disposableObjects.Dispose();
		}

		private static CEnterpriseDb OpenEnterpriseDb(CEnterpriseRegistryOptions regOptions)
		{
			try
			{
				Log.Message("Connecting to the enterprise DB.");
				return CEnterpriseDb.OpenByUtils(regOptions.ReportingDbSettings, regOptions.DatabaseConfiguration);
			}
			catch(Exception e)
			{
				CExceptionUtil.RegenTraceExc(e, "Failed to open enterprise DB.");
				// A bare throw keeps the original exception and stack trace after the failure is
				// reported through CExceptionUtil.
				throw;
			}
		}
	}
}
