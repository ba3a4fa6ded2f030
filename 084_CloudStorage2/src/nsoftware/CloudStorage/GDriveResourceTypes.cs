/*
 * Two Google Drive resource kinds, with file at 0 and folder at 1.
 */
namespace nsoftware.CloudStorage{
	public enum GDriveResourceTypes {		
		gdrtFile = 0,
		gdrtFolder = 1
	}
}
