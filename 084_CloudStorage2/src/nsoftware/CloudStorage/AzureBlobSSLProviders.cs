/*
 * Three SSL provider choices for Azure Blob, with Automatic at 0.
 */
namespace nsoftware.CloudStorage{
	public enum AzureBlobSSLProviders {		
		sslpAutomatic = 0,
		sslpPlatform = 1,
		sslpInternal = 2
	}
}
