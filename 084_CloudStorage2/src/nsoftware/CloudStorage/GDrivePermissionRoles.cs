/*
 * Six Google Drive permission roles, from reader at 0 to organizer at 5.
 */
namespace nsoftware.CloudStorage{
	public enum GDrivePermissionRoles {		
		prReader = 0,
		prCommenter = 1,
		prWriter = 2,
		prOwner = 3,
		prFileOrganizer = 4,
		prOrganizer = 5
	}
}
