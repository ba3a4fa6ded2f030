/*
 * Provides licenses for Linode components: at runtime a key saved in the license context is
 * wrapped in a LicenseKey and copied onto the instance; otherwise a key is looked up, stored in
 * the context, and a LicenseKey built from null is returned.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel;

namespace nsoftware.@async.CloudStorage {
	
	internal sealed class LinodeExtraValues : System.ComponentModel.LicenseProvider {
		
		public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions) {
			CloudStorage2.LicenseKey license = null;
			if (context == null)
				return null;
			if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
				string savedKey = null;
				try {
					// A SecurityException here is swallowed, leaving savedKey null so the lookup
					// below runs instead.
					savedKey = context.GetSavedLicenseKey(type, null);
				} catch (System.Security.SecurityException) {}
				if (savedKey != null) {
					license = new CloudStorage2.LicenseKey(System.Text.Encoding.Default.GetBytes(savedKey + '\0'));
					// Requires instance to be a Linode; any other type throws on this cast.
					Linode obj_AuxCtrl = (Linode)instance;
					obj_AuxCtrl.RuntimeLicense = savedKey;
				}
				if (license != null)
					return license;
			}
			if (license == null) {
				string foundKey = null;
				int status = 0;
				try {
					foundKey = CloudStorage2.LicenseHelper.F(80, type, ref status);
				} catch (System.Exception) {}
				if (foundKey != null)
					context.SetSavedLicenseKey(type, foundKey);
			}
			return new CloudStorage2.LicenseKey(null);
		}
		
	}
}    
#pragma warning restore 1591
