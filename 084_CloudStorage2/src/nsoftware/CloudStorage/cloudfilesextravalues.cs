/*
 * Supplies licenses to the .NET component licensing system. At runtime it looks for a saved key,
 * and if one exists it returns a blob built from that key and copies the key onto the CloudFiles
 * instance. If no saved key is found, it saves a key obtained from LicenseHelper2 and returns an
 * empty blob.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Security;
using CloudStorage2;

namespace nsoftware.CloudStorage {
	internal sealed class CloudFilesExtraValues: LicenseProvider {
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			License l = null;

			if (context == null) {

				return null;
			} else {

				if (context.UsageMode == LicenseUsageMode.Runtime) {
					string res = null;

					try {
						res = context.GetSavedLicenseKey(type, null);
					} catch (SecurityException) {}

					if (res != null) {
						// The key is passed as bytes in the default encoding, with a trailing null
						// character appended.
						l = new LicenseKeyBlob(Encoding.Default.GetBytes(res + "\0"));
						CloudFiles ctl = (CloudFiles)instance;
						ctl.RuntimeLicense = res;
					}


					if (l != null) {
						return l;
					}
				}

				if (l == null) {
					string res = null;
					int e = 0;

					try {
						res = LicenseHelper2.C(30, type, ref e);
					} catch (Exception) {}

					if (res != null) {
						context.SetSavedLicenseKey(type, res);
					}
				}


				return new LicenseKeyBlob(null);
			}
		}
	}

}
