/*
 * Supplies a component license through the .NET LicenseProvider mechanism. At runtime it reads a
 * key saved in the license context, wraps it in a LicenseKey and copies the same string onto the
 * AmazonGlacier instance. When no saved key is found, it asks LicenseHelper.F for one and stores
 * any result back in the context.
 */
namespace nsoftware.@async.CloudStorage {
    using System;
    using System.ComponentModel;
    using System.Security;
    using System.Text;
    using CloudStorage2;

    internal sealed class AmazonGlacierExtraValues : LicenseProvider {
        public override global::System.ComponentModel.License GetLicense(
            global::System.ComponentModel.LicenseContext context, global::System.Type type,
            object instance, bool allowExceptions) {
            LicenseKey license = null;
            if (context == null)
                return null;
            if (context.UsageMode == LicenseUsageMode.Runtime) {
                string contextkey = null;

                // A SecurityException while reading the saved key is swallowed, so contextkey
                // stays null and the method falls through to the lookup below.
                try {
                    contextkey = context.GetSavedLicenseKey(type, null);
                }
                catch (SecurityException) {
                }
                if (contextkey != null) {
                    // The key is turned into bytes with the platform default encoding, with a null
                    // character appended first.
                    license = new LicenseKey(System.Text.Encoding.Default.GetBytes(contextkey + "\0"));
                    // The cast is unchecked, so a non-null instance of any other type would throw
                    // InvalidCastException here.
                    AmazonGlacier senderAction = (AmazonGlacier)instance;
                    senderAction.RuntimeLicense = contextkey;
                }
                if (license != null)
                    return license;
            }
            if (license == null) {
                string errorCode = null;

                int streamId = 0;
                try {
                    errorCode = LicenseHelper.F(10, type, ref streamId);
                } catch (Exception) {
                }
                if (errorCode != null)
                    context.SetSavedLicenseKey(type, errorCode);
            }
            // Reached whenever no saved key was found, so the caller still gets a license object,
            // just one built from a null key.
            return new LicenseKey(null);
        }
    }
}
