/*
 * Checks that a server picked for file restore can be reached, passing any failure message out
 * through an out parameter. Hyper-V hosts are probed for a live transport service inside a
 * background runner, and the lambda carries its result and message back through captured locals.
 */
using System.Windows.Forms;
using Cyleno.Backup.Core;
using Cyleno.Backup.UI.Base;
using CDBHost = Cyleno.Backup.Model.CDBHost;

namespace Cyleno.Backup.FileRestore
{
    internal static class MultiServerValidator
    {
        public static bool ValidateServer(CDBHost server, out string error)
        {
            var host = new Core.Common.CHost(server);
            // Hyper-V hosts get a transport service probe; every other host goes to the EvteTo
            // validator.
            if (host.IsHvHost())
            {
                return ValidateHvServer(host, out error);
            }
            return Cyleno.Backup.UI.HierarchyObjectsSelectors.Host.CServerValidator.ValidateEvteToServer(server, out error);
        }

        private static bool ValidateHvServer(Core.Common.CHost server, out string error)
        {
            error = null;

            bool ok = false;
            string errLocal = null;
            CBackgroundFunctionRunner.Function f = () =>
            {
                ok = CProxyTransport.IsAliveSvc(server);
                if (!ok)
                {
                    errLocal = string.Format("Failed to connect to transport service on host '{0}'", server.Name);
                }
            };

            // The captured ok and errLocal are read right after Run returns, and error takes
            // errLocal only when the probe did not report a live service.
            CBackgroundFunctionRunner.Run(f, "Validating host...");
            if (!ok)
                error = errLocal;
            
            return true;
        }
    }
}
