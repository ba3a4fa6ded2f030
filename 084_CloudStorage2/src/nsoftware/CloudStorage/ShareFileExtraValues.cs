/*
 * Gets a license for a ShareFile instance. At runtime, a saved license key becomes a key blob and
 * is also stored on the instance. Otherwise a helper's key is saved in the context, and a blob
 * built from null is returned.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Security;
namespace nsoftware.CloudStorage{
	internal sealed class ShareFileExtraValues : LicenseProvider {
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			CloudStorage2.LicenseKeyBlob license = null;
			// A null context yields null rather than a blob.
			if (context == null) return null;
			if ((context.UsageMode == LicenseUsageMode.Runtime)) {
				string key = null;
				// A SecurityException leaves the key null, so control falls through to the helper
				// path.
				try {
					key = context.GetSavedLicenseKey(type, null);
				} catch (SecurityException) { }
				if (key != null) {
					// The key is passed as default-encoding bytes with a trailing zero byte.
					license = new CloudStorage2.LicenseKeyBlob(Encoding.Default.GetBytes(key + "\0"));
	#pragma warning disable 612, 618
					((ShareFile)instance).RuntimeLicense = key;
	#pragma warning restore 612, 618
					if (license != null) return license;
				}
			}
			if (license == null){
				string key = null;
				int lic_type = 0;
				try {
					key = CloudStorage2.LicenseHelper2.C(81, type, ref lic_type);
				} catch (Exception) { }
				if (key != null) context.SetSavedLicenseKey(type, key);
			}
			return new CloudStorage2.LicenseKeyBlob(null);
		}
	}
}
