/*
 * Supplies a license for the SharePoint control: at runtime a key saved in the license context is
 * stored on the control and wrapped in a key blob, while otherwise a key is fetched from a helper
 * and saved to the context.
 */
namespace nsoftware.CloudStorage {
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
internal sealed class SharePointExtraValues : System.ComponentModel.LicenseProvider {
 public override System.ComponentModel.License GetLicense (System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions) {
  CloudStorage2.LicenseKeyBlob lic = null;
  if (context == null)
   return null;
  if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
   string key = null;
   try {
    // A denied read is swallowed, so key stays null and control falls through to the helper path.
    key = context.GetSavedLicenseKey (type, null);
   }
   catch (System.Security.SecurityException ) {}
   if (key != null) {
    // A trailing NUL is appended before encoding with the system default code page.
    lic = (new CloudStorage2.LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(key + "\x00")));
    SharePoint ctl = (SharePoint)instance;
    ctl.RuntimeLicense = key;
   }
   if (lic != null)
    return lic;
  }
  // Reached at design time, or at runtime when no saved key was found.
  if (lic == null) {
   string key = null;
   int errorCode = 0;
   try {
    key = CloudStorage2.LicenseHelper2.C (86, type, ref errorCode);
   }
   catch (System.Exception ) {}
   if (key != null)
    context.SetSavedLicenseKey (type, key);
  }
  // Returned whenever no saved key was found, even if a key was just saved.
  return (new CloudStorage2.LicenseKeyBlob(null));
 }
}
}
