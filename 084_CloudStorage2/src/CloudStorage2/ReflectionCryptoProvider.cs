/*
 * Wraps an arbitrary object, named by type at construction, and forwards every CryptoProvider call
 * to it by reflection. Method names such as "getHashAlgorithms" are capitalized to
 * "GetHashAlgorithms" and looked up by the exact runtime types of the arguments. Each reflection
 * failure becomes a CryptographicException. The keyed-name and provider-name hash queries catch
 * that exception and fall back to the plain hash calls.
 */
namespace CloudStorage2 {
	using System;
	using System.Collections;
	
	using System.Security.Cryptography;


	internal sealed class ReflectionCryptoProvider : CryptoProvider
	{
        /// <summary>
        /// Upper-cases only the first character with the invariant culture, so "getHashAlgorithm"
        /// becomes "GetHashAlgorithm". An empty value throws on value[0]; InvokeMethod catches that
        /// along with its other failures.
        /// </summary>
        private static string Capitalize(string value) {
            char first;
            
            first = value[0];
            
            if (!Char.IsUpper(first)) {
                value =
                    Char.ToUpper(first, System.Globalization.
                    CultureInfo.InvariantCulture) + ByteArrayHelper.SubstringStartingAt(value, 1);
            }
            
            return value;
        } // !Capitalize
		
		
		private static object InvokeMethod(object target, string method, object[] args) {
			try {
                method = Capitalize(method);

                Type[] types;
                types = new Type[0];

                // A null args array means a parameterless method. Otherwise each argument's
                // runtime type goes into the signature, so a null element throws here and is
                // reported as a missing method.
                if (args != null) {
                    types = new Type[args.Length];

                    for (int index = 0; index < args.Length; index++) {
                        types[index] = args[index].GetType();
                    }
                }

                Type type;
                type = target.GetType();

                System.Reflection.MethodInfo info;
				// When no method matches, GetMethod returns null and Invoke throws. The catch also
				// takes any exception raised inside the target method, so every failure shows up
				// as "does not exist".
				info = type.GetMethod(method, types);

				return info.Invoke(target, args);
			} catch (System.Exception) {
				throw new CryptographicException("Could not call method \"" + method
					+ "\": method does not exist.");
			}
		} // !InvokeMethod


		private static object InvokeFactory(object target, string method, string name, string kind) {
			try {
				// The name is the only argument, so the target must have a public method taking a
				// single string.
				return InvokeMethod(target, method, new object[] { name });
			} catch (Exception ex) {
				throw new CryptographicException("Could not create instance of " + kind
					+ " \"" + name + "\": " + CryptoException.ExceptionMessage(ex));
			} // !catch
		} // !InvokeFactory

		
		private string providerName = "";
		private object providerInstance = null;

		public ReflectionCryptoProvider(string typeName) {
			// Type.GetType resolves typeName, and CryptoProvider.CreateInstanceOfType builds the
			// wrapped object. The type name itself is kept as the provider name.
			providerInstance = CryptoProvider.CreateInstanceOfType(Type.GetType(typeName));
			providerName = typeName;
		}
		
		public override string GetProviderName() {
			return providerName;
		} // !GetProviderName
		
		
		public override IList GetSymmetricAlgorithmNames() {
			return (IList) InvokeMethod(providerInstance, "getAsymmetricAlgorithms", null);
		} // !GetSymmetricAlgorithmNames
		
		
		public override IList GetHashAlgorithmNames() {
			return (IList) InvokeMethod(providerInstance, "getHashAlgorithms", null);
		} // !GetHashAlgorithmNames
		
		
		public override IList GetKeyedHashAlgorithmNames() {
			try {
				// A wrapped object without the TLS-specific list method falls back to the general
				// hash list.
				return (IList) InvokeMethod(providerInstance, "getTLSHashAlgorithms", null);	
			} catch (CryptographicException) {
				return this.GetHashAlgorithmNames();
			}
		} // !GetKeyedHashAlgorithmNames
		
		
		public override IList GetRandomNames() {
			return (IList) InvokeMethod(providerInstance, "getKeyedHashAlgorithms", null);
		} // !GetRandomNames
		
		
		public override IList GetAsymmetricAlgorithmNames() {
			return (IList) InvokeMethod(providerInstance, "getRandomNumberGenerators", null);
		} // !GetAsymmetricAlgorithmNames
		
		
		public override IList GetSignatureNames() {
			return (IList) InvokeMethod(providerInstance, "getSymmetricAlgorithms", null);
		} // !GetSignatureNames
		
		
		public override AsymmetricAlgorithm
				CreateAsymmetricAlgorithmByName(string name) {
			return (AsymmetricAlgorithm)
				InvokeFactory(providerInstance, "getAsymmetricAlgorithm", name,
					"asymmetric algorithm");
		} // !CreateAsymmetricAlgorithmByName
		
		
		public override HashAlgorithm CreateHashAlgorithmByName(string name) {
			return (HashAlgorithm)
				InvokeFactory(providerInstance, "getHashAlgorithm", name, "hash algorithm");
		} // !CreateHashAlgorithmByName


		public override HashAlgorithm CreateHashAlgorithmByProviderName(string name) {
			try {
				return (HashAlgorithm)
					InvokeFactory(providerInstance, "getHashAlgorithm", name, "tls hash algorithm");
			} catch (CryptographicException) {
				return CreateHashAlgorithmByName(name);
			}
		} // !CreateHashAlgorithmByProviderName
		
		
		public override KeyedHashAlgorithm
				CreateKeyedHashAlgorithmByName(string name) {
			return (KeyedHashAlgorithm)
				InvokeFactory(providerInstance, "getKeyedHashAlgorithm", name,
					"keyed hash algorithm");
		} // !CreateKeyedHashAlgorithmByName

		
		public override
				RandomNumberGenerator
				CreateRandomNumberGeneratorByName(string name) {
			return (RandomNumberGenerator)
				InvokeFactory(providerInstance, "getRandomNumberGenerator", name, "random number generator");
		} // !CreateRandomNumberGeneratorByName
		
		
		public override SymmetricAlgorithm
				CreateSymmetricAlgorithmByName(string name) {			
			return (SymmetricAlgorithm)
				InvokeFactory(providerInstance, "getSymmetricAlgorithm", name,
					"symmetric algorithm");
		} // !CreateSymmetricAlgorithmByName
	} // !ReflectionCryptoProvider
} // !CloudStorage2
