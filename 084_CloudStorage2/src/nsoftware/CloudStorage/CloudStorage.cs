/*
 * Runs a license check for a platform name. If the check throws, it shows an OK/Cancel prompt, and
 * choosing OK opens a license page whose query string carries the platform, error code, node id
 * and license info.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace nsoftware.CloudStorage
{
	// The class which provides the license dialog.

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.ComponentModel.Browsable(false)]
	[ComVisible(false)]
	public class CloudStorage{
		public static void CheckLicense(string plat) {
			
			int errCode = 0;
			System.String licInfo = null;
			try {
			
				// A null plat throws here inside the try, so it also reaches the prompt; the later
				// IsNullOrEmpty test then leaves the platform out of the query.
				CloudStorage2.LicenseHelper2.v = plat.Equals("nugetcore");
				CloudStorage2.LicenseHelper2.R( 0, null, ref errCode, ref licInfo, false );

			} catch (Exception) {
				
				// errCode and licInfo keep whatever the failed call set before it threw, or 0 and
				// null if it set nothing.
				string messageString = "A valid license must be installed before using this product. " +
					"Click OK below to visit our site and obtain trial keys. [Code {0}: NodeId: {1}]";
			    
				// The error number becomes a letter, e.g. errCode 0 gives 'A' and 2 gives 'C'.
				char code = (char)(65 + errCode);
				
			    if ((DialogResult)CloudStorage2.LicenseHelper2.R( String.Format(messageString, code, CloudStorage2.SystemInfo2.NodeId()),"Cloud Storage 2024 .NET Edition", MessageBoxButtons.OKCancel ) == DialogResult.OK)
				{    
					string cURLString = "http://license.example/lic/?prod=" + CloudStorage2.LicenseHelper2.S;
				
					if (!String.IsNullOrEmpty(plat))
						cURLString += "&a=" + plat;
				
					cURLString += "&code=" + code + "&bld=9046&nodeid=" + CloudStorage2.SystemInfo2.NodeId()
					                 + "&sno=" + licInfo;
					System.Diagnostics.Process.Start(cURLString);
				}
			}
		} // CheckLicense
	} // CloudStorage
}
