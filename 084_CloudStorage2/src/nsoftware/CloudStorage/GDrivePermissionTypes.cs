/*
 * Four Google Drive permission grantee kinds, from user at 0 to anyone at 3.
 */
namespace nsoftware.CloudStorage{
	public enum GDrivePermissionTypes {		
		ptUser = 0,
		ptGroup = 1,
		ptDomain = 2,
		ptAnyone = 3
	}
}
