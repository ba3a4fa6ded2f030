/*
 * Two Google Drive change kinds, with file at 0 and shared drive at 1.
 */
namespace nsoftware.CloudStorage{
	public enum GDriveChangeTypes {		
		ctFile = 0,
		ctSharedDrive = 1
	}
}
