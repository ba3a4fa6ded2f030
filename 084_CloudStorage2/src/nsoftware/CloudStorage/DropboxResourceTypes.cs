/*
 * Two Dropbox resource kinds, with file at 0 and folder at 1.
 */
namespace nsoftware.CloudStorage{
	public enum DropboxResourceTypes {		
		drtFile = 0,
		drtFolder = 1
	}
}
