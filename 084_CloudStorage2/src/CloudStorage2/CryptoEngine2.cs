/*
 * Routes hashing, HMAC, RSA, DSA, EdDSA, symmetric ciphers, random numbers, modular exponentiation
 * and key derivation to one of several backends. Each instance holds one backend object plus an
 * integer algorithm id. An Initialize or Load call must run first to set both, and later calls
 * cast the backend to the interface of that family. Backend choice follows CryptoBase settings:
 * FIPS mode is checked first, then API mode 1 forces platform backends, mode 2 forces managed
 * ones, and any other mode picks a platform backend when a cached support probe succeeds. In FIPS
 * mode, checks on algorithm names, key sizes and cipher modes run before any work is delegated.
 * Static helpers for one-shot hashing, random numbers and key generation use shared RNG instances
 * and a shared support cache.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal sealed class CryptoEngine2
	{
		/// <summary>
		/// -1 means no Initialize or Load call has run yet. Otherwise it holds an id from GetHashId
		/// (23–45), GetHmacId (46–52) or GetCipherId (0–16), or one of the fixed values 17 for RSA,
		/// 18 for DSA, 22 for EdDSA and 54 for RNG. FinishOperation chooses its reset by these
		/// ranges.
		/// </summary>
		private int algorithmId = -1;
		/// <summary>
		/// The backend for the current family; its concrete type depends on the provider mode at
		/// initialization. Every method casts it to the interface it needs, so calling a method of
		/// a different family than the one initialized fails the cast.
		/// </summary>
		private object implementation = null;

		public CryptoEngine2()
		{
		}

		/// <summary>
		/// Only meaningful after InitializeRng has stored a RandomNumberGenerator-compatible
		/// engine.
		/// </summary>
		private RandomNumberGenerator GetRng()
		{
			return (RandomNumberGenerator)implementation;
		}

		/// <summary>
		/// FillSecureRandom uses this to initialize each shared RNG instance once.
		/// </summary>
		public bool IsUninitialized()
		{
			return algorithmId == -1;
		}

		/// <summary>
		/// Resets the backend by id range so the instance can be reused: RSA clears key material,
		/// DSA, EdDSA and both hash families reset. Cipher ids 0–16 and the RNG id 54 match no
		/// branch and nothing is done. Only CryptographicException is swallowed; other exceptions
		/// propagate.
		/// </summary>
		public void FinishOperation()
		{
			try
			{
				if (algorithmId == 17)
					((IRsaKeyHolder)implementation).ClearKeyMaterial();
				else if (algorithmId == 18)
					((IDsaKeyHolder)implementation).Reset();
				else if (algorithmId == 22)
					((IKeyHolder)implementation).Reset();
				else if (algorithmId >= 23 && algorithmId <= 45)
					((IChainedReader)implementation).ResetHash();
				else if (algorithmId >= 46 && algorithmId <= 52)
					((IDataSink)implementation).ResetHash();
			}
			catch (CryptographicException) { }
		}

		public static bool IsFipsMode()
		{
			return CryptoBase.UseFipsCompliantApi;
		}

		/// <summary>
		/// CryptoApiMode 1 forces platform backends, 2 forces managed ones, and any other value
		/// lets each Initialize method choose automatically.
		/// </summary>
		public static bool IsPlatformProvider()
		{
			return CryptoBase.CryptoApiMode == 1;
		}

		public static bool IsManagedProvider()
		{
			return CryptoBase.CryptoApiMode == 2;
		}

		// Hash APIs

		public static byte[] ComputeHash(string c, byte[] d)
		{
			// One-shot helper that uses a fresh engine per call; any exception, including one from
			// an unknown name, is rethrown wrapped in CryptoException.
			var e = new CryptoEngine2();
			try
			{
				e.InitializeHash(c);
				e.UpdateHash(d, true);
				return e.FinalizeHash();
			}
			catch (Exception h) {
				throw new CryptoException(h);
			}
		}

		public byte[] FinalizeHash()
		{
			// Reads the digest from the backend; both one-shot paths reach here after an update
			// with the final flag set to true.
			return ((IChainedReader)implementation).GetHashValue();
		}

		public void InitializeHash(string c)
		{
			this.InitializeHashAlgorithm(c, false);
		}

		/// <summary>
		/// The flag d forces the managed path: in automatic mode true selects HashWrapper even when
		/// the platform supports the name, and in platform mode true throws. The name is lowercased
		/// once and reused for validation, the id and SetAlgorithm.
		/// </summary>
		public void InitializeHashAlgorithm(string c, bool d)
		{
			var e = c.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			ValidateHashAlgorithm(e);

			algorithmId = GetHashId(e);
			if (IsFipsMode())
				implementation = new CngHashAlgorithm2();
			else if (IsPlatformProvider())
			{
				if (!IsPlatformSupported(c) || d)
					throw new CryptographicException("Could not create hash algorithm: \"" + c + "\" is not supported in platform implementations.");
				implementation = new PlatformHash();
			}
			else if (IsManagedProvider())
				implementation = new HashWrapper();
			else
			{
				// Automatic mode: use the platform hash when the cached probe reports support and
				// managed use is not forced.
				if (IsPlatformSupported(e) && !d)
					implementation = new PlatformHash();
				else
					implementation = new HashWrapper();
			}
			((IChainedReader)implementation).SetAlgorithm(e);
		}

		/// <summary>
		/// Resets first so a reused instance starts fresh; hashing two buffers in turn gives two
		/// independent digests rather than one digest over both.
		/// </summary>
		public byte[] HashData(byte[] c)
		{
			FinishOperation();
			UpdateHash(c, true);
			return FinalizeHash();
		}

		public void UpdateHash(byte[] c, bool d)
		{
			UpdateHashRange(c, 0, c.Length, d);
		}

		/// <summary>
		/// d is the offset, e the count and g the final flag, all passed through unchanged.
		/// </summary>
		public void UpdateHashRange(byte[] c, int d, int e, bool g)
		{
			((IChainedReader)implementation).TransformData(c, d, e, g);
		}

		/// <summary>
		/// Unknown names are always rejected. FIPS mode further limits ids to 23, 25, 27 and 30,
		/// which GetHashId assigns to sha1, sha256, sha512 and sha384, so md5, sha224 and the sha3
		/// family are refused.
		/// </summary>
		private void ValidateHashAlgorithm(string c)
		{
			var d = GetHashId(c);
			if (d == -1)
				throw new CryptographicException("Could not create hash algorithm: \"" + c + "\" not supported.");

			if (IsFipsMode()) {
				switch (d) {
					case 23:
					case 25:
					case 27:
					case 30:
						break;
					default:
						throw new CryptographicException(
							"Hash algorithm \"" + c + "\" is not supported in FIPS compliance mode.");
				}
			}
		}

		/// <summary>
		/// For example, "SHA-256" lowercases to an alias that gives id 25, which maps to 32. An
		/// unknown name gives -1, which falls through GetHashSize to -1.
		/// </summary>
		public static int GetHashSizeByName(string c) 
		{
			return GetHashSize(GetHashId(c));
		}

		public static int GetHashSize(int c)
		{
			// Sizes are in bytes; the two shake entries return fixed output lengths here.
			switch (c)
			{
				case 23: // "sha1"
					return 20;
				case 24: // "md5"
					return 16;
				case 25: // "sha256"
					return 32;
				case 26: // "sha224"
					return 28;
				case 27: // "sha512"
					return 64;
				case 28: // "sha512/224"
					return 28;
				case 29: // "sha512/256"
					return 32;
				case 30: // "sha384"
					return 48;
				case 35: // "sha3_224"
					return 28;
				case 36: // "sha3_256"
					return 32;
				case 37: // "sha3_384"
					return 48;
				case 38:  // "sha3_512"
					return 64;
				case 41: // "keccak224"
					return 28;
				case 42: // "keccak256"
					return 32;
				case 43: // "keccak384"
					return 48;
				case 44: // "keccak512"
					return 64;
				case 39: // "shake128"
					return 32;
				case 40: // "shake256"
					return 64;
				case 32: // "md4"
					return 16;
				case 33: // "md2"
					return 16;
				case 34: // "md5sha1"
					return 36;
				case 45: // "blake2b"
					return 64;
				case 31: // "ripemd160" 
					return 20;
			}

			return -1;
		}

		// Keyed Hash APIs

		public static byte[] ComputeHmac(string c, byte[] d, byte[] e)
		{
			// Same pattern as ComputeHash with d as the key and e as the data; every exception is
			// wrapped in CryptoException.
			var g = new CryptoEngine2();
			try
			{	
				g.InitializeHmac(c, d);
				g.UpdateHmac(e, true);
				return g.FinalizeHmac();
			}
			catch (Exception j) {
				throw new CryptoException(j);
			}
		}

		public byte[] FinalizeHmac()
		{
			return ((IDataSink)implementation).GetHashValue();
		}

		/// <summary>
		/// Mirrors the hash selection without a forcing flag. In platform mode, the backend and
		/// algorithmId are replaced before the support check, so a failed check still leaves the
		/// new backend in place. SetAlgorithm receives the name in its original case together with
		/// the key d.
		/// </summary>
		public void InitializeHmac(string c, byte[] d)
		{
			var e = c.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			ValidateHmacAlgorithm(e);
			algorithmId = GetHmacId(e);

			if (IsFipsMode())
				implementation = new PlatformHmac();
			else if (IsPlatformProvider())
			{
				implementation = new PlatformHmac();

				if (!IsPlatformSupported(c))
					throw new CryptographicException("Could not create HMAC algorithm: \"" + c + "\" is not supported in platform implementations.");
			}
			else if (IsManagedProvider())
				implementation = new KeyedHashWrapper();
			else
			{
				if (IsPlatformSupported(e))
					implementation = new PlatformHmac();
				else
					implementation = new KeyedHashWrapper();
			}

			((IDataSink)implementation).SetAlgorithm(c, d);
		}

		public void UpdateHmac(byte[] c, bool d)
		{
			UpdateHmacRange(c, 0, c.Length, d);
		}

		public void UpdateHmacRange(byte[] c, int d, int e, bool g)
		{
			((IDataSink)implementation).TransformData(c, d, e, g);
		}

		/// <summary>
		/// FIPS mode allows ids 46, 48, 51 and 50, which GetHmacId assigns to hmacsha1, hmacsha256,
		/// hmacsha384 and hmacsha512; hmacmd5, hmacsha224 and hmacripemd160 are refused.
		/// </summary>
		private void ValidateHmacAlgorithm(string c)
		{
			var d = GetHmacId(c);
			if (d == -1)
				throw new CryptographicException("Could not create keyed hash algorithm: \"" + c + "\" not supported.");

			if (IsFipsMode()) {
				switch (d)
				{
				case 46:
				case 48:
				case 51:
				case 50:
					break;
				default:
					throw new CryptographicException("Could not create keyed hash algorithm: \"" + c + "\" not supported.");
				}
			}
		}

		// RSA APIs

		public void LoadRsaHandle(nint c)
		{
			LoadRsaHandleNamed(c, "");
		}

		/// <summary>
		/// A native handle always goes to PrimitiveRsaKey, whatever the provider mode.
		/// </summary>
		public void LoadRsaHandleNamed(nint c, string d)
		{
			implementation = new PrimitiveRsaKey();
			algorithmId = 17;

			((PrimitiveRsaKey)implementation).ImportPrivateKeyHandle(c, d);
		}

		/// <summary>
		/// Outside FIPS and platform mode, every key goes to RsaWrapper.
		/// </summary>
		public void InitializeRsaParameters(System.Security.Cryptography.RSAParameters c)
		{
			algorithmId = 17;
			
			if (IsFipsMode() || IsPlatformProvider()) 
			{
				// On Windows, a key with primes but without the full CRT set (DP, DQ, InverseQ)
				// goes to PrimitiveRsaKey; every other key uses PlatformRsa.
				if (CryptoBase.IsWindowsPlatform() && c.P != null && c.Q != null && (!(c.DP != null && c.DQ != null) || c.InverseQ == null))
					implementation = new PrimitiveRsaKey();
				else
					implementation = new PlatformRsa();
			}
			else
				implementation = new RsaWrapper();

			((IRsaKeyHolder)implementation).ImportParameters(c);
		}

		/// <summary>
		/// e is the PSS flag and d the hash name; c, g and h are passed through to the backend.
		/// FIPS checks run in order: modulus size, then hash name, then, for PSS or any hash other
		/// than SHA1, a switch to PrimitiveRsaKey that throws where EnsurePlatformRsaKey cannot
		/// switch.
		/// </summary>
		public byte[] SignRsa(byte[] c, string d, bool e, string g, int h)
		{
			if (IsFipsMode()) {
				// Each GetRsaKeySize call exports the parameters again; it runs twice on failure
				// to build the message.
				if (GetRsaKeySize() < 2048)
					throw new CryptographicException(
						"RSA error: Could not generate signature: FIPS mode requires that the RSA modulus size for signature generation must be 2048 bits or more, but the size is only " + GetRsaKeySize().ToString()
						+ " bits.");

				ValidateRsaHashName(d);

				if (e || !d.ToUpper(System.Globalization.CultureInfo.InvariantCulture).Equals("SHA1"))
				{
					if (!EnsurePlatformRsaKey()) {
						if (e)
							throw new CryptographicException("RSA error: RSA PSS is not supported in FIPS mode.");
						else
							throw new CryptographicException("RSA error: The RSA hash algorithm is not supported in .NET FIPS mode. Only SHA1 is supported.");
					}
		    	}
			}

			return ((IRsaKeyHolder)implementation).SignHash(c, d, e, g, h);
		}

		/// <summary>
		/// Same FIPS name and backend checks as SignRsa, but verification has no minimum modulus
		/// size.
		/// </summary>
		public bool VerifyRsa(byte[] c, byte[] d, string e, bool g, string h, int j, bool l)
		{
			if (IsFipsMode()) {
				ValidateRsaHashName(e);

				if (g || !e.ToUpper(System.Globalization.CultureInfo.InvariantCulture).Equals("SHA1")) {
					if (!EnsurePlatformRsaKey()) {
						if (g)
							throw new CryptographicException("RSA error: RSA PSS is not supported in FIPS mode.");
						else
							throw new CryptographicException("RSA error: The RSA hash algorithm is not supported in .NET FIPS mode. Only SHA1 is supported.");
					}
				}
			}

			return ((IRsaKeyHolder)implementation).VerifySignature(c, d, e, g, h, j, l);
		}

		/// <summary>
		/// Skips leading zero bytes, then rounds the byte count up to a multiple of 8 bytes and
		/// converts it to bits. A 257-byte modulus with one leading zero gives 256, and
		/// (256+7)/8*8*8 = 2048. An all-zero modulus never breaks the loop, so its full length is
		/// used.
		/// </summary>
		public static int GetRsaModulusBits(System.Security.Cryptography.RSAParameters c)
		{
			var d = c.Modulus.Length;
			for (var e = 0; e < d; e++)
			{
				if (c.Modulus[e] != 0)
				{
					d -= e;
					break;
				}
			}

			return (d + 7) / 8 * 8 * 8;
		}

		public int GetRsaKeySize()
		{
			return GetRsaModulusBits(((IRsaKeyHolder)implementation).ExportParameters());
		}

		/// <summary>
		/// Returns true if the key is already a PrimitiveRsaKey. On Windows, it copies the exported
		/// parameters into a new PrimitiveRsaKey that replaces the backend; algorithmId stays 17,
		/// so FinishOperation still clears it. Elsewhere it returns false.
		/// </summary>
		private bool EnsurePlatformRsaKey()
		{
			if (implementation is PrimitiveRsaKey)
				return true;
			else if (CryptoBase.IsWindowsPlatform())
			{
				var oP = new PrimitiveRsaKey();
				oP.ImportParameters(((IRsaKeyHolder)implementation).ExportParameters());
				implementation = oP;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns generated parameters without storing a key in any engine; c goes straight to
		/// ExportFullParameters.
		/// </summary>
		public static System.Security.Cryptography.RSAParameters GenerateRsaKey(int c)
		{
			if (IsFipsMode() || IsPlatformProvider())
			{
				var lM = new PlatformRsa();
				return lM.ExportFullParameters(c);
			}
			else
			{
				var lQ = new RsaWrapper();
				return lQ.ExportFullParameters(c);
			}
		}

		/// <summary>
		/// Null or empty names pass. The check is case-insensitive, so "sha256" passes, and any
		/// error message shows the uppercased name.
		/// </summary>
		public static void ValidateRsaHashName(string c)
		{
			if (c == null || c.Length == 0)
				return;

			c = c.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
			if (c.Equals("SHA1") || c.Equals("SHA256") || c.Equals("SHA384") || c.Equals("SHA512") || c.Equals("RAW"))
				return;

			throw new CryptographicException("RSA error: The hash algorithm is not supported in FIPS mode: " + c);
		}

		// DSA APIs

		public void InitializeDsaParameters(System.Security.Cryptography.DSAParameters c)
		{
			algorithmId = 18;
			if (IsFipsMode() || IsPlatformProvider())
				implementation = new DsaCngKey();
			else
				implementation = new DsaImplementation();
			
			((IDsaKeyHolder)implementation).LoadParameters(c);
		}

		/// <summary>
		/// d is the hash name and e the signature format, both passed through to the backend.
		/// </summary>
		public byte[] SignDsa(byte[] c, string d, int e)
		{
			if (IsFipsMode()) {
				int kS = GetDsaKeySize();
				// Signing in FIPS mode needs a computed size of exactly 2048 or 3072; verification
				// below also accepts 1024.
				if (kS != 2048 && kS != 3072) {
					throw new CryptographicException(
						"DSA error: Could not generate signature: FIPS mode requires that the DSA key size for signature generation must be 2048 or 3072 bits, but the size is "
						+ GetDsaKeySize().ToString() + " bits.");
				}
			}
			
			return ((IDsaKeyHolder)implementation).SignHash(c, d, e);
		}

		public bool VerifyDsa(byte[] c, byte[] d, string e)
		{
			if (IsFipsMode()) {
				int kS = GetDsaKeySize();
				if (kS != 1024 && kS != 2048 && kS != 3072) {
					throw new CryptographicException(
						"DSA error: Could not verify signature: FIPS mode requires that the DSA key size for signature verification must be 1024, 2048 or 3072 bits, but the size is "
						+ GetDsaKeySize().ToString() + " bits.");
				}
			}

			return ((IDsaKeyHolder)implementation).VerifyHash(c, d, e);
		}

		/// <summary>
		/// Rounds the bit length of P down to a multiple of 64 after adding 8. A 256-byte P gives
		/// (2048+8)/64*64 = 2048, and a 257-byte P with a leading zero gives (2056+8)/64*64 = 2048.
		/// </summary>
		public int GetDsaKeySize()
		{
			return (((IDsaKeyHolder)implementation).GetParameters().P.Length * 8 + 8) / 64 * 64;
		}

		public static System.Security.Cryptography.DSAParameters GenerateDsaKey(int c)
		{
			if (IsFipsMode() || IsPlatformProvider())
			{
				var lJ = new DsaCngKey();
				return lJ.GenerateParameters(c);
			}
			else
			{
				var lS = new DsaImplementation();
				return lS.GenerateParameters(c);
			}
		}

		// Ed25519/Ed448 APIs

		public void LoadEdDsaHandle(nint c)
		{
			LoadEdDsaHandleNamed(c, "");
		}

		/// <summary>
		/// A native handle always goes to CngEccAlgorithm, whatever the provider mode.
		/// </summary>
		public void LoadEdDsaHandleNamed(nint c, string d)
		{
			implementation = new CngEccAlgorithm();
			algorithmId = 22;

			((CngEccAlgorithm)implementation).ImportNativeKey(c, d);
		}

		/// <summary>
		/// Edwards curves are refused only in FIPS mode; in platform mode they are accepted and
		/// also go to CngEccAlgorithm.
		/// </summary>
		public void InitializeEdDsaParameters(EcCurveInfo c)
		{
			algorithmId = 22;
			if (IsFipsMode() || IsPlatformProvider())
			{
				if (IsFipsMode() && c.IsEdwardsCurve())
					throw new CryptographicException("EdDSA is unsupported in FIPS mode.");
				
				implementation = new CngEccAlgorithm();
			}
			else
				implementation = new EdDsaImplementation();

			((IKeyHolder)implementation).LoadParameters(c);
		}

		public byte[] SignEdDsa(byte[] c)
		{
			return SignEdDsaWithContext(c, 0);
		}

		/// <summary>
		/// The context length is set on the backend before every signature; SignEdDsa passes 0.
		/// </summary>
		public byte[] SignEdDsaWithContext(byte[] c, int d)
		{
			((IKeyHolder)implementation).SetContextLength(d);
			return ((IKeyHolder)implementation).SignData(c);
		}

		public bool VerifyEdDsa(byte[] c, byte[] d)
		{
			return ((IKeyHolder)implementation).VerifyData(c, d);
		}

		public byte[] ComputeEdDsaSignature(byte[] c)
		{
			return ComputeEdDsaSignatureEx(c, false, new byte[0]);
		}

		/// <summary>
		/// Goes through EncryptData on the key holder; ComputeEdDsaSignature passes false and an
		/// empty array.
		/// </summary>
		public byte[] ComputeEdDsaSignatureEx(byte[] c, bool d, byte[] e)
		{
			return ((IKeyHolder)implementation).EncryptData(c, d, e);
		}

		public bool VerifyEdDsaDefault(byte[] c, byte[] d)
		{
			return VerifyEdDsaWithOptions(c, d, false, new byte[0]);
		}

		public bool VerifyEdDsaWithOptions(byte[] c, byte[] d, bool e, byte[] g)
		{
			return ((IKeyHolder)implementation).VerifyDataWithOptions(c, d, e, g);
		}

		/// <summary>
		/// In FIPS mode, curve values 3 and 4 are refused; platform mode without FIPS accepts them.
		/// </summary>
		public static EcCurveInfo GenerateEdDsaKey(int c)
		{
			if (IsFipsMode() || IsPlatformProvider())
			{
				if (IsFipsMode() && (c == 3 || c == 4))
					throw new CryptographicException("EdDSA is unsupported in FIPS mode.");
				
				var lB = new CngEccAlgorithm();
				return lB.GenerateParameters(c);
			}
			else
			{
				var l = new EdDsaImplementation();
				return l.GenerateParameters(c);
			}
		}

		// Symmetric key APIs

		public void InitializeCipher(string c, byte[] d, byte[] e, bool g, System.Security.Cryptography.CipherMode h, System.Security.Cryptography.PaddingMode j)
		{
			InitializeCipherWithOptions(c, d, e, g, h, j, "");
		}

		/// <summary>
		/// Steps run in order: validate, set the id, choose the backend, then Initialize with the
		/// lowercased name. The lengths of d and e feed the checks, with e's length compared to 12
		/// for aes-gcm.
		/// </summary>
		public void InitializeCipherWithOptions(string c, byte[] d, byte[] e, bool g, System.Security.Cryptography.CipherMode h, System.Security.Cryptography.PaddingMode j, string l)
		{
			var m = c.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			ValidateCipherAlgorithm(m, d.Length, e.Length, h, j, l);

			algorithmId = GetCipherId(m);

			if (IsFipsMode())
				implementation = new PrimitiveSymmetricProvider();
			else if (IsPlatformProvider())
			{
				// The platform backends cannot skip AES-GCM tag checks, so platform mode refuses
				// the option outright.
				if (l.Contains("AESGCMSkipVerifyAuthTag=true"))
					throw new CryptographicException("Cloud not skip verifying the authentication tag of AES-GCM in platform implementations.");

				if (!IsPlatformCipherSupported(c, d.Length, e.Length, h, j, l))
					throw new CryptographicException("Could not create symmetric algorithm: \"" + c + "\" is not supported in platform implementations.");

				// PlatformAes handles the name and mode it reports support for; everything else
				// falls back to PrimitiveSymmetricProvider.
				if (!PlatformAes.IsSupported(m, h))
					implementation = new PrimitiveSymmetricProvider();
				else
					implementation = new PlatformAes();
			}
			else if (IsManagedProvider())
				implementation = new SymmetricCipherFactory();
			else
			{
				// In automatic mode, the skip-tag option forces the managed factory before any
				// platform probe runs.
				if (l.Contains("AESGCMSkipVerifyAuthTag=true"))
					implementation = new SymmetricCipherFactory();
				else if (IsPlatformCipherSupported(m, d.Length, e.Length, h, j, l))
				{
					if (!PlatformAes.IsSupported(m, h))
						implementation = new PrimitiveSymmetricProvider();
					else
						implementation = new PlatformAes();
				}
				else
					implementation = new SymmetricCipherFactory();
			}

			((IBlockCipher)implementation).Initialize(m, d, e, g, h, j, l);
		}

		public byte[] EncryptBlock(byte[] c, int d, int e, bool g)
		{
			return ((IBlockCipher)implementation).Encrypt(c, d, e, g);
		}

		public byte[] DecryptBlock(byte[] c, int d, int e, bool g)
		{
			return ((IBlockCipher)implementation).Decrypt(c, d, e, g);
		}

		public void SetCipherParameters(byte[] c, int d, byte[] e)
		{
			ValidateAndSetCipherIv(c, d, e, false);
		}

		/// <summary>
		/// Only the PrimitiveSymmetricProvider with aes-gcm has the IV-size rule; g is passed
		/// through unchanged.
		/// </summary>
		public void ValidateAndSetCipherIv(byte[] c, int d, byte[] e, bool g)
		{
			// On Windows CNG, 96-bit IV is required for AES-GCM
			if ((implementation is PrimitiveSymmetricProvider) && algorithmId == 15 && c.Length != 12)
				throw new CryptographicException("Invalid IV size: Windows CNG requires that the IV size for AES-GCM must be 96 bits.");

			((IBlockCipher)implementation).TransformBlock(c, d, e, g);
		}

		public byte[] FinalizeCipher(byte[] c, int d, int e, bool g)
		{
			return ((IBlockCipher)implementation).EncryptBlocks(c, d, e, g);
		}

		private void ValidateCipherAlgorithm(string c, int d, int e, System.Security.Cryptography.CipherMode g, System.Security.Cryptography.PaddingMode h, string j)
		{
			// Options are matched as plain substrings of j.
			var skipVerifyTag = j.Contains("AESGCMSkipVerifyAuthTag=true");

			var id = GetCipherId(c);
			if (id == -1)
				throw new CryptographicException("Could not create symmetric algorithm: \"" + c + "\" not supported.");

			// DES is refused in every mode unless CryptoBase.AllowWeakAlgorithms is set.
			if (id == 1 && !IsDesAllowed()) // DES
				throw new CryptographicException("DES is deprecated.");

			if (IsFipsMode()) {
				if (skipVerifyTag)
					throw new CryptographicException("Cloud not skip verifying the authentication tag of AES-GCM in FIPS compliance mode.");

				// AES, AES-GCM, and 3DES when allowed
				if (id != 0 && id != 15 && (id != 2 || !IsLegacyAllowed()))
					throw new CryptographicException("Symmetric algorithm \"" + c + "\" is not supported in FIPS compliance mode.");

				if (g == System.Security.Cryptography.CipherMode.CTS)
					throw new CryptographicException("CipherMode CTS is not supported in FIPS compliance mode.");
				// The 8OFB check comes before the general OFB check so that case gets its own
				// message; both reject the request.
				if (g == System.Security.Cryptography.CipherMode.OFB && j.Contains("FeedbackSize=8"))
					throw new CryptographicException("CipherMode 8OFB is not supported in FIPS compliance mode.");
				if (g == System.Security.Cryptography.CipherMode.OFB)
					throw new CryptographicException("CipherMode OFB is not supported in .NET FIPS compliance mode.");
			}
		}

		// Key derivation

		public static BigNumber3[] GenerateBigNumberPair(BigNumber3 c, BigNumber3 d, int e)
		{
			// Returns a pair with the private value at index 0 and c raised to it modulo d at
			// index 1.
			if (IsFipsMode() || IsPlatformProvider())
				return DhKeyAgreement.GenerateKeyPair(c, d, e);
			else
			{
				var l = new BigNumber3[2];
				// e is a bit count turned into bytes by integer division: 2048 gives 256 bytes,
				// and 2050 also gives 256.
				l[0] = new BigNumber3(1, GenerateRandomBytes(e / 8));
				l[1] = c.ModPow(l[0], d);
				return l;
			}
		}

		/// <summary>
		/// The managed path computes c to the power d modulo e and does not use g.
		/// </summary>
		public static BigNumber3 ModularExponentiate(BigNumber3 c, BigNumber3 d, BigNumber3 e, BigNumber3 g) 
		{
			if (IsFipsMode() || IsPlatformProvider())
				return new BigNumber3(1, DhKeyAgreement.DeriveSharedSecret(c, d, e, g));
			else
				return c.ModPow(d, e);
		}

		// RNG APIs

		public void FillRandomBytes(byte[] c, int d, int e)
		{
			// A null array or a zero count returns without writing anything.
			if (c == null || e == 0)
				return;

			// GetBytes yields uniform output over all byte values.
			if (d == 0 && e == c.Length)
				GetRng().GetBytes(c);
			else
			{
				// Clamps the count to the space after the offset: for a 10-byte array, offset 6
				// and count 8, only 4 bytes are written.
				e = Math.Min(e, c.Length - d);

				var array = new byte[e];
				GetRng().GetBytes(array);
				Array.Copy(array, 0, c, d, e);
			}
		}

		/// <summary>
		/// algorithmId is set first, so IsUninitialized returns false after this call even when the
		/// HashDrbg constructor throws a CryptographicException, which is caught here.
		/// </summary>
		public void InitializeRng(string c)
		{
			algorithmId = 54;

			var t = c.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			// Names are compared in lowercase; any name other than hash_drbg gets
			// RandomNumberGenerator.Create.
			if (t.Equals("hash_drbg")) {
				if (IsFipsMode())
					throw new CryptoException("Hash_DRBG is not supported in FIPS mode.");
					
				try	{							
					implementation = new HashDrbg();
				}
				catch (CryptographicException) { }
			}
			else
				implementation = System.Security.Cryptography.RandomNumberGenerator.Create();
		}

		public static byte[] GenerateRandomBytes(int c)
		{
			var arr = new byte[c];
			FillSecureRandom(arr, 0, c);
			return arr;
		}

		public static void FillSecureRandom(byte[] c, int d, int e)
		{
			// RngAlgorithm 2 selects the shared Hash_DRBG engine; all three static engines are
			// initialized lazily on first use, under a lock on the engine.
			if (CryptoBase.RngAlgorithm == 2) {
				// The DRBG choice is refused in FIPS mode before the shared instance is touched.
				if (IsFipsMode())
					throw new CryptoException("Hash_DRBG is not supported in FIPS mode.");
				
				lock (drbgRng) {
					if (drbgRng.IsUninitialized())
						drbgRng.InitializeRng("hash_drbg");
				}
				
				drbgRng.FillRandomBytes(c, d, e);
				return;
			}

			if (IsFipsMode()) {
				lock (fipsRng) {
					if (fipsRng.IsUninitialized())
						fipsRng.InitializeRng("rng");
				}
				
				fipsRng.FillRandomBytes(c, d, e);
			}
			else {
				lock (defaultRng) {
					if (defaultRng.IsUninitialized())
						defaultRng.InitializeRng("rng");
				}
				
				defaultRng.FillRandomBytes(c, d, e);
			}
		}

		/// <summary>
		/// Builds a big-endian int from 4 random bytes, then clears the sign bit so the result lies
		/// in 0..2^31-1. For example, bytes 0x80 0 0 1 give 0x80000001, which masks to 1.
		/// </summary>
		public static int NextRandom31Bit()
		{
			var arr = GenerateRandomBytes(4);

			var num = 0;
			for (var i = 0; i < 4; i++) {
				num = (num << 8) + (arr[i] & 0xFF);
			}

			return num & int.MaxValue;
		}

		public static int NextRandomBelow(int c)
		{
			var num = NextRandom31Bit();

			var num2 = c - 1;
			// A power of two takes the top bits: for c = 8, num*8 >> 31 lies in 0..7. A c of 0
			// also takes this branch and yields 0.
			if ((c & num2) == 0)
				num = (int)((long)c * (long)num >> 31);
			else {
				// Rejection sampling: when num3 minus its remainder plus c-1 overflows past
				// int.MaxValue, num3 lies in the final partial block and is redrawn. For c = 3,
				// the values 2147483646 and 2147483647 are redrawn, leaving an equal count for
				// each result.
				for (var num3 = num; num3 - (num = num3 % c) + num2 < 0; num3 = NextRandom31Bit()) {
				}
			}
			return num;
		}

		// PKDF APIs

		public static byte[] DerivePbkdf2Key(string c, byte[] d, byte[] e, int g, int h)
		{
			// The HMAC name is uppercased for both paths.
			c = c.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
			if (IsFipsMode() || IsPlatformProvider())
			{
				// In FIPS mode, the array e must be at least 16 bytes long.
				if (IsFipsMode() && e.Length < 16)
					throw new CryptographicException("Salt too short. FIPS mode requires that salt must be at least 16 bytes (128 bits), but the salt is only " + e.Length.ToString() + " bytes.");

				// The FIPS and platform paths work only on Windows; elsewhere they throw instead
				// of falling back to the managed generator.
				if (CryptoBase.IsWindowsPlatform())
					return CngPbkdf2.DeriveKeyPbkdf2(g, c, d, e, h);

				throw new CryptographicException("FIPS compliant PBKDF2 is supported for Windows only.");
			}


			// The managed generator receives h multiplied by 8, while the CNG call above receives
			// h unchanged.
			var pbkdf = new Pbkdf2Generator();
			pbkdf.SetHmacName(c);
			pbkdf.SetKeyLength(h * 8);
			pbkdf.SetSalt(d);
			pbkdf.SetIterations(g);
			pbkdf.SetPassword(e);
			return pbkdf.DeriveKey();
		}

		public static byte[] DeriveArgon2Key(int c, byte[] d, byte[] e, int g, int h, int j, int l)
		{
			return DeriveArgon2KeyFull(c, d, e, g, h, j, l, new byte[0], new byte[0]);
		}

		public static byte[] DeriveArgon2KeyFull(int c, byte[] d, byte[] e, int g, int h, int j, int l, byte[] m, byte[] p)
		{
			// Argon2 exists only in the managed implementation, so both FIPS and platform mode
			// refuse it.
			if (IsFipsMode())
				throw new CryptographicException("Argon2 is not supported in FIPS mode.");
			if (IsPlatformProvider())
				throw new CryptographicException("Argon2 is not supported in this implementation.");
			 
			var argon2 = new MemoryHardHasher();
			argon2.SetVariant(c);
			argon2.SetIterations(g);
			argon2.SetMemoryCost(h);
			argon2.SetParallelism(j);
			argon2.SetTagLength(l);
			argon2.SetPassword(e);
			argon2.SetSalt(m);
			argon2.SetAssociatedData(p);

			return argon2.ComputeHash(d, 0, d.Length);
		}

		/// <summary>
		/// Case-insensitive; returns 0, 1 or 2 and throws for any other name.
		/// </summary>
		public static int ParseArgon2Type(string c)
		{
			if (ByteArrayHelper.EqualsIgnoreCase(c, "Argon2d"))
				return 0;
			if (ByteArrayHelper.EqualsIgnoreCase(c, "Argon2i"))
				return 1;
			if (ByteArrayHelper.EqualsIgnoreCase(c, "Argon2id"))
				return 2;

			throw new CryptographicException("Unsupported Argon2 type.");
		}

		// Check hash alg support

		public static bool IsPlatformSupported(string c)
		{
			// Hash names are tried first, then HMAC names, each probed once per id and cached
			// under a lock.
			var ti = GetHashId(c);
			if (ti != -1)
			{
				lock (supportCache)
				{
					// Cache values: 0 means not yet probed, 1 supported and 2 unsupported.
					if (supportCache[ti] == 0)
						supportCache[ti] = PlatformHash.IsSupported(c) ? (byte)1 : (byte)2;

					return supportCache[ti] == 1;
				}
			}

			ti = GetHmacId(c);
			if (ti != -1)
			{
				lock (supportCache)
				{
					if (supportCache[ti] == 0)
						supportCache[ti] = PlatformHmac.IsKeyedSupported(c) ? (byte)1 : (byte)2;

					return supportCache[ti] == 1;
				}
			}

			// A name that is neither a hash nor an HMAC throws rather than returning false.
			throw new CryptoException(c + " is not supported.");
		}

		/// <summary>
		/// Unknown cipher names throw. The IV length e becomes d of IsWindowsCipherSupported; the
		/// key length d is not used here.
		/// </summary>
		public static bool IsPlatformCipherSupported(string c, int d, int e, System.Security.Cryptography.CipherMode g, System.Security.Cryptography.PaddingMode h, string j)
		{
			var ti = GetCipherId(c);
			if (ti != -1)
			{
				if (PlatformAes.IsSupported(c, g))
					return true;

				return IsWindowsCipherSupported(c, e, g, j);
			}

			throw new CryptoException(c + " is not supported.");
		}

		/// <summary>
		/// aes-ccm and aes-ocb share id 0 with plain AES in GetCipherId, so they must be excluded
		/// by name first or they would pass the AES branch.
		/// </summary>
		private static bool IsWindowsCipherSupported(string c, int d, System.Security.Cryptography.CipherMode e, string g)
		{
			// CCM and OCB are not supported at all
			if (c.Equals("aes-ccm") || c.Equals("aes-ocb"))
				return false;

			var ti = GetCipherId(c);
			if (CryptoBase.IsWindowsPlatform())
			{
				// AES-GCM is supported only with a 12-byte IV.
				if (ti == 15 && d == 12)
					return true;
				if (ti == 0) { // AES
					switch (e) {
						case System.Security.Cryptography.CipherMode.ECB:
						case System.Security.Cryptography.CipherMode.CBC:
						case (System.Security.Cryptography.CipherMode)6:
							return true;
						case System.Security.Cryptography.CipherMode.CFB:
							if (g.Contains("FeedbackSize=8"))
								return true;
							// CFB with 8-bit feedback is always supported; other feedback sizes
							// depend on CngAesEngine.IsSupported.
							return CngAesEngine.IsSupported;
					}
				}
			}

			// Outside Windows, this check never reports support.
			return false;
		}
		
		public static bool IsDesAllowed()
		{
			return CryptoBase.AllowWeakAlgorithms;
		}

		public static bool IsLegacyAllowed() 
		{
			// Outside FIPS mode this is always true; inside FIPS mode it follows Allow3DesInFips.
			return !IsFipsMode() || CryptoBase.Allow3DesInFips;
		}

		// private static int mapping 

		private static int GetHashId(string c)
		{
			// Lowercases again so direct callers may pass any case. Several names accept
			// hyphenated aliases, and the ids do not follow the order of the names; unknown names
			// give -1.
			var tmpC = c.ToLower(System.Globalization.CultureInfo.InvariantCulture);

			if (tmpC.Equals("sha1") || tmpC.Equals("sha-1"))
				return 23;
			else if (tmpC.Equals("md5"))
				return 24;
			else if (tmpC.Equals("sha256") || tmpC.Equals("sha-256"))
				return 25;
			else if (tmpC.Equals("sha224") || tmpC.Equals("sha-224"))
				return 26;
			else if (tmpC.Equals("sha512") || tmpC.Equals("sha-512"))
				return 27;
			else if (tmpC.Equals("sha512/224") || tmpC.Equals("sha-512/224"))
				return 28;
			else if (tmpC.Equals("sha512/256") || tmpC.Equals("sha-512/256"))
				return 29;
			else if (tmpC.Equals("sha384") || tmpC.Equals("sha-384"))
				return 30;
			else if (tmpC.Equals("sha3_224") || tmpC.Equals("sha3-224"))
				return 35;
			else if (tmpC.Equals("sha3_256") || tmpC.Equals("sha3-256"))
				return 36;
			else if (tmpC.Equals("sha3_384") || tmpC.Equals("sha3-384"))
				return 37;
			else if (tmpC.Equals("sha3_512") || tmpC.Equals("sha3-512"))
				return 38;
			else if (tmpC.Equals("keccak224"))
				return 41;
			else if (tmpC.Equals("keccak256"))
				return 42;
			else if (tmpC.Equals("keccak384"))
				return 43;
			else if (tmpC.Equals("keccak512"))
				return 44;
			else if (tmpC.Equals("shake128"))
				return 39;
			else if (tmpC.Equals("shake256"))
				return 40;
			else if (tmpC.Equals("md4"))
				return 32;
			else if (tmpC.Equals("md2"))
				return 33;
			else if (tmpC.Equals("md5sha1"))
				return 34;
			else if (tmpC.Equals("blake2b"))
				return 45;
			else if (tmpC.Equals("ripemd160") || tmpC.Equals("ripemd-160") || tmpC.Equals("md160"))
				return 31;
			else
				return -1;
		}

		// private static int mapping 

		private static int GetHmacId(string c) 
		{
			var tmpC = c.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			// Hyphens are removed, so "HMAC-SHA-256" becomes hmacsha256 and gets id 48; note that
			// sha512 is 50 and sha384 is 51.
			tmpC = tmpC.Replace("-","");

			if (tmpC.Equals("hmacsha1"))
				return 46;
			else if (tmpC.Equals("hmacmd5"))
				return 47;
			else if (tmpC.Equals("hmacsha256"))
				return 48;
			else if (tmpC.Equals("hmacsha224"))
				return 49;
			else if (tmpC.Equals("hmacsha384"))
				return 51;
			else if (tmpC.Equals("hmacsha512"))
				return 50;
			else if (tmpC.Equals("hmacripemd160"))
				return 52;

			return -1;
		}

		// private static int mapping

		private static int GetCipherId(string c)
		{
			var tmpC = c.ToLower(System.Globalization.CultureInfo.InvariantCulture);

			// aes-ccm and aes-ocb share id 0 with aes and are told apart later only by name.
			if (tmpC.Equals("aes") || tmpC.Equals("aes-ccm") || tmpC.Equals("aes-ocb"))
				return 0;
			else if (tmpC.Equals("3des") || tmpC.Equals("tripledes"))
				return 2;
			else if (tmpC.Equals("des"))
				return 1;
			else if (tmpC.Equals("rc2"))
				return 8;
			else if (tmpC.Equals("cast5") || tmpC.Equals("cast128"))
				return 3;
			else if (tmpC.Equals("blowfish"))
				return 4;
			else if (tmpC.Equals("twofish"))
				return 5;
			else if (tmpC.Equals("idea"))
				return 6;
			else if (tmpC.Equals("rc4") || tmpC.Equals("arcfour"))
				return 7;
			else if (tmpC.Equals("tea"))
				return 9;
			else if (tmpC.Equals("xtea") || tmpC.Equals("blocktea"))
				return 10;
			else if (tmpC.Equals("xxtea") || tmpC.Equals("correctedblocktea"))	
				return 11;
			else if (tmpC.Equals("rijndael"))
				return 12;
			else if (tmpC.Equals("chacha20"))
				return 13;
			else if (tmpC.Equals("salsa20"))
				return 14;
			else if (tmpC.Equals("aes-gcm"))
				return 15;
			else if (tmpC.Equals("chacha20-poly1305"))
				return 16;
			return -1;
		}

		/// <summary>
		/// Shared engines for the static RNG helpers; each also serves as its own lock object.
		/// </summary>
		private static readonly CryptoEngine2 defaultRng = new CryptoEngine2();
		private static readonly CryptoEngine2 fipsRng = new CryptoEngine2();
		private static readonly CryptoEngine2 drbgRng = new CryptoEngine2();
		/// <summary>
		/// Indexed directly by hash ids 23–45 and HMAC ids 46–52, so 64 slots cover both ranges;
		/// all entries start at 0.
		/// </summary>
		private static readonly byte[] supportCache = new byte[64];
	}
}
