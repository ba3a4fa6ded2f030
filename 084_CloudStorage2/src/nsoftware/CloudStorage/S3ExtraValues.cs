/*
 * Supplies licenses for S3 through .NET's LicenseProvider: at runtime a saved context key is
 * wrapped in a blob and copied onto the S3 instance; otherwise a helper-derived key is saved and
 * an empty blob returned.
 */
using System;

using System.ComponentModel;
using System.Text;

namespace nsoftware.CloudStorage {
internal sealed class S3ExtraValues: LicenseProvider {
public override  License GetLicense ( LicenseContext context, Type type, object instance, bool allowExceptions ) {
CloudStorage2.LicenseKeyBlob rt = null;
if ( context == null ) return null;
if ( ( context.UsageMode == LicenseUsageMode.Runtime ) ) {
string rk = null;
// A SecurityException leaves rk null, sending control to the helper path below.
try {
rk = context.GetSavedLicenseKey(type, null);
}
catch (System.Security.SecurityException ) {
}

if ( rk != null ) {
rt = new CloudStorage2.LicenseKeyBlob ( System.Text.Encoding.Default.GetBytes ( rk + "\0" ));
nsoftware.CloudStorage.S3 ctrl = ( nsoftware.CloudStorage.S3 ) instance;
ctrl.RuntimeLicense = rk;

}
if ( rt != null ) return rt;
}

if ( rt == null ) {
string dk = null;
int bkRes = 0;
try { dk = CloudStorage2.LicenseHelper2.C(96, type, ref bkRes); }
catch (Exception) { }
if ( dk != null ) context.SetSavedLicenseKey ( type, dk );
}
return new CloudStorage2.LicenseKeyBlob ( null );
}
}
}
