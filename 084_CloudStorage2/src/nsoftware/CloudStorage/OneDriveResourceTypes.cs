/*
 * Two OneDrive resource kinds, with file at 0 and folder at 1.
 */
namespace nsoftware.CloudStorage{
	public enum OneDriveResourceTypes {		
		odrtFile = 0,
		odrtFolder = 1
	}
}
