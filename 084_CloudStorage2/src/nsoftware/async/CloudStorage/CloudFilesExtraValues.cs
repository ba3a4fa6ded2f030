/*
 * Supplies licenses for CloudFiles through the .NET LicenseProvider mechanism. At runtime, a key
 * saved in the context is wrapped in a LicenseKey and also copied onto the instance. Otherwise,
 * including design time, a key from LicenseHelper.F is saved into the context and an empty
 * LicenseKey is returned.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;

namespace nsoftware.@async.CloudStorage
{
    internal sealed class CloudFilesExtraValues : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, Boolean allowExceptions)
        {
            CloudStorage2.LicenseKey lice = null;
            if (context == null) return null;

            if (context.UsageMode == LicenseUsageMode.Runtime)
            {
                String mk = null;
                try {
                    mk = context.GetSavedLicenseKey(type, null);
                } catch (System.Security.SecurityException) {}
                if (mk != null) {
                    // The key text gets a trailing NUL character before being turned into bytes
                    // with the system default encoding.
                    lice = new CloudStorage2.LicenseKey(Encoding.Default.GetBytes(mk + Convert.ToChar(0)));
                    ((CloudFiles)instance).RuntimeLicense = mk;
                }
                if (lice != null) return lice;
            }
            if (lice == null) {
                String key = null;
                int isd = 0;
                try {
                    key = CloudStorage2.LicenseHelper.F(30, type, ref isd);
                }
                catch (Exception) {}
                // If F throws or returns null, nothing is saved.
                if (key != null) context.SetSavedLicenseKey(type, key);
            }
            return new CloudStorage2.LicenseKey(null);
        }
    }
}
