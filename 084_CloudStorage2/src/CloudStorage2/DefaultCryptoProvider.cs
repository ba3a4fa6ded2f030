/*
 * Supplies managed implementations for a wide range of ciphers, hashes, keyed hashes, random
 * generators and asymmetric schemes. The constructor fills fixed name lists that the getters
 * return by reference. The Create…ByName methods lower-case the name with the invariant culture
 * and walk an if/else chain of accepted spellings, returning a fresh instance each call. Several
 * factories accept aliases that the lists do not contain, such as "sha-1", "twofish" or "ecdh", so
 * a name missing from a list can still be creatable. An unmatched name raises
 * CryptographicException that quotes the caller's text.
 */
namespace CloudStorage2 {
	using System;
	using System.Collections;

	/// <summary>
	/// The default crypto provider.
	/// </summary>
	
	internal sealed class DefaultCryptoProvider : CryptoProvider
	{
		private IList asymmetricNames = new ArrayList();
		private IList hashNames = new ArrayList();
		private IList keyedHashNames = new ArrayList();
		private IList randomNames = new ArrayList();
		private IList symmetricNames = new ArrayList();

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
	
		public DefaultCryptoProvider() : base()
		{

			// The entries are added in a fixed order, and a caller that walks the returned list
			// sees them in that order.
			asymmetricNames.Add("rsa");
			asymmetricNames.Add("dsa");
			asymmetricNames.Add("elgamal");
			asymmetricNames.Add("ecdsa");
			asymmetricNames.Add("eddsa");

			// Hashes.
			hashNames.Add("sha1");
			hashNames.Add("sha256");
			// Hyphenated and unhyphenated spellings are both listed because
			// CreateHashAlgorithmByName matches either form, for example "sha256" and "sha-256".
			hashNames.Add("sha-256");
			hashNames.Add("sha384");
			hashNames.Add("sha-384");
			hashNames.Add("sha512");
			hashNames.Add("sha-512");
			hashNames.Add("sha224");
			hashNames.Add("sha-224");
			hashNames.Add("md2");
			hashNames.Add("md4");
			hashNames.Add("md5");
			// "md5sha1" names a combined digest that CreateHashAlgorithmByName builds as
			// DualHashAlgorithm.
			hashNames.Add("md5sha1");

			// Keyed hashes.
			keyedHashNames.Add("hmacsha1");
			keyedHashNames.Add("hmacsha256");
			keyedHashNames.Add("hmacmd5");
			keyedHashNames.Add("hmacsha224");
			keyedHashNames.Add("hmacsha384");
			keyedHashNames.Add("hmacsha512");
			keyedHashNames.Add("hmacripemd160");
			keyedHashNames.Add("umac");

			// RNGs.
			randomNames.Add("rng");
			randomNames.Add("rc4");
			// These three names line up one for one with the branches in
			// CreateRandomNumberGeneratorByName.
			randomNames.Add("hash_drbg");

			// Symmetric algorithms.
			symmetricNames.Add("aes");
			symmetricNames.Add("aes-gcm");
			symmetricNames.Add("3des");
			symmetricNames.Add("tripledes");
			symmetricNames.Add("des");
			symmetricNames.Add("cast5");
			symmetricNames.Add("cast128");
			symmetricNames.Add("blowfish");
			symmetricNames.Add("arcfour");
			symmetricNames.Add("chacha20-poly1305");
            symmetricNames.Add("aes-ccm");
            symmetricNames.Add("rc2");
        }

        /// <summary>
        /// Gets the name of this provider.
        /// </summary>
		
		public override string GetProviderName() {
			return "Northwind Default Crypto Provider";
		}

        /// <summary>
        /// Gets a list of the available asymmetric algorithms in this provider.
        /// </summary>

        public override IList GetSymmetricAlgorithmNames() {
			return asymmetricNames;
		}

        /// <summary>
        /// Gets a list of available hash algorithms in this provider.
        /// </summary>

        public override IList GetHashAlgorithmNames() {
			return hashNames;
		}

        /// <summary>
        /// Gets a list of available algorithms usable with TLS.
        /// </summary>

        public override IList GetKeyedHashAlgorithmNames() {
			return GetHashAlgorithmNames();
		}

        /// <summary>
        /// Gets a list of available keyed hash algorithms in this provider.
        /// </summary>

        public override IList GetRandomNames() {
			return keyedHashNames;
		}

        /// <summary>
        /// Gets a list of available random number generators in this provider.
        /// </summary>

        public override IList GetAsymmetricAlgorithmNames() {
			return randomNames;
		}

        /// <summary>
        /// Gets a list of available symmetric algorithms in this provider.
        /// </summary>

        public override IList GetSignatureNames() {
			return symmetricNames;
		}

        /// <summary>
        /// Gets a new asymmetric algorithm instance.
        /// </summary>
        /// <param name="name">The algorithm.</param>
        /// <returns>The object.</returns>
		
		public override System.Security.Cryptography.AsymmetricAlgorithm
			CreateAsymmetricAlgorithmByName(string name) {
			string lower;
			
			// Invariant lowering makes "RSA" become "rsa" whatever the thread culture is, so
			// matching does not change with the user's locale.
			lower = name.ToLower(System.Globalization.CultureInfo.InvariantCulture);
						
			if (lower.Equals("rsa")) {
				return new ManagedRsa();

			} else if (lower.Equals("dsa")) {
				return new ManagedDsa();

			} else if (lower.Equals("elgamal")) {
				return new ElGamalAlgorithm();

			} else if (lower.Equals("ecc") ||
				lower.Equals("ecdsa") ||
				lower.Equals("ecdh") ||
				lower.Equals("ecies") ||
				lower.Equals("eddsa")
			) {
				return new EccAlgorithm();

			} else throw new
System.Security.Cryptography.CryptographicException("Could not create " +
				"asymmetric algorithm: \"" + name + "\" not supported.");
		}

        /// <summary>
        /// Gets a new hash algorithm instance.
        /// </summary>
        /// <param name="name">The algorithm.</param>
        /// <returns>The object.</returns>
		
		public override System.Security.Cryptography.HashAlgorithm CreateHashAlgorithmByName(string name) {
			string lower;
			
			// Lowering is the only normalization here: hyphens stay, so "SHA-256" becomes
			// "sha-256", which the branch below accepts explicitly.
			lower = name.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			
			// "sha-1" is accepted here even though only "sha1" appears in the hash name list.
			if (lower.Equals("sha1") || lower.Equals("sha-1")) {
				return new Sha1Hash();
			
			} else if (lower.Equals("md2")) {
				return new Md2HashAlgorithm();
				
			} else if (lower.Equals("md4")) {
				// "md4" maps to BlockDigest128; the name alone decides the class, with no other
				// input.
				return new BlockDigest128();
				
			} else if (lower.Equals("md5")) {
				return new Md5Digest();
				
			} else if (lower.Equals("md5sha1")) {
				return new DualHashAlgorithm();
				
			} else if (lower.Equals("sha224") || lower.Equals("sha-224")) {
				return new Sha224Hash();
			
			} else if (lower.Equals("sha256") || lower.Equals("sha-256")) {
				return new Sha256Hash();
			
			} else if (lower.Equals("sha384") || lower.Equals("sha-384")) {
				return new Sha384Hash();
			
			} else if (lower.Equals("sha512") || lower.Equals("sha-512")) {
				return new Sha512Hash();

			} else if (lower.Equals("sha512/224") || lower.Equals("sha-512/224")) {
				return new Sha512Truncated224Hash();

			} else if (lower.Equals("sha512/256") || lower.Equals("sha-512/256")) {
				return new Sha512Truncated256Hash();

			} else if (lower.Equals("ripemd160") || lower.Equals("ripemd-160") ||
				lower.Equals("md160")) {
				return new Digest160();
				
			} else if (lower.Equals("sha3_224") || lower.Equals("sha3-224")) {
				return new Sha3224Hash();
			
			} else if (lower.Equals("sha3_256") || lower.Equals("sha3-256")) {
				return new Sha3256Hash();
			
			} else if (lower.Equals("sha3_384") || lower.Equals("sha3-384")) {
				return new Sha3384Hash();
		
			} else if (lower.Equals("sha3_512") || lower.Equals("sha3-512")) {
				return new KeccakBase();
			
			} else if (lower.Equals("shake256")) {
				return new Shake256Hash();
				
			} else if (lower.Equals("shake128")) {
				return new Shake128Hash();
			
			} else if (lower.Equals("blake2b")) {
				return new Blake2bHashAlgorithm();
				
			} else throw new
System.Security.Cryptography.CryptographicException("Could not create hash " +
				"algorithm: \"" + name + "\" not supported.");
		}

        /// <summary>
        /// Gets a new TLS hash algorithm instance.
        /// </summary>
        /// <param name="name">The algorithm.</param>
        /// <returns>The object.</returns>

        public override System.Security.Cryptography.HashAlgorithm
			CreateHashAlgorithmByProviderName(string name) {
			// Forwards to CreateHashAlgorithmByName, so provider-specific names and plain names
			// resolve identically here.
			return CreateHashAlgorithmByName(name);
		}

        /// <summary>
        /// Gets a new keyed hash algorithm instance.
        /// </summary>
        /// <param name="name">The algorithm.</param>
        /// <returns>The object.</returns>

        public override System.Security.Cryptography.KeyedHashAlgorithm
			CreateKeyedHashAlgorithmByName(string name) {
			string lower;
			
			// Hyphens are stripped before lowering, so "HMAC-SHA-256" becomes "HMACSHA256" and
			// then "hmacsha256". Because name itself is reassigned, the error message below quotes
			// the stripped text rather than the caller's original.
			name = name.Replace("-", "");
			lower = name.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			
			if (lower.Equals("hmacsha1")) {
				return new HmacSha1Algorithm();
			
			} else if (lower.Equals("hmacmd5")) {
				return new HmacMd5Algorithm();

			} else if (lower.Equals("hmacsha256")) {
				return new HmacSha256Algorithm();

			} else if (lower.Equals("hmacsha224")) {
				return new HmacSha224Algorithm();

			} else if (lower.Equals("hmacsha384")) {
				return new HmacSha384Algorithm();

			} else if (lower.Equals("hmacsha512")) {
				return new HmacSha512Algorithm();
            
			} else if (lower.Equals("hmacripemd160")) {
				return new HmacRipemd160Algorithm();
			
			} else throw new System.Security.Cryptography.CryptographicException(
				"Could not create " +
				"keyed hash algorithm: \"" + name + "\" not supported.");
		}

        /// <summary>
        /// Gets a new random number generator instance.
        /// </summary>
        /// <param name="name">The algorithm.</param>
        /// <returns>The object.</returns>

        public override
			System.Security.Cryptography.RandomNumberGenerator CreateRandomNumberGeneratorByName(string name) {
			string lower;
			
			// A null name throws NullReferenceException here, before any branch is tried.
			lower = name.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			
			if (lower.Equals("rng")) {
				// "rng" defers to the platform's RandomNumberGenerator.Create(); the other two
				// names build managed generators.
				return System.Security.Cryptography.RandomNumberGenerator.
					Create();

			} else if (lower.Equals("rc4")) {
				return new Rc4RandomGenerator();
			

			} else if (lower.Equals("hash_drbg")) {
				return new HashDrbg();
							
			} else throw new System.Security.Cryptography.
CryptographicException("Could not create random number generator: \"" +
				name + "\" not supported.");
		}

        /// <summary>
        /// Gets a new symmetric algorithm instance.
        /// </summary>
        /// <param name="name">The algorithm.</param>
        /// <returns>The object.</returns>
		
		public override System.Security.Cryptography.SymmetricAlgorithm
			CreateSymmetricAlgorithmByName(string name) {
			string lower;
			
			lower = name.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			
			// Unlike the hash factory, no hyphen or underscore forms are folded together here, so
			// each accepted spelling is listed explicitly in the branches below.
			if (lower.Equals("aes")) {
				return new AesAlgorithm();
			
			} else if (lower.Equals("3des") || lower.Equals("tripledes")) {
				return new TripleDesAlgorithm();
			
			} else if (lower.Equals("des")) {
				return new DesAlgorithm();
				
			} else if (lower.Equals("rc2")) {
				return new Rc2Algorithm();
				
			} else if (lower.Equals("cast5") || lower.Equals("cast128")) {
				return new Cast5Algorithm();
				
			} else if (lower.Equals("blowfish")) {
				return new BlowfishAlgorithm();
				
			} else if (lower.Equals("twofish")) {
				return new TwofishAlgorithm();
				
			} else if (lower.Equals("idea")) {
				return new IdeaAlgorithm();
			
			} else if (lower.Equals("rc4") || lower.Equals("arcfour")) {
				return new ArcfourAlgorithm();

			} else if (lower.Equals("tea")) {
				return new TeaAlgorithm();

			} else if (lower.Equals("xtea") || lower.Equals("blocktea")) {
				return new XteaAlgorithm();

			} else if (lower.Equals("xxtea") || lower.Equals("correctedblocktea")) {
				return new XxteaAlgorithm();

			} else if (lower.Equals("rijndael")) {
				return new RijndaelAlgorithm();

			} else if (lower.Equals("aes-gcm")) {
				// The authenticated modes ("aes-gcm", "aes-ccm", "aes-ocb", "chacha20-poly1305")
				// are each separate classes rather than modes set on the plain AES object.
				return new AesGcmAlgorithm2();
			
			} else if (lower.Equals("aes-ccm")) {
				return new AesCcmAlgorithm2();
            
			} else if (lower.Equals("aes-ocb")) {
				return new AesOcbAlgorithm();
            
			} else if (lower.Equals("chacha20")) {
				return new ChaCha20Algorithm();

			} else if (lower.Equals("chacha20-poly1305")) {
				return new ChaCha20Poly1305Algorithm();

			} else if (lower.Equals("salsa20")) {
				return new Salsa20Cipher();

			} else throw new System.Security.Cryptography.CryptographicException(
				"Could not create symmetric algorithm: \"" +
				name + "\" not supported.");
		}
	}
}
