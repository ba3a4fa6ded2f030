/*
 * Supplies GoogleDrive licenses through the .NET LicenseProvider mechanism. At runtime, a saved
 * key is wrapped in a license blob and also given to the instance. Otherwise, a key is fetched
 * from the helper, saved in the context, and an empty blob is returned.
 */
namespace nsoftware.CloudStorage {
	using System;
	using System.ComponentModel;

	internal sealed class GoogleDriveExtraValues : LicenseProvider {
		public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
		CloudStorage2.LicenseKeyBlob lic = null;
		if (context == null)
			return null;
		if (context.UsageMode == LicenseUsageMode.Runtime) {
			string key = null;
			try {
				// A SecurityException leaves key null, so the helper path below runs.
				key = context.GetSavedLicenseKey(type, null);
			} catch (System.Security.SecurityException) {}
			if (key != null) {
				lic = new CloudStorage2.LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(key + '\0'));
				// The cast throws unless instance is a GoogleDrive.
				GoogleDrive realobj = (GoogleDrive)instance;
				((GoogleDrive)(realobj)).RuntimeLicense = key;
			}
			if (lic != null)
				return lic;
		}
		if (lic == null) {
			string str=null;
			int ret=0;
			try {
				// Any exception leaves str null, so nothing is saved.
				str = CloudStorage2.LicenseHelper2.C(42, type, ref ret);
			} catch (Exception) {}
			if (str != null)
				context.SetSavedLicenseKey(type, str);
		}
		return new CloudStorage2.LicenseKeyBlob(null);
		}
	}
}
