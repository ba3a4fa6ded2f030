/*
 * Builds WMI requests for volume pollers from the poller's current Settings and Credentials. The
 * single-argument form passes a null namespace to the two-argument form, so both take their
 * timeout, credential and culture from the same place.
 */
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;
using System.Management;
using ValteMex.Net.WMI;
using ValteMex.Orion.Core.Common;
using ValteMex.Common.Snmp;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Logging;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Common.Database;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
    public abstract partial class VolumePollerBase : WmiPollerBase
    {
        protected WmiRequest CreateWmiRequest(ObjectQuery query)
        {
            return CreateWmiRequest(query, null);
        }

        protected WmiRequest CreateWmiRequest(ObjectQuery query, string wmiNamespace)
        {
            // The timeout, credential and culture are read at call time, so Settings and
            // Credentials must already be assigned, or the request gets whatever they hold then.
            WmiRequest request = new WmiRequest(wmiNamespace, query);
            request.Timeout = Settings.Timeout;
            request.Credential = Credentials;
            request.Culture = Settings.WmiCulture;
            return request;
        }
    }
}
