/*
 * Three SSL provider choices for cloud files, with Automatic at 0.
 */
namespace nsoftware.@async.CloudStorage{
	public enum CloudFilesSSLProviders {		
		sslpAutomatic = 0,
		sslpPlatform = 1,
		sslpInternal = 2
	}
}
