/*
 * Five OAuth client profiles, numbered without gaps from application at 0 to JWT at 4.
 */
namespace nsoftware.CloudStorage{
	public enum OAuthClientProfiles {		
		ocpApplication = 0,
		ocpWeb = 1,
		ocpDevice = 2,
		ocpMobile = 3,
		ocpJWT = 4
	}
}
