using System;
using System.Security.Cryptography;

namespace CloudStorage2 {
	/// <summary>
	/// Maps a key type name to an RSA or DSA factory, and each factory turns key specs into DER
	/// encoders.
	/// </summary>
	internal abstract class AsymmetricKeyFactory {
		/**
         * Creates and returns the factory designated by the provided key type.
         *
         * @param keyType Key type
         * @return Factory corresponding to the provided key type
         * @throws Exception If the key type is unknown
         */
		public static AsymmetricKeyFactory Create(string keyType) {
			// Same as CreateFromAlgorithm with no algorithm name, so algorithmName stays null.
			return CreateFromAlgorithm(keyType, null);
		}

		/**
         * Creates and returns the factory designated by the provided key type.
         *
         * @param keyType Key type
         * @param algorithm Algorithm name
         * @return Factory corresponding to the provided key type
         * @throws Exception If the key type is unknown
         */
		public static AsymmetricKeyFactory CreateFromAlgorithm(string keyType, string algorithm) {
			// Case-sensitive ordinal match: only "RSA" and "DSA" are accepted, so "rsa" falls to
			// the exception. A null keyType throws NullReferenceException.
			if (keyType.Equals("RSA")) {
				return new RsaKeyFactory(algorithm);
			} else if (keyType.Equals("DSA")) {
				return new DsaKeyFactory(algorithm);
			} else {
				throw new Exception("Unknown private key algorithm: " + algorithm);
			}
		}

		public abstract PrivateKeyInfo2 CreateKeyEncoding(KeyParameter keySpec);

		public abstract PublicKeyInfo CreateSpecEncoding(KeyParameter keySpec);

		/// <summary>
		/// Stored for subclasses; the shown factories never read it.
		/// </summary>
		protected string algorithmName = null;

		protected AsymmetricKeyFactory(string algorithm) {
			this.algorithmName = algorithm;
		}
	}
}
