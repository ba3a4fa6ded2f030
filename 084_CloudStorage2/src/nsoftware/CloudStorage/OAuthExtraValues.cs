/*
 * Supplies a license for the OAuth component through the .NET LicenseProvider mechanism. At
 * runtime a saved key is wrapped in a license blob and also copied onto the OAuth instance.
 * Otherwise a key from a helper is saved in the context, and an empty blob is returned.
 */
using System;
using System.ComponentModel;
using System.Security;

namespace nsoftware.CloudStorage {
	internal sealed class OAuthExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) 
		{
			License myLicense = null;
			// A null context gets no license at all, rather than the empty blob.
			if (context == null) {
				return null;
			}

			if (context.UsageMode == LicenseUsageMode.Runtime) {
				String key = null;
				try {
					// A SecurityException is swallowed, which leaves key null and falls through to
					// the helper path.
					key = context.GetSavedLicenseKey(type,null);
				}
				catch (SecurityException) {
				}
			
				if (key != null) {
					// The key gets a trailing NUL character and is encoded with the platform
					// default encoding before wrapping.
					myLicense = new CloudStorage2.LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(key + "\0"));
					
					OAuth senderAction = (OAuth)instance;
					senderAction.RuntimeLicense = key;
				}
				
				if (myLicense != null)
					return myLicense;
			}

			// This is reached in design mode, or at runtime when no saved key was found.
			if (myLicense == null) {
				String errorCode = null;
				int streamId = 0;
				try {
					errorCode = CloudStorage2.LicenseHelper2.C(75,type,ref streamId);
				}
				catch (Exception) { }
				
				if (errorCode != null) context.SetSavedLicenseKey(type, errorCode);
			}

			return new CloudStorage2.LicenseKeyBlob(null);
		}
	}
} //end namespace
