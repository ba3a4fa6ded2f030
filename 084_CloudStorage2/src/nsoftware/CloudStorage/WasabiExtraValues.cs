using System;

using System.ComponentModel;
using System.Text;

namespace nsoftware.CloudStorage {
/// <summary>
/// Licence provider for Wasabi. At runtime a saved key is used when present; otherwise a design-time
/// key may be stored and an empty blob is returned.
/// </summary>
internal sealed class WasabiExtraValues: LicenseProvider {
public override  License GetLicense ( LicenseContext context, Type type, object instance, bool allowExceptions ) {
CloudStorage2.LicenseKeyBlob rt = null;
if ( context == null ) return null;
if ( ( context.UsageMode == LicenseUsageMode.Runtime ) ) {
string rk = null;
try {
rk = context.GetSavedLicenseKey(type, null);
}
catch (System.Security.SecurityException ) {
}

if ( rk != null ) {
rt = new CloudStorage2.LicenseKeyBlob ( System.Text.Encoding.Default.GetBytes ( rk + "\0" ));
nsoftware.CloudStorage.Wasabi ctrl = ( nsoftware.CloudStorage.Wasabi ) instance;
ctrl.RuntimeLicense = rk;

}
if ( rt != null ) return rt;
}

if ( rt == null ) {
string dk = null;
int bkRes = 0;
try { dk = CloudStorage2.LicenseHelper2.C(51, type, ref bkRes); }
catch (Exception) { }
if ( dk != null ) context.SetSavedLicenseKey ( type, dk );
}
return new CloudStorage2.LicenseKeyBlob ( null );
}
}
}
