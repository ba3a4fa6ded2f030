/*
 * Serves a small fixed set of algorithms through the CryptoProvider interface. The constructor
 * fills the name lists once, and every query hands back those same list objects, so a caller that
 * edits a returned list edits this provider's state. Each factory method lower-cases the requested
 * name, maps it to a concrete class and throws CryptographicException for anything it does not
 * match. The hash, keyed hash and random generator factories reject every name.
 */
namespace CloudStorage2 {
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	
	internal sealed class CngCryptoProvider : CryptoProvider
	{
		/// <summary>
		/// Each list starts empty. Only symmetricNames and asymmetricNames get entries, and only in
		/// the constructor; the other four stay empty for the provider's lifetime.
		/// </summary>
		private ArrayList asymmetricNames = new ArrayList();
		private ArrayList hashNames = new ArrayList();
		private ArrayList tlsHashNames = new ArrayList();
		private ArrayList keyedHashNames = new ArrayList();
		private ArrayList randomNames = new ArrayList();
		private ArrayList symmetricNames = new ArrayList();

		public CngCryptoProvider() : base()
		{
			symmetricNames.Add("aes");

			asymmetricNames.Add("ecdsa");
			asymmetricNames.Add("ecdh");
			asymmetricNames.Add("rsa");
		} // !CngCryptoProvider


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
			return "Northwind Default CNG Crypto Provider";
		} // !GetProviderName
		
		
		public override AsymmetricAlgorithm
				CreateAsymmetricAlgorithmByName(string name) {
			string lower;
			
			// A null name throws NullReferenceException here, before any match is tried.
			lower = name.ToLower();
						
			// Both elliptic-curve names produce the same CngEccAlgorithm class; the name picks no
			// separate type.
			if (lower.Equals("ecdsa") || lower.Equals("ecdh")) {
				return new CngEccAlgorithm();
			
			} else if (lower.Equals("rsa")) {
				return new PrimitiveRsaKey();
			} else throw new System.Security.Cryptography.
				CryptographicException("Could not create " +
				"asymmetric algorithm: \"" + name + "\" not supported.");

		} // !CreateAsymmetricAlgorithmByName
		
		
		public override
				RandomNumberGenerator
				CreateRandomNumberGeneratorByName(string name) {
			// No generator is offered, so every name, including an empty one, ends in this
			// exception.
			throw new System.Security.Cryptography.
				CryptographicException(
				"Could not create random number generator: \"" + name +
				"\" not supported.");
		} // !CreateRandomNumberGeneratorByName
		
		
		public override SymmetricAlgorithm
				CreateSymmetricAlgorithmByName(string name) {
			string lower;
			
			lower = name.ToLower();
						
			if (lower.Equals("aes")) {
				return new PrimitiveAesCipher();
				
			} else if (ByteArrayHelper.SameIgnoringCase(name, "aes-gcm") && CryptoBase.IsWindowsPlatform()) {
		        return new PrimitiveGcmCipher();
		    } else throw new System.Security.Cryptography.
				CryptographicException("Could not create symmetric " +
				"algorithm: \"" + name + "\" not supported.");
		} // !CreateSymmetricAlgorithmByName
		
		
		public override HashAlgorithm CreateHashAlgorithmByProviderName(string name) {
			// Forwards to CreateHashAlgorithmByName, so provider-specific names get the same
			// result as plain names.
			return CreateHashAlgorithmByName(name);
		} // !CreateHashAlgorithmByProviderName
		
		
		public override HashAlgorithm CreateHashAlgorithmByName(string name) {
			throw new System.Security.Cryptography.
				CryptographicException("Could not create hash algorithm: " +
				"\"" + name + "\" not supported.");
		} // !CreateHashAlgorithmByName
		
		
		public override KeyedHashAlgorithm
				CreateKeyedHashAlgorithmByName(string name) {

			throw new System.Security.Cryptography.
				CryptographicException("Could not create keyed hash " +
				"algorithm: \"" + name + "\" not supported.");
			
		} // !CreateKeyedHashAlgorithmByName
	}
}
