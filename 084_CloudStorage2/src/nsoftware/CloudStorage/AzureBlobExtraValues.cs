using System;
using System.ComponentModel;
using CloudStorage2;

namespace nsoftware.CloudStorage {
  /// <summary>
  /// License provider for the component: at runtime it hands back the saved key; otherwise it looks
  /// up a key and records it in the license context.
  /// </summary>
  internal sealed class AzureBlobExtraValues : LicenseProvider {
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      LicenseKeyBlob license = null;
      // A null context yields no license at all. This is the only path that returns null.
      if (context == null) return null;
      if (context.UsageMode == LicenseUsageMode.Runtime) {
        string key = null;
        // A SecurityException is swallowed and leaves key null, so the lookup falls through to the
        // design-time branch below.
        try { key = context.GetSavedLicenseKey(type, null); } catch (System.Security.SecurityException) { }
        if (key != null) {
          // The blob holds the key's bytes in the system default encoding, followed by a single
          // zero byte.
          license = new LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(key + "\0"));
          // The instance must be an AzureBlob. Any other type throws InvalidCastException, and a
          // null instance fails on the assignment below.
          AzureBlob component = (AzureBlob)instance;
          component.RuntimeLicense = key;
        }
        // An early return happens only when a saved key was found. A runtime context with no saved
        // key takes the same path as design time.
        if (license != null) return license;
      }
      if (license == null) {
        string key = null; int lic = 0;
        // Any exception from the lookup is swallowed and leaves key null, so nothing is saved.
        try { key = LicenseHelper2.GetExtendedLicense(34, type, ref lic); } catch (Exception) { }
        // The key recorded here is what GetSavedLicenseKey reads back in the runtime branch above.
        if (key != null) context.SetSavedLicenseKey(type, key);
      }
      // An empty blob is returned whether or not a key was found or saved, so callers get a
      // non-null license here.
      return new LicenseKeyBlob(null);
    }
  }
}
