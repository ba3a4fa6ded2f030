/*
 * Three SSL provider choices for DigitalOcean, with Automatic at 0.
 */
namespace nsoftware.CloudStorage{
	public enum DigitalOceanSSLProviders {		
		sslpAutomatic = 0,
		sslpPlatform = 1,
		sslpInternal = 2
	}
}
