/*
 * Holds the outcome of probing one IP address: connection and login flags, whether to try login,
 * the service URI used and the URI templates, candidate credentials, the passing credential's id,
 * about information and a status text.
 */
using System.Collections.Generic;

using ValteMex.VIM.Common.Models;

namespace ValteMex.VIM.EvteTo.Jobs
{
    public class EvteToProbeInfo
    {
        public string IPAddress { get; set; }
        public bool SuccessfullyConnected { get; set; }
        public bool SuccessfullyLogged { get; set; }
        public bool TryLogin { get; set; }

        public ServiceURI UsedServiceURI { get; set; }
        public List<ServiceURI> UriTemplates { get; set; }

        public List<EvteToCredential> Credentials { get; set; }
        public long CredentialPassedId { get; set; }

        public AboutInfo About { get; set; }

        public string Status { get; set; }
    }
}
