/*
 * Issues licenses for Dropbox components. At run time, a license key saved in the context is
 * wrapped in a LicenseKeyBlob and copied onto the Dropbox instance. If no key is saved, or the
 * mode is not Runtime, LicenseHelper2.CreateKey is asked for one, any result is saved in the
 * context, and an empty blob is returned. A null context yields null.
 */
using System;
using System.ComponentModel;
using System.Security;
namespace nsoftware.CloudStorage{
	internal sealed class DropboxExtraValues : LicenseProvider{
		public override System.ComponentModel.License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			int tmpIntVar = 0;
			CloudStorage2.LicenseKeyBlob licenseObject = null;
			if (context != null) {
 				if (context.UsageMode == LicenseUsageMode.Runtime) {
					string tmpLicKey = null;
					// A SecurityException leaves the key null, so control falls through to key
					// creation.
					try {
						tmpLicKey = context.GetSavedLicenseKey(type, null);
					}
					catch (SecurityException) {
					}
					if (tmpLicKey != null) {
						// Appends a NUL character and then encodes with the system default code
						// page.
						licenseObject = new CloudStorage2.LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(tmpLicKey + "\0"));
						// The cast throws if instance is not a Dropbox.
						Dropbox tmpInst = (Dropbox)instance;
						tmpInst.RuntimeLicense = tmpLicKey;
					}
					if (licenseObject != null) {
						return licenseObject;
					}
				}
				if (licenseObject == null) {
					string tmpKey = null;
					try {
						tmpKey = CloudStorage2.LicenseHelper2.CreateKey(22, type, ref tmpIntVar);
					}
					catch (Exception) { }
					if (tmpKey != null) context.SetSavedLicenseKey(type, tmpKey);
				}
				return new CloudStorage2.LicenseKeyBlob(null);
			}
			return null;
		}}}
