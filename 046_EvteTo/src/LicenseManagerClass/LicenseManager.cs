using System;
using System.Collections.Generic;
using VimApi;

namespace EvteTo.LicenseManagerClass
{
    /// <summary>
    /// The server's licence as its licence manager reports it (the first licence listed).
    /// </summary>
    internal class LicenseManager : ILicenseInfo
    {
        private const string EvaluationKey = "00000-00000-00000-00000-00000";
        private readonly ServiceInstance _server;
        private readonly ManagedObjectReference _mor;
        private LicenseManagerLicenseInfo _license;

        internal LicenseManager(ServiceInstance server, ManagedObjectReference mor)
        {
            _server = server;
            _mor = mor;
        }

        private LicenseManagerLicenseInfo License
        {
            get
            {
                if (_license == null)
                {
                    Dictionary<string, object> values = _server.GetProperties(_mor, new[] { "licenses" });
                    object licenses;
                    LicenseManagerLicenseInfo[] list = values.TryGetValue("licenses", out licenses) ? (LicenseManagerLicenseInfo[])licenses : null;
                    _license = list != null && list.Length > 0 ? list[0] : new LicenseManagerLicenseInfo { licenseKey = EvaluationKey, editionKey = "eval", name = "Evaluation Mode" };
                }
                return _license;
            }
        }

        public string LicenseKey
        {
            get { return License.licenseKey; }
        }

        public string EditionName
        {
            get { return License.name; }
        }

        public bool IsEvaluation
        {
            get { return License.licenseKey == EvaluationKey || String.Compare(License.editionKey, "eval", true) == 0; }
        }
    }
}
