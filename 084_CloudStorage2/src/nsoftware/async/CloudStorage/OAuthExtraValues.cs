/*
 * Supplies component licenses through the .NET LicenseProvider mechanism. At runtime a key saved
 * in the license context is reused and copied onto the OAuth instance. Otherwise a key string from
 * CloudStorage2.LicenseHelper.F is stored in the context, and an empty LicenseKey is returned.
 */
namespace nsoftware.async.CloudStorage {
  internal sealed class OAuthExtraValues : System.ComponentModel.LicenseProvider {
    public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions) {
      CloudStorage2.LicenseKey license = null;
      // With no context there is nowhere to read or save a key, so no license is returned.
      if (context == null) return null;

      if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        string savedKey = null;
        try {
          // A SecurityException leaves savedKey null, which falls through to the save path below.
          savedKey = context.GetSavedLicenseKey(type, null);
        } catch (System.Security.SecurityException) {
        }
        if ((object)savedKey != null) {
          // The key's bytes in the system default encoding get a trailing NUL before being
          // wrapped.
          license = new CloudStorage2.LicenseKey(System.Text.Encoding.Default.GetBytes(savedKey + "\0"));
          // instance must be an OAuth, or this cast throws.
          OAuth senderAction = (OAuth)instance;
          senderAction.RuntimeLicense = savedKey;
        }
        if (license != null) return license;
      }

      if (license == null) {
        string errorCode = null;
        int streamId = 0;
        try {
          errorCode = CloudStorage2.LicenseHelper.F(75, type, ref streamId);
        } catch (System.Exception) {
        }
        // Only a non-null result is saved; a failed call leaves the context unchanged.
        if ((object)errorCode != null) context.SetSavedLicenseKey(type, errorCode);
      }
      return new CloudStorage2.LicenseKey(null);
    }

    public OAuthExtraValues() {
    }
  }
}
