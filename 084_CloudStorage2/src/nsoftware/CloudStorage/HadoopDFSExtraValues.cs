/*
 * Supplies licenses for HadoopDFS through the .NET license mechanism: at runtime a saved key is
 * returned and copied onto the control, otherwise a generated key is saved in the context.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Text;
using CloudStorage2;

namespace nsoftware.CloudStorage {
	internal sealed class HadoopDFSExtraValues : LicenseProvider {
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			LicenseKeyBlob rtLicense = null;
			if(context == null) return null;
			// Only runtime mode reads a saved key; design time goes straight to generation.
			if(context.UsageMode == LicenseUsageMode.Runtime) {
				string key = null;
				try {
					key = context.GetSavedLicenseKey(type, null);
				} catch (SecurityException) {}
				if(key != null) {
					rtLicense = new LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(key + "\0"));
					// The cast throws if instance is not a HadoopDFS.
					HadoopDFS ctl = (HadoopDFS)instance;
					ctl.RuntimeLicense = key;
				}
				if(rtLicense != null) return rtLicense;
			}
			// Always true here, since a found key has already returned.
			if(rtLicense == null) {
				string key = null;
				int errorInfo = 0;
				try { key = LicenseHelper2.GenerateKey(61, type, ref errorInfo); }
				catch (Exception) {}
				if(key != null) context.SetSavedLicenseKey(type, key);
			}
			// The returned blob carries no key bytes.
			return new LicenseKeyBlob(null);
		}
	}
	
	
	
	
	
	
	
	
	
	
	
	
}
