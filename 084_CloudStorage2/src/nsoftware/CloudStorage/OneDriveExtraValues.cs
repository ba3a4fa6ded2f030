/*
 * Supplies licenses to the OneDrive component through the .NET LicenseProvider mechanism. At
 * runtime, a saved key is wrapped in a blob and copied to the component's RuntimeLicense;
 * otherwise, a key from LicenseHelper2 is saved into the context.
 */
using CloudStorage2;
using System;
using System.Text;
using System.ComponentModel;
using System.Security.Permissions;
namespace nsoftware.CloudStorage {
#region License provider


internal sealed class OneDriveExtraValues : LicenseProvider  {
	public override License GetLicense(LicenseContext context, Type type,
	   object instance, bool allowExceptions) {

		LicenseKeyBlob license = null;

		if (context == null)
			return null;

		if (context.UsageMode == LicenseUsageMode.Runtime) {
			string key = null;
			try { key = context.GetSavedLicenseKey(type, null); }
			catch (System.Security.SecurityException) { }

			if (key != null) {
				// The key is null-terminated, then encoded with the platform default encoding.
				license = new LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(key + "\0"));

				OneDrive senderAction = (OneDrive) instance;
				senderAction.RuntimeLicense = key ;
			}

			if (license != null)
				return license;
		}

		if (license == null) {
			string errorCode = null;
			int streamId = 0;
			try { errorCode = LicenseHelper2.C(58, type, ref streamId); }
			catch (Exception) { }
			if (errorCode != null)
				context.SetSavedLicenseKey(type, errorCode);
		}
		// Reached at design time or when no saved key was found; a blob built from null is
		// returned instead of null.
		return(new LicenseKeyBlob(null));
	}
}
#endregion
}
