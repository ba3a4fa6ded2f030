/*
 * Redirect handling for Google Storage: never at 0, always at 1, same scheme at 2.
 */
namespace nsoftware.CloudStorage{
	public enum GoogleStorageFollowRedirects {		
		frNever = 0,
		frAlways = 1,
		frSameScheme = 2
	}
}
