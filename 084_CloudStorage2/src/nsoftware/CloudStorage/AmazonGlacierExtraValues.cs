/*
 * Supplies licenses for the AmazonGlacier component through the .NET LicenseManager. At runtime a
 * key saved in the license context is wrapped in a blob and copied to the component. Otherwise a
 * key is looked up and saved into the context.
 */
namespace nsoftware.CloudStorage
{

	using System;
	using System.Security;
	using System.Text;
	using System.ComponentModel;
	using System.Drawing.Design;

	/**
	License provider for the AmazonGlacier component.
	*/
	internal sealed class AmazonGlacierExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			CloudStorage2.LicenseKeyBlob license = null;
			if (context == null)
			{
				return null;
			}

			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				string savedKey = null;
				try
				{
					savedKey = context.GetSavedLicenseKey(type, null);
				}
				catch (SecurityException)
				{
				}
				if (savedKey != null)
				{
					// A trailing NUL is appended before encoding, so the blob receives a
					// null-terminated byte string.
					license = new CloudStorage2.LicenseKeyBlob(Encoding.Default.GetBytes(savedKey + "\0"));
					// Assumes the licensed instance is an AmazonGlacier; any other type makes this
					// cast throw InvalidCastException.
					AmazonGlacier glacier = (AmazonGlacier)instance;
					glacier.RuntimeLicense = savedKey;
				}
				if (license != null)
				{
					return license;
				}
			}

			if (license == null)
			{
				string licenseKey = null;
				int status = 0;
				try
				{
					licenseKey = CloudStorage2.LicenseHelper2.GetLicenseKey(10, type, ref status);
				}
				catch (Exception)
				{
				}
				if (licenseKey != null)
				{
					context.SetSavedLicenseKey(type, licenseKey);
				}
			}
			// Reached when no saved runtime key exists; the blob returned here carries no key
			// bytes.
			return new CloudStorage2.LicenseKeyBlob(null);
		}
	}
}
