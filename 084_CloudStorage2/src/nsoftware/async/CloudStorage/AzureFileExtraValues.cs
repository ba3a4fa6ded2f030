/*
 * Supplies licenses for AzureFile instances. At runtime it reuses a saved key, passes it to the
 * component and wraps it in a LicenseKey. Otherwise it asks LicenseHelper for a key, stores it in
 * the context and returns an empty LicenseKey.
 */
using System;
using System.Text;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
using System.ComponentModel;
using System.Security;

#pragma warning disable 1591

/// <summary>
/// LicenseProvider for determing how to unlock the AzureFile component
/// </summary>
internal sealed class AzureFileExtraValues : LicenseProvider {

    /// <summary>
    /// Returns null only when context is null; every other path returns a LicenseKey.
    /// </summary>
    public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
        License lic = null;
        if (context == null) {
            return null;
        }
        if (context.UsageMode == LicenseUsageMode.Runtime) {
            String rtkey = null;
            try {
                rtkey = context.GetSavedLicenseKey(type, null);
            }
            catch (SecurityException) {
            }
            if (rtkey != null) {
                // The key is null-terminated and encoded with the system default code page before
                // wrapping.
                lic = new LicenseKey(Encoding.Default.GetBytes(rtkey + "\0" ));
                // The cast assumes instance is an AzureFile; any other type throws
                // InvalidCastException.
                AzureFile senderAction = (AzureFile)instance;
                senderAction.RuntimeLicense = rtkey;
            }
            if (lic != null) {
                return lic;
            }
        }
        if (lic == null) {
            String errorCode = null;
            int streamId = 0;
            try {
                // Any exception is swallowed, leaving errorCode null so nothing is saved.
                errorCode = LicenseHelper.F(64, type, ref streamId);
            } catch (Exception) {
            }

            if (errorCode != null) {
                context.SetSavedLicenseKey(type, errorCode);
            }
        }
        // Reached in design mode, or at runtime when no key was saved.
        return new LicenseKey(null);
    }
}


#pragma warning restore 1591

}
