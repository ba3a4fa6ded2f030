// Stand-in for the licensing framework (ValteMex.Licensing.Framework) and the licence service behind it.
// It holds no licence and grants none: the list of active licences is always empty, so every licence and
// feature check of the program refuses.
using System.Collections.Generic;
using ValteMex.Licensing.Framework.Interfaces;

namespace ValteMex.Licensing.Framework.Interfaces
{
    /// <summary>A licence the licence service has activated.</summary>
    public interface IProductLicense
    {
        string ProductName { get; }
    }

    public interface ILicenseManager
    {
        IEnumerable<IProductLicense> GetActiveLicenses(bool includeEvaluations);
    }

    public interface ILicenseManagerGen3
    {
    }
}

namespace ValteMex.Licensing.Framework
{
    public static class LicenseManager
    {
        private static readonly RefusingLicenseManager instance = new RefusingLicenseManager();

        public static ILicenseManagerGen3 GetInstance()
        {
            return instance;
        }

        private sealed class RefusingLicenseManager : ILicenseManagerGen3, ILicenseManager
        {
            public IEnumerable<IProductLicense> GetActiveLicenses(bool includeEvaluations)
            {
                return new IProductLicense[0];
            }
        }
    }
}
