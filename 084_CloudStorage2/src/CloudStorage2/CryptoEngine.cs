/*
 * Picks and drives one cryptographic provider at a time for hashing, HMAC, RSA, DSA, EdDSA,
 * symmetric ciphers or random bytes. It chooses among CNG, platform and managed implementations
 * from the FIPS flag and cryptoApiMode in CryptoProviderBase. Each Initialize method validates the
 * name, records a numeric algorithmId and stores one provider object. The matching Update, Sign,
 * Verify or Encrypt calls then cast that provider back to its interface, so an engine must be
 * initialised first and serves the kind it was last initialised for. Static helpers cover one-shot
 * hashing and HMAC, key generation, key derivation and random numbers, sharing three lazily
 * initialised engines and a platform-support cache.
 */
using System;
using System.Security.Cryptography;
using System.Globalization;

namespace CloudStorage2 {
	internal sealed class CryptoEngine 
	{
		/// <summary>
		/// Numeric id of the last Initialize call. Hash ids are 23–45 and HMAC ids 46–52, from
		/// GetHashId and GetHmacId; cipher ids are 0–16, from GetCipherId. RSA uses 17, DSA 18, the
		/// EdDsa methods 22 and random 54. It stays -1 until the first Initialize, which is what
		/// IsUnset tests.
		/// </summary>
		private int algorithmId   = -1;

		/// <summary>
		/// Holds the current provider as Object. The As* helpers below cast it without checking, so
		/// calling a method of another kind than the last Initialize raises InvalidCastException
		/// when the provider does not implement that interface.
		/// </summary>
		private Object provider;

		private IChunkWriter AsHash() {
			return (IChunkWriter) provider;
		}

		private IDataBlockProcessor AsHmac() {
			return (IDataBlockProcessor) provider;
		}

		private IRsaKeyStore AsRsa() {
			return (IRsaKeyStore) provider;
		}

		private IDsaKeyStore AsDsa() {
			return (IDsaKeyStore) provider;
		}

		private ICryptoContext AsEdDsa() {
			return (ICryptoContext) provider;
		}

		private ISymmetricCipher AsCipher() {
			return (ISymmetricCipher) provider;
		}

		private RandomNumberGenerator AsRandom() {
			return (RandomNumberGenerator) provider;
		}

		public CryptoEngine() {
		}

		/// <summary>
		/// FillRandom relies on this to initialise each shared random engine only once.
		/// </summary>
		public bool IsUnset() {
			return (algorithmId == -1);
		}

		/// <summary>
		/// Resets key or digest state by algorithmId. Cipher ids 0–16, random (54) and the unset -1
		/// fall through every branch and do nothing, and a CryptographicException from a reset is
		/// swallowed.
		/// </summary>
		public void FinalizeProvider() {
			try {
				if (algorithmId == 17) {
					AsRsa().Reset();
				}
				else if (algorithmId == 18) {
					AsDsa().ResetKey();
				}
				else if (algorithmId == 22) {
					AsEdDsa().ClearEdDsaKey();
				}
				else if (algorithmId >= 23 && algorithmId <= 45) {
					AsHash().Reset();
				}
				else if (algorithmId >= 46 && algorithmId <= 52) {
					AsHmac().Reset();
				}
			}
			catch (CryptographicException) {
			}
		}

		public static bool IsFipsMode() {
			return CryptoProviderBase.useFipsCompliant;
		}

		/// <summary>
		/// cryptoApiMode 1 forces platform providers and 2 managed ones. Any other value lets
		/// InitializeHash, InitializeHmac and InitializeSymmetricWithMode choose per algorithm
		/// through IsHashManaged or IsSymmetricManaged.
		/// </summary>
		public static bool IsPlatformMode() {
			return (CryptoProviderBase.cryptoApiMode == 1);
		}

		public static bool IsManagedMode() {
			return (CryptoProviderBase.cryptoApiMode == 2);
		}

		/*
		 * Public Methods
		 */
		 
		//	HashOneShot
		public static byte[] ComputeHash(string algorithm, byte[] data) {
			// A fresh engine per call, so nothing is shared between calls. Every failure,
			// including the CryptographicException from validation, reaches the caller wrapped in
			// CodecException.
			CryptoEngine engine = new CryptoEngine();
			try {
				engine.InitializeHash(algorithm);
				engine.UpdateHash(data, true);
				return engine.GetHashResult();
			}
			catch (Exception e) {
				throw new CodecException(e);
			}
		}

		//	Hash
		public byte[] GetHashResult() {
			return AsHash().GetHash();
		}

		//	Hash
		public void InitializeHash(string algorithm) {
			InitializeHashWithMode(algorithm, false);
		}

		//	Hash
		public void InitializeHashWithMode(string algorithm, bool useManagedDigest) {
			// Lower-cases with the invariant culture so a name like "SHA-256" matches under any
			// locale. Validation, the id and SelectAlgorithm all use this form.
			string lowerCaseAlgorithm = algorithm.ToLower(CultureInfo.InvariantCulture);
			ValidateHashAlgorithm(lowerCaseAlgorithm);
			// The id is set only after validation passes, so a rejected name leaves algorithmId
			// and provider as they were.
			algorithmId = GetHashId(lowerCaseAlgorithm);
			// FIPS mode always uses the CNG hash whatever useManagedDigest says. Platform mode rejects a request
			// for the managed digest (useManagedDigest true) instead of falling back to it.
			if (IsFipsMode()) {
				this.provider = new CngHashAlgorithm();
			}
			else if (IsPlatformMode()) {
				if (!IsHashManaged(algorithm) || useManagedDigest) {
					throw new CryptographicException("Could not create hash algorithm: \"" + algorithm + "\" is not supported in platform implementations.");
				}
				this.provider = new PlatformHash();
			}
			else if (IsManagedMode()) {
				this.provider = new HashDigest();
			}
			else if (IsHashManaged(lowerCaseAlgorithm) && !useManagedDigest) {
				this.provider = new PlatformHash();
			}
			else {
				this.provider = new HashDigest();
			}
			// SelectAlgorithm runs only after the provider is chosen, with the lower-cased name.
			AsHash().SelectAlgorithm(lowerCaseAlgorithm);
			return;
		}

		//	HashData
		public byte[] HashBytes(byte[] data) {
			// Resets the previous digest state through FinalizeProvider first, so one initialised
			// engine can hash many inputs in turn, each as a single final block.
			FinalizeProvider();
			UpdateHash(data, true);
			return GetHashResult();
		}

		//	HashData
		public void UpdateHash(byte[] data, bool isFinal) {
			// Hashes the whole array; data must not be null because its Length is read here.
			UpdateHashRange(data, 0, data.Length, isFinal);
		}

		//	HashData
		public void UpdateHashRange(byte[] data, int offset, int count, bool isFinal) {
			// offset, count and isFinal are forwarded unchanged, with no range check in this
			// method.
			AsHash().Transform(data, offset, count, isFinal);
		}

		private void ValidateHashAlgorithm(string algorithm) {
			int num = GetHashId(algorithm);
			if (num == -1) {
				throw new CryptographicException("Could not create hash algorithm: \"" + algorithm + "\" not supported.");
			}
			// In FIPS mode only ids 23, 25, 27 and 30 pass, which GetHashId gives for sha1,
			// sha256, sha512 and sha384; md5 (24), for example, is refused.
			if (IsFipsMode()) {
				bool notAllowed;
				switch (num) {
					case 23:
					case 25:
					case 30:
						notAllowed = false;
						break;
					default:
						notAllowed = (num != 27);
						break;
				}
				if (notAllowed) {
					throw new CryptographicException("Hash algorithm \"" + algorithm + "\" is not supported in FIPS compliance mode.");
				}
			}
		}

		/// <summary>
		/// Gives the digest length in bytes, or -1 for an unknown name: "SHA-256" maps to id 25 and
		/// then to 32.
		/// </summary>
		public static int GetHashOutputSize(string algorithm) {
			return GetHashSizeById(GetHashId(algorithm));
		}

		/// <summary>
		/// Sizes are in bytes per hash id from GetHashId, for example sha1 20, md5 16, shake128 32,
		/// md5sha1 36. HMAC, cipher and unknown ids give -1.
		/// </summary>
		public static int GetHashSizeById(int hashId) {
			switch (hashId) {
				case 23:
					return 20;
				case 24:
					return 16;
				case 25:
					return 32;
				case 26:
					return 28;
				case 27:
					return 64;
				case 28:
					return 28;
				case 29:
					return 32;
				case 30:
					return 48;
				case 35:
					return 28;
				case 36:
					return 32;
				case 37:
					return 48;
				case 38:
					return 64;
				case 41:
					return 28;
				case 42:
					return 32;
				case 43:
					return 48;
				case 44:
					return 64;
				case 39:
					return 32;
				case 40:
					return 64;
				case 32:
					return 16;
				case 33:
					return 16;
				case 34:
					return 36;
				case 45:
					return 64;
				case 31:
					return 20;
				default:
					return -1;
			}
		}

		/*
 * Public Methods
 */
		 
		//	HmacOneShot
		public static byte[] ComputeHmac(string algorithm, byte[] key, byte[] data) {
			// As in ComputeHash, a fresh engine is used per call and every failure is rethrown as
			// CodecException.
			CryptoEngine engine = new CryptoEngine();
			try {
				engine.InitializeHmac(algorithm, key);
				engine.UpdateHmac(data, true);
				return engine.GetHmacResult();
			}
			catch (Exception e) {
				throw new CodecException(e);
			}
		}

		//	MacData
		public byte[] GetHmacResult() {
			return AsHmac().GetHash();
		}

		//	MacData
		public void InitializeHmac(string algorithm, byte[] key) {
			string lowerCaseAlgorithm = algorithm.ToLower(CultureInfo.InvariantCulture);
			// GetHmacId strips hyphens, so "HMAC-SHA-256" and "hmacsha256" both give id 48.
			ValidateHmacAlgorithm(lowerCaseAlgorithm);
			algorithmId = GetHmacId(lowerCaseAlgorithm);
			if (IsFipsMode()) {
				this.provider = new PlatformHmac();
			}
			else if (IsPlatformMode()) {
				this.provider = new PlatformHmac();
				// IsHashManaged tries GetHashId first; an HMAC name such as hmacsha256 is not a
				// hash name, so it is answered through GetHmacId and
				// PlatformHmac.IsKeyedSupported.
				if (!IsHashManaged(algorithm)) {
					throw new CryptographicException("Could not create HMAC algorithm: \"" + algorithm + "\" is not supported in platform implementations.");
				}
			}
			else if (IsManagedMode()) {
				this.provider = new KeyedHashDigest();
			}
			else if (IsHashManaged(lowerCaseAlgorithm)) {
				this.provider = new PlatformHmac();
			}
			else {
				this.provider = new KeyedHashDigest();
			}
			// SelectKeyedAlgorithm receives the name as passed in, not the lower-cased copy,
			// together with the key.
			AsHmac().SelectKeyedAlgorithm(algorithm, key);
		}

		//	MacData
		public void UpdateHmac(byte[] data, bool isFinal) {
			UpdateHmacRange(data, 0, data.Length, isFinal);
		}

		//	MacData
		public void UpdateHmacRange(byte[] data, int offset, int count, bool isFinal) {
			AsHmac().Transform(data, offset, count, isFinal);
		}

		private void ValidateHmacAlgorithm(string algorithm) {
			int num = GetHmacId(algorithm);
			if (num == -1) {
				throw new CryptographicException("Could not create keyed hash algorithm: \"" + algorithm + "\" not supported.");
			}
			// In FIPS mode only ids 46, 48, 50 and 51 pass, which GetHmacId gives for hmacsha1,
			// hmacsha256, hmacsha512 and hmacsha384.
			if (IsFipsMode()) {
				bool notAllowed;
				switch (num) {
					case 46:
					case 48:
					case 51:
						notAllowed = false;
						break;
					default:
						notAllowed = (num != 50);
						break;
				}
				if (notAllowed) {
					throw new CryptographicException("Could not create keyed hash algorithm: \"" + algorithm + "\" not supported.");
				}
			}
		}

		public void InitializeRsaFromHandle(nint keyHandle) {
			InitializeRsaFromHandleWithHash(keyHandle, "");
		}

		/// <summary>
		/// Always uses CngRsaKey, whatever the mode; the pin goes to ImportProtectedHandle, and
		/// InitializeRsaFromHandle passes an empty string.
		/// </summary>
		public void InitializeRsaFromHandleWithHash(nint keyHandle, string pin) {
			provider = new CngRsaKey();
			algorithmId = 17;
			((CngRsaKey) provider).ImportProtectedHandle(keyHandle, pin);
		}

		//	RSASetKeyPairEx
		public void InitializeRsa(RSAParameters parameters) {
			algorithmId = 17;
			// In FIPS or platform mode on Windows, CNG is chosen when P and Q are present but the
			// CRT values are incomplete, meaning DP or DQ is missing or InverseQ is missing. For
			// example, P, Q, DP and DQ without InverseQ go to CngRsaKey, while a full set or a
			// public-only key goes to PlatformRsa.
			if ((IsFipsMode() || IsPlatformMode()) && CryptoProviderBase.IsWindows() && parameters.P != null && parameters.Q != null && (!(parameters.DP != null && parameters.DQ != null) || parameters.InverseQ == null)) {
				provider = new CngRsaKey();
			}
			else if (IsFipsMode() || IsPlatformMode()) {
				provider = new PlatformRsa();
			}
			else {
				provider = new RsaCipher();
			}
			// Parameters are imported only after the provider has been chosen.
			AsRsa().Parameters(parameters);
		}

		//	Sign
		public byte[] SignRsa(byte[] a, string c, bool g, string h, int j) {
			// FIPS signing first needs a modulus of at least 2048 bits by GetRsaKeySize, then a
			// hash name CheckFipsRsaHash accepts. When g is true or the hash is not SHA1,
			// EnsureCngRsa must switch to a CngRsaKey, which succeeds only on Windows.
			if (IsFipsMode()) {
				if (GetRsaInstanceKeySize() < 2048) {
					throw new CryptographicException("RSA error: Could not generate signature: FIPS mode requires that the RSA modulus size for signature generation must be 2048 bits or more, but the size is only " + GetRsaInstanceKeySize() + " bits.");
				}
				CheckFipsRsaHash(c);
				if ((g || !c.ToUpper(CultureInfo.InvariantCulture).Equals("SHA1")) && !EnsureCngRsa()) {
					if (g) {
						throw new CryptographicException("RSA error: RSA PSS is not supported in FIPS mode.");
					}
					throw new CryptographicException("RSA error: The RSA hash algorithm is not supported in .NET FIPS mode. Only SHA1 is supported.");
				}
			}
			return AsRsa().Sign(a, c, g, h, j);
		}

		//	Verify
		public bool VerifyRsa(byte[] a, byte[] c, string g) {
			// Forwards with h false, l -1 and m true, passing g both as the hash name and as j.
			return VerifyRsaFull(a, c, g, false, g, -1, true);
		}

		//	Verify
		public bool VerifyRsaFull(byte[] a, byte[] c, string g, bool h, string j, int l, bool m) {
			// Applies the same FIPS hash and CNG checks as SignRsa, but no minimum key size is
			// enforced for verification.
			if (IsFipsMode()) {
				CheckFipsRsaHash(g);
				if ((h || !g.ToUpper(CultureInfo.InvariantCulture).Equals("SHA1")) && !EnsureCngRsa()) {
					if (h) {
						throw new CryptographicException("RSA error: RSA PSS is not supported in FIPS mode.");
					}
					throw new CryptographicException("RSA error: The RSA hash algorithm is not supported in .NET FIPS mode. Only SHA1 is supported.");
				}
			}
			return AsRsa().Verify(a, c, g, h, j, l, m);
		}
		
		//	RSAKeySize
		public static int GetRsaKeySize(RSAParameters parameters) {
			// Skips leading zero bytes, rounds the remaining byte count up to a multiple of 8
			// bytes and converts to bits. A 257-byte modulus with one leading zero gives 256, and
			// (256 + 7) / 8 * 8 * 8 = 2048; 255 bytes also gives 2048. A modulus of only zero
			// bytes keeps its full length.
			int modulusLength = parameters.Modulus.Length;
			for (int i = 0; i < modulusLength; i++) {
				if (parameters.Modulus[i] != 0) {
					modulusLength -= i;
					break;
				}
			}
			return (modulusLength + 7) / 8 * 8 * 8;
		}

		public int GetRsaInstanceKeySize() {
			return GetRsaKeySize(AsRsa().Parameters());
		}

		/// <summary>
		/// Returns true when the provider already is, or has just been swapped to, a CngRsaKey
		/// holding the same parameters. The swap stays for this engine, so later calls also use
		/// CNG. Off Windows it returns false and leaves the provider alone.
		/// </summary>
		private bool EnsureCngRsa() {
			if (provider is CngRsaKey) {
				return true;
			}
			if (CryptoProviderBase.IsWindows()) {
				CngRsaKey cngKey = new CngRsaKey();
				cngKey.Parameters(AsRsa().Parameters());
				this.provider = cngKey;
				return true;
			}
			return false;
		}

		/*
 * Public Methods
 */
		 
		//	RSAGenerateKey
		public static RSAParameters GenerateRsaParameters(int keySize) {
			// FIPS and platform modes generate through PlatformRsa, any other mode through
			// RsaCipher. Only the parameters are returned, and no provider is kept on an engine.
			if (IsFipsMode() || IsPlatformMode()) {
				PlatformRsa platformRsa = new PlatformRsa();
				return platformRsa.GenerateKey(keySize);
			}
			RsaCipher rsaCipher = new RsaCipher();
			return rsaCipher.GenerateKey(keySize);
		}

		public static void CheckFipsRsaHash(string hashName) {
			// Null or empty names pass unchecked. Otherwise the upper-cased name must be exactly
			// SHA1, SHA256, SHA384, SHA512 or RAW, so a hyphenated form such as SHA-256 is
			// refused.
			if (hashName == null || hashName.Length == 0) {
				return;
			}
			hashName = hashName.ToUpper(CultureInfo.InvariantCulture);
			if (!hashName.Equals("SHA1") && !hashName.Equals("SHA256") && !hashName.Equals("SHA384") && !hashName.Equals("SHA512") && !hashName.Equals("RAW")) {
				throw new CryptographicException("RSA error: The hash algorithm is not supported in FIPS mode: " + hashName);
			}
		}

		public void InitializeDsa(DSAParameters parameters) {
			algorithmId = 18;
			// FIPS and platform modes use DsaCngKey2, any other mode the managed DsaAlgorithm2,
			// which replaces its signer on import.
			if (IsFipsMode() || IsPlatformMode()) {
				provider = new DsaCngKey2();
			}
			else {
				provider = new DsaAlgorithm2();
			}
			AsDsa().ImportParameters(parameters);
		}

		//	Sign
		public byte[] SignDsa(byte[] a, string c, int g) {
			// FIPS signing accepts only 2048 or 3072 bit keys, while VerifyDsa also accepts 1024.
			if (IsFipsMode() && GetDsaKeySize() != 2048 && GetDsaKeySize() != 3072) {
				throw new CryptographicException("DSA error: Could not generate signature: FIPS mode requires that the DSA key size for signature generation must be 2048 or 3072 bits, but the size is " + GetDsaKeySize() + " bits.");
			}
			return AsDsa().SignHash(a, c, g);
		}

		//	Verify
		public bool VerifyDsa(byte[] a, byte[] c, string g) {
			if (IsFipsMode() && GetDsaKeySize() != 1024 && GetDsaKeySize() != 2048 && GetDsaKeySize() != 3072) {
				throw new CryptographicException("DSA error: Could not verify signature: FIPS mode requires that the DSA key size for signature verification must be 1024, 2048 or 3072 bits, but the size is " + GetDsaKeySize() + " bits.");
			}
			return AsDsa().VerifySignature(a, c, g);
		}

		//	DSAKeySize
		public int GetDsaKeySize() {
			// Converts P's byte length to bits, adds 8 and rounds down to a multiple of 64. A
			// 256-byte P gives (2048 + 8) / 64 * 64 = 2048, a 128-byte P gives 1024, and a
			// 257-byte P gives (2056 + 8) / 64 * 64 = 2048.
			return (AsDsa().ExportParameters().P.Length * 8 + 8) / 64 * 64;
		}

		public static DSAParameters GenerateDsaParameters(int keySize) {
			if (IsFipsMode() || IsPlatformMode()) {
				DsaCngKey2 dsaCngKey = new DsaCngKey2();
				return dsaCngKey.GenerateKey(keySize);
			}
			DsaAlgorithm2 dsaAlgorithm = new DsaAlgorithm2();
			return dsaAlgorithm.GenerateKey(keySize);
		}

		public void InitializeEdDsaFromHandle(nint a) {
			InitializeEdDsaFromHandleWithName(a, "");
		}

		public void InitializeEdDsaFromHandleWithName(nint a, string c) {
			// Always uses the CNG EcDsaCngKey, whatever the mode; c goes to
			// ImportNonExportableKey, and InitializeEdDsaFromHandle passes an empty string.
			provider = new EcDsaCngKey();
			algorithmId = 22;
			((EcDsaCngKey) provider).ImportNonExportableKey(a, c);
		}

		public void InitializeEdDsaKey(EcParams a) {
			algorithmId = 22;
			if (IsFipsMode() || IsPlatformMode()) {
				// In FIPS mode a key whose IsEdwards() is true is refused before any provider is created.
				if (IsFipsMode() && a.IsEdwards()) {
					throw new CryptographicException("EdDSA is unsupported in FIPS mode.");
				}
				provider = new EcDsaCngKey();
			}
			else {
				// Outside FIPS and platform modes the managed EdDsaAlgorithm2 is used, which
				// builds a fresh EdDsaCore on import.
				provider = new EdDsaAlgorithm2();
			}
			AsEdDsa().ImportEdDsaKey(a);
		}

		public byte[] SignEdDsa(byte[] a) {
			// Each call sets the value afresh through SetContextLength, so SignEdDsa always signs
			// with 0.
			return SignEdDsaWithContext(a, 0);
		}

		public byte[] SignEdDsaWithContext(byte[] a, int c) {
			AsEdDsa().SetContextLength(c);
			return AsEdDsa().SignMessage(a);
		}

		public bool VerifyEdDsa(byte[] a, byte[] c) {
			return AsEdDsa().VerifyMessage(a, c);
		}

		public byte[] SignEdDsaPure(byte[] a) {
			// Passes false and an empty array as the extra arguments; VerifyEdDsaPure does the
			// same.
			return SignEdDsaDetailed(a, false, new byte[0]);
		}

		public byte[] SignEdDsaDetailed(byte[] a, bool c, byte[] g) {
			return AsEdDsa().SignMessageDetailed(a, c, g);
		}

		public bool VerifyEdDsaPure(byte[] a, byte[] c) {
			return VerifyEdDsaDetailed(a, c, false, new byte[0]);
		}

		public bool VerifyEdDsaDetailed(byte[] a, byte[] c, bool g, byte[] h) {
			return AsEdDsa().VerifyMessageDetailed(a, c, g, h);
		}

		public static EcParams GenerateEdDsaKey(int a) {
			if (IsFipsMode() || IsPlatformMode()) {
				// In FIPS mode the values 3 and 4 are refused before any provider exists. Other
				// values go to EcDsaCngKey in FIPS or platform mode and to EdDsaAlgorithm2
				// otherwise.
				if (IsFipsMode() && (a == 3 || a == 4)) {
					throw new CryptographicException("EdDSA is unsupported in FIPS mode.");
				}
				EcDsaCngKey ecDsaCngKey = new EcDsaCngKey();
				return ecDsaCngKey.GenerateEdDsaKeyPair(a);
			}
			EdDsaAlgorithm2 edDsaAlgorithm = new EdDsaAlgorithm2();
			return edDsaAlgorithm.GenerateEdDsaKeyPair(a);
		}
		
		//	InitSymmetricAlgorithm
		public void InitializeSymmetric(string algorithm, byte[] key, byte[] iv, bool h, CipherMode mode, PaddingMode padding) {
			// Passes an empty options string, so neither AESGCMSkipVerifyAuthTag nor FeedbackSize
			// applies.
			InitializeSymmetricWithMode(algorithm, key, iv, h, mode, padding, "");
		}

		//	InitSymmetricAlgorithm
		public void InitializeSymmetricWithMode(string algorithm, byte[] key, byte[] iv, bool h, CipherMode mode, PaddingMode padding, string options) {
			string lowerCaseAlgorithm = algorithm.ToLower(CultureInfo.InvariantCulture);
			// Validation reads key.Length and iv.Length, so key and iv must not be null.
			ValidateSymmetricAlgorithm(lowerCaseAlgorithm, key.Length, iv.Length, mode, padding, options);
			algorithmId = GetCipherId(lowerCaseAlgorithm);
			if (IsFipsMode()) {
				provider = new CngSymmetricAlgorithm();
			}
			else if (IsPlatformMode()) {
				// Platform mode refuses the skip-auth-tag option and any combination
				// IsSymmetricManaged rejects, instead of falling back to the managed cipher.
				if (options.Contains("AESGCMSkipVerifyAuthTag=true")) {
					throw new CryptographicException("Cloud not skip verifying the authentication tag of AES-GCM in platform implementations.");
				}
				if (!IsSymmetricManaged(algorithm, key.Length, iv.Length, mode, padding, options)) {
					throw new CryptographicException("Could not create symmetric algorithm: \"" + algorithm + "\" is not supported in platform implementations.");
				}
				// When PlatformAes.IsSupported accepts the name and mode it is used, otherwise the CNG
				// symmetric algorithm is used.
				if (PlatformAes.IsSupported(lowerCaseAlgorithm, mode)) {
					provider = new PlatformAes();
				}
				else {
					provider = new CngSymmetricAlgorithm();
				}
			}
			else if (IsManagedMode()) {
				provider = new SymmetricCipher();
			}
			else if (options.Contains("AESGCMSkipVerifyAuthTag=true")) {
				provider = new SymmetricCipher();
			}
			else if (IsSymmetricManaged(lowerCaseAlgorithm, key.Length, iv.Length, mode, padding, options)) {
				if (PlatformAes.IsSupported(lowerCaseAlgorithm, mode)) {
					provider = new PlatformAes();
				}
				else {
					provider = new CngSymmetricAlgorithm();
				}
			}
			else {
				provider = new SymmetricCipher();
			}
			// Initialize receives the lower-cased name and every other argument unchanged, options
			// included.
			AsCipher().Initialize(lowerCaseAlgorithm, key, iv, h, mode, padding, options);
		}

		public byte[] EncryptBlocks(byte[] data, int offset, int count, bool isFinal) {
			return AsCipher().Encrypt(data, offset, count, isFinal);
		}

		public byte[] DecryptBlocks(byte[] data, int offset, int count, bool isFinal) {
			return AsCipher().Decrypt(data, offset, count, isFinal);
		}

		public void SetIv(byte[] a, int c, byte[] g) {
			SetGcmIv(a, c, g, false);
		}

		public void SetGcmIv(byte[] a, int c, byte[] g, bool h) {
			// With the CNG provider and aes-gcm (id 15) the first argument must be exactly 12
			// bytes, the same IV size IsCngCipherSupported requires. Other providers get no size
			// check here.
			if (AsCipher() is CngSymmetricAlgorithm && algorithmId == 15 && a.Length != 12) {
				throw new CryptographicException("Invalid IV size: Windows CNG requires that the IV size for AES-GCM must be 96 bits.");
			}
			AsCipher().TransformBlock(a, c, g, h);
		}

		public byte[] FinalizeSymmetric(byte[] data, int offset, int count, bool isFinal) {
			return AsCipher().EncryptBlocks(data, offset, count, isFinal);
		}

		private void ValidateSymmetricAlgorithm(string algorithm, int keyLength, int ivLength, CipherMode mode, PaddingMode padding, string options) {
			// Checks run in order: unknown name, then DES without allowWeakAlgorithms, then the
			// FIPS rules. An unknown name therefore always gets the "not supported" message first.
			bool skipAuthTagCheck = options.Contains("AESGCMSkipVerifyAuthTag=true");
			int cipherId = GetCipherId(algorithm);
			if (cipherId == -1) {
				throw new CryptographicException("Could not create symmetric algorithm: \"" + algorithm + "\" not supported.");
			}
			if (cipherId == 1 && !IsDesAllowed()) {
				throw new CryptographicException("DES is deprecated.");
			}
			if (IsFipsMode()) {
				if (skipAuthTagCheck) {
					throw new CryptographicException("Cloud not skip verifying the authentication tag of AES-GCM in FIPS compliance mode.");
				}
				bool flag2;
				// FIPS allows aes, aes-ccm and aes-ocb (id 0) and aes-gcm (15). It allows 3des or
				// tripledes (2) only when IsAesAllowed, which in FIPS mode follows allow3Des.
				switch (cipherId) {
					case 0:
					case 15:
						flag2 = false;
						break;
					default:
						flag2 = (cipherId != 2 || !IsAesAllowed());
						break;
				}
				if (flag2) {
					throw new CryptographicException("Symmetric algorithm \"" + algorithm + "\" is not supported in FIPS compliance mode.");
				}
				if (mode == CipherMode.CTS) {
					throw new CryptographicException("CipherMode CTS is not supported in FIPS compliance mode.");
				}
				// OFB with FeedbackSize=8 gets the 8OFB message and every other OFB request gets
				// the next one, so no OFB mode passes in FIPS.
				if (mode == CipherMode.OFB && options.Contains("FeedbackSize=8")) {
					throw new CryptographicException("CipherMode 8OFB is not supported in FIPS compliance mode.");
				}
				if (mode == CipherMode.OFB) {
					throw new CryptographicException("CipherMode OFB is not supported in .NET FIPS compliance mode.");
				}
			}
		}

		/// <summary>
		/// Returns the private value in element 0 and the public value in element 1. The managed
		/// path draws keySize/8 random bytes, so keySize is taken as a bit count; a non-multiple of 8 is
		/// truncated.
		/// </summary>
		public static BigNumber4[] GenerateKeyAgreementPair(BigNumber4 generator, BigNumber4 modulus, int keySize) {
			if (IsFipsMode() || IsPlatformMode()) {
				// FIPS and platform modes delegate to DiffieHellmanKeyExchange. The managed path
				// draws the private value through GenerateRandomBytes, so it follows whichever
				// shared random source FillRandom picks.
				return DiffieHellmanKeyExchange.GenerateKeyPair(generator, modulus, keySize);
			}
			BigNumber4[] array = new BigNumber4[2]
			{
				new BigNumber4(1, GenerateRandomBytes(keySize / 8)),
				null
			};
			// The second element comes from generator.ModPower with the first element and modulus.
			array[1] = generator.ModPower(array[0], modulus);
			return array;
		}

		public static BigNumber4 ComputeModularPower(BigNumber4 peerPublic, BigNumber4 privateKey, BigNumber4 modulus, BigNumber4 generator) {
			if (IsFipsMode() || IsPlatformMode()) {
				// The FIPS and platform path wraps the bytes from DiffieHellmanKeyExchange in a
				// BigNumber4. The managed path does not use generator.
				return new BigNumber4(1, DiffieHellmanKeyExchange.DeriveSharedSecretSimple(peerPublic, privateKey, modulus, generator));
			}
			return peerPublic.ModPower(privateKey, modulus);
		}

		/// <summary>
		/// Fills count bytes from offset with random bytes, zero included. A null buffer or zero count does
		/// nothing, and the count is clipped to the space left after offset.
		/// </summary>
		public void FillRandomRange(byte[] buffer, int offset, int count) {
			if (buffer == null || count == 0) {
				return;
			}
			// A whole-buffer request is filled in place; a partial range goes through a temporary
			// array and Array.Copy. For example, a 40-byte buffer with offset 10 and count 50
			// clips count to 30 and fills bytes 10 to 39.
			if (offset == 0 && count == buffer.Length) {
				AsRandom().GetBytes(buffer);
				return;
			}
			count = System.Math.Min(count, buffer.Length - offset);
			byte[] array = new byte[count];
			AsRandom().GetBytes(array);
			Array.Copy(array, 0, buffer, offset, count);
		}

		public void InitializeRandom(string algorithm) {
			algorithmId = 54;
			string lowerCaseAlgorithm = algorithm.ToLower(CultureInfo.InvariantCulture);
			if (lowerCaseAlgorithm.Equals("hash_drbg")) {
				// Refused in FIPS mode with a CodecException, not a CryptographicException.
				if (IsFipsMode()) {
					throw new CodecException("Hash_DRBG is not supported in FIPS mode.");
				}
				try {
					provider = new HashDrbg();
				}
				catch (CryptographicException) {
				}
				return;
			}
			// Any name other than hash_drbg, in any case, gets RandomNumberGenerator.Create, so
			// the "rng" passed by FillRandom selects the system generator.
			provider = RandomNumberGenerator.Create();
		}

		/*
	 * Public Methods
	 */
		public static byte[] GenerateRandomBytes(int count) {
			// A count of 0 returns an empty array, because FillRandomRange returns at once for
			// zero.
			byte[] array = new byte[count];
			FillRandom(array, 0, count);
			return array;
		}

		/// <summary>
		/// Uses one shared lazily created generator per source, initialised under a lock on it.
		/// Every source gives uniformly random bytes, zero included.
		/// </summary>
		public static void FillRandom(byte[] buffer, int offset, int count) {
			// rngAlgorithm 2 selects the Hash_DRBG engine, which FIPS mode refuses. Otherwise FIPS
			// mode and the default each have their own system-generator engine. The lock covers
			// only the one-time InitializeRandom, and the fill runs after it is released.
			if (CryptoProviderBase.rngAlgorithm == 2) {
				if (IsFipsMode()) {
					throw new CodecException("Hash_DRBG is not supported in FIPS mode.");
				}
				lock (drbgRandom) {
					if (drbgRandom.IsUnset()) {
						drbgRandom.InitializeRandom("hash_drbg");
					}
				}
				drbgRandom.FillRandomRange(buffer, offset, count);
			}
			else if (IsFipsMode()) {
				lock (fipsRandom) {
					if (fipsRandom.IsUnset()) {
						fipsRandom.InitializeRandom("rng");
					}
				}
				fipsRandom.FillRandomRange(buffer, offset, count);
			}
			else {
				lock (defaultRandom) {
					if (defaultRandom.IsUnset()) {
						defaultRandom.InitializeRandom("rng");
					}
				}
				defaultRandom.FillRandomRange(buffer, offset, count);
			}
		}

		public static int NextRandomUInt31() {
			// Builds a big-endian int from 4 random bytes and clears the sign bit, giving 0 to
			// 2^31 - 1. For bytes 0x80 0x00 0x00 0x01 the shifts give a negative int, and the mask
			// leaves 1.
			byte[] array = GenerateRandomBytes(4);
			int num = 0;
			for (int i = 0; i < 4; i++) {
				num = (num << 8) + (array[i] & 0xFF);
			}
			return num & 0x7FFFFFFF;
		}

		public static int NextRandomBelow(int a) {
			int num = NextRandomUInt31();
			int num2 = a - 1;
			// For a power of two, (a * num) >> 31 keeps the top bits of num: a = 8 and num = 2^30
			// give 4.
			if ((a & num2) == 0) {
				return (int)((long)a * (long)num >> 31);
			}
			int num3;
			// Otherwise a draw whose block of size a would run past 2^31 - 1 is redrawn. i - (i %
			// a) + (a - 1) turns negative by overflow exactly then, so every result from 0 to a -
			// 1 is equally likely.
			for (int i = num; i - (num = i % a) + num2 < 0; i = num3) {
				num3 = NextRandomUInt31();
			}
			return num;
		}

		public static byte[] DerivePbkdf2(string hmacName, byte[] password, byte[] salt, int iterations, int keyLength) {
			// The HMAC name is upper-cased for both paths, and keyLength is the key length in bytes, which
			// the managed path converts to bits.
			hmacName = hmacName.ToUpper(CultureInfo.InvariantCulture);
			// FIPS mode also needs a salt of at least 16 bytes, and both FIPS and platform modes
			// need Windows for CngPbkdf2Helper.
			if (IsFipsMode() || IsPlatformMode()) {
				if (IsFipsMode() && salt.Length < 16) {
					throw new CryptographicException("Salt too short. FIPS mode requires that salt must be at least 16 bytes (128 bits), but the salt is only " + salt.Length + " bytes.");
				}
				if (!CryptoProviderBase.IsWindows()) {
					throw new CryptographicException("FIPS compliant PBKDF2 is supported for Windows only.");
				}
				return CngPbkdf2Helper.DeriveKey(iterations, hmacName, password, salt, keyLength);
			}
			Pbkdf2KeyDerivation pbkdf2 = new Pbkdf2KeyDerivation();
			pbkdf2.HmacName(hmacName);
			pbkdf2.KeyLength(keyLength * 8);
			pbkdf2.Password(password);
			pbkdf2.IterationCount(iterations);
			pbkdf2.Salt(salt);
			return pbkdf2.DeriveKey();
		}

		public static byte[] DeriveArgon2(int type, byte[] input, byte[] password, int iterations, int memoryCost, int parallelism, int tagLength) {
			// Passes empty secret and associated-data arrays.
			return DeriveArgon2Full(type, input, password, iterations, memoryCost, parallelism, tagLength, new byte[0], new byte[0]);
		}

		/// <summary>
		/// Argon2 has only a managed version, so FIPS and platform modes both refuse it. password is set
		/// as the password and input is the data passed to DeriveKey.
		/// </summary>
		public static byte[] DeriveArgon2Full(int type, byte[] input, byte[] password, int iterations, int memoryCost, int parallelism, int tagLength, byte[] secret, byte[] associatedData) {
			if (IsFipsMode()) {
				throw new CryptographicException("Argon2 is not supported in FIPS mode.");
			}
			if (IsPlatformMode()) {
				throw new CryptographicException("Argon2 is not supported in this implementation.");
			}
			// Every setting is applied before DeriveKey, which receives the whole of input from
			// offset 0.
			Argon2Engine argon2 = new Argon2Engine();
			argon2.SetType(type);
			argon2.SetIterations(iterations);
			argon2.SetMemoryCost(memoryCost);
			argon2.SetParallelism(parallelism);
			argon2.SetTagLength(tagLength);
			argon2.SetPassword(password);
			argon2.SetSecret(secret);
			argon2.SetAssociatedData(associatedData);
			return argon2.DeriveKey(input, 0, input.Length);
		}

		public static int ParseArgon2Type(string typeName) {
			// Comparison ignores case, so "ARGON2ID" gives 2; any other name throws
			// CryptographicException.
			if (StringUtil.EqualsNoCase(typeName, "Argon2d")) {
				return 0;
			}
			if (StringUtil.EqualsNoCase(typeName, "Argon2i")) {
				return 1;
			}
			if (StringUtil.EqualsNoCase(typeName, "Argon2id")) {
				return 2;
			}
			throw new CryptographicException("Unsupported Argon2 type.");
		}
		
		/// <summary>
		/// Answers whether the platform implementation accepts a hash or HMAC name. It asks
		/// PlatformHash.IsSupported or PlatformHmac.IsKeyedSupported once per id and caches 1 for
		/// yes and 2 for no, with 0 meaning not asked yet. Hash names are tried first, and a name
		/// that is neither throws CodecException.
		/// </summary>
		public static bool IsHashManaged(string algorithm) {
			int id = GetHashId(algorithm);
			if (id != -1) {
				// Both lookups lock the shared array, so concurrent first calls for one id ask the
				// platform only once.
				lock (platformSupport) {
					if (platformSupport[id] == 0) {
						platformSupport[id] = ((!PlatformHash.IsSupported(algorithm)) ? ((byte) 2) : ((byte) 1));
					}
					return platformSupport[id] == 1;
				}
			}
			id = GetHmacId(algorithm);
			if (id != -1) {
				lock (platformSupport) {
					if (platformSupport[id] == 0) {
						platformSupport[id] = ((!PlatformHmac.IsKeyedSupported(algorithm)) ? ((byte) 2) : ((byte) 1));
					}
					return platformSupport[id] == 1;
				}
			}
			throw new CodecException(algorithm + " is not supported.");
		}

		public static bool IsSymmetricManaged(string algorithm, int keyLength, int ivLength, CipherMode mode, PaddingMode padding, string options) {
			// Returns true when PlatformAes accepts the name and mode, otherwise the answer of
			// IsCngCipherSupported; unknown names throw CodecException.
			int cipherId = GetCipherId(algorithm);
			if (cipherId != -1) {
				if (PlatformAes.IsSupported(algorithm, mode)) {
					return true;
				}
				// The keyLength is not used, and the ivLength is passed as the size checked
				// against 12 for AES-GCM.
				return IsCngCipherSupported(algorithm, ivLength, mode, options);
			}
			throw new CodecException(algorithm + " is not supported.");
		}

		private static bool IsCngCipherSupported(string algorithm, int ivLength, CipherMode mode, string options)
		{
			// aes-ccm and aes-ocb share id 0 with aes, so they are told apart here by name and
			// never reach CNG. This comparison uses the name as given, without lower-casing.
			if (algorithm.Equals("aes-ccm") || algorithm.Equals("aes-ocb"))
			{
				return false;
			}
			int cipherId = GetCipherId(algorithm);
			// Off Windows nothing counts as CNG-supported. On Windows, aes-gcm needs a 12-byte IV.
			// aes accepts ECB, CBC and the enum value 6, and accepts CFB with FeedbackSize=8 or
			// when CngCipher.SupportsFullBlockCfb is true.
			if (CryptoProviderBase.IsWindows())
			{
				if (cipherId == 15 && ivLength == 12)
				{
					return true;
				}
				if (cipherId == 0)
				{
					if (mode == CipherMode.ECB || mode == CipherMode.CBC || mode == (CipherMode)6)
					{
						return true;
					}
					if (mode == CipherMode.CFB)
					{
						if (options.Contains("FeedbackSize=8"))
						{
							return true;
						}
						return CngCipher.SupportsFullBlockCfb;
					}
				}
			}
			return false;
		}

		public static bool IsDesAllowed() {
			// Gates only the des name (id 1) in ValidateSymmetricAlgorithm.
			return CryptoProviderBase.allowWeakAlgorithms;
		}

		public static bool IsAesAllowed() {
			// True outside FIPS mode; in FIPS mode it follows allow3Des and gates the 3des id (2)
			// in ValidateSymmetricAlgorithm.
			return (!IsFipsMode() || CryptoProviderBase.allow3Des);
		}

		private static int GetHashId(string algorithm) {
			// Lower-cases again so any case works. Hyphenated and plain spellings share an id, so
			// "SHA-1" and "sha1" both give 23. Unknown names give -1, which callers treat as
			// unsupported.
			algorithm = algorithm.ToLower(CultureInfo.InvariantCulture);
			if (algorithm.Equals("sha1") || algorithm.Equals("sha-1")) {
				return 23;
			}
			if (algorithm.Equals("md5")) {
				return 24;
			}
			if (algorithm.Equals("sha256") || algorithm.Equals("sha-256")) {
				return 25;
			}
			if (algorithm.Equals("sha224") || algorithm.Equals("sha-224")) {
				return 26;
			}
			if (algorithm.Equals("sha512") || algorithm.Equals("sha-512")) {
				return 27;
			}
			if (algorithm.Equals("sha512/224") || algorithm.Equals("sha-512/224")) {
				return 28;
			}
			if (algorithm.Equals("sha512/256") || algorithm.Equals("sha-512/256")) {
				return 29;
			}
			if (algorithm.Equals("sha384") || algorithm.Equals("sha-384")) {
				return 30;
			}
			if (algorithm.Equals("sha3_224") || algorithm.Equals("sha3-224")) {
				return 35;
			}
			if (algorithm.Equals("sha3_256") || algorithm.Equals("sha3-256")) {
				return 36;
			}
			if (algorithm.Equals("sha3_384") || algorithm.Equals("sha3-384")) {
				return 37;
			}
			if (algorithm.Equals("sha3_512") || algorithm.Equals("sha3-512")) {
				return 38;
			}
			if (algorithm.Equals("keccak224")) {
				return 41;
			}
			if (algorithm.Equals("keccak256")) {
				return 42;
			}
			if (algorithm.Equals("keccak384")) {
				return 43;
			}
			if (algorithm.Equals("keccak512")) {
				return 44;
			}
			if (algorithm.Equals("shake128")) {
				return 39;
			}
			if (algorithm.Equals("shake256")) {
				return 40;
			}
			if (algorithm.Equals("md4")) {
				return 32;
			}
			if (algorithm.Equals("md2")) {
				return 33;
			}
			if (algorithm.Equals("md5sha1")) {
				return 34;
			}
			if (algorithm.Equals("blake2b")) {
				return 45;
			}
			if (algorithm.Equals("ripemd160") || algorithm.Equals("ripemd-160") || algorithm.Equals("md160")) {
				return 31;
			}
			return -1;
		}

		private static int GetHmacId(string algorithm) {
			string text = algorithm.ToLower(CultureInfo.InvariantCulture).Replace("-", "");
			if (text.Equals("hmacsha1")) {
				return 46;
			}
			if (text.Equals("hmacmd5")) {
				return 47;
			}
			if (text.Equals("hmacsha256")) {
				return 48;
			}
			if (text.Equals("hmacsha224")) {
				return 49;
			}
			if (text.Equals("hmacsha384")) {
				return 51;
			}
			if (text.Equals("hmacsha512")) {
				return 50;
			}
			if (text.Equals("hmacripemd160")) {
				return 52;
			}
			return -1;
		}

		private static int GetCipherId(string algorithm) {
			string text = algorithm.ToLower(CultureInfo.InvariantCulture);
			// aes, aes-ccm and aes-ocb share id 0, so an id check alone cannot tell them apart;
			// aes-gcm has its own id 15.
			if (text.Equals("aes") || text.Equals("aes-ccm") || text.Equals("aes-ocb")) {
				return 0;
			}
			if (text.Equals("3des") || text.Equals("tripledes")) {
				return 2;
			}
			if (text.Equals("des")) {
				return 1;
			}
			if (text.Equals("rc2")) {
				return 8;
			}
			if (text.Equals("cast5") || text.Equals("cast128")) {
				return 3;
			}
			if (text.Equals("blowfish")) {
				return 4;
			}
			if (text.Equals("twofish")) {
				return 5;
			}
			if (text.Equals("idea")) {
				return 6;
			}
			if (text.Equals("rc4") || text.Equals("arcfour")) {
				return 7;
			}
			if (text.Equals("tea")) {
				return 9;
			}
			if (text.Equals("xtea") || text.Equals("blocktea")) {
				return 10;
			}
			if (text.Equals("xxtea") || text.Equals("correctedblocktea")) {
				return 11;
			}
			if (text.Equals("rijndael"))
			{
				return 12;
			}
			if (text.Equals("chacha20"))
			{
				return 13;
			}
			if (text.Equals("salsa20"))
			{
				return 14;
			}
			if (text.Equals("aes-gcm"))
			{
				return 15;
			}
			if (text.Equals("chacha20-poly1305"))
			{
				return 16;
			}
			return -1;
		}

		/// <summary>
		/// One shared engine per random source picked in FillRandom; each also serves as the lock
		/// object for its own lazy initialisation.
		/// </summary>
		private static CryptoEngine defaultRandom = new CryptoEngine();

		private static CryptoEngine fipsRandom = new CryptoEngine();

		private static CryptoEngine drbgRandom = new CryptoEngine();

		/// <summary>
		/// Per-id cache for IsHashManaged: 0 means not yet asked, 1 platform-supported, 2 not. Hash
		/// and HMAC ids reach at most 52, so they fit in the 64 entries.
		/// </summary>
		private static byte[] platformSupport = new byte[64];
	}
}
