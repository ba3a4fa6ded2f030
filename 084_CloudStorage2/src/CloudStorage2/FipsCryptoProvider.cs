/*
 * Limits choices to algorithms approved for FIPS mode and mostly delegates to platform classes in
 * System.Security.Cryptography. Some entries depend on the runtime: AES needs
 * AesCryptoServiceProvider to resolve in the static constructor, and GCM and CNG HMACs need
 * Windows with an OS major version above 5 that is not WinCE. The constructor builds the name
 * lists, and tlsHashNames copies hashNames and adds MD5-based names for TLS.
 * CreateHashAlgorithmByProviderName is the one path that builds those MD5 digests; the plain hash
 * factory rejects them.
 */
namespace CloudStorage2 {
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	
	internal sealed class FipsCryptoProvider : CryptoProvider
	{
		private ArrayList asymmetricNames = new ArrayList();
		private ArrayList hashNames = new ArrayList();
		private ArrayList tlsHashNames = new ArrayList();
		private ArrayList keyedHashNames = new ArrayList();
		private ArrayList randomNames = new ArrayList();
		private ArrayList symmetricNames = new ArrayList();

		public FipsCryptoProvider() : base()
		{

		    asymmetricNames.Add("rsa");
			asymmetricNames.Add("dsa");
			asymmetricNames.Add("ecdsa");

			hashNames.Add("sha1");
			hashNames.Add("sha256");
			hashNames.Add("sha-256");
			hashNames.Add("sha384");
			hashNames.Add("sha-384");
			hashNames.Add("sha512");
			hashNames.Add("sha-512");

			keyedHashNames.Add("hmacsha1");
			keyedHashNames.Add("hmacsha256");
			keyedHashNames.Add("hmacsha384");
			keyedHashNames.Add("hmacsha512");

			randomNames.Add("rng");

		    // AesProviderType is set by the static constructor, which runs before any instance
		    // constructor, so the check here already sees the resolved value.
		    if (AesProviderType != null) {
		        symmetricNames.Add("aes");
		    }

            if (CryptoBase.IsWindowsPlatform()) {
                bool gcmSupported;
                
                // GCM is listed only when the OS major version is above 5 and the platform is not
                // WinCE; on an OS with major version 5, for example, the name is left out.
                gcmSupported = System.Environment.OSVersion.Version.Major > 5 &&
                    System.Environment.OSVersion.Platform != PlatformID.WinCE;
                
                if (gcmSupported) {
                    symmetricNames.Add("aes-gcm");
                }
            }

			// AddRange copies hashNames as it stands now, so this must come after every hash name
			// is added. Later changes to hashNames do not reach tlsHashNames.
			tlsHashNames.AddRange(hashNames);
			tlsHashNames.Add("md5");
			tlsHashNames.Add("md5sha1");   	// Not compliant, but we need it for TLS.

		} // !FipsCryptoProvider


		public override string GetProviderName() {
			return "Northwind Default FIPS-Compliant Crypto Provider";
		} // !GetProviderName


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
			// Without the 3DES allowance the shared list is returned. With it, a fresh copy gains
			// "3des" and "tripledes", so the stored list is never changed and each call allocates
			// a new list.
			if (!CryptoBase.Allow3DesInFips) {
				return symmetricNames;
			}

			ArrayList names;
			names = new ArrayList(symmetricNames);
			names.Add("3des");
			names.Add("tripledes");

			return names;
		} // !GetSignatureNames
		

		public override AsymmetricAlgorithm
				CreateAsymmetricAlgorithmByName(string name) {
			string lower;
			
			lower = name.ToLower();
						
			if (lower.Equals("rsa")) {
				return new System.Security.Cryptography.
					RSACryptoServiceProvider();

			} else if (lower.Equals("dsa")) {
				return new System.Security.Cryptography.
					DSACryptoServiceProvider();

			} else if (lower.EndsWith("ecdsa", System.StringComparison.Ordinal) ||
				lower.Equals("ecdh")
			) {
				return new CngEccAlgorithm();
			
			} else throw new System.Security.Cryptography.
				CryptographicException("Could not create " +
				"asymmetric algorithm: \"" + name + "\" not supported.");
		} // !CreateAsymmetricAlgorithmByName
		
		
		public override HashAlgorithm CreateHashAlgorithmByName(string name) {
			string lower;
			
			lower = name.ToLower();
			
			if (lower.Equals("sha1")) {
				return System.Security.Cryptography.SHA1.Create();
			
			} else if (lower.Equals("sha256") || lower.Equals("sha-256")) {
				return System.Security.Cryptography.SHA256.Create();
			
			} else if (lower.Equals("sha384") || lower.Equals("sha-384")) {
				return System.Security.Cryptography.SHA384.Create();
			
			} else if (lower.Equals("sha512") || lower.Equals("sha-512")) {
				return System.Security.Cryptography.SHA512.Create();
			
			} else {
    			// MD5 and MD2 get their own message naming FIPS mode, so callers can tell a
    			// refused algorithm from an unknown one.
    			if (lower.Equals("md5") || lower.Equals("md2")) {
    				throw new System.Security.Cryptography.CryptographicException(
    					"Hash algorithm \"" + name + "\" is not supported in " +
    					"FIPS compliance mode.");
    			}
			    
    			throw new System.Security.Cryptography.CryptographicException(
    			    "Could not create hash " +
    				"algorithm: \"" + name + "\" not supported."
                );
            }
		} // !CreateHashAlgorithmByName


		public override HashAlgorithm CreateHashAlgorithmByProviderName(string name) {
			string lower;

			lower = name.ToLower();

			// MD5 and MD5-SHA1 are built here before delegating, so this path allows them even
			// though CreateHashAlgorithmByName would reject "md5".
			if (lower.Equals("md5")) {
				return new Md5Digest();
			} else if (lower.Equals("md5sha1")) {
				return new DualHashAlgorithm();
			} else {
				return CreateHashAlgorithmByName(name);
			}
		} // !CreateHashAlgorithmByProviderName
		
		
		public override KeyedHashAlgorithm
				CreateKeyedHashAlgorithmByName(string name) {
			string lower;
			
			lower = name.ToLower();
			
			if (lower.Equals("hmacsha1")) {
				// HMAC-SHA1 is the only keyed hash returned without a platform check.
				return new System.Security.Cryptography.HMACSHA1();
							
			} else {
			    if (CryptoBase.IsWindowsPlatform()) {
                    bool cngSupported;

                    // This is the same OS test as the GCM check in the constructor. On a platform
                    // that fails it, "hmacsha256" and the others fall through to the exception.
                    cngSupported = System.Environment.OSVersion.Version.Major > 5 &&
                        System.Environment.OSVersion.Platform != PlatformID.WinCE;

                    if (cngSupported) {
			            if (lower.Equals("hmacsha256")) {
			                return new CngHmacSha256();
			            } else if (lower.Equals("hmacsha384")) {
			                return new CngHmacSha384();
			            } else if (lower.Equals("hmacsha512")) {
			                return new CngHmacSha512();
			            }
			        }
			    }

			    throw new System.Security.Cryptography.
				    CryptographicException("Could not create " +
				    "keyed hash algorithm: \"" + name + "\" not supported.");
			}
		} // !CreateKeyedHashAlgorithmByName


		public override
				RandomNumberGenerator
				CreateRandomNumberGeneratorByName(string name) {
			string lower;
			
			lower = name.ToLower();
			
			if (lower.Equals("rng")) {
				return System.Security.Cryptography.RandomNumberGenerator.
					Create();
							
			} else throw new System.Security.Cryptography.
				CryptographicException(
				"Could not create random number generator: \"" + name +
				"\" not supported.");
		} // !CreateRandomNumberGeneratorByName
		
		
		public override SymmetricAlgorithm
				CreateSymmetricAlgorithmByName(string name) {
			string lower;
			
			lower = name.ToLower();
			
			// AES is offered only when the reflected type resolved; Activator.CreateInstance
			// builds it through its parameterless constructor, and the result is cast to
			// SymmetricAlgorithm.
			if (lower.Equals("aes") && AesProviderType != null) {
				return (SymmetricAlgorithm) Activator.CreateInstance(AesProviderType);
							
			} else if ((lower.Equals("3des") || lower.Equals("tripledes")) &&
					CryptoBase.Allow3DesInFips) {
				return System.Security.Cryptography.TripleDES.Create();
			} else if (ByteArrayHelper.SameIgnoringCase(name, "aes-gcm") && CryptoBase.IsWindowsPlatform()) {
		        return new PrimitiveGcmCipher();
			} else throw new System.Security.Cryptography.
				CryptographicException("Could not create symmetric " +
				"algorithm: \"" +
				name + "\" not supported.");
		} // !CreateSymmetricAlgorithmByName


	    
	    /// <summary>
	    /// Resolved once per process by the static constructor; it stays null when the type cannot
	    /// be loaded, and that disables AES in this provider.
	    /// </summary>
	    protected static readonly Type AesProviderType;
	    
	    
	    static FipsCryptoProvider() {
	        // This Type.GetType overload returns null rather than throwing when the
	        // assembly-qualified name does not resolve.
	        AesProviderType = Type.GetType(
	            "System.Security.Cryptography.AesCryptoServiceProvider, " +
	            "System.Core, Version=3.5.0.0, Culture=neutral, " +
	            "PublicKeyToken=b77a5c561934e089"
            );
		} // !cctor
	} // !FipsCryptoProvider
} // !CloudStorage2
