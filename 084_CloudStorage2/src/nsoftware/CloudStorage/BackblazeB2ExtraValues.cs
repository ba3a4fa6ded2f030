#if PG_21 || PG_23
using System;
using System.ComponentModel;
using System.Security;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Security.Cryptography;
namespace nsoftware.CloudStorage{
internal sealed class BackblazeB2ExtraValues : LicenseProvider{
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      CloudStorage2.LicenseKeyBlob license = null;
      


      if (context == null) return null;
      if (context.UsageMode == LicenseUsageMode.Runtime) {
        
        string key = null;
        try {
          key = context.GetSavedLicenseKey(type, null);
        } catch (SecurityException) {
          key = null;
        }

        if (key != null) {
          license = new CloudStorage2.LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(key + "\0"));
          BackblazeB2 c = (BackblazeB2)instance;
          c.RuntimeLicense = key;
        }
        if (license != null) return license;
      }
      if (license == null) {
        string key = null;
        
        int dummy = 0;
        try {
          
          key = CloudStorage2.LicenseHelper2.C(71, type, ref dummy);
          
        } catch (Exception) {
          key = null;
        }
        if (key != null) context.SetSavedLicenseKey(type, key);
      }
      return new CloudStorage2.LicenseKeyBlob(null);
    }
}
}
#endif
