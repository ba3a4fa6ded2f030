/*
 * Uses only the .NET framework's own implementations, found by reflection where their presence
 * varies. The static constructor resolves the AES and Rijndael types once, the instance
 * constructor lists "aes" if either exists, and CreateSymmetricAlgorithmByName prefers the AES
 * type and falls back to Rijndael. Hashes come from the platform factory classes. The asymmetric,
 * random and keyed hash factories reject every name.
 */
namespace CloudStorage2 {
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	
	internal sealed class PlatformCryptoProvider : CryptoProvider
	{
		private ArrayList asymmetricNames = new ArrayList();
		private ArrayList hashNames = new ArrayList();
		private ArrayList tlsHashNames = new ArrayList();
		private ArrayList keyedHashNames = new ArrayList();
		private ArrayList randomNames = new ArrayList();
		private ArrayList symmetricNames = new ArrayList();

		public PlatformCryptoProvider() {
			// The static fields are already set by the time this runs, so "aes" is listed exactly
			// when one of the two types loaded.
			if (aesProviderType != null || rijndaelType != null) {
				symmetricNames.Add("aes");
			}
		} // !PlatformCryptoProvider

		
		public override IList GetSymmetricAlgorithmNames() {
			return asymmetricNames;
		} // !GetSymmetricAlgorithmNames
		
		
		public override IList GetHashAlgorithmNames() {
			return hashNames;
		} // !GetHashAlgorithmNames

		
		public override IList GetKeyedHashAlgorithmNames() {
			return tlsHashNames;
		} // !GetKeyedHashAlgorithmNames
		
		
		public override IList GetRandomNames() {
			return keyedHashNames;
		} // !GetRandomNames
		

		public override IList GetAsymmetricAlgorithmNames() {
			return randomNames;
		} // !GetAsymmetricAlgorithmNames
		
		
		public override IList GetSignatureNames() {
			return symmetricNames;
		} // !GetSignatureNames
		
		
		public override string GetProviderName() {
			return "Northwind Default Platform Crypto Provider";
		} // !GetProviderName
		
		
		public override AsymmetricAlgorithm
				CreateAsymmetricAlgorithmByName(string name) {
			throw new CryptographicException("Could not create " +
				"asymmetric algorithm: \"" + name + "\" not supported.");
		} // !CreateAsymmetricAlgorithmByName
		
		
		public override
				RandomNumberGenerator
				CreateRandomNumberGeneratorByName(string name) {
			throw new System.Security.Cryptography.
				CryptographicException(
				"Could not create random number generator: \"" + name + "\" not "+
				"supported.");
		} // !CreateRandomNumberGeneratorByName
		
		
		public override SymmetricAlgorithm
				CreateSymmetricAlgorithmByName(string name) {
			string lower;
			
			lower = name.ToLower();
						
			if (lower.Equals("aes")) {
				if (aesProviderType != null) {
					// AesCryptoServiceProvider is preferred when it loaded; Rijndael is used only
					// as the fallback.
					return (SymmetricAlgorithm) Activator.CreateInstance(aesProviderType);
				} else if (rijndaelType != null) {
					SymmetricAlgorithm algorithm;
					algorithm = (SymmetricAlgorithm) Activator.CreateInstance(rijndaelType);
					// Block and feedback sizes are set to 128 bits explicitly so the Rijndael
					// instance works on AES's block size.
					algorithm.BlockSize = 128;
					algorithm.FeedbackSize = 128;
					return algorithm;
				}
			}
			
			// Reached for any name other than "aes", and also for "aes" when neither type
			// resolved.
			throw new System.Security.Cryptography.
				CryptographicException("Could not create symmetric algorithm: \"" + name +
				"\" not supported.");
		} // !CreateSymmetricAlgorithmByName
		
		
		public override HashAlgorithm CreateHashAlgorithmByProviderName(string name) {
			return CreateHashAlgorithmByName(name);
		}
		
		public override HashAlgorithm CreateHashAlgorithmByName(string name) {
			string lower;
			
			// A null name throws NullReferenceException here, before any match is tried.
			lower = name.ToLower();
			
			if (lower.Equals("sha1")) {
				return System.Security.Cryptography.SHA1.Create();
			
			} else if (lower.Equals("sha256") || lower.Equals("sha-256")) {
				return System.Security.Cryptography.SHA256.Create();
			
			} else if (lower.Equals("sha384") || lower.Equals("sha-384")) {
				return System.Security.Cryptography.SHA384.Create();
			
			} else if (lower.Equals("sha512") || lower.Equals("sha-512")) {
				return System.Security.Cryptography.SHA512.Create();
			
			} else if (lower.Equals("md5")) {
				// Unlike FipsCryptoProvider, this provider returns MD5 through the plain hash
				// factory.
				return System.Security.Cryptography.MD5.Create();
			
			} else throw new System.Security.Cryptography.
				CryptographicException("Could not create hash " +
				"algorithm: \"" + name + "\" not supported.");
		} // !CreateHashAlgorithmByName
		
		
		public override KeyedHashAlgorithm
				CreateKeyedHashAlgorithmByName(string name) {			
			throw new System.Security.Cryptography.
				CryptographicException("Could not create " +
				"keyed hash algorithm: \"" + name + "\" not supported.");
		} // !CreateKeyedHashAlgorithmByName
		

	    
	    private static readonly Type aesProviderType;
	    private static readonly Type rijndaelType;
		
		
		/// <summary>
		/// Both lookups use the Type.GetType overload that yields null on failure, so a missing
		/// assembly disables that path instead of failing type initialization.
		/// </summary>
		static PlatformCryptoProvider() {
			aesProviderType = Type.GetType(
				"System.Security.Cryptography.AesCryptoServiceProvider, " +
				"System.Core, Version=3.5.0.0, Culture=neutral, " +
				"PublicKeyToken=b77a5c561934e089"
			);

			rijndaelType = Type.GetType(
				"System.Security.Cryptography.RijndaelManaged, " +
				"mscorlib, Version=2.0.0.0, Culture=neutral, " +
				"PublicKeyToken=b77a5c561934e089"
			);
		} // !cctor
	} // !PlatformCryptoProvider
} // !CloudStorage2
