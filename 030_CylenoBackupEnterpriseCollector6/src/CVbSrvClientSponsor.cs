/*
 * Adapts the server session's client sponsor to the collector's sponsor interface, passing each
 * KeepAlive call straight to the wrapped object.
 */
using Cyleno.Backup.Interaction;
using Cyleno.Backup.EnterpriseCollector.Common;

namespace Cyleno.Backup.EnterpriseCollector._6
{
   internal class CVbSrvClientSponsor : IVbSrvClientSponsor
   {
      IClientSponsor _clientSponsor;

      public void KeepAlive()
      {
         _clientSponsor.KeepAlive();
      }

      public CVbSrvClientSponsor(IClientSponsor clientSponsor)
      {
         _clientSponsor = clientSponsor;
      }
   }
}
