/*
 * Three SSL provider choices for Backblaze B2, with Automatic at 0.
 */
namespace nsoftware.@async.CloudStorage{
	public enum BackblazeB2SSLProviders {		
		sslpAutomatic = 0,
		sslpPlatform = 1,
		sslpInternal = 2
	}
}
