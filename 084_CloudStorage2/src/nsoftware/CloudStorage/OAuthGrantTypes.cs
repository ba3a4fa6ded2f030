/*
 * Five OAuth grant types, from authorization code at 0 to admin consent at 4.
 */
namespace nsoftware.CloudStorage{
	public enum OAuthGrantTypes {		
		ogtAuthorizationCode = 0,
		ogtImplicit = 1,
		ogtPassword = 2,
		ogtClientCredentials = 3,
		ogtAdminConsent = 4
	}
}
