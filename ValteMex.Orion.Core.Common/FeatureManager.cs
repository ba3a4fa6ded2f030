using System;
using System.Linq;
using ValteMex.Licensing.Framework;
using ValteMex.Licensing.Framework.Interfaces;

namespace ValteMex.Orion.Core.Common
{
    /// <summary>Features of the installed licences, as the licensing framework reports them.</summary>
    public class FeatureManager
    {
        /// <summary>True when an active licence is one of the feature's product.</summary>
        public bool IsFeatureEnabled(string featureName)
        {
            var licenses = ((ILicenseManager)LicenseManager.GetInstance()).GetActiveLicenses(true);
            return licenses.Any(license => string.Equals(license.ProductName, featureName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
