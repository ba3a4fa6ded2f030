using System;
using System.ComponentModel;
using System.Text;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
internal sealed class DropboxExtraValues : LicenseProvider
{
	public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
	{
		LicenseKey cscee = null;
		// A null context gives null before anything else is read.
		if (context == null)
		{
			return null;
		}
		if (context.UsageMode == LicenseUsageMode.Runtime)
		{
			string savedLicenseKey = null;
			try
			{
				// A SecurityException here is swallowed, which leaves savedLicenseKey null and
				// sends runtime use on to the fallback below.
				savedLicenseKey = context.GetSavedLicenseKey(type, null);
			}	catch(System.Security.SecurityException) { }
			if (savedLicenseKey != null)
			{
				// The saved key is turned into bytes in the system's default ANSI code page with
				// one trailing NUL character, so LicenseKey receives a zero-terminated byte
				// string.
				cscee = new LicenseKey(Encoding.Default.GetBytes(savedLicenseKey + (char)0));
				// This cast throws InvalidCastException when instance is null or not a Dropbox, so
				// this provider only suits that component type.
				Dropbox target = (Dropbox)instance;
				target.RuntimeLicense = savedLicenseKey;
			}
			// At runtime a key found in the context is returned at once, and nothing is written
			// back to the context.
			if (cscee != null)
			{
				return cscee;
			}
		}
		// Design time, or runtime with no saved key, reaches this point.
		if (cscee == null)
		{
			string licfileContent = null;
			int errorCode = 0;
			try
			{
				// Any exception is swallowed, so licfileContent stays null and no key is saved.
				licfileContent = LicenseHelper.F(22, type, ref errorCode);
			}
			catch (System.Exception)
			{
			}
			if (licfileContent != null)
			{
				// A non-null result is stored in the context, so a later runtime call under the
				// same context can find it through GetSavedLicenseKey.
				context.SetSavedLicenseKey(type, licfileContent);
			}
		}
		// Every path that gets this far returns a key, whether or not one was found or saved. Only
		// a null context returns null, and allowExceptions is never read.
		return new LicenseKey(null);
	}
}

	/// <summary>Provides access to license info for SharePoint</summary>
	internal sealed class SharePointExtraValues : LicenseProvider {
		/// <summary>
		/// Returns null when there is no license context. In runtime mode, a saved key that can be
		/// read wins: it becomes the returned license and is also stored on the SharePoint
		/// instance. In every other case, including design-time mode, the method returns an empty
		/// LicenseKey rather than null, so GetLicense never reports a missing license through its
		/// return value when a context exists.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
			LicenseKey licenseContext = null;
			
			if (context == null) return null;
			
			//Check for runtime mode
			if (context.UsageMode == LicenseUsageMode.Runtime) {
				// check for a cached license
				string key = null;
				try {
					// Reading the saved key can throw a SecurityException under restricted
					// permissions. That exception is swallowed, so the method falls through to the
					// design-time path as if no key were saved.
					key = context.GetSavedLicenseKey(type, null);
				} catch (System.Security.SecurityException) {}
				if (key != null) {
					// The key text gets a trailing NUL character before it is encoded with the
					// system default code page. For example, the key "AB" becomes three bytes, the
					// last one zero. The cast on the next line assumes the instance is a
					// SharePoint; any other instance type throws InvalidCastException here.
					licenseContext = new LicenseKey(Encoding.Default.GetBytes(key + ((char)0)));
					((SharePoint) instance).RuntimeLicense = key;
				}
				// A successful runtime lookup returns at this point, so the design-time branch
				// below runs only when no saved key was found or it could not be read.
				if (licenseContext != null) return licenseContext;
			}
			
			//Check for a design-time license
			if (licenseContext == null) {
				string licInfo = null;
				int sz = 0;
				try {
					// Any exception from the design-time lookup is discarded, and licInfo stays
					// null. The sz value is passed by reference but is not read again in this
					// method.
					licInfo = LicenseHelper.GetDesignTimeLicense(86, type, ref sz);
				} catch (Exception) {}

				if (licInfo != null) {
					// Saving the design-time key into the context is what lets a later runtime
					// call find it through GetSavedLicenseKey. Note that the method still returns
					// an empty key here, not one built from licInfo.
					context.SetSavedLicenseKey(type, licInfo);
				}

			}
			// This is reached in runtime mode with no saved key, and in every design-time call,
			// whether or not a design-time license was found.
			return new LicenseKey(null);
		}
	}
}
