/*
 * Maps each WellKnownServices value to a Windows service name and wraps a ServiceController for
 * that service. Get builds a new wrapper on each call. Start and Stop request the state change,
 * wait up to 45 seconds, then refresh and log the resulting status. Callers dispose the wrapper to
 * release the controller.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using Cyleno.Backup.Common;

namespace VBRCatalogTools
{
    internal class CWellKnownSvcController : IDisposable
    {
        static CWellKnownSvcController()
        {
            s_wellKnownServiceNames = new Dictionary<WellKnownServices, string>();
            s_wellKnownServiceNames.Add(WellKnownServices.EnterpriseMngrSvc, "Cyleno Backup Enterprise Manager");
            s_wellKnownServiceNames.Add(WellKnownServices.CatalogDataSvc, "Cyleno Guest Catalog Service");
        }

        private CWellKnownSvcController(string svcName)
        {
            m_controller = new ServiceController(svcName);
        }

        public static CWellKnownSvcController Get(WellKnownServices service)
        {
            // A value missing from the dictionary raises KeyNotFoundException.
            return new CWellKnownSvcController(s_wellKnownServiceNames[service]);
        }

        void IDisposable.Dispose()
        {
            m_controller.Dispose();
        }

        internal void Stop()
        {
            // When the service does not accept a stop request, for example because it is not
            // running, the refusal is only logged.
            if( !m_controller.CanStop )
            {
                Log.Message("Cannot stop service.");
            }
            else
            {
                m_controller.Stop();
                // WaitForStatus throws a System.ServiceProcess.TimeoutException if the service is
                // not stopped within 45 seconds.
                m_controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(45));
            }
            // Status is cached from the last query, so without Refresh the logged status could be
            // stale.
            m_controller.Refresh();
            Log.Message("Current service status: [{0}]", m_controller.Status);
        }

        internal void Start()
        {
            if( m_controller.Status == ServiceControllerStatus.Running )
            {
                Log.Message("Service already started.");
            }
            else
            {
                m_controller.Start();
                m_controller.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(45));
            }
            m_controller.Refresh();
            Log.Message("Current service status: [{0}]", m_controller.Status);
        }

        private ServiceController m_controller;
        private static Dictionary<WellKnownServices, string> s_wellKnownServiceNames;
    }
}
