/*
 * Certificate store kinds coded 0 to 23 without gaps, covering user and machine stores, files and
 * blobs in several key formats, a security key and PKCS11, while Auto stands apart at 99.
 */
namespace nsoftware.CloudStorage{
	public enum CertStoreTypes {		
		cstUser = 0,
		cstMachine = 1,
		cstPFXFile = 2,
		cstPFXBlob = 3,
		cstJKSFile = 4,
		cstJKSBlob = 5,
		cstPEMKeyFile = 6,
		cstPEMKeyBlob = 7,
		cstPublicKeyFile = 8,
		cstPublicKeyBlob = 9,
		cstSSHPublicKeyBlob = 10,
		cstP7BFile = 11,
		cstP7BBlob = 12,
		cstSSHPublicKeyFile = 13,
		cstPPKFile = 14,
		cstPPKBlob = 15,
		cstXMLFile = 16,
		cstXMLBlob = 17,
		cstJWKFile = 18,
		cstJWKBlob = 19,
		cstSecurityKey = 20,
		cstBCFKSFile = 21,
		cstBCFKSBlob = 22,
		cstPKCS11 = 23,
		cstAuto = 99
	}
}
