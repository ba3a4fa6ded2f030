/*
 * OneDrive drive types: personal at 0, business at 1, document library at 2.
 */
namespace nsoftware.CloudStorage{
	public enum OneDriveDriveTypes {		
		oddtPersonal = 0,
		oddtBusiness = 1,
		oddtDocumentLibrary = 2
	}
}
