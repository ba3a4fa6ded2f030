/*
 * Two Dropbox linked resource kinds, with file at 0 and folder at 1.
 */
namespace nsoftware.CloudStorage{
	public enum DropboxLinkedResourceTypes {		
		lrtFile = 0,
		lrtFolder = 1
	}
}
