/*
 * Three SSL provider choices for Box, with Automatic at 0.
 */
namespace nsoftware.CloudStorage{
	public enum BoxSSLProviders {		
		sslpAutomatic = 0,
		sslpPlatform = 1,
		sslpInternal = 2
	}
}
