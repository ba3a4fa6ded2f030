/*
 * Proxy SSL modes: automatic at 0, always at 1, never at 2, tunnel at 3.
 */
namespace nsoftware.CloudStorage{
	public enum ProxySSLTypes {		
		psAutomatic = 0,
		psAlways = 1,
		psNever = 2,
		psTunnel = 3
	}
}
