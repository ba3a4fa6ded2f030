/*
 * Google Drive permission operations: none at 0, then create, update and delete.
 */
namespace nsoftware.CloudStorage{
	public enum GDrivePermissionModOps {		
		moNone = 0,
		moCreate = 1,
		moUpdate = 2,
		moDelete = 3
	}
}
