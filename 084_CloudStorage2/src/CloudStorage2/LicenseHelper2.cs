using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CloudStorage2
{
    /// <summary>
    /// The components' licence and runtime-key check. No key is made here and none passes: every key
    /// lookup finds nothing and every check refuses with a LicenseException.
    /// </summary>
    internal static class LicenseHelper2
    {
        const string Refused = "A valid license must be installed before using this product.";

        /// <summary>Set when the components run from the package build ("nugetcore").</summary>
        public static bool v;

        /// <summary>The edition and platform last given through "SetEditionAndPlat=".</summary>
        public static string S = "";

        static LicenseException Refuse(Type type)
        {
            return new LicenseException(type, null, Refused);
        }

        /// <summary>Looks up the key of a product; there is none, so the result is null.</summary>
        public static string C(int product, Type type, ref int result) { return null; }

        public static string GetLicenseKey(int product, Type type, ref int result) { return C(product, type, ref result); }

        public static string CreateKey(int product, Type type, ref int result) { return C(product, type, ref result); }

        public static string GetRuntimeKey(int product, Type type, ref int result) { return C(product, type, ref result); }

        public static string GetRuntimeLicense(int product, Type type, ref int result) { return C(product, type, ref result); }

        public static string GenerateKey(int product, Type type, ref int result) { return C(product, type, ref result); }

        /// <summary>Checks a component's runtime key: refuses.</summary>
        public static void ValidateRuntimeKey(int product, Type type, string key) { throw Refuse(type); }

        public static void CheckRuntimeKey(int product, Type type, string key) { ValidateRuntimeKey(product, type, key); }

        public static void CheckLicense(int product, Type type, string key) { ValidateRuntimeKey(product, type, key); }

        public static void ValidateRuntimeLicense(int product, Type type, string key) { ValidateRuntimeKey(product, type, key); }

        public static void G(int product, Type type, string key) { ValidateRuntimeKey(product, type, key); }

        public static void CheckRuntimeLicense(int product, Type type, string key) { ValidateRuntimeKey(product, type, key); }

        /// <summary>Checks the installed licence of the product: refuses.</summary>
        public static void R(int product, Type type, ref int errorCode, ref string licenseInfo, bool quiet) { throw Refuse(type); }

        /// <summary>The licence check that FIPS-compliant mode asks for: refuses.</summary>
        public static void EnableFipsCompliance(string key) { throw Refuse(null); }

        public static void ApplyFipsMode(string key) { EnableFipsCompliance(key); }

        public static void CheckFipsLicense(string key) { EnableFipsCompliance(key); }

        public static void CheckLicense(string key) { EnableFipsCompliance(key); }

        public static void G(string key) { EnableFipsCompliance(key); }

        public static void EnableFipsMode(string key) { EnableFipsCompliance(key); }

        public static void ValidateRuntimeKey(string key) { EnableFipsCompliance(key); }

        public static void SetEditionAndPlatform(string editionAndPlatform) { S = editionAndPlatform ?? ""; }

        public static void R(string editionAndPlatform) { SetEditionAndPlatform(editionAndPlatform); }

        /// <summary>The "LicenseInfo" setting of a component.</summary>
        public static string GetLicenseInfo(int product, Type type, string key, string extra) { return "No valid license is installed."; }

        public static string X(int product, Type type, string key, string extra) { return GetLicenseInfo(product, type, key, extra); }

        /// <summary>Shows the licence message box.</summary>
        public static DialogResult R(string message, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(message, caption, buttons);
        }
    }
}
