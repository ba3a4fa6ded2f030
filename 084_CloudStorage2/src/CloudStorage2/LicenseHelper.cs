using System;

namespace CloudStorage2
{
    /// <summary>The async components' names for the licence check of LicenseHelper2 (it refuses).</summary>
    internal static class LicenseHelper
    {
        public static string F(int product, Type type, ref int result) { return LicenseHelper2.C(product, type, ref result); }

        public static string GetLicenseKey(int product, Type type, ref int result) { return LicenseHelper2.C(product, type, ref result); }

        public static string D(int product, Type type, string key, string extra) { return LicenseHelper2.GetLicenseInfo(product, type, key, extra); }

        public static void o(string key) { LicenseHelper2.EnableFipsCompliance(key); }
    }
}
