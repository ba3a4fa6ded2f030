/*
 * Six Hadoop DFS authentication mechanisms, numbered without gaps from None at 0 to OAuth at 5.
 */
namespace nsoftware.CloudStorage{
	public enum HadoopDFSAuthMechanisms {		
		amNone = 0,
		amSimple = 1,
		amBasic = 2,
		amNTLM = 3,
		amNegotiate = 4,
		amOAuth = 5
	}
}
