/*
 * Wraps a CNG key handle for ECDSA signing and verification and for secret derivation from a
 * peer's public key. An EcParams copy of the key material is kept next to the native handle. A key
 * arrives by importing EcParams, by acquiring a certificate's private key, or by generating a new
 * key when only a curve is set; exported blobs are loaded back into keyParams. Derivation imports
 * this key and the peer key into temporary handles, creates an agreement, and calls NCrypt key
 * derivation with a buffer list built for the chosen KDF. CheckError turns each nonzero native
 * status into CodecException.
 */
namespace CloudStorage2 {
    using System;
    using System.Security.Cryptography;
    using System.Text;
    using System.Runtime.InteropServices;

    internal sealed class EcDsaCngKey : AsymmetricAlgorithm, ICryptoContext {
        /// <summary>
        /// CheckError gives these four statuses their own messages; any other nonzero status is
        /// reported in hex.
        /// </summary>
        private const uint NteInvalidHandle = 0x80090026;
        private const uint NteInvalidParameter = 0x80090027;
        private const uint NteBufferTooSmall = 0x80090028;
        private const uint NteNotSupported = 0x80090029;
        /// <summary>
        /// CreateKey writes one of these into the ECCCurveName property, and only for curve ids 7
        /// to 10, which fall through to the generic algorithm.
        /// </summary>
        private static string CurveSecP160k1 = "secP160k1";
        private static string CurveSecP192k1 = "secP192k1";
        private static string CurveSecP224k1 = "secP224k1";
        private static string CurveSecP256k1 = "secP256k1";
        private static string CurveNameProperty = "ECCCurveName";
        /// <summary>
        /// These strings are passed unchanged as the KDF name to NCrypt DeriveKey. SignWithKey
        /// chooses among the hash, HMAC, TLS and truncate names, and DeriveConcatSecret always uses
        /// ConcatKdf.
        /// </summary>
        public static string HashKdf = "HASH";
        public static string HmacKdf = "HMAC";
        public static string TlsPrfKdf = "TLS_PRF";
        public static string ConcatKdf = "SP800_56A_CONCAT";
        public static string TruncateKdf = "TRUNCATE";
        private static string AlgorithmP256 = "ECDSA_P256";
        private static string AlgorithmP384 = "ECDSA_P384";
        private static string AlgorithmP521 = "ECDSA_P521";
        private static string AlgorithmGeneric = "ECDSA";
        /// <summary>
        /// Key used by signing and verification; zero means none, and those calls then throw.
        /// CreateKey, ImportNonExportableKey and ApplyKeyParameters free it and replace it.
        /// </summary>
        private IntPtr keyHandle = IntPtr.Zero;
        /// <summary>
        /// ExportEdDsaKey returns this instance itself, so a caller's change to it alters this
        /// key's parameters. DuplicateKey hands out copies.
        /// </summary>
        private EcParams keyParams = new EcParams();
        /// <summary>
        /// Passed to IsValid when parameters are applied; it starts false.
        /// </summary>
        private bool strictValidation = false;
        /// <summary>
        /// When set to 1 through SetContextLength, SignHashNative returns DER-encoded signatures;
        /// any other value returns the native form.
        /// </summary>
        private int signatureFormat = 0;

        public EcDsaCngKey() : base() {
        }

        /// <summary>
        /// Delegates to ApplyKeyParameters, so the parameters are validated, copied and imported
        /// into keyHandle.
        /// </summary>
        public void ImportEdDsaKey(EcParams parameters) {
            ApplyKeyParameters(parameters);
        }

        public void ClearEdDsaKey() {
            if (this.keyHandle != IntPtr.Zero) {
                NCryptNative.FreeHandle(ref this.keyHandle);
            }
            keyParams.Clear();
        }

        public EcParams ExportEdDsaKey() {
            return keyParams;
        }

        /// <summary>
        /// Generation only happens inside DuplicateKey, and only when keyParams has no public key
        /// yet. If a public key already exists, it is copied as it is, private part included.
        /// </summary>
        public EcParams GenerateEdDsaKeyPair(int curve) {
            keyParams.curveId = curve;
            return DuplicateKey(true);
        }

        public byte[] SignMessage(byte[] hash) {
            return this.SignHashCore(hash);
        }

        public bool VerifyMessage(byte[] hash, byte[] signature) {
            return this.VerifyHashCore(hash, signature);
        }

        /// <summary>
        /// Both detailed forms always throw CryptographicException.
        /// </summary>
        public byte[] SignMessageDetailed(byte[] message, bool prehashed, byte[] context) {
            throw new CryptographicException("EdDSA CNG Unsupported");
        }

        public bool VerifyMessageDetailed(byte[] message, byte[] signature, bool prehashed, byte[] context) {
            throw new CryptographicException("EdDSA CNG Unsupported");
        }

        public void SetContextLength(int format) {
            this.signatureFormat = format;
        }

        public void SetCurveKind(int curve) {
            keyParams.curveId = curve;
        }

        /// <summary>
        /// With no public key but a curve set, CreateKey makes a new native key and its private
        /// blob fills keyParams. With neither, the call throws. The result is always a fresh
        /// EcParams, private fields included only on request.
        /// </summary>
        public EcParams DuplicateKey(bool includePrivate) {
            if (!keyParams.HasPublicKey()) {
                if (keyParams.HasCurve()) {
                    CreateKey();
                    ExportKeyParameters(true, this.keyHandle, ref keyParams);
                }
                else {
                    throw new CodecException("Cannot create key with CNG.");
                }
            }
            EcParams copy = new EcParams();
            copy.CopyFrom(keyParams, includePrivate);
            return copy;
        }

        public void ImportNonExportableKey(IntPtr certContext, string pin) {
            IntPtr providerHandle = IntPtr.Zero;
            IntPtr translatedProvider = IntPtr.Zero;
            int keySpec = 0;
            bool callerFree = false;
            uint status = 0;
            // The previous key handle is released before the certificate lookup, so a failure
            // below leaves this instance with no key.
            if (this.keyHandle != IntPtr.Zero) {
                NCryptNative.FreeHandle(ref this.keyHandle);
                this.keyHandle = IntPtr.Zero;
            }
            // Flag 65536 lets the lookup return either a CNG key handle or a legacy provider
            // handle; keySpec tells which one came back.
            if (!CryptApiNative.AcquireCertificatePrivateKey(certContext, 65536, IntPtr.Zero, ref providerHandle, ref keySpec, ref callerFree)) {
                throw new CodecException("Inner Error: Cannot acquire this non-exportable private key");
            }
            // A keySpec of -1 means the returned handle already is the key and is kept directly. 1
            // or 2 means a legacy provider handle that TranslateHandle converts into keyHandle;
            // any other value throws.
            if (keySpec == -1) {
                this.keyHandle = providerHandle;
            }
            else if (keySpec == 2 || keySpec == 1) {
                status = NCryptNative.TranslateHandle(ref translatedProvider, ref this.keyHandle, providerHandle, IntPtr.Zero, keySpec, 0);
                if (status != 0) {
                    CheckError(status);
                }
                // The legacy context is released only when the lookup reports that the caller owns
                // it; in the -1 case keyHandle itself owns the handle.
                if (callerFree) {
                    CryptApiNative.ReleaseContext(providerHandle, 0u);
                }
            }
            else {
                throw new CodecException("Inner Error: Unsupported private key handle");
            }
            // The PIN is set as a NUL-terminated UTF-16 string, so "1234" becomes 10 bytes. An
            // empty PIN skips this step, and a null PIN throws NullReferenceException on Length.
            if (pin.Length > 0) {
                byte[] pinBytes = Encoding.Unicode.GetBytes(pin + "\0");
                status = NCryptNative.SetProperty(this.keyHandle, NCryptNative.PinPropertyName, pinBytes, pinBytes.Length, 0);
                if (status != 0) {
                    CheckError(status);
                }
            }
            // The private blob is tried first. If the key refuses that export, the public blob
            // still fills keyParams, so verification and the public fields work; a second failure
            // is rethrown to the caller.
            try {
                ExportKeyParameters(true, this.keyHandle, ref keyParams);
            }
            catch (CodecException) {
                try {
                    ExportKeyParameters(false, this.keyHandle, ref keyParams);
                }
                catch (CodecException retryError) {
                    throw retryError;
                }
            }
        }

        /// <summary>
        /// Validation runs before anything is changed. keyParams then takes a full copy, and the
        /// key is imported as a private or public blob depending on whether the caller's parameters
        /// hold a private key. The temporary provider is freed at once.
        /// </summary>
        public void ApplyKeyParameters(EcParams parameters) {
            if (!parameters.IsValid(this.strictValidation)) {
                throw new CryptographicException("Specified ECC parameters are invalid.");
            }
            keyParams.CopyFrom(parameters, true);
            IntPtr provider = IntPtr.Zero;
            ImportKeyBlob(keyParams, parameters.HasPrivateKey(), false, ref this.keyHandle, ref provider);
            NCryptNative.FreeHandle(ref provider);
        }

        /// <summary>
        /// The Edwards check comes before the null check, so an Edwards key throws CodecException
        /// even when hash is null. A key without both public coordinates is rejected before any
        /// native call.
        /// </summary>
        public byte[] SignHashCore(byte[] hash) {
            if (keyParams.IsEdwards()) {
                throw new CodecException("EdDSA is not available in CNG.");
            }
            if (hash == null) {
                throw new ArgumentNullException("rgbHash");
            }
            if (keyParams.publicX == null || keyParams.publicY == null) {
                throw new CryptographicException("Specified ECC parameters are invalid.");
            }
            return SignHashNative(hash);
        }

        public bool VerifyHashCore(byte[] hash, byte[] signature) {
            if (keyParams.IsEdwards()) {
                throw new CodecException("EdDSA is not available in CNG.");
            }
            if (hash == null) {
                throw new ArgumentNullException("rgbHash");
            }
            if (signature == null) {
                throw new ArgumentNullException("rgbSignature");
            }
            if (keyParams.publicX == null || keyParams.publicY == null) {
                throw new CryptographicException("Specified ECC parameters are invalid.");
            }
            // Unlike signing, this returns false on a native failure instead of throwing.
            return this.VerifyHashNative(hash, signature);
        }

        /// <summary>
        /// kdfKind picks the KDF and, through GetHashName, the hash. 8 gives HMAC with SHA256, 12
        /// gives TLS_PRF, 99 gives TRUNCATE, and any other value gives HASH: 3 uses SHA512, 4 uses
        /// MD2, and 20 uses an empty hash name.
        /// </summary>
        public byte[] SignWithKey(EcParams peerKey, int kdfKind, byte[] prepend, byte[] append, byte[] hmacKey) {
            if (keyParams.IsX25519() || keyParams.IsX448()) {
                throw new CryptographicException("X25519/X448 is not supported by CNG.");
            }
            string kdf = HashKdf;
            if (kdfKind >= 7 && kdfKind <= 11) {
                kdf = HmacKdf;
            }
            else if (kdfKind == 12) {
                kdf = TlsPrfKdf;
            }
            else if (kdfKind == 99) {
                kdf = TruncateKdf;
            }
            return DeriveSecret(peerKey, kdf, kdfKind, prepend, append, hmacKey);
        }

        /// <summary>
        /// Delegates to DeriveConcatSecret, which derives with ConcatKdf from the algorithm id,
        /// party info and supplementary fields.
        /// </summary>
        public byte[] SignWithKeyAndContext(EcParams peerKey, string kdf, byte[] algorithmId, byte[] partyUInfo, byte[] partyVInfo, byte[] suppPubInfo, byte[] suppPrivInfo) {
            return DeriveConcatSecret(peerKey, algorithmId, partyUInfo, partyVInfo, suppPubInfo, suppPrivInfo);
        }

        private byte[] SignHashNative(byte[] hash) {
            byte[] signature = null;
            uint status = 0;
            int size = 0;
            if (this.keyHandle == IntPtr.Zero) {
                throw new CodecException("Specified ECC keys are invalid.");
            }
            // First call with a null output asks CNG for the signature size; the second call fills
            // a buffer of that size.
            status = NCryptNative.SignHash(this.keyHandle, IntPtr.Zero, hash, hash.Length, null, 0, out size, 0);
            if (status != 0) {
                CheckError(status);
            }
            signature = new byte[size];
            status = NCryptNative.SignHash(this.keyHandle, IntPtr.Zero, hash, hash.Length, signature, signature.Length, out size, 0);
            if (status != 0) {
                CheckError(status);
            }
            // Format 1 converts the raw CNG signature with EcParams.SignatureToDer before returning it; any
            // other value returns the native bytes.
            if (this.signatureFormat == 1) {
                signature = EcParams.SignatureToDer(signature);
            }
            return signature;
        }

        /// <summary>
        /// The incoming signature is converted from DER using the key's curve id before the native
        /// check.
        /// </summary>
        private bool VerifyHashNative(byte[] hash, byte[] signature) {
            if (this.keyHandle == IntPtr.Zero) {
                throw new CodecException("Specified ECC keys are invalid.");
            }
            signature = EcParams.SignatureFromDer(signature, keyParams.curveId);
            uint status = NCryptNative.VerifySignature(this.keyHandle, IntPtr.Zero, hash, hash.Length, signature, signature.Length, 0);
            return status == 0;
        }

        private byte[] DeriveSecret(EcParams peerKey, string kdf, int hashKind, byte[] prepend, byte[] append, byte[] hmacKey) {
            keyParams.MatchCurve(peerKey);
            // TLS_PRF needs a non-empty label in prepend and a seed of exactly 64 bytes in append;
            // both checks come before any native work.
            if (kdf == TlsPrfKdf && ((prepend == null || append == null || append.Length == 0) || prepend.Length == 0)) {
                throw new CryptographicException("TLSSeed and TLSLabel must be set.");
            }
            if (kdf == TlsPrfKdf && append.Length != 64) {
                throw new CryptographicException("TLSSeed must be 64 bytes long.");
            }
            if (kdf == TlsPrfKdf && (prepend == null || prepend.Length == 0)) {
                throw new CryptographicException("TLSLabel must be specified.");
            }
            // For TLS_PRF the hash name is computed but never placed in a buffer, because that
            // KDF's list skips the hash slot.
            string hashName = GetHashName(hashKind);
            byte[] secret = null;
            uint status = 0;
            IntPtr agreement = IntPtr.Zero;
            IntPtr prependPtr = IntPtr.Zero;
            IntPtr appendPtr = IntPtr.Zero;
            IntPtr hmacKeyPtr = IntPtr.Zero;
            IntPtr hashNamePtr = IntPtr.Zero;
            // A default GCHandle is not allocated, which lets the finally block tell whether
            // pinning happened.
            GCHandle buffersHandle = new GCHandle();
            try {
                agreement = CreateSecretAgreement(peerKey);
                NCryptNative.NCryptBuffer[] buffers = null;
                NCryptNative.BufferDescriptor descriptor = new NCryptNative.BufferDescriptor();
                // Buffer counts match the slots filled below: HASH has 3 (hash name, prepend,
                // append), HMAC has 4 (hash name, key, prepend, append), and TLS_PRF has 2 (label,
                // seed). TRUNCATE leaves buffers null and the descriptor at its defaults.
                if (kdf == HashKdf) {
                    buffers = new NCryptNative.NCryptBuffer[3];
                }
                else if (kdf == HmacKdf) {
                    buffers = new NCryptNative.NCryptBuffer[4];
                }
                else if (kdf == TlsPrfKdf) {
                    buffers = new NCryptNative.NCryptBuffer[2];
                }
                int size;
                if (kdf != TruncateKdf) {
                    int index = 0;
                    if (kdf != TlsPrfKdf) {
                        buffers[index].Type = 0;
                        // The length counts UTF-16 bytes plus the terminator, so "SHA256" gives (6
                        // + 1) * 2 = 14.
                        buffers[index].Length = (hashName.Length + 1) * 2;
                        hashNamePtr = Marshal.StringToCoTaskMemUni(hashName);
                        buffers[index].Data = hashNamePtr;
                        index++;
                    }
                    if (kdf == HmacKdf) {
                        buffers[index].Type = 3;
                        buffers[index].Length = hmacKey == null ? 0 : hmacKey.Length;
                        // A null or empty HMAC key leaves Data as zero with length 0.
                        if (hmacKey != null && hmacKey.Length != 0) {
                            hmacKeyPtr = Marshal.AllocHGlobal(hmacKey.Length);
                            Marshal.Copy(hmacKey, 0, hmacKeyPtr, hmacKey.Length);
                        }
                        buffers[index].Data = hmacKeyPtr;
                        index++;
                    }
                    // The third-from-last slot carries either the TLS label (type 4) or the
                    // prepend bytes (type 1), and the next slot carries the TLS seed (type 5) or
                    // the append bytes (type 2).
                    buffers[index].Type = kdf == TlsPrfKdf ? 4 : 1;
                    buffers[index].Length = prepend == null ? 0 : prepend.Length;
                    if (prepend != null && prepend.Length != 0) {
                        prependPtr = Marshal.AllocHGlobal(prepend.Length);
                        Marshal.Copy(prepend, 0, prependPtr, prepend.Length);
                    }
                    buffers[index].Data = prependPtr;
                    index++;
                    buffers[index].Type = kdf == TlsPrfKdf ? 5 : 2;
                    buffers[index].Length = append == null ? 0 : append.Length;
                    if (append != null && append.Length != 0) {
                        appendPtr = Marshal.AllocHGlobal(append.Length);
                        Marshal.Copy(append, 0, appendPtr, append.Length);
                    }
                    buffers[index].Data = appendPtr;
                    index++;
                    // The struct array is pinned so the address stored in the descriptor stays
                    // valid during both native calls.
                    buffersHandle = GCHandle.Alloc(buffers, GCHandleType.Pinned);
                    descriptor.Count = buffers.Length;
                    descriptor.Buffers = Marshal.UnsafeAddrOfPinnedArrayElement(buffers, 0);
                    descriptor.Version = 0;
                }
                size = 0;
                // Size query first, then the real derivation into a buffer of that size.
                status = NCryptNative.DeriveKey(agreement, kdf, ref descriptor, null, 0, out size, 0);
                if (status != 0) {
                    CheckError(status);
                }
                secret = new byte[size];
                status = NCryptNative.DeriveKey(agreement, kdf, ref descriptor, secret, secret.Length, out size, 0);
                if (status != 0) {
                    CheckError(status);
                }
            }
            finally {
                // Every unmanaged copy, the pin and the agreement handle are released even when
                // derivation throws.
                if (hashNamePtr != IntPtr.Zero) {
                    Marshal.FreeCoTaskMem(hashNamePtr);
                }
                if (appendPtr != IntPtr.Zero) {
                    Marshal.FreeHGlobal(appendPtr);
                }
                if (prependPtr != IntPtr.Zero) {
                    Marshal.FreeHGlobal(prependPtr);
                }
                if (hmacKeyPtr != IntPtr.Zero) {
                    Marshal.FreeHGlobal(hmacKeyPtr);
                }
                if (buffersHandle.IsAllocated) {
                    buffersHandle.Free();
                }
                NCryptNative.FreeHandle(ref agreement);
            }
            if (kdf == TruncateKdf) {
                // The truncated secret is passed to StringUtil.ZeroOut after every native resource has
                // been freed.
                StringUtil.ZeroOut(secret);
            }
            return secret;
        }

        /// <summary>
        /// The algorithm id, party U info and party V info are required. The supplementary fields
        /// are added only when non-empty, so count runs from 3 to 5, and the descriptor reports
        /// count instead of the array length, which leaves unused trailing entries out.
        /// </summary>
        private byte[] DeriveConcatSecret(EcParams peerKey, byte[] algorithmId, byte[] partyUInfo, byte[] partyVInfo, byte[] suppPubInfo, byte[] suppPrivInfo) {
            keyParams.MatchCurve(peerKey);
            if (algorithmId == null || algorithmId.Length == 0) {
                throw new CryptographicException("AlgorithmID must be specified.");
            }
            if (partyUInfo == null || partyUInfo.Length == 0) {
                throw new CryptographicException("PartyUInfo must be specified.");
            }
            if (partyVInfo == null || partyVInfo.Length == 0) {
                throw new CryptographicException("PartyVInfo  must be specified.");
            }
            IntPtr agreement = IntPtr.Zero;
            IntPtr algorithmIdPtr = IntPtr.Zero;
            IntPtr partyUInfoPtr = IntPtr.Zero;
            IntPtr partyVInfoPtr = IntPtr.Zero;
            IntPtr suppPubInfoPtr = IntPtr.Zero;
            IntPtr suppPrivInfoPtr = IntPtr.Zero;
            byte[] secret = null;
            uint status = 0;
            NCryptNative.NCryptBuffer[] buffers = new NCryptNative.NCryptBuffer[5];
            GCHandle buffersHandle = new GCHandle();
            int count = 0;
            try {
                agreement = CreateSecretAgreement(peerKey);
                algorithmIdPtr = Marshal.AllocHGlobal(algorithmId.Length);
                Marshal.Copy(algorithmId, 0, algorithmIdPtr, algorithmId.Length);
                buffers[count++] = new NCryptNative.NCryptBuffer() {
                    Type = 8,
                    Length = algorithmId.Length,
                    Data = algorithmIdPtr
                };
                partyUInfoPtr = Marshal.AllocHGlobal(partyUInfo.Length);
                Marshal.Copy(partyUInfo, 0, partyUInfoPtr, partyUInfo.Length);
                buffers[count++] = new NCryptNative.NCryptBuffer() {
                    Type = 9,
                    Length = partyUInfo.Length,
                    Data = partyUInfoPtr
                };
                partyVInfoPtr = Marshal.AllocHGlobal(partyVInfo.Length);
                Marshal.Copy(partyVInfo, 0, partyVInfoPtr, partyVInfo.Length);
                buffers[count++] = new NCryptNative.NCryptBuffer() {
                    Type = 10,
                    Length = partyVInfo.Length,
                    Data = partyVInfoPtr
                };
                if (suppPubInfo != null && suppPubInfo.Length != 0) {
                    suppPubInfoPtr = Marshal.AllocHGlobal(suppPubInfo.Length);
                    Marshal.Copy(suppPubInfo, 0, suppPubInfoPtr, suppPubInfo.Length);
                    buffers[count++] = new NCryptNative.NCryptBuffer() {
                        Type = 11,
                        Length = suppPubInfo.Length,
                        Data = suppPubInfoPtr
                    };
                }
                if (suppPrivInfo != null && suppPrivInfo.Length != 0) {
                    suppPrivInfoPtr = Marshal.AllocHGlobal(suppPrivInfo.Length);
                    Marshal.Copy(suppPrivInfo, 0, suppPrivInfoPtr, suppPrivInfo.Length);
                    buffers[count++] = new NCryptNative.NCryptBuffer() {
                        Type = 12,
                        Length = suppPrivInfo.Length,
                        Data = suppPrivInfoPtr
                    };
                }
                buffersHandle = GCHandle.Alloc(buffers, GCHandleType.Pinned);
                NCryptNative.BufferDescriptor descriptor;
                descriptor = new NCryptNative.BufferDescriptor();
                descriptor.Count = count;
                descriptor.Buffers = Marshal.UnsafeAddrOfPinnedArrayElement(buffers, 0);
                descriptor.Version = 0;
                int size = 0;
                status = NCryptNative.DeriveKey(agreement, ConcatKdf, ref descriptor, null, 0, out size, 0);
                if (status != 0) {
                    CheckError(status);
                }
                secret = new byte[size];
                status = NCryptNative.DeriveKey(agreement, ConcatKdf, ref descriptor, secret, secret.Length, out size, 0);
                if (status != 0) {
                    CheckError(status);
                }
            }
            finally {
                Marshal.FreeHGlobal(algorithmIdPtr);
                Marshal.FreeHGlobal(partyUInfoPtr);
                Marshal.FreeHGlobal(partyVInfoPtr);
                if (suppPubInfoPtr != IntPtr.Zero) {
                    Marshal.FreeHGlobal(suppPubInfoPtr);
                }
                if (suppPrivInfoPtr != IntPtr.Zero) {
                    Marshal.FreeHGlobal(suppPrivInfoPtr);
                }
                if (buffersHandle.IsAllocated) {
                    buffersHandle.Free();
                }
                NCryptNative.FreeHandle(ref agreement);
            }
            return secret;
        }

        /// <summary>
        /// This key is imported as a private blob and the peer as a public one, both marked for
        /// agreement. The first import opens the provider and the second reuses it. The temporary
        /// handles are freed here, while the returned agreement handle must be freed by the caller.
        /// </summary>
        private IntPtr CreateSecretAgreement(EcParams peerKey) {
            IntPtr secretHandle = IntPtr.Zero;
            IntPtr privateKey = IntPtr.Zero;
            IntPtr publicKey = IntPtr.Zero;
            IntPtr provider = IntPtr.Zero;
            try {
                ImportKeyBlob(keyParams, true, true, ref privateKey, ref provider);
                ImportKeyBlob(peerKey, false, true, ref publicKey, ref provider);
                uint status = NCryptNative.SecretAgreement(privateKey, publicKey, out secretHandle, 0);
                if (status != 0) {
                    CheckError(status);
                }
                return secretHandle;
            }
            finally {
                NCryptNative.FreeHandle(ref provider);
                NCryptNative.FreeHandle(ref publicKey);
                NCryptNative.FreeHandle(ref privateKey);
            }
        }

        /// <summary>
        /// The old key handle is released first. The curve name and export policy are set before
        /// FinalizeKey, while the new key can still take properties.
        /// </summary>
        private void CreateKey() {
            uint status = 0;
            IntPtr provider = IntPtr.Zero;
            if (this.keyHandle != IntPtr.Zero) {
                NCryptNative.FreeHandle(ref this.keyHandle);
            }
            try {
                OpenProvider(ref provider);
                string algorithm = GetAlgorithmName();
                status = NCryptNative.CreatePersistedKey(provider, out this.keyHandle, algorithm, null, 0, 0);
                if (status != 0) {
                    CheckError(status);
                }
                // Only the generic algorithm needs an explicit curve; the three named algorithms
                // already imply theirs.
                if (algorithm == AlgorithmGeneric) {
                    byte[] curveName = Encoding.Unicode.GetBytes(GetCurveName() + "\0");
                    status = NCryptNative.SetProperty(this.keyHandle, CurveNameProperty, curveName, curveName.Length, 0);
                    if (status != 0) {
                        CheckError(status);
                    }
                }
                byte[] policy = BitConverter.GetBytes(NCryptNative.OverwriteKeyFlag);
                status = NCryptNative.SetProperty(this.keyHandle, "Export Policy", policy, policy.Length, 2147483648);
                if (status != 0) {
                    CheckError(status);
                }
                status = NCryptNative.FinalizeKey(this.keyHandle, 0);
                if (status != 0) {
                    CheckError(status);
                    return;
                }
            }
            finally {
                NCryptNative.FreeHandle(ref provider);
            }
        }

        /// <summary>
        /// Size query and then export. The blob type follows includePrivate, and LoadKeyBlob fills
        /// the given parameters from the bytes.
        /// </summary>
        private void ExportKeyParameters(bool includePrivate, IntPtr key, ref EcParams parameters) {
            uint status = 0;
            int size = 0;
            string blobType = includePrivate ? "ECCPRIVATEBLOB" : "ECCPUBLICBLOB";
            status = NCryptNative.ExportKey(key, IntPtr.Zero, blobType, IntPtr.Zero, null, 0, out size, 0);
            if (status != 0) {
                CheckError(status);
            }
            byte[] blob = new byte[size];
            status = NCryptNative.ExportKey(key, IntPtr.Zero, blobType, IntPtr.Zero, blob, blob.Length, out size, 0);
            if (status != 0) {
                CheckError(status);
            }
            parameters.LoadKeyBlob(blob);
        }

        /// <summary>
        /// The blob is built before the provider is opened. Whatever handle key held is released
        /// before the import replaces it.
        /// </summary>
        private void ImportKeyBlob(EcParams parameters, bool isPrivate, bool forAgreement, ref IntPtr key, ref IntPtr provider) {
            byte[] blob = EcParams.ToKeyBlob(parameters, isPrivate, forAgreement);
            OpenProvider(ref provider);
            NCryptNative.FreeHandle(ref key);
            uint status = NCryptNative.ImportKey(provider, IntPtr.Zero, isPrivate ? "ECCPRIVATEBLOB" : "ECCPUBLICBLOB", IntPtr.Zero, out key, blob, blob.Length, 0);
            if (status != 0) {
                CheckError(status);
            }
        }

        private void OpenProvider(ref IntPtr provider) {
            uint status = 0;
            // A provider that is already open is reused, which lets CreateSecretAgreement share
            // one provider between two imports.
            if (provider.Equals(IntPtr.Zero)) {
                status = NCryptNative.OpenStorageProvider(out provider, NCryptNative.ProviderName, 0);
                if (status != 0) {
                    CheckError(status);
                }
            }
        }

        /// <summary>
        /// Zero returns without effect. Other codes are shown as lowercase hex without leading
        /// zeros, so 0x1F gives "Inner Error: 0x1f".
        /// </summary>
        private void CheckError(uint status) {
            if (status == 0) {
            }
            else if (status == NteInvalidHandle) {
                throw new CodecException("Inner Error: The supplied handle is invalid.");
            }
            else if (status == NteBufferTooSmall) {
                throw new CodecException("Inner Error: The buffer supplied to a function was too small.");
            }
            else if (status == NteNotSupported) {
                throw new CodecException("Inner Error: The requested operation is not supported.");
            }
            else if (status == NteInvalidParameter) {
                throw new CodecException("Inner Error: The parameter is incorrect.");
            }
            else {
                throw new CodecException("Inner Error: 0x" + Convert.ToString(status, 16));
            }
        }

        private string GetAlgorithmName() {
            // Curve ids 0, 1 and 2 map to the named P-256, P-384 and P-521 algorithms; any other
            // id uses the generic algorithm plus a curve name.
            if (this.keyParams.curveId == 0) {
                return AlgorithmP256;
            }
            else if (this.keyParams.curveId == 1) {
                return AlgorithmP384;
            }
            else if (this.keyParams.curveId == 2) {
                return AlgorithmP521;
            }
            else {
                return AlgorithmGeneric;
            }
        }

        private string GetCurveName() {
            // Ids 7 to 10 map to the secP*k1 names; any other id gives an empty string.
            if (this.keyParams.curveId == 7) {
                return CurveSecP160k1;
            }
            else if (this.keyParams.curveId == 8) {
                return CurveSecP192k1;
            }
            else if (this.keyParams.curveId == 9) {
                return CurveSecP224k1;
            }
            else if (this.keyParams.curveId == 10) {
                return CurveSecP256k1;
            }
            else {
                return "";
            }
        }

        /// <summary>
        /// Kinds 7 to 11 repeat the hashes of 0, 3 and 6 (SHA1 to SHA512, then MD5), so
        /// SignWithKey's HMAC kinds pick the same hash as their plain counterparts. 12 and unknown
        /// kinds return an empty name.
        /// </summary>
        private static string GetHashName(int hashKind) {
            switch (hashKind) {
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
                case 12:
                default:
                    return "";
            }
        }

        /// <summary>
        /// Frees the native key; keyParams is left unchanged.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (this.keyHandle != IntPtr.Zero) {
                NCryptNative.FreeHandle(ref this.keyHandle);
                this.keyHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Reports "ECDsa" as the signature algorithm and no key-exchange algorithm. The XML
        /// members do nothing, and ToXmlString returns an empty string.
        /// </summary>
        public override string SignatureAlgorithm {
            get { return "ECDsa"; }
        }

        public override string KeyExchangeAlgorithm {
            get { return null; }
        }

        public override void FromXmlString(string xmlString) {
        }

        public override string ToXmlString(bool includePrivateParameters) {
            return "";
        }
    }
}
