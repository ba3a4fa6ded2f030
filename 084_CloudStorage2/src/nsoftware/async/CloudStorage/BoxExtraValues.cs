/*
 * At runtime, returns a license built from the context's saved key and copies that key onto the
 * Box instance as RuntimeLicense; otherwise asks LicenseHelper for a key, saves it into the
 * context, and returns an empty LicenseKey.
 */
using System;
using System.ComponentModel;
using System.Text;

namespace nsoftware.@async.CloudStorage
{

	#region BoxExtraValues

	internal sealed class BoxExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			CloudStorage2.LicenseKey l = null;
			if (context == null) return null;

			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				string key = null;
				try
				{
					key = context.GetSavedLicenseKey(type, null);
				}
				catch (System.Security.SecurityException) {} // runtime saved key not visible; fall through to developer key
				if (key != null)
				{
					l = new CloudStorage2.LicenseKey(System.Text.Encoding.Default.GetBytes(key + "\0"));
					// The cast throws InvalidCastException if instance is not a Box.
					nsoftware.@async.CloudStorage.Box ctl = (nsoftware.@async.CloudStorage.Box)instance;
					ctl.RuntimeLicense = key;
				}
				if (l != null) return l;
			}

			if (l == null)
			{
				string res = null;
				int t = 0;
				try
				{
					res = CloudStorage2.LicenseHelper.F(26, type, ref t);
				}
				catch(Exception) {}
				// The saved key is what GetSavedLicenseKey can later return at runtime.
				if (res != null) context.SetSavedLicenseKey(type, res);
			}
			return new CloudStorage2.LicenseKey(null);
		}
	}
	#endregion
}
