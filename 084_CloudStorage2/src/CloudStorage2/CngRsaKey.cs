/*
 * RSA key held as an NCrypt key handle together with a cached RSAParameters copy. A key enters by
 * importing parameters as an RSA blob, by creating a new persisted key, or by acquiring a
 * certificate's private key. Parameters leave by exporting a blob and parsing it back. Encrypt,
 * Decrypt, Sign and Verify need a live keyHandle and use a two-call pattern: the first call asks
 * for the output size, and the second fills a buffer of that size. A nonzero status becomes a
 * CodecException through ThrowOnError, except in Verify.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2 {
	internal sealed class CngRsaKey : AsymmetricAlgorithm, IRsaKeyStore {
		/// <summary>
		/// Owned NCrypt key handle; each method that loads a new key frees the old handle first.
		/// </summary>
		private IntPtr keyHandle = IntPtr.Zero;
		private static string algorithmName = "RSA";
		/// <summary>
		/// Cached key values, filled by import or export and returned by Parameters() without
		/// touching the handle.
		/// </summary>
		private RSAParameters parameters = new RSAParameters();
		
		/// <summary>
		/// Setter form: imports the values and replaces the native key.
		/// </summary>
		public void Parameters(RSAParameters value) {
			ImportKeyBlob(value);
		}

		public RSAParameters Parameters() {
			return parameters;
		}
		
		/// <summary>
		/// Creates a key of keySize bits only when no handle exists yet; otherwise it exports the
		/// current key and keySize is ignored.
		/// </summary>
		public RSAParameters GenerateKey(int keySize) {
			return ExportParameters(keySize, true);
		}
		
		/// <summary>
		/// Frees the handle and sets each field of the cached parameters to null, leaving the
		/// object empty until the next import.
		/// </summary>
		public void Reset() {
			if (keyHandle != IntPtr.Zero) {
				NCryptNative.FreeHandle(ref keyHandle);
				keyHandle = IntPtr.Zero;
			}
			parameters.D = null;
			parameters.DP = null;
			parameters.DQ = null;
			parameters.Exponent = null;
			parameters.InverseQ = null;
			parameters.Modulus = null;
			parameters.P = null;
			parameters.Q = null;
		}

		/// <summary>
		/// Picks the richest blob the parameters allow. It uses full private when P, Q, DP, DQ,
		/// InverseQ and D are all non-empty, private when only P and Q are, and public otherwise.
		/// The header holds the magic, bit length, exponent length, modulus length and two prime
		/// lengths (zero for public), and the values follow in that order. A 256-byte modulus gives
		/// 256 &lt;&lt; 3 = 2048 bits. Modulus and Exponent must be non-null.
		/// </summary>
		public void ImportKeyBlob(RSAParameters value) {
			uint status = 0;
			parameters = value;
			CryptoHelpers.NormalizeRsaParameters(ref parameters);
			IntPtr provider = IntPtr.Zero;
			if (keyHandle != IntPtr.Zero) {
				NCryptNative.FreeHandle(ref keyHandle);
				keyHandle = IntPtr.Zero;
			}
			status = NCryptNative.OpenStorageProvider(out provider, NCryptNative.ProviderName, 0);
			if (status != 0) {
				ThrowOnError(status);
			}
			byte[] magic;
			string blobType;
			if ((parameters.P != null && parameters.P.Length != 0) && (parameters.Q != null && parameters.Q.Length != 0)) {
				if ((parameters.DP != null && parameters.DP.Length != 0) && (parameters.DQ != null && parameters.DQ.Length != 0) && (parameters.InverseQ != null && parameters.InverseQ.Length != 0) && (parameters.D != null && parameters.D.Length != 0)) {
					magic = BCryptNative.RsaFullPrivateMagic;
					blobType = BCryptNative.RsaFullPrivateBlob;
				} else {
					magic = BCryptNative.RsaPrivateMagic;
					blobType = BCryptNative.RsaPrivateBlob;
				}
			} else {
				magic = BCryptNative.RsaPublicMagic;
				blobType = BCryptNative.RsaPublicBlob;
			}
			int bitLength = parameters.Modulus.Length << 3;
			ByteBuffer3 blob = new ByteBuffer3();
			blob.Append(magic);
			blob.Append(StringUtil.IntToBytes(bitLength, 4));
			blob.Append(StringUtil.IntToBytes(parameters.Exponent.Length, 4));
			blob.Append(StringUtil.IntToBytes(parameters.Modulus.Length, 4));
			// A reference check against the magic arrays chosen above decides whether prime
			// lengths go into the header.
			if (magic == BCryptNative.RsaPrivateMagic || magic == BCryptNative.RsaFullPrivateMagic) {
				blob.Append(StringUtil.IntToBytes(parameters.P.Length, 4)); 
				blob.Append(StringUtil.IntToBytes(parameters.Q.Length, 4)); 
			}
			else {
				blob.Append(new byte[4]); 
				blob.Append(new byte[4]); 
			}
			blob.Append(parameters.Exponent);
			blob.Append(parameters.Modulus);	
			if (magic == BCryptNative.RsaPrivateMagic || magic == BCryptNative.RsaFullPrivateMagic) {
				blob.Append(parameters.P);
				blob.Append(parameters.Q);
				if (magic == BCryptNative.RsaFullPrivateMagic) {
					blob.Append(parameters.DP);	
					blob.Append(parameters.DQ);	
					blob.Append(parameters.InverseQ);	
					blob.Append(parameters.D);	
				}
			}
			// The provider handle is freed whether or not the import succeeds.
			try {
				status = NCryptNative.ImportKey(provider, IntPtr.Zero, blobType, IntPtr.Zero, out keyHandle, blob.ToArray(), blob.GetLength(), 0);
				if (status != 0) {
					ThrowOnError(status);
				}
			}
			finally {
				NCryptNative.FreeHandle(ref provider);
			}
		}
		
		/// <summary>
		/// Loads a certificate's private key without supplying its bytes. A keySpec of -1 means the
		/// acquired handle is used as is; 1 or 2 means it is translated to an NCrypt handle and the
		/// old context is released; any other value throws. A non-empty pin is set as a
		/// null-terminated UTF-16 property, and pin must be non-null. Parameters are then exported
		/// with private parts if the export succeeds, or else public parts only; if both exports
		/// fail, the second error propagates.
		/// </summary>
		public void ImportProtectedHandle(IntPtr certContext, string pin) {
			IntPtr legacyKey = IntPtr.Zero;
			IntPtr storageProvider = IntPtr.Zero;
			int keySpec = 0;
			bool callerFree = false;
			uint status = 0;
			if (keyHandle != IntPtr.Zero) {
				NCryptNative.FreeHandle(ref keyHandle);
				keyHandle = IntPtr.Zero;
			}
			if (!CryptApiNative.AcquireCertificatePrivateKey(certContext, 65536, IntPtr.Zero, ref legacyKey, ref keySpec, ref callerFree)) {
				throw new CodecException("Inner Error: Cannot acquire this non-exportable private key");
			}
			if (keySpec == -1) {
				keyHandle = legacyKey;
			} else if (keySpec == 2 || keySpec == 1) {
				status = NCryptNative.TranslateHandle(ref storageProvider, ref keyHandle, legacyKey, IntPtr.Zero, keySpec, 0);
				if (status != 0) {
					ThrowOnError(status);
				}
				CryptApiNative.ReleaseContext(legacyKey, 0);
			} else {
				throw new CodecException("Inner Error: Unsupported private key handle");
			}
			if (pin.Length > 0) {
				byte[] pinBytes = System.Text.Encoding.Unicode.GetBytes(pin + "\0");
				status = NCryptNative.SetProperty(keyHandle, NCryptNative.PinPropertyName, pinBytes, pinBytes.Length, 0);
				if (status != 0) {
					ThrowOnError(status);
				}
			}
			try {
				this.ExportKeyBlob(true, ref parameters);
			} catch (CodecException) {
				try {
					this.ExportKeyBlob(false, ref parameters);
				} catch (CodecException ex) {
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// Creates a key lazily if none is loaded, then refreshes the cached parameters from the
		/// handle. When includePrivate is false, only Exponent and Modulus are filled.
		/// </summary>
		public RSAParameters ExportParameters(int keySize, bool includePrivate) {
			if (keyHandle == IntPtr.Zero) {
				CreateKeyHandle(keySize);
			}
			this.ExportKeyBlob(includePrivate, ref parameters);
			return parameters;
		}

		/// <summary>
		/// Exports in two calls: a size query with a null buffer, then the real export. Four 4-byte
		/// integers follow the magic (bit length, exponent length, modulus length, first prime
		/// length), then the second prime length. The values follow as Exponent, Modulus, P, Q, DP,
		/// DQ, InverseQ, D. DP and InverseQ take the first prime's length, DQ the second's, and D
		/// the modulus length, so a 2048-bit key has a 256-byte D and 128-byte primes.
		/// </summary>
		private void ExportKeyBlob(bool includePrivate, ref RSAParameters result) {
			uint status = 0;
			int size = 0;
			// The requested type decides whether private fields are present; the parser reads the
			// actual type from the blob's magic.
			string blobType = includePrivate ? "RSAFULLPRIVATEBLOB" : "RSAPUBLICBLOB";
			status = NCryptNative.ExportKey(keyHandle, IntPtr.Zero, blobType, IntPtr.Zero, null, 0, out size, 0);
			if (status != 0) {
				ThrowOnError(status);
			}
			byte[] blob = new byte[size];
			status = NCryptNative.ExportKey(keyHandle, IntPtr.Zero, blobType, IntPtr.Zero, blob, blob.Length, out size, 0);
			if (status != 0) {
				ThrowOnError(status);
			}
			result = new RSAParameters();
			// If no magic matches, blobKind stays empty and the blob is parsed as public.
			string blobKind = "";
			int offset = 0;
			if (ByteBuffer3.BytesEqual(blob,0,BCryptNative.RsaFullPrivateMagic,offset,4)) {
				blobKind = BCryptNative.RsaFullPrivateBlob;
			}
			else if (ByteBuffer3.BytesEqual(blob,0,BCryptNative.RsaPrivateMagic,offset,4)) {
				blobKind = BCryptNative.RsaPrivateBlob;
			}
			else if (ByteBuffer3.BytesEqual(blob,0,BCryptNative.RsaPublicMagic,offset,4)) {
				blobKind = BCryptNative.RsaPublicBlob;
			}
			offset += 4;
			int bitLength = (int)StringUtil.ReadInteger(blob,offset,4);
			offset += 4;
			int exponentLength = (int)StringUtil.ReadInteger(blob,offset,4);
			offset += 4;
			int modulusLength = (int)StringUtil.ReadInteger(blob,offset,4);
			offset += 4;
			int prime1Length = 0;
			int prime2Length = 0;
			if (blobKind == BCryptNative.RsaFullPrivateBlob ||  blobKind == BCryptNative.RsaPrivateBlob ) {
				prime1Length = (int)StringUtil.ReadInteger(blob,offset,4);
				offset += 4;
				prime2Length = (int)StringUtil.ReadInteger(blob,offset,4);
				offset += 4;
			}
			else {
				// Public blobs still carry the two prime-length fields, so 8 bytes are skipped.
				offset += 8;
			}
			result.Exponent = new byte[exponentLength];
			Array.Copy(blob, offset, result.Exponent, 0, exponentLength);
			offset += exponentLength;
			result.Modulus = new byte[modulusLength];
			Array.Copy(blob, offset, result.Modulus, 0, modulusLength);
			offset += modulusLength;
			if (blobKind == BCryptNative.RsaFullPrivateBlob || blobKind == BCryptNative.RsaPrivateBlob) {
				result.P = new byte[prime1Length];
				Array.Copy(blob, offset, result.P, 0, prime1Length);
				offset += prime1Length;
				result.Q = new byte[prime2Length];
				Array.Copy(blob, offset, result.Q, 0, prime2Length);
				offset += prime2Length;
				if (blobKind == BCryptNative.RsaFullPrivateBlob) {
					result.DP = new byte[prime1Length];
					Array.Copy(blob, offset, result.DP, 0, prime1Length);
					offset += prime1Length;
					result.DQ = new byte[prime2Length];
					Array.Copy(blob, offset, result.DQ, 0, prime2Length);
					offset += prime2Length;
					result.InverseQ = new byte[prime1Length];
					Array.Copy(blob, offset, result.InverseQ, 0, prime1Length);
					offset += prime1Length;
					result.D = new byte[modulusLength];
					Array.Copy(blob, offset, result.D, 0, modulusLength);
				}
			}	
		}
		
		/// <summary>
		/// Creates an unnamed persisted RSA key, sets its Export Policy property to the bytes of
		/// NCryptNative.OverwriteKeyFlag, and sets Length only when keySize is positive, so the
		/// provider default applies otherwise. It then finalizes the key, which cannot be used
		/// until FinalizeKey succeeds. The provider handle is freed on every path.
		/// </summary>
		public void CreateKeyHandle(int keySize) {
			uint status = 0;
			IntPtr provider = IntPtr.Zero;
			if (keyHandle != IntPtr.Zero) {
				NCryptNative.FreeHandle(ref keyHandle);
			}
			try {
				status = NCryptNative.OpenStorageProvider(out provider, NCryptNative.ProviderName, 0);
				if (status != 0) {
					ThrowOnError(status);
				}
				string name = algorithmName;
				status = NCryptNative.CreatePersistedKey(provider, out keyHandle, name, null, 0, 0);
				if (status != 0) {
					ThrowOnError(status);
				}
				byte[] policy = BitConverter.GetBytes(NCryptNative.OverwriteKeyFlag);
				status = NCryptNative.SetProperty(keyHandle, "Export Policy", policy, policy.Length, 0x80000000);
				if (status != 0) {
					ThrowOnError(status);
				}
				if (keySize > 0) {
					byte[] length = BitConverter.GetBytes(keySize);
					status = NCryptNative.SetProperty(keyHandle, "Length", length, length.Length, 0);
					if (status != 0) {
						ThrowOnError(status);
					}
				}
				status = NCryptNative.FinalizeKey(keyHandle, 0);
				if (status != 0) {
					ThrowOnError(status);
					return;
				}
			}
			finally {
				NCryptNative.FreeHandle(ref provider);
			}
		}

		/// <summary>
		/// Throws when no key is loaded. The OAEP path fills padding info with the mapped hash name
		/// and the label, which must be non-null; the other path passes no padding info. Each path
		/// asks for the size, allocates a buffer, then encrypts into it.
		/// </summary>
		public byte[] Encrypt(byte[] data, bool useOaep, byte[] label, string hashAlgorithm, string mgfHashAlgorithm) {
			byte[] result = null;
			int size = 0;
			uint status = 0;
			if (keyHandle == IntPtr.Zero) {
				throw new CodecException("Specified RSA keys are invalid.");
			}
			if (useOaep) {
				BCryptNative.OaepPaddingInfo info = new BCryptNative.OaepPaddingInfo();
				info.AlgorithmId = MapHashAlgorithm(hashAlgorithm);
				info.Label = label;
				info.LabelSize = label.Length;
				status = NCryptNative.Encrypt(keyHandle,data,data.Length,ref info,null,0,out size,NCryptNative.AllowKeyAgreementFlag);
				if (status != 0) {
					ThrowOnError(status);
				}
				result = new byte[size];
				status = NCryptNative.Encrypt(keyHandle,data,data.Length,ref info,result,result.Length,out size,NCryptNative.AllowKeyAgreementFlag);
				if (status != 0) {
					ThrowOnError(status);
				}
			}
			else {
				status = NCryptNative.Encrypt(keyHandle,data,data.Length,IntPtr.Zero,null,0,out size,NCryptNative.AllowSigningFlag);
				if (status != 0) {
					ThrowOnError(status);
				}
				result = new byte[size];
				status = NCryptNative.Encrypt(keyHandle,data,data.Length,IntPtr.Zero,result,result.Length,out size,NCryptNative.AllowSigningFlag);
				if (status != 0) {
					ThrowOnError(status);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Uses the same two-call pattern as Encrypt, but trims the result to the size the second
		/// call reports, so a 256-byte buffer holding 32 plaintext bytes becomes 32 bytes.
		/// </summary>
		public byte[] Decrypt(byte[] data, bool useOaep, byte[] label, string hashAlgorithm, string mgfHashAlgorithm) {
			byte[] result = null;
			int size = 0;
			uint status = 0;
			if (keyHandle == IntPtr.Zero) {
				throw new CodecException("Specified RSA keys are invalid.");
			}
			if (useOaep) {
				BCryptNative.OaepPaddingInfo info = new BCryptNative.OaepPaddingInfo();
				info.AlgorithmId = MapHashAlgorithm(hashAlgorithm);
				info.Label = label;
				info.LabelSize = label.Length;
				status = NCryptNative.Decrypt(keyHandle,data,data.Length,ref info,null,0,out size,NCryptNative.AllowKeyAgreementFlag);
				if (status != 0) {
					ThrowOnError(status);
				}
				result = new byte[size];
				status = NCryptNative.Decrypt(keyHandle,data,data.Length,ref info,result,result.Length,out size,NCryptNative.AllowKeyAgreementFlag);
				if (status != 0) {
					ThrowOnError(status);
				}
			}
			else {
				status = NCryptNative.Decrypt(keyHandle,data,data.Length,IntPtr.Zero,null,0, out size,NCryptNative.AllowSigningFlag);
				if (status != 0) {
					ThrowOnError(status);
				}
				result = new byte[size];
				status = NCryptNative.Decrypt(keyHandle,data,data.Length,IntPtr.Zero,result,result.Length,out size,NCryptNative.AllowSigningFlag);
				if (status != 0) {
					ThrowOnError(status);
				}
			}
			if (size < result.Length) {
				Array.Resize(ref result, size);
			}
			return result;
		}
		
		/// <summary>
		/// hash is an already computed digest. On the PSS path, a saltLength of -1 means the digest
		/// length, for example 32 for a SHA-256 digest. The other path passes only the mapped hash
		/// name.
		/// </summary>
		public byte[] Sign(byte[] hash, string hashAlgorithm, bool usePss, string mgfHashAlgorithm, int saltLength) {
			byte[] result = null;
			uint status = 0;
			int size = 0;
			if (keyHandle == IntPtr.Zero) {
				throw new CodecException("Specified RSA keys are invalid.");
			}
			if (usePss) {
				BCryptNative.HashSigningParams info = new BCryptNative.HashSigningParams();
				if (saltLength == -1) saltLength = hash.Length;
				info.SaltSize = saltLength;
				info.AlgorithmId = MapHashAlgorithm(hashAlgorithm);
				status = NCryptNative.SignHash(keyHandle,ref info,hash,hash.Length,null,0,out size,NCryptNative.AllowExportFlag);
				if (status != 0) {
					ThrowOnError(status);
				}
				result = new byte[size];
				status = NCryptNative.SignHash(keyHandle,ref info,hash,hash.Length,result,result.Length,out size,NCryptNative.AllowExportFlag);
				if (status != 0) {
					ThrowOnError(status);
				}
			}
			else {
				BCryptNative.HashParams info = new BCryptNative.HashParams();
				info.AlgorithmId = MapHashAlgorithm(hashAlgorithm);
				status = NCryptNative.SignHash(keyHandle,ref info,hash,hash.Length,null,0,out size,NCryptNative.AllowSigningFlag);
				if (status != 0) {
					ThrowOnError(status);
				}
				result = new byte[size];
				status = NCryptNative.SignHash(keyHandle,ref info,hash,hash.Length,result,result.Length,out size,NCryptNative.AllowSigningFlag);
				if (status != 0) {
					ThrowOnError(status);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Any nonzero status returns false instead of throwing, so a bad signature and a native
		/// failure look the same. A salt length of -1 maps to the hash length, as in Sign.
		/// </summary>
		public bool Verify(byte[] signature, byte[] hash, string hashAlgorithm, bool usePss, string mgfHashAlgorithm, int saltLength, bool strict) {
			if (keyHandle == IntPtr.Zero) {
				throw new CodecException("Specified ECC keys are invalid.");
			}
			uint status = 0;
			if (usePss) {
				BCryptNative.HashSigningParams info = new BCryptNative.HashSigningParams();
				if (saltLength == -1) saltLength = hash.Length;
				info.SaltSize = saltLength;
				info.AlgorithmId = MapHashAlgorithm(hashAlgorithm);
				status = NCryptNative.VerifySignature(keyHandle,ref info,hash,hash.Length,signature,signature.Length,NCryptNative.AllowExportFlag);
			}
			else {
				BCryptNative.HashParams info = new BCryptNative.HashParams();
				info.AlgorithmId = MapHashAlgorithm(hashAlgorithm);
				status = NCryptNative.VerifySignature(keyHandle,ref info,hash,hash.Length,signature,signature.Length,NCryptNative.AllowSigningFlag);
			}
			return (status == 0);
		}
		
		/// <summary>
		/// Case-insensitive mapping to the algorithm name placed in padding info. Null or empty
		/// gives SHA1, while RAW and any unknown name give an empty string.
		/// </summary>
		public string MapHashAlgorithm(string name) {
			if (StringUtil.IsNullOrEmpty(name)) return "SHA1";
			name = name.ToUpper();
			if (name.Equals("SHA1")) return "SHA1";
			else if (name.Equals("SHA256")) return "SHA256";
			else if (name.Equals("SHA384")) return "SHA384";
			else if (name.Equals("SHA512")) return "SHA512";
			else if (name.Equals("RAW")) return "";
			else if (name.Equals("MD2")) return "MD2";
			else if (name.Equals("MD4")) return "MD4";
			else if (name.Equals("MD5")) return "MD5";
			else return "";
		}

		/// <summary>
		/// Completes a key that has Exponent, Modulus, P and Q but lacks any of D, DP, DQ or
		/// InverseQ. It imports the partial private blob, sets the export policy, and exports a
		/// full private blob back into key. It returns unchanged when a prime is missing or all
		/// four values are already present. As a side effect it replaces this object's key handle
		/// and cached parameters.
		/// </summary>
		public void EnsurePrivateKeyComponents(ref RSAParameters key) {
			if (!((key.Exponent != null && key.Exponent.Length != 0) && (key.Modulus != null && key.Modulus.Length != 0) && (key.P != null && key.P.Length != 0) && (key.Q != null && key.Q.Length != 0))) return;
			if ((key.D != null && key.D.Length != 0) && (key.DP != null && key.DP.Length != 0) && (key.DQ != null && key.DQ.Length != 0) && (key.InverseQ != null && key.InverseQ.Length != 0)) return;
			ImportKeyBlob(key);
			uint status = 0;
			byte[] policy = BitConverter.GetBytes(NCryptNative.OverwriteKeyFlag);
			status = NCryptNative.SetProperty(keyHandle, "Export Policy", policy, policy.Length, 0x80000000);
			if (status != 0) {
				ThrowOnError(status);
			}
			this.ExportKeyBlob(true, ref key);
		}
		/// <summary>
		/// Status 0 returns normally, four known codes get fixed messages, and any other status is
		/// reported in lowercase hex.
		/// </summary>
		private void ThrowOnError(uint status) {
			switch (status) {
				case 0:
					return;
				case 0x80090026:
					throw new CodecException("Inner Error: The supplied handle is invalid.");
				case 0x80090028:
					throw new CodecException("Inner Error: The buffer supplied to a function was too small.");
				case 0x80090029:
					throw new CodecException("Inner Error: The requested operation is not supported.");
				case 0x80090027:
					throw new CodecException("Inner Error: The parameter is incorrect.");
				default:
					throw new CodecException("Inner Error: 0x" + System.Convert.ToString((long)status, 16));
			}
		}
		
		/// <summary>
		/// Only the key handle is freed here; each method that opens a provider handle frees it
		/// itself.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (keyHandle != IntPtr.Zero) {
				NCryptNative.FreeHandle(ref keyHandle);
				keyHandle = IntPtr.Zero;
			}
		}
		
		public override string SignatureAlgorithm {
			get {
				return "RSA";
			}
		}
		
		public override string KeyExchangeAlgorithm {
			get {
				return null;
			}
		}
		
		public override void FromXmlString(string xmlString) {
		}
		
		public override string ToXmlString(bool includePrivateParameters) {
			return "";
		}
	}
}
