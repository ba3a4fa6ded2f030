/*
 * Four Dropbox access levels, running from unrestricted at 0 to no access at 3.
 */
namespace nsoftware.CloudStorage{
	public enum DropboxResourceAccessTypes {		
		atUnrestricted = 0,
		atReadOnly = 1,
		atLimited = 2,
		atNoAccess = 3
	}
}
