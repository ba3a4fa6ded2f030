/*
 * Supplies licenses for the Box component. At runtime, a key saved in the license context is
 * wrapped in a license blob, stored on the Box instance and returned. Otherwise a key is requested
 * from a helper and saved into the context, and an empty blob is returned.
 */
using System;
using System.Text;
using System.ComponentModel;


namespace nsoftware.CloudStorage {
    internal sealed class BoxExtraValues : LicenseProvider{
        #region Public Methods

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			CloudStorage2.LicenseKeyBlob licenseBlob = null;
			// Without a context no key can be read or saved, so no license is returned.
			if (context == null) {
                return null;
            }
            if (context.UsageMode == LicenseUsageMode.Runtime) {
                string licenseKey = null;
				try {
					licenseKey = context.GetSavedLicenseKey(type, null);
                }
                catch (System.Security.SecurityException) {

                }

                if (licenseKey != null) {
					// A NUL byte is appended to the key before its bytes are wrapped.
					licenseBlob = new CloudStorage2.LicenseKeyBlob(Encoding.Default.GetBytes(licenseKey + "\0"));
                    ((Box)instance).RuntimeLicense = licenseKey;
                }
                if (licenseBlob != null)
                    return licenseBlob;
            }

            // This runs at design time, or at runtime when no key was saved. Any exception from
            // the helper is swallowed.
            if (licenseBlob == null) {
                string licenseKey = null;
                int len = 0;
                try {
					licenseKey = CloudStorage2.LicenseHelper2.C(26, type, ref len);
				}
                catch (Exception) { }

                if (licenseKey != null)
                    context.SetSavedLicenseKey(type, licenseKey);
			} 
			return new CloudStorage2.LicenseKeyBlob(null);

        }

        #endregion
    }
}
