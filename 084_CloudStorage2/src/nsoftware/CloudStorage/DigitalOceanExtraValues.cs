/*
 * Supplies licenses to DigitalOcean components through the .NET LicenseProvider mechanism. At
 * runtime a saved key is stored on the instance and returned as a blob. Without a saved key, the
 * result of LicenseHelper2.C is saved into the context and an empty blob is returned.
 */
using CloudStorage2;

namespace nsoftware.CloudStorage {
	#pragma warning disable CS1591
	internal sealed class DigitalOceanExtraValues : System.ComponentModel.LicenseProvider
	{
		public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions) {
			LicenseKeyBlob license = null;
			if (context == null) return null;

			if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
				string key = null;
				try {
					key = context.GetSavedLicenseKey(type, null);
				} catch (System.Security.SecurityException) { }
				if (key != null) {
					// The key is encoded with the system default code page plus a trailing NUL,
					// and the cast below throws if instance is not a DigitalOcean.
					license = new LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(key + "\0"));
					DigitalOcean senderAction = (DigitalOcean)instance;
					senderAction.RuntimeLicense = key;
				}
				if (license != null) return license;
			}

			if (license == null) {
				string errorCode = null;
				int streamId = 0;
				try {
					errorCode = LicenseHelper2.C(21, type, ref streamId);
				} catch (System.Exception) { }
				if (errorCode != null) context.SetSavedLicenseKey(type, errorCode);
			}

			return new LicenseKeyBlob(null);
		}
	}
	#pragma warning restore CS1591
}
