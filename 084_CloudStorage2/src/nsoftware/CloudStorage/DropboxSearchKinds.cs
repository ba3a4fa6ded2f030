/*
 * Two Dropbox search kinds, with active at 0 and deleted at 1.
 */
namespace nsoftware.CloudStorage{
	public enum DropboxSearchKinds {		
		dskActive = 0,
		dskDeleted = 1
	}
}
