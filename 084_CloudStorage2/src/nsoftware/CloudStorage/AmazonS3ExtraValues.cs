/*
 * Provides a license through the .NET LicenseProvider contract. At runtime, a key saved in the
 * context is wrapped in a LicenseKeyBlob, copied to the AmazonS3 instance's RuntimeLicense, and
 * returned. Otherwise, a key from LicenseHelper2 is saved into the context and an empty blob is
 * returned. A null context yields null.
 */
using System;
using System.ComponentModel;
using System.Text;
using CloudStorage2;

namespace nsoftware.CloudStorage {
    internal sealed class AmazonS3ExtraValues : System.ComponentModel.LicenseProvider {
		public override System.ComponentModel.License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions){
			LicenseKeyBlob license = null;

			if (context != null){

				if (context.UsageMode == LicenseUsageMode.Runtime){
					//try to load license from context
					String key = null;
					try { key = context.GetSavedLicenseKey(type, null); }
					catch(System.Security.SecurityException) { }

					if (key != null){
						license = new LicenseKeyBlob(Encoding.Default.GetBytes(key + "\0"));

						// The cast throws if instance is not an AmazonS3.
						AmazonS3 exObj = (AmazonS3) instance;
						exObj.RuntimeLicense = key;
					}

					if (license != null) return license;
				}

				if (license == null){
					string gkey = null;

					int ki = 0;
					try { gkey = LicenseHelper2.ReadKey(16, type, ref ki); }
					catch(Exception) { }
					
					if (gkey != null)
					 context.SetSavedLicenseKey(type, gkey);						
				}

				return new LicenseKeyBlob(null);
		}
		return null;
	}
}

}
