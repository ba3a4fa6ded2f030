/*
 * Supplies license keys for HadoopDFS components through the .NET licensing framework. At runtime
 * it reuses a license key saved in the license context, wraps it, copies it onto the component and
 * returns it. Otherwise it passes the result of LicenseHelper.F, if it is not null, to
 * SetSavedLicenseKey, then returns a LicenseKey built from null.
 */
using System;
using System.Security;
using System.ComponentModel;
namespace nsoftware.@async.CloudStorage {
	internal sealed class HadoopDFSExtraValues : LicenseProvider {
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			CloudStorage2.LicenseKey retval = null;
			if (context == null) {
				return null;
			}

			if (context.UsageMode == LicenseUsageMode.Runtime) {
				string licenseKeyRT = null;
				// A SecurityException from the lookup is swallowed, leaving the key null, so a
				// denied lookup is handled the same as having no saved key.
				try {
					licenseKeyRT = context.GetSavedLicenseKey(type, null);
				} 
				catch(SecurityException) {
				}
					
				if ( licenseKeyRT != null) {
					// The key is encoded with the default encoding plus a trailing NUL character,
					// so "abc" becomes four bytes. The instance is then cast to HadoopDFS, so any
					// other instance type throws InvalidCastException here.
					retval = new CloudStorage2.LicenseKey(System.Text.Encoding.Default.GetBytes(licenseKeyRT + "\0"));
					((HadoopDFS)instance).RuntimeLicense = licenseKeyRT;
				}	

				if (retval != null) {
					return retval;
				}
			}

			if (retval==null) {
				string errorCode = null;
				int streamId = 0;
				// Any exception is ignored and errorCode stays null, so nothing is saved.
				try {
					errorCode = CloudStorage2.LicenseHelper.F(61,type,ref streamId);
				}
				catch (Exception) {
				}

				if (errorCode != null)
					context.SetSavedLicenseKey(type, errorCode);
			}
			return new CloudStorage2.LicenseKey(null);
		}
	}
}
