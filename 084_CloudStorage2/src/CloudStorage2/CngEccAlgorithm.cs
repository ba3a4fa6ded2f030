/*
 * Wraps one NCrypt elliptic-curve key for ECDSA signing, verification and key agreement. Curve and
 * key values are kept in _curveInfo, and the live native key is kept in _keyHandle. A key arrives
 * in one of three ways: by importing parameters (CreateKeyFromParameters), by adopting an existing
 * key handle (ImportNativeKey), or by being generated on demand in BuildParameters, which exports
 * it back into _curveInfo. Signing and verifying use _keyHandle directly. SealData and OpenData
 * instead re-import both keys as ephemeral handles, build a secret agreement and run a named KDF
 * over it. Native status codes go through CheckStatus, which throws on any nonzero value.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace CloudStorage2
{
	/// <summary>
	/// Emulation of ECDsaCng
	/// </summary>
	internal sealed class CngEccAlgorithm : AsymmetricAlgorithm, IKeyHolder
	{
		public CngEccAlgorithm()
		{	
		}

		/// <summary>
		/// Takes the same path as CreateKeyFromParameters: invalid parameters throw, and valid ones
		/// are loaded into _curveInfo through CopyFrom and imported as the key handle.
		/// </summary>
		public void LoadParameters(EcCurveInfo parameters)
		{
			CreateKeyFromParameters(parameters);
		}
		/// <summary>
		/// Frees the native key only when one is held, then clears _curveInfo, so the object can
		/// take a new key through any of the loading paths.
		/// </summary>
		public void Reset()
		{
			if (_keyHandle != IntPtr.Zero) {
				CngNative.FreeHandle(ref _keyHandle);
			}
			_curveInfo.Clear();
		}

		public EcCurveInfo GetParameters()
		{
			return _curveInfo;
		}
		/// <summary>
		/// Sets the curve and returns the private parameters. A new key is made only when
		/// _curveInfo has no public key yet; if one is already loaded, that key comes back under
		/// the new curve id.
		/// </summary>
		public EcCurveInfo GenerateParameters(int curveType)
		{
			_curveInfo.curveId = curveType;
			return BuildParameters(true);
		}

		/// <summary>
		/// The bytes are signed as given, with no hashing here; the null, curve and
		/// public-coordinate checks happen in SignHashInternal.
		/// </summary>
		public byte[] SignData(byte[] rgbHash)
		{
			return SignHashInternal(rgbHash);
		}

		/// <summary>
		/// Returns false for a non-matching signature, while null input, an EdDSA curve or missing
		/// public coordinates throw instead.
		/// </summary>
		public bool VerifyData(byte[] rgbHash, byte[] rgbSignature)
		{
			return VerifyHashInternal(rgbHash, rgbSignature);
		}

		/// <summary>
		/// Both option-taking entry points throw on every call, whatever the arguments.
		/// </summary>
		public byte[] EncryptData(byte[] rgbData, bool PreHash, byte[] context)
		{
			throw new CryptographicException("EdDSA CNG Unsupported");
		}

		public bool VerifyDataWithOptions(byte[] rgbData, byte[] rgbSignature, bool PreHash, byte[] context)
		{
			throw new CryptographicException("EdDSA CNG Unsupported");
		}

		/// <summary>
		/// The stored value is compared only against IeeeP1363Format in SignHash; any other value,
		/// including the default 0, leaves the NCrypt signature bytes as they are.
		/// </summary>
		public void SetContextLength(int format)
		{
			_format = format;
		}

		public void SetCurveId(int curveType)
		{
			_curveInfo.curveId = curveType;
		}

		/// <summary>
		/// Generates a key lazily. With no public key but a known curve, CreateKeyHandle makes one
		/// and its private blob is exported into _curveInfo; with neither, it throws. The result is
		/// a new EcCurveInfo filled by CopyFrom with the includePrivateParameters flag.
		/// </summary>
		public EcCurveInfo BuildParameters(bool includePrivateParameters)
		{
			if (!_curveInfo.HasPublicKey()) {
				if (_curveInfo.HasCurve()) {
					CreateKeyHandle();
					// Exporting the private blob relies on the plaintext export policy that
					// CreateKeyHandle sets before finalizing the key.
					_Export(true, _keyHandle, ref _curveInfo);
				}
				else {
					throw new CryptoException("Cannot create key with CNG.");
				}
			}

			EcCurveInfo ret = new EcCurveInfo();
			ret.CopyFrom(_curveInfo, includePrivateParameters);

			return ret;
		}

		/// <summary>
		/// Adopts a key handle from outside this class. Any held key is freed first. The handle is
		/// then acquired, turned into _keyHandle according to its reported type, optionally named,
		/// and finally exported into _curveInfo.
		/// </summary>
		public void ImportNativeKey(IntPtr key, string aKeyName)
		{
			IntPtr asyncProvHandle = IntPtr.Zero;
			IntPtr publicHandle = IntPtr.Zero;
			int publicHandleType = 0;
			bool needToSwitch = false;
			uint status = 0;

			// Close the current key handle in case we "leak" it.
			if (_keyHandle != IntPtr.Zero) {
				CngNative.FreeHandle(ref _keyHandle);
				_keyHandle = IntPtr.Zero;
			}

			// We need to translate the provided handle into a CNG key handle that is exportable.
			if (!CngKeyNative.AcquireCertificatePrivateKey(key, 65536, IntPtr.Zero, ref asyncProvHandle, ref publicHandleType, ref needToSwitch))
			{
				throw new CryptoException("Inner Error: Cannot acquire this non-exportable private key");
			}

			// Now we need to coerce this handle into the format CNG wants 
			if (publicHandleType == -1)
			{
				// For this type the acquired handle is used as it is, so from here on it is freed
				// through _keyHandle.
				_keyHandle = asyncProvHandle;
			}
			else if(publicHandleType == 2 || publicHandleType == 1)
			{
				// For types 1 and 2 the acquired handle goes to TranslateHandle, which writes the
				// new key into _keyHandle; only after that is the acquired context handed to
				// ReleaseContext.
				status = CngNative.TranslateHandle(ref publicHandle, ref _keyHandle, asyncProvHandle, IntPtr.Zero, publicHandleType, 0);
				if (status != 0) {
					CheckStatus(status);
				}

				CngKeyNative.ReleaseContext(asyncProvHandle, 0);
			}
			else
			{
				throw new CryptoException("Inner Error: Unsupported private key handle");
			}

			// Now set the key name on the handle
			if (aKeyName.Length > 0)
			{
				// The name is encoded as UTF-16 with a trailing NUL, so the name "ab" gives a
				// 6-byte buffer; an empty aKeyName skips naming.
				byte[] rgcNUL = System.Text.Encoding.Unicode.GetBytes(aKeyName + "\0");
				status = CngNative.SetProperty(_keyHandle, CngNative.NameProperty, rgcNUL, rgcNUL.Length, 0);
				if (status != 0) {
					CheckStatus(status);
				}
			}


			try {
				// A key that refuses private export still yields its public values; when both
				// exports fail, the second CryptoException reaches the caller.
				_Export(true, _keyHandle, ref _curveInfo);
			}
			catch (CryptoException) {
				// Fall back to exporting the public key only.
				try {
					_Export(false, _keyHandle, ref _curveInfo);
				}
				catch (CryptoException e) {
					throw e;
				}
			}

			
		}
		/// <summary>
		/// Validation comes before anything is changed, so invalid parameters leave _curveInfo and
		/// _keyHandle as they were.
		/// </summary>
		public void CreateKeyFromParameters(EcCurveInfo parameters)
		{
			if (!parameters.IsValid(_portable))
			{
				throw new CryptographicException("Specified ECC parameters are invalid.");
			}

			_curveInfo.CopyFrom(parameters, true);

			IntPtr providerHandle = IntPtr.Zero;
			// The blob type is chosen by whether the parameters carry a private part (HasPrivateKey()).
			// Because the key is not ephemeral, it is imported as a persistent-style handle.
			this.ImportKeyBlob(_curveInfo, parameters.HasPrivateKey(), false, ref _keyHandle, ref providerHandle);

			// Release the provider handle - keep the key handle.
			CngNative.FreeHandle(ref providerHandle);
		}

		/// <summary>
		/// Both the key field publicX and the field publicY must be present. An EdDSA curve is refused up
		/// front, because this provider has no path for it.
		/// </summary>
		public byte[] SignHashInternal(byte[] rgbHash)
		{
			if (_curveInfo.IsEdDsa())
			{
				throw new CryptoException("EdDSA is not available in CNG.");
			}
			if (rgbHash == null)
			{
				throw new ArgumentNullException("rgbHash");
			}
			if (_curveInfo.publicX == null || _curveInfo.publicY == null)
			{
				throw new CryptographicException("Specified ECC parameters are invalid.");
			}

			// The checks above run in this order, so an EdDSA curve is reported even when rgbHash
			// is null.
			byte[] signature = SignHash(rgbHash);

			return signature;
		}

		public bool VerifyHashInternal(byte[] rgbHash, byte[] rgbSignature)
		{
			if (_curveInfo.IsEdDsa())
			{
				throw new CryptoException("EdDSA is not available in CNG.");
			}
			if (rgbHash == null)
			{
				throw new ArgumentNullException("rgbHash");
			}
			if (rgbSignature == null)
			{
				throw new ArgumentNullException("rgbSignature");
			}
			if (_curveInfo.publicX == null || _curveInfo.publicY == null)
			{
				throw new CryptographicException("Specified ECC parameters are invalid.");
			}

			// Uses the same guard order as SignHashInternal plus a null check on the signature, so
			// a null signature throws instead of returning false.
			bool success = VerifyHash(rgbHash, rgbSignature);

			return success;
		}

		/// <summary>
		/// Picks the NCrypt KDF name from aKDFType: 7 to 11 give HMAC, 12 gives TLS_PRF, 99 gives
		/// TRUNCATE, and any other value stays HASH. For example, aKDFType 8 selects HMAC with
		/// SHA256 from GetHashName(8), while aKDFType 1 stays HASH, also with SHA256.
		/// </summary>
		public byte[] SealData(EcCurveInfo a, int aKDFType, byte[] aPrependData, byte[] aAppendData, byte[] aHmacKey)
		{
			if (_curveInfo.IsX25519() || _curveInfo.IsX448())
			{
				throw new CryptographicException("X25519/X448 is not supported by CNG.");
			}

			string KDF = HashOperation;
			if (aKDFType >= KdfTypeHmacFirst && aKDFType <= KdfTypeHmacLast) {
				KDF = HmacOperation;
			}
			else if (aKDFType == KdfTypeTlsPrf)
			{
				KDF = TlsPrfOperation;
			}
			else if (aKDFType == KdfTypeTruncate)
			{
				KDF = TruncateOperation;
			}
			return DeriveSecret(a, KDF, aKDFType, aPrependData, aAppendData, aHmacKey);
		}

		/// <summary>
		/// Always runs the SP800_56A_CONCAT derivation through SP800_56A with the supplied
		/// algorithm and party data.
		/// </summary>
		public byte[] OpenData(EcCurveInfo otherKey, string KDF, byte[] AlgorithmID, byte[] PartyUInfo, byte[] PartyVInfo, byte[] SuppPubInfo, byte[] SuppPrivInfo)
		{
			return SP800_56A(otherKey, AlgorithmID, PartyUInfo, PartyVInfo, SuppPubInfo, SuppPrivInfo);
		}

		/// <summary>
		/// Sign the provided hash value
		/// </summary>
		/// <param name="rgbHash">hash value</param>
		/// <returns>signature</returns>
		private byte[] SignHash(byte[] rgbHash)
		{
			byte[] signature = null;
			uint status = 0;
			int cbResult = 0;

			// The checks in SignHashInternal only look at _curveInfo, so this guard is what
			// catches a missing native key.
			if (this._keyHandle == IntPtr.Zero)
			{
				throw new CryptoException("Specified ECC keys are invalid.");
			}

			// Retrieve the signature length and then sign the hash
			status = CngNative.SignHash(_keyHandle, IntPtr.Zero, rgbHash, rgbHash.Length, null, 0, out cbResult, 0);
			if (status != 0) {
				CheckStatus(status);
			}

			signature = new byte[cbResult];
			status = CngNative.SignHash(_keyHandle, IntPtr.Zero, rgbHash, rgbHash.Length, signature, signature.Length, out cbResult, 0);
			if (status != 0) {
				CheckStatus(status);
			}

			if (_format == IeeeP1363Format)
			{
				// Convert the NCrypt signature blob to the requested format
				signature = EcCurveInfo.SignatureToDer(signature);
			}

			return signature;
		}

		/// <summary>
		/// Verify the signature on a provided hashed value
		/// </summary>
		/// <param name="rgbHash">hashed value</param>
		/// <param name="rgbSignature">signatue to compare with</param>
		/// <returns>true if signature matches, false if not</returns>
		private bool VerifyHash(byte[] rgbHash, byte[] rgbSignature)
		{
			if (this._keyHandle == IntPtr.Zero)
			{
				throw new CryptoException("Specified ECC keys are invalid.");
			}

			// Convert the signature into an NCrypt signature blob, then verify it
			rgbSignature = EcCurveInfo.SignatureFromDer(rgbSignature, _curveInfo.curveId);
			// Any nonzero status from VerifySignature returns false instead of going through
			// CheckStatus.
			uint status = CngNative.VerifySignature(_keyHandle, IntPtr.Zero, rgbHash, rgbHash.Length, rgbSignature, rgbSignature.Length, 0);
			return status == 0;
		}

		/// <summary>
		/// Generates a shared secret by combining the local key and another (distant) key,
		/// then applies the requested KDF (Key Derivation Function).
		/// </summary>
		/// <param name="aOtherKey">The distant key to combine with.</param>
		/// <param name="aKDF">The KDF to apply before returning the secret.</param>
		/// <param name="aKDFType">Type of KDF, selects the hash algorithm.</param>
		/// <param name="aPrependData">Data prepended to the secret, or the TLS label.</param>
		/// <param name="aAppendData">Data appended to the secret, or the TLS seed.</param>
		/// <param name="aHmacKey">Key for the HMAC KDF, ignored in other cases.</param>
		/// <returns>The shared secret.</returns>
		private byte[] DeriveSecret(EcCurveInfo aOtherKey, string aKDF, int aKDFType, byte[] aPrependData, byte[] aAppendData, byte[] aHmacKey)
		{
			_curveInfo.MatchCurve(aOtherKey);

			// For TLS_PRF both the label (aPrependData) and the seed (aAppendData) must be
			// non-empty, and the seed must be exactly 64 bytes; a 32-byte seed fails here before
			// any handle is opened.
			if (aKDF == TlsPrfOperation && (aPrependData == null || aPrependData.Length == 0 || aAppendData == null || aAppendData.Length == 0)) {
				throw new CryptographicException ("TLSSeed and TLSLabel must be set.");
			}

			if (aKDF == TlsPrfOperation && aAppendData.Length != 64) {
				throw new CryptographicException ("TLSSeed must be 64 bytes long.");
			}

			if (aKDF == TlsPrfOperation && (aPrependData == null || aPrependData.Length == 0)) {
				throw new CryptographicException ("TLSLabel must be specified.");
			}

			// For TLS_PRF and TRUNCATE the hash name is not written into any buffer, so the empty
			// name GetHashName gives for types 12 and 99 goes nowhere.
			string kdfName = GetHashName(aKDFType);

			byte[] secret = null;
			uint status = 0;
			IntPtr hSecretAgreement = IntPtr.Zero;
			IntPtr pPrepend = IntPtr.Zero;
			IntPtr pAppend = IntPtr.Zero;
			IntPtr pHmacKey = IntPtr.Zero;
			IntPtr pHashName = IntPtr.Zero;
			GCHandle hParameterArray = new GCHandle ();

			try {
				// The agreement handle comes from CreateSecretAgreement and is freed in the
				// finally block whether derivation succeeds or throws.
				hSecretAgreement = this.CreateSecretAgreement (aOtherKey);
				CngNative.CngBufferDescriptor[] parameterValues = null;
				// The array size equals the number of buffers filled below. HASH uses 3 (hash
				// name, prepend, append), HMAC uses 4 (hash name, HMAC key, prepend, append) and
				// TLS_PRF uses 2 (label, seed). TRUNCATE leaves the array null and passes a
				// default-initialized header.
				if (aKDF == HashOperation) {
					parameterValues = new CngNative.CngBufferDescriptor[3];
				} else if (aKDF == HmacOperation) {
					parameterValues = new CngNative.CngBufferDescriptor[4];
				} else if (aKDF == TlsPrfOperation) {
					parameterValues = new CngNative.CngBufferDescriptor[2];
				}
				CngNative.CngBufferHeader pKdfParameters = new CngNative.CngBufferHeader ();
				if (aKDF != TruncateOperation) {
					int index = 0;

					if (aKDF != TlsPrfOperation) {
						parameterValues [index].Type = KdfHashAlgorithm;
						// The size in bytes counts the UTF-16 terminator: "SHA256" has 6
						// characters, so (6 + 1) * 2 = 14.
						parameterValues [index].Size = (kdfName.Length + 1) * 2; //UTF16 and NULL terminator
						pHashName = Marshal.StringToCoTaskMemUni (kdfName);
						parameterValues [index].Data = pHashName;
						index++;
					}

					if (aKDF == HmacOperation) {
						parameterValues [index].Type = KdfHmacKey;
						// A null or empty HMAC key still gets a descriptor, with size 0 and a zero
						// Data pointer.
						parameterValues [index].Size = aHmacKey == null ? 0 : aHmacKey.Length;
						if (aHmacKey != null && aHmacKey.Length != 0) {
							pHmacKey = Marshal.AllocHGlobal (aHmacKey.Length);
							Marshal.Copy (aHmacKey, 0, pHmacKey, aHmacKey.Length);
						}
						parameterValues [index].Data = pHmacKey;
						index++;
					}

					// These two slots serve as label and seed for TLS_PRF and as prepend and
					// append data otherwise; empty inputs give a zero-size entry.
					parameterValues [index].Type = aKDF == TlsPrfOperation ? KdfTlsPrfLabel : KdfSecretPrepend;
					parameterValues [index].Size = aPrependData == null ? 0 : aPrependData.Length;
					if (aPrependData != null && aPrependData.Length != 0) {
						pPrepend = Marshal.AllocHGlobal (aPrependData.Length);
						Marshal.Copy (aPrependData, 0, pPrepend, aPrependData.Length);
					}
					parameterValues [index].Data = pPrepend;
					index++;

					parameterValues [index].Type = aKDF == TlsPrfOperation ? KdfTlsPrfSeed : KdfSecretAppend;
					parameterValues [index].Size = aAppendData == null ? 0 : aAppendData.Length;
					if (aAppendData != null && aAppendData.Length != 0) {
						pAppend = Marshal.AllocHGlobal (aAppendData.Length);
						Marshal.Copy (aAppendData, 0, pAppend, aAppendData.Length);
					}
					parameterValues [index].Data = pAppend;
					index++;

					// The descriptor array is pinned so the address stored in Buffers stays valid
					// across both DeriveKey calls. Count is the full array length because every
					// slot was filled above.
					hParameterArray = GCHandle.Alloc (parameterValues, GCHandleType.Pinned);
					pKdfParameters.Count = parameterValues.Length;
					pKdfParameters.Buffers = Marshal.UnsafeAddrOfPinnedArrayElement (parameterValues, 0);
					pKdfParameters.Version = 0;
				}
				int resultSize = 0;
				// The first call passes no output buffer and only learns resultSize; the second
				// call fills a buffer of that size.
				status = CngNative.DeriveKey (
					hSecretAgreement,
					aKDF,
					ref pKdfParameters,
					null,
					0,
					out resultSize, 0);

				if (status != 0) {
					CheckStatus(status);
				}

				secret = new byte[resultSize];

				status = CngNative.DeriveKey (
					hSecretAgreement,
					aKDF,
					ref pKdfParameters,
					secret,
					secret.Length,
					out resultSize, 0);

				if (status != 0) {
					CheckStatus(status);
				}
			} finally {
				// Each unmanaged block is freed only if it was allocated, so an exception at any
				// earlier step still releases what exists.
				if (pHashName != IntPtr.Zero) {
					Marshal.FreeCoTaskMem (pHashName);
				}

				if (pAppend != IntPtr.Zero) {
					Marshal.FreeHGlobal (pAppend);
				}

				if (pPrepend != IntPtr.Zero) {
					Marshal.FreeHGlobal (pPrepend);
				}

				if (pHmacKey != IntPtr.Zero) {
					Marshal.FreeHGlobal (pHmacKey);
				}

				if (hParameterArray.IsAllocated) {
					hParameterArray.Free ();
				}

				CngNative.FreeHandle(ref hSecretAgreement);
			}

			// The raw (truncated) secret comes little-endian and is reversed before it is returned.
			if (aKDF == TruncateOperation) {
				Array.Reverse(secret);
			}

			return secret;
		}

		/// <summary>
		/// AlgorithmID, PartyUInfo and PartyVInfo are required and always fill the first three
		/// descriptors; SuppPubInfo and SuppPrivInfo are appended only when non-empty.
		/// </summary>
		private byte[] SP800_56A(EcCurveInfo aOtherKey, byte[] AlgorithmID, byte[] PartyUInfo, byte[] PartyVInfo, byte[] SuppPubInfo, byte[] SuppPrivInfo)
		{
			_curveInfo.MatchCurve(aOtherKey);

			if (AlgorithmID == null || AlgorithmID.Length == 0) {
				throw new CryptographicException ("AlgorithmID must be specified.");
			}

			if (PartyUInfo == null || PartyUInfo.Length == 0) {
				throw new CryptographicException ("PartyUInfo must be specified.");
			}

			if (PartyVInfo == null || PartyVInfo.Length == 0) {
				throw new CryptographicException ("PartyVInfo  must be specified.");
			}

			IntPtr hSecretAgreement = IntPtr.Zero;
			IntPtr pAlgorithmID = IntPtr.Zero;
			IntPtr pPartyUInfo = IntPtr.Zero;
			IntPtr pPartyVInfo = IntPtr.Zero;
			IntPtr pSuppPubInfo = IntPtr.Zero;
			IntPtr pSuppPrivInfo = IntPtr.Zero;

			byte[] secret = null;
			uint status = 0;

			CngNative.CngBufferDescriptor[] parameterValues = new CngNative.CngBufferDescriptor [5];

			GCHandle hParameterArray = new GCHandle ();
			int index = 0;
			try {
				hSecretAgreement = this.CreateSecretAgreement (aOtherKey);

				pAlgorithmID = Marshal.AllocHGlobal (AlgorithmID.Length);
				Marshal.Copy (AlgorithmID, 0, pAlgorithmID, AlgorithmID.Length);
				parameterValues [index].Type = KdfAlgorithmId;
				parameterValues [index].Size = AlgorithmID.Length;
				parameterValues [index].Data = pAlgorithmID;
				index++;

				pPartyUInfo = Marshal.AllocHGlobal (PartyUInfo.Length);
				Marshal.Copy (PartyUInfo, 0, pPartyUInfo, PartyUInfo.Length);
				parameterValues [index].Type = KdfPartyUInfo;
				parameterValues [index].Size = PartyUInfo.Length;
				parameterValues [index].Data = pPartyUInfo;
				index++;

				pPartyVInfo = Marshal.AllocHGlobal (PartyVInfo.Length);
				Marshal.Copy (PartyVInfo, 0, pPartyVInfo, PartyVInfo.Length);
				parameterValues [index].Type = KdfPartyVInfo;
				parameterValues [index].Size = PartyVInfo.Length;
				parameterValues [index].Data = pPartyVInfo;
				index++;
				if (SuppPubInfo != null && SuppPubInfo.Length != 0) {
					pSuppPubInfo = Marshal.AllocHGlobal (SuppPubInfo.Length);
					Marshal.Copy (SuppPubInfo, 0, pSuppPubInfo, SuppPubInfo.Length);
					parameterValues [index].Type = KdfSuppPubInfo;
					parameterValues [index].Size = SuppPubInfo.Length;
					parameterValues [index].Data = pSuppPubInfo;
					index++;
				}

				// When SuppPubInfo is absent, SuppPrivInfo moves up to the fourth slot, because
				// each slot follows index rather than a fixed position.
				if (SuppPrivInfo != null && SuppPrivInfo.Length != 0) {
					pSuppPrivInfo = Marshal.AllocHGlobal (SuppPrivInfo.Length);
					Marshal.Copy (SuppPrivInfo, 0, pSuppPrivInfo, SuppPrivInfo.Length);
					parameterValues [index].Type = KdfSuppPrivInfo;
					parameterValues [index].Size = SuppPrivInfo.Length;
					parameterValues [index].Data = pSuppPrivInfo;
					index++;
				}

				hParameterArray = GCHandle.Alloc (parameterValues, GCHandleType.Pinned);
				CngNative.CngBufferHeader pKdfParameters = new CngNative.CngBufferHeader ();
				// Count is index rather than the array length of 5, so unused trailing slots are
				// not passed: with no supplementary info Count is 3, and with both it is 5.
				pKdfParameters.Count = index;
				pKdfParameters.Buffers = Marshal.UnsafeAddrOfPinnedArrayElement (parameterValues, 0);
				pKdfParameters.Version = 0;

				int resultSize = 0;
				status = CngNative.DeriveKey (
					hSecretAgreement,
					ConcatOperation,
					ref pKdfParameters,
					null,
					0,
					out resultSize, 0);
				if (status != 0) {
					CheckStatus(status);
				}

				secret = new byte[resultSize];

				status = CngNative.DeriveKey (
					hSecretAgreement,
					ConcatOperation,
					ref pKdfParameters,
					secret,
					secret.Length,
					out resultSize, 0);

				if (status != 0) {
					CheckStatus(status);
				}
			} finally {
				if (pAlgorithmID != IntPtr.Zero) {
					Marshal.FreeHGlobal (pAlgorithmID);
				}

				if (pPartyUInfo != IntPtr.Zero) {
					Marshal.FreeHGlobal (pPartyUInfo);
				}

				if (pPartyVInfo != IntPtr.Zero) {
					Marshal.FreeHGlobal (pPartyVInfo);
				}

				if (pSuppPubInfo != IntPtr.Zero) {
					Marshal.FreeHGlobal (pSuppPubInfo);
				}

				if (pSuppPrivInfo != IntPtr.Zero) {
					Marshal.FreeHGlobal (pSuppPrivInfo);
				}

				if (hParameterArray.IsAllocated) {
					hParameterArray.Free ();
				}

				CngNative.FreeHandle(ref hSecretAgreement);
			}

			return secret;
		}

        /// <summary>
        /// Re-imports both keys from EcCurveInfo values as ephemeral handles: the local one as a
        /// private blob, the other as a public blob. They share hProvider, since OpenProvider opens
        /// a provider only while the handle is zero. Key and provider handles are freed in finally,
        /// while the agreement handle is returned for the caller to free.
        /// </summary>
        private IntPtr CreateSecretAgreement(EcCurveInfo aOtherKey)
        {
            IntPtr hSecret = IntPtr.Zero;
            IntPtr hOtherKey = IntPtr.Zero;
            IntPtr hLocalKey = IntPtr.Zero;
            IntPtr hProvider = IntPtr.Zero;

            try
            {
                ImportKeyBlob(_curveInfo, true, true, ref hLocalKey, ref hProvider);
                ImportKeyBlob(aOtherKey, false, true, ref hOtherKey, ref hProvider);

                uint status = CngNative.SecretAgreement(hLocalKey, hOtherKey, out hSecret, 0);
                if (status != 0)
                {
                    CheckStatus(status);
                }

                return hSecret;
            }
            finally
            {
                CngNative.FreeHandle(ref hProvider);
                CngNative.FreeHandle(ref hOtherKey);
                CngNative.FreeHandle(ref hLocalKey);
            }
        }

        /// <summary>
        /// Creates a key through CreatePersistedKey with no key name, then sets the curve name
        /// (generic algorithm only) and the export policy, and finally calls FinalizeKey.
        /// Properties go in before finalizing because NCrypt accepts them only before that point.
        /// The plaintext export policy is what lets BuildParameters export the private blob.
        /// </summary>
        private void CreateKeyHandle()
        {
            uint status = 0;
            IntPtr asyncProvHandle = IntPtr.Zero;

            // If we are creating a key there ought not be an existing key in _keyHandle, in case it is leaked
            if (this._keyHandle != IntPtr.Zero) {
                CngNative.FreeHandle(ref this._keyHandle);
            }
			
            try {
                // Get the NCrypt provider
                OpenProvider (ref asyncProvHandle);

                // Determine the algorithm name from the curve type
                string keyName = this.GetKeyAlgorithmName();

                // Create the actual key
                status = CngNative.CreatePersistedKey (
                    asyncProvHandle,
                    out this._keyHandle,
                    keyName,
                    null,
                    0,
                    0);

                if (status != 0) {
                    CheckStatus(status);
                }

                // The generic algorithm doesn't name the curve - it MUST be set as a property
                if (keyName == EcdsaGeneric) {
                    // Only the generic ECDSA algorithm (curve ids outside 0 to 2) needs this step;
                    // the name goes in as NUL-terminated UTF-16, so curve id 10 writes secP256k1.
                    byte[] rgcNUL = System.Text.Encoding.Unicode.GetBytes (GetCurveName() + "\0");
                    status = CngNative.SetProperty (this._keyHandle, CurveNameProperty, rgcNUL, rgcNUL.Length, 0);

                    if (status != 0) {
                        CheckStatus(status);
                    }
                }

                // Set the export policy
                byte[] permission = BitConverter.GetBytes(CngNative.AllowPlaintextExport);
                status = CngNative.SetProperty (this._keyHandle, "Export Policy", permission, permission.Length, 0x80000000u);
                if (status != 0) {
                    CheckStatus(status);
                }

                status = CngNative.FinalizeKey(this._keyHandle, 0);
                if (status != 0) {
                    CheckStatus(status);
                }
            }
            finally {
                // Only the provider handle is freed here; the new key stays in _keyHandle.
                CngNative.FreeHandle(ref asyncProvHandle);
            }
        }
        /// <summary>
        /// Reads the key out as a private or public NCrypt blob and hands the bytes to
        /// parameters.LoadKeyBlob; every call site passes _curveInfo as the ref argument.
        /// </summary>
        private void _Export(bool exportPrivateKey, IntPtr keyHandle, ref EcCurveInfo parameters)
        {
            uint status = 0;
            int cbResult = 0;
            IntPtr pProvider = IntPtr.Zero;

            string blobType = exportPrivateKey ? "ECCPRIVATEBLOB" : "ECCPUBLICBLOB";

            // First call gets the correct size so we can allocate an appropriately sized buffer
            status = CngNative.ExportKey(keyHandle, pProvider, blobType, IntPtr.Zero, null, 0, out cbResult, 0);
            if (status != 0) {
                CheckStatus(status);
            }

            // Second call to get the result copied into our buffer for import
            byte[] eccBlob = new byte[cbResult];
            status = CngNative.ExportKey(keyHandle, pProvider, blobType, IntPtr.Zero, eccBlob, eccBlob.Length, out cbResult, 0);
            if (status != 0) {
                CheckStatus(status);
            }

            parameters.LoadKeyBlob(eccBlob);
        }
        /// <summary>
        /// Turns EcCurveInfo values into a blob, opens the provider only if hProvider is still
        /// zero, and imports the blob into hKey. usePrivateHandle picks both the blob contents and
        /// the blob type name. The handle already in hKey goes to FreeHandle before the import
        /// overwrites it.
        /// </summary>
        private void ImportKeyBlob(EcCurveInfo keyInfo, bool usePrivateHandle, bool useEphemeralHandle, ref IntPtr hKey, ref IntPtr hProvider)
        {
            byte[] blob = EcCurveInfo.ToKeyBlob(keyInfo, usePrivateHandle, useEphemeralHandle);

            this.OpenProvider(ref hProvider);

            CngNative.FreeHandle(ref hKey);

            uint status = 0;

            // Import the blob into a key of the provider opened above
            status = CngNative.ImportKey(
                hProvider,
                System.IntPtr.Zero,
                usePrivateHandle ? "ECCPRIVATEBLOB" : "ECCPUBLICBLOB",
                System.IntPtr.Zero,
                out hKey,
                blob,
                blob.Length, 0);

            if (status != 0) {
                CheckStatus(status);
            }
        }

        /// <summary>
        /// Opens the software key storage provider only when the handle is zero, so one handle can
        /// be passed to several imports and opened just once.
        /// </summary>
        private void OpenProvider(ref IntPtr provHandle)
        {
            uint status = 0;
            if (provHandle.Equals (IntPtr.Zero)) {
                status = CngNative.OpenStorageProvider(out provHandle, CngNative.SoftwareKeyStorageProvider, 0);

                if (status != 0) {
                    CheckStatus(status);
                }
            }
        }

        /// <summary>
        /// Map a CNG error code into an exception.
        /// </summary>
        /// <param name="status">CNG error code to map</param>
        private static void CheckStatus(uint status)
        {
            // Zero returns normally and four codes get fixed messages. Any other value is shown in
            // lower-case hex, so status 255 becomes "Inner Error: 0xff".
            switch (status) {
                case 0:
                    break;
                case 0x80090026u:
                    throw new CryptoException("Inner Error: The supplied handle is invalid.");
                case 0x80090028u:
                    throw new CryptoException("Inner Error: The buffer supplied to a function was too small.");
                case 0x80090029u:
                    throw new CryptoException("Inner Error: The requested operation is not supported.");
                case 0x80090027u:
                    throw new CryptoException("Inner Error: The parameter is incorrect.");
                default:
                    throw new CryptoException("Inner Error: 0x" + System.Convert.ToString((long)status, 16));
            }
        }

        /// <summary>
        /// Curve ids 0, 1 and 2 map to the fixed-curve P256, P384 and P521 algorithms; every other
        /// id falls to generic ECDSA, whose curve CreateKeyHandle must then set by name.
        /// </summary>
        private string GetKeyAlgorithmName()
        {
            if (_curveInfo.curveId == 0) {
                return EcdsaP256;
            } 
			else if (_curveInfo.curveId == 1) {
                return EcdsaP384;
            } 
			else if (_curveInfo.curveId == 2) {
                return EcdsaP521;
            } 
			return EcdsaGeneric;
        }

        /// <summary>
        /// Only ids 7 to 10 have a name here; any other id returns an empty string.
        /// </summary>
        private string GetCurveName()
        {
            if (_curveInfo.curveId == 7) {
                return Secp160k1;
            } else if (_curveInfo.curveId == 8) {
                return Secp192k1;
            } else if (_curveInfo.curveId == 9) {
                return Secp224k1;
            } else if (_curveInfo.curveId == 10) {
                return Secp256k1;
            }

            return "";
        }

		/// <summary>
		/// Map a KDF type into a CNG hash name.
		/// </summary>
		/// <param name="kdfType">KDF type.</param>
		/// <returns>CNG hash name.</returns>
		private static string GetHashName(int kdfType)
        {
            // Two ranges share names: plain types 0 to 3 and 6 pair with HMAC types 7 to 11, so 2
            // and 9 both give SHA384. Types 4 and 5 have no HMAC twin, and anything else, such as
            // 12 or 99, gives an empty string.
            switch (kdfType) {
                case 0:
                case 7:
                    return "SHA1";
                case 1:
                case 8:
                    return "SHA256";
                case 2:
                case 9:
                    return "SHA384";
                case 3:
                case 10:
                    return "SHA512";
                case 4:
                    return "MD2";
                case 5:
                    return "MD4";
                case 6:
                case 11:
					return "MD5";
			}
            return "";
        }

        /// <summary>
        /// If in use, releases the NCrypt key handle (_keyHandle).
        /// </summary>
        /// <param name="disposing">pass false to avoid touching managed objects</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the native key whatever value disposing has; _curveInfo is left as it was.
            if (this._keyHandle != IntPtr.Zero) {
                CngNative.FreeHandle(ref this._keyHandle);
                this._keyHandle = IntPtr.Zero;
            }
        }

        public override string SignatureAlgorithm
        {
            get { return "ECDsa"; }
        }
        
        public override string KeyExchangeAlgorithm
        {
            get { return null; }
        }
        
		public override void FromXmlString(string xmlString)
		{
		}
		
		public override string ToXmlString(bool includePrivateParameters)
		{
			return "";
		}

		/// <summary>
		/// Curve names written into the ECCCurveName property for the generic ECDSA algorithm,
		/// chosen by curve ids 7 to 10 in GetCurveName.
		/// </summary>
		private static string Secp160k1 = "secP160k1";
		private static string Secp192k1 = "secP192k1";
		private static string Secp224k1 = "secP224k1";
		private static string Secp256k1 = "secP256k1";

		// ECC Curve Name Property
		private static string CurveNameProperty = "ECCCurveName";

		/// <summary>
		/// NCrypt KDF identifiers passed as the derivation name to DeriveKey; SealData and
		/// DeriveSecret compare against them by string value.
		/// </summary>
		public static string HashOperation = "HASH";
		public static string HmacOperation = "HMAC";
		public static string TlsPrfOperation = "TLS_PRF";
		public static string ConcatOperation = "SP800_56A_CONCAT";
		public static string TruncateOperation = "TRUNCATE";

		/// <summary>
		/// Algorithm names for CreatePersistedKey: the three sized ones carry their curve, while
		/// the generic one needs CurveNameProperty set.
		/// </summary>
		private static string EcdsaP256 = "ECDSA_P256";
		private static string EcdsaP384 = "ECDSA_P384";
		private static string EcdsaP521 = "ECDSA_P521";
		private static string EcdsaGeneric = "ECDSA";

		/// <summary>
		/// These bounds match the HMAC cases 7 to 11 in GetHashName.
		/// </summary>
		private const int KdfTypeHmacFirst = 7;
		private const int KdfTypeHmacLast = 11;
		private const int KdfTypeTlsPrf = 12;
		private const int KdfTypeTruncate = 99;

		private const int IeeeP1363Format = 1;

		/// <summary>
		/// Buffer type codes written into CngBufferDescriptor.Type so NCrypt knows what each KDF
		/// buffer holds.
		/// </summary>
		private const int KdfHashAlgorithm = 0;
		private const int KdfSecretPrepend = 1;
		private const int KdfSecretAppend = 2;
		private const int KdfHmacKey = 3;
		private const int KdfTlsPrfLabel = 4;
		private const int KdfTlsPrfSeed = 5;
		private const int KdfAlgorithmId = 8;
		private const int KdfPartyUInfo = 9;
		private const int KdfPartyVInfo = 10;
		private const int KdfSuppPubInfo = 11;
		private const int KdfSuppPrivInfo = 12;

		/// <summary>
		/// Native key handle, where zero means no key. It is set by CreateKeyHandle, ImportKeyBlob
		/// and ImportNativeKey, and freed by Reset and Dispose.
		/// </summary>
		private IntPtr _keyHandle = IntPtr.Zero;
		private EcCurveInfo _curveInfo = new EcCurveInfo();
		/// <summary>
		/// Stays false in this class, so IsValid is always called with false.
		/// </summary>
		private bool _portable = false;
		/// <summary>
		/// Signature format selector set by SetContextLength; it is 0 until then.
		/// </summary>
		private int _format = 0;
	}
}
