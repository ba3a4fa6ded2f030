/*
 * Supplies the license provider named by SharePoint's attribute; GetLicense always returns null.
 */
using System;
using System.ComponentModel;


namespace nsoftware.CloudStorage {
#region SharePoint
public class SharePointExtraValues : LicenseProvider {
  public override License GetLicense(LicenseContext context, 
	    Type type, object instance, bool allowExceptions){
    return null;
  }
}
#endregion

}
