/*
 * Proxy authentication schemes; Basic holds 0 and None holds 3, so the zero default is Basic.
 */
namespace nsoftware.CloudStorage{
	public enum ProxyAuthSchemes {		
		authBasic = 0,
		authDigest = 1,
		authProprietary = 2,
		authNone = 3,
		authNtlm = 4,
		authNegotiate = 5
	}
}
