/*
 * Wraps one RsaProvider and passes each key, encrypt, decrypt, sign and verify call straight
 * through to it. Importing parameters replaces the provider, so an imported key discards any
 * earlier key. The imported set is also kept separately so it can be returned on export.
 */
using System.Security.Cryptography;

namespace CloudStorage2 {
   internal sealed class RsaCipher : IRsaKeyStore {
   	private RsaProvider rsa = new RsaProvider();
		private RSAParameters keyParameters = new RSAParameters();

		/// <summary>
		/// Import a keypair.
		/// </summary>
		#region classRSAwrapImplementation_20001012
		public void Parameters(RSAParameters parameters)
		{
			// A new provider is created before the import, so nothing from the previous provider
			// instance is reused.
			rsa = new RsaProvider();
			rsa.ImportParameters(parameters);
			keyParameters = parameters;
		}


		/// <summary>
		/// Export the keypair.
		/// </summary>
		public RSAParameters Parameters()
		{
			// Returns the last set passed to Parameters as stored, not the provider's current key,
			// so GenerateKey and Reset leave this value unchanged.
			return keyParameters;
		}
		#endregion // classRSAwrapImplementation_20001012


		public RSAParameters GenerateKey(int keySize)
		{
			rsa.KeySize = keySize;
			return rsa.GetKeyParameters(true, false);
		}

		public void Reset()
		{
			rsa.ResetKey();
		}

		#region classRSAwrapImplementation_20051019
		public byte[] Encrypt(byte[] input, bool fOAEP, byte[] label, string hashAlgorithm, string padding)
		{
			return rsa.Encrypt(input, fOAEP, label, hashAlgorithm, padding);
		}
					    

		public byte[] Decrypt(byte[] input, bool fOAEP, byte[] label, string hashAlgorithm, string padding)
		{
			return rsa.Decrypt(input, fOAEP, label, hashAlgorithm, padding);
		}


		public byte[] Sign(byte[] data, string hashAlgorithm, bool fPSS, string padding, int saltSize)
		{
			return rsa.SignHashByName(data, hashAlgorithm, fPSS, padding, saltSize);
		}


		public bool Verify(byte[] rgbHash, byte[] rgbSignature, string hashAlgorithm, bool fPSS, string padding, int saltSize, bool isHash)
		{
			return rsa.VerifyHash(rgbSignature, hashAlgorithm, rgbHash, fPSS, padding, saltSize, isHash);
		}
		#endregion // classRSAwrapImplementation_20051019
	}
}
