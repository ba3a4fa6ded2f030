/*
 * License check that always passes: VerifyLicense has an empty body and never throws.
 */
using ValteMex.JobEngine;

namespace ValteMex.VIM.EvteTo.Jobs
{
    public class LicenseValidator : ILicenseValidator
    {
        public void VerifyLicense()
        {
        }
    }
}
