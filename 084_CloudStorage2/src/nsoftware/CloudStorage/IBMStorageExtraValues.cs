/*
 * Supplies licenses for IBMStorage through the .NET component licensing model. At runtime a saved
 * key becomes the returned license and is also handed to the instance; otherwise a key from
 * LicenseHelper2 is stored in the context.
 */
namespace nsoftware.CloudStorage {
using CloudStorage2;
using System;
using System.ComponentModel;
using System.Security;

internal sealed class IBMStorageExtraValues : LicenseProvider {
  public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
    LicenseKeyBlob licenseProvider = null;

    if (context == null)
      return null;


    if (context.UsageMode == LicenseUsageMode.Runtime) {
      String license = null;

      try {
        license = context.GetSavedLicenseKey(type, null);
      } 
      catch (SecurityException) {
        // can't retrieve saved license key; permission denied
      }

      if (license != null) {
        // The key gets a trailing NUL character and is encoded with the system default encoding.
        // Returning this blob at once skips the fallback below.
        licenseProvider = new LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(license + "\x0000"));
        // The instance must be an IBMStorage for this cast.
        IBMStorage senderAction = (IBMStorage) instance;
        senderAction.RuntimeLicense = license;
      }

      if (licenseProvider != null)
        return licenseProvider;
    }

    if (licenseProvider == null) {
      String errorCode = null;
      int streamId = 0;

      try {
        errorCode = LicenseHelper2.C(79, type, ref streamId);
      }  catch(Exception) {
      }

      if (errorCode != null)
        context.SetSavedLicenseKey(type, errorCode);
    }

    // Reached whenever no saved runtime key was found, so only a null context gives a null result.
    return new LicenseKeyBlob(null);
  }
}

}
