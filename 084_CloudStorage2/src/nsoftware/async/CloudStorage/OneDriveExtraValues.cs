/*
 * A license provider for the OneDrive component. In runtime mode it looks up a saved key, which it
 * wraps in a LicenseKey and also copies onto the OneDrive instance's RuntimeLicense. When no key
 * is found, or the mode is not runtime, it asks LicenseHelper.F for a key, saves any result into
 * the context, and returns an empty LicenseKey.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Resources;
using CloudStorage2;
using System.Security.Cryptography;

namespace nsoftware.@async.CloudStorage {
	internal sealed class OneDriveExtraValues : LicenseProvider {
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			LicenseKey a = null;
			// A null context yields no license at all rather than an empty key.
			if (context == null) return null;
			if (context.UsageMode == LicenseUsageMode.Runtime) {
				string lk = null;
				try {
					lk = context.GetSavedLicenseKey(type, null);
				} catch (SecurityException) {}
				if (lk != null) {
					// A NUL terminator is appended before the key is converted to bytes with the
					// platform default encoding.
					a = new LicenseKey(Encoding.Default.GetBytes(lk + "\x0"));
					OneDrive ctl = (OneDrive) instance;
					ctl.RuntimeLicense = lk;
				}
				if (a != null) return a;
			}
			if (a == null) {
				string k3 = null;
				int r3 = 0;
				try {
					k3 = LicenseHelper.F(58, type, ref r3);
				} catch (Exception) {}
				if (k3 != null) context.SetSavedLicenseKey(type, k3);
			}
			return new LicenseKey(null);
		}
	}
}
