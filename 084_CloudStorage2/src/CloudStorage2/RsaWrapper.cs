/*
 * Holds an RSA key in a ManagedRsa instance and passes encryption, decryption, signing and
 * verification straight to it. It also keeps a copy of the last imported RSAParameters for
 * ExportParameters.
 */
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal sealed class RsaWrapper : IRsaKeyHolder
	{
		private ManagedRsa rsa = new ManagedRsa();
		private RSAParameters parameters = default(RSAParameters);
		
		/// <summary>
		/// Imports into a fresh instance so nothing from an earlier key carries over. The struct
		/// kept here shares its arrays with the caller's value.
		/// </summary>
		public void ImportParameters(RSAParameters rsaParameters)
		{
			this.rsa = new ManagedRsa();
			this.rsa.ImportParameters(rsaParameters);
			this.parameters = rsaParameters;
		}
		
		/// <summary>
		/// Returns the stored copy rather than a fresh export, so the result is default after
		/// ClearKeyMaterial or when no key was imported.
		/// </summary>
		public RSAParameters ExportParameters()
		{
			return this.parameters;
		}
		
		/// <summary>
		/// Changes the instance's KeySize before exporting.
		/// </summary>
		public RSAParameters ExportFullParameters(int keySize)
		{
			this.rsa.KeySize = keySize;
			return this.rsa.ExportKeyParameters(true, false);
		}
		
		public void ClearKeyMaterial()
		{
			this.rsa.Reset();
			this.parameters = default(RSAParameters);
		}
		
		public byte[] Encrypt(byte[] data, bool useOaep, byte[] label, string hashName, string mgfHashName)
		{
			return this.rsa.EncryptWithPadding(data, useOaep, label, hashName, mgfHashName);
		}
		
		public byte[] Decrypt(byte[] data, bool useOaep, byte[] label, string hashName, string mgfHashName)
		{
			return this.rsa.DecryptWithPadding(data, useOaep, label, hashName, mgfHashName);
		}
		
		public byte[] SignHash(byte[] hash, string hashName, bool usePss, string mgfHashName, int saltLength)
		{
			return this.rsa.SignHash(hash, hashName, usePss, mgfHashName, saltLength);
		}
		
		/// <summary>
		/// The signature moves to the third argument of the underlying call; the other arguments
		/// keep their order.
		/// </summary>
		public bool VerifySignature(byte[] signature, byte[] hash, string hashName, bool usePss, string mgfHashName, int saltLength, bool strict)
		{
			return this.rsa.VerifySignature(hash, hashName, signature, usePss, mgfHashName, saltLength, strict);
		}
	}
}
