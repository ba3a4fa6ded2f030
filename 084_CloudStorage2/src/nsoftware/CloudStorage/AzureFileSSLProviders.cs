/*
 * Three SSL provider choices for Azure File, with Automatic at 0.
 */
namespace nsoftware.CloudStorage{
	public enum AzureFileSSLProviders {		
		sslpAutomatic = 0,
		sslpPlatform = 1,
		sslpInternal = 2
	}
}
