/*
 * Five Dropbox shared link visibilities, from public at 0 to shared folder only at 4.
 */
namespace nsoftware.CloudStorage{
	public enum DropboxSharedLinkVisibilities {		
		lvPublic = 0,
		lvTeamOnly = 1,
		lvPassword = 2,
		lvTeamAndPassword = 3,
		lvSharedFolderOnly = 4
	}
}
