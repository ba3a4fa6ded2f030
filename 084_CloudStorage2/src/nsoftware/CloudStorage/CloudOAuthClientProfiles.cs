/*
 * Two OAuth client profiles, with application at 0 and web at 1.
 */
namespace nsoftware.CloudStorage{
	public enum CloudOAuthClientProfiles {		
		cocpApplication = 0,
		cocpWeb = 1
	}
}
