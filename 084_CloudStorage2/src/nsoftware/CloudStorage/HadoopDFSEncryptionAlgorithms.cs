/*
 * Thirteen cipher choices for Hadoop DFS, numbered without gaps from AES at 0 to XSalsa20 at 12.
 */
namespace nsoftware.CloudStorage{
	public enum HadoopDFSEncryptionAlgorithms {		
		eaAES = 0,
		eaBlowfish = 1,
		eaCAST = 2,
		eaDES = 3,
		eaIDEA = 4,
		eaRC2 = 5,
		eaRC4 = 6,
		eaTEA = 7,
		eaTripleDES = 8,
		eaTwofish = 9,
		eaRijndael = 10,
		eaChaCha = 11,
		eaXSalsa20 = 12
	}
}
