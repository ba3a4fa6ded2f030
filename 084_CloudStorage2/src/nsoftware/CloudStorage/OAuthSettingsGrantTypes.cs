/*
 * Four OAuth settings grant types, from authorization code at 0 to client credentials at 3.
 */
namespace nsoftware.CloudStorage{
	public enum OAuthSettingsGrantTypes {		
		cogtAuthorizationCode = 0,
		cogtImplicit = 1,
		cogtPassword = 2,
		cogtClientCredentials = 3
	}
}
