/*
 * Four Google Drive listing scopes, from user at 0 to all drives at 3.
 */
namespace nsoftware.CloudStorage{
	public enum GoogleDriveListResourcesScopes {		
		lrsUser = 0,
		lrsDomain = 1,
		lrsSharedDrive = 2,
		lrsAllDrives = 3
	}
}
