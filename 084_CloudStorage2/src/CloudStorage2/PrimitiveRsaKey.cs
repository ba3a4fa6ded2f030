/*
 * Wraps a native RSA key handle behind AsymmetricAlgorithm. Key material enters in one of three
 * ways: as RSAParameters serialized into a blob by ImportKeyBlob, as a certificate private key by
 * ImportPrivateKeyHandle, or as a newly generated key from CreateKeyHandle, which
 * ExportParametersCore calls when no handle exists. SignHash, VerifySignature, Encrypt and Decrypt
 * all use the shared keyHandle and throw when it is zero. The sized native calls run twice: once
 * with a null buffer to learn the length, then again with a buffer of that length. A non-zero
 * status goes to CheckStatus, which raises a CryptoException, and rsaParameters caches the
 * parameters last imported or read back.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2 {
    internal sealed class PrimitiveRsaKey : AsymmetricAlgorithm, IRsaKeyHolder {
	    public override string SignatureAlgorithm { get { return "RSA"; } }
	    public override string KeyExchangeAlgorithm { get { return null; } }
	    public override void FromXmlString(string key) {}
	    public override string ToXmlString(bool includePrivateParameters) { return ""; }

		#region "RSA Methods"

		/// <summary>
		/// IntPtr.Zero means no key is loaded. The crypto operations then throw, and
		/// ExportParametersCore generates a key instead. Each method that replaces the handle frees
		/// the old one first.
		/// </summary>
		private IntPtr keyHandle = IntPtr.Zero;
		/// <summary>
		/// The algorithm name handed to CreatePersistedKey when a fresh key is generated.
		/// </summary>
		private static string algorithmName = "RSA";

		/// <summary>
		/// Delegates to ImportKeyBlob, so any key already held is released and replaced.
		/// </summary>
		public void ImportParameters(RSAParameters parameters) { ImportKeyBlob(parameters); }

		/// <summary>
		/// Returns the cached rsaParameters without asking the native key. It reflects the last
		/// import or ReadKeyBlob, and after ClearKeyMaterial it has every component null.
		/// </summary>
		public RSAParameters ExportParameters() { return rsaParameters; }

		/// <summary>
		/// Always requests the full private blob. If no handle exists yet, a key of keySize bits is
		/// generated first.
		/// </summary>
		public RSAParameters ExportFullParameters(int keySize) { return ExportParametersCore(keySize, true); }
		#endregion "RSA Methods"

		#region "RSA key operations"

		/// <summary>
		/// Maps a hash name to the form passed in the padding info. A name for which IsEmptyText is true
		/// gives SHA1, and "RAW" or any unknown name gives an empty string. Matching ignores case,
		/// so "sha256" gives "SHA256".
		/// </summary>
		public string NormalizeHashName(string name) {
			if (ByteArrayHelper.IsEmptyText(name)) return ("SHA1");
			name = name.ToUpper();
			if (name.Equals("SHA1")) return ("SHA1");
			if (name.Equals("SHA256")) return ("SHA256");
			if (name.Equals("SHA384")) return ("SHA384");
			if (name.Equals("SHA512")) return ("SHA512");
			if (name.Equals("RAW")) return ("");
			if (name.Equals("MD2")) return ("MD2");
			if (name.Equals("MD4")) return ("MD4");
			if (name.Equals("MD5")) return ("MD5");
			return ("");
		}

		/// <summary>
		/// Zero returns at once. The four listed codes get fixed messages, and any other value is
		/// shown in lowercase hex without padding, so a status of 5 gives "Inner Error: 0x5".
		/// </summary>
		private void CheckStatus(uint status) {
			if (status == 0) {
				return;
			}
			if (status == 0x80090026) {
				throw new CryptoException("Inner Error: The supplied handle is invalid.");
			}
			if (status == 0x80090028) {
				throw new CryptoException("Inner Error: The buffer supplied to a function was too small.");
			}
			if (status == 0x80090029) {
				throw new CryptoException("Inner Error: The requested operation is not supported.");
			}
			if (status == 0x80090027) {
				throw new CryptoException("Inner Error: The parameter is incorrect.");
			}
			throw new CryptoException("Inner Error: 0x" + Convert.ToString((long)status, 16));
		}

		/// <summary>
		/// Returns true only when the native verify call reports 0. Any non-zero status gives false
		/// rather than an exception, unlike SignHash, Encrypt and Decrypt, which throw through
		/// CheckStatus.
		/// </summary>
		public bool VerifySignature(byte[] signature, byte[] hash, string hashAlgorithm, bool usePss, string reserved, int saltLength, bool reservedFlag) {
			uint j;
			if (keyHandle == IntPtr.Zero) {
				throw new CryptoException("Specified ECC keys are invalid.");
			}

			if (usePss == true) {
				NativeCng.PssPaddingInfo pssInfo = new NativeCng.PssPaddingInfo();
				// A salt length of -1 means "same as the hash length", so a 32-byte hash gets a
				// 32-byte salt. SignHash applies the same rule, so the defaults on both sides
				// agree.
				if (saltLength == -1) saltLength = hash.Length;
				pssInfo.SaltLength = saltLength;
				pssInfo.AlgorithmName = NormalizeHashName(hashAlgorithm);

				j = CngNative.VerifySignature(keyHandle, ref pssInfo, hash, hash.Length, signature, signature.Length, CngNative.PadPss);
			} else {
				NativeCng.PkcsPaddingInfo pkcsInfo = new NativeCng.PkcsPaddingInfo();
				pkcsInfo.AlgorithmName = NormalizeHashName(hashAlgorithm);

				j = CngNative.VerifySignature(keyHandle, ref pkcsInfo, hash, hash.Length, signature, signature.Length, CngNative.PadPkcs1);
			}
			if (j == 0) {
				return true;
			} else  {
				return false;					
			}
		}


		/// <summary>
		/// Makes the two-call size query: the first call passes a null buffer of length 0 and
		/// receives the needed size in length, and the second fills a buffer of that size. Unlike
		/// Decrypt, the result is not trimmed to the second reported length.
		/// </summary>
		public byte[] Encrypt(byte[] data, bool useOaep, byte[] label, string hashAlgorithm, string reserved) {
			byte[] result = null;

			int length=0;

			uint status;
			if (keyHandle == IntPtr.Zero) {
				throw new CryptoException("Specified RSA keys are invalid.");
			}
			if (useOaep == true) {
				NativeCng.OaepPaddingInfo oaepInfo = new NativeCng.OaepPaddingInfo();
				oaepInfo.AlgorithmName = NormalizeHashName(hashAlgorithm);
				oaepInfo.Label = label;
				// In OAEP mode label must be a non-null array, because its Length is read here; an
				// empty array is accepted.
				oaepInfo.LabelLength = label.Length;

				status = CngNative.Encrypt(keyHandle, data, data.Length, ref oaepInfo, (byte[])null, 0, out length, CngNative.PadOaep);
				if (status != 0) {
					CheckStatus(status);
				}
				result = new byte[length];
				status = CngNative.Encrypt(keyHandle, data, data.Length, ref oaepInfo, result, result.Length, out length, CngNative.PadOaep);
				if (status != 0) {
					CheckStatus(status);
				}			
			} else {
				// PKCS#1 encryption takes no padding structure, so IntPtr.Zero is passed in its
				// place.
				status = CngNative.Encrypt(keyHandle, data, data.Length, IntPtr.Zero, (byte[])null, 0, out length, CngNative.PadPkcs1);
				if (status != 0) {
					CheckStatus(status);
				}
				result = new byte[length];
				status = CngNative.Encrypt(keyHandle, data, data.Length, IntPtr.Zero, result, result.Length, out length, CngNative.PadPkcs1);
				if (status != 0) {
					CheckStatus(status);
				}
			}
			return result;
		}

		/// <summary>
		/// Uses the same two-call pattern as Encrypt: first ask for the size, then decrypt into a
		/// buffer of exactly that length. The second call may report a smaller length in length,
		/// and the array is then trimmed to that length.
		/// </summary>
		public byte[] Decrypt(byte[] data, bool useOaep, byte[] label, string hashAlgorithm, string reserved) {
			byte[] result = null;

			int length=0;
			uint status;
			if (keyHandle == IntPtr.Zero) {
				throw new CryptoException("Specified RSA keys are invalid.");
			}

			if (useOaep == true) {
				NativeCng.OaepPaddingInfo oaepInfo = new NativeCng.OaepPaddingInfo();
				oaepInfo.AlgorithmName = NormalizeHashName(hashAlgorithm);
				oaepInfo.Label = label;
				oaepInfo.LabelLength = label.Length;

				status = CngNative.Decrypt(keyHandle, data, data.Length, ref oaepInfo, null, 0, out length, CngNative.PadOaep);
				if (status != 0) {
					CheckStatus(status);
				}
				result = new byte[length];
				status = CngNative.Decrypt(keyHandle, data, data.Length, ref oaepInfo, result, result.Length, out length, CngNative.PadOaep);
				if (status != 0) {
					CheckStatus(status);
				}			
			} else {
				status = CngNative.Decrypt(keyHandle, data, data.Length, IntPtr.Zero, null, 0, out length, CngNative.PadPkcs1);
				if (status != 0) {
					CheckStatus(status);
				}
				result = new byte[length];
				status = CngNative.Decrypt(keyHandle, data, data.Length, IntPtr.Zero, result, result.Length, out length, CngNative.PadPkcs1);
				if (status != 0) {
					CheckStatus(status);
				}
			}
			// For example, a 256-byte output buffer that receives a 200-byte plaintext is shrunk
			// to 200 bytes.
			if (length < result.Length) Array.Resize(ref result, length);
			return result;
		}
		
		/// <summary>
		/// Follows the same size-then-fill pattern as Encrypt. The PSS and PKCS#1 branches differ
		/// only in the padding structure and flag passed to the native call.
		/// </summary>
		public byte[] SignHash(byte[] hash, string hashAlgorithm, bool usePss, string reserved, int saltLength) {
			byte[] result = null;

			uint status;

			int length = 0;
			if (keyHandle == IntPtr.Zero) {
				throw new CryptoException("Specified RSA keys are invalid.");
			}
			if (usePss == true) {
				NativeCng.PssPaddingInfo pssInfo = new NativeCng.PssPaddingInfo();
				if (saltLength == -1) saltLength = hash.Length;
				pssInfo.SaltLength = saltLength;
				
				pssInfo.AlgorithmName = NormalizeHashName(hashAlgorithm);

				status = CngNative.SignHash(keyHandle, ref pssInfo, hash, hash.Length, null, 0, out length, CngNative.PadPss);
				if (status != 0) {
					CheckStatus(status);
				}
				result = new byte[length];
				status = CngNative.SignHash(keyHandle, ref pssInfo, hash, hash.Length, result, result.Length, out length, CngNative.PadPss);
				if (status != 0) {
					CheckStatus(status);
				}
			} else  {
				NativeCng.PkcsPaddingInfo pkcsInfo = new NativeCng.PkcsPaddingInfo();
				pkcsInfo.AlgorithmName = NormalizeHashName(hashAlgorithm);

				status = CngNative.SignHash(keyHandle, ref pkcsInfo, hash, hash.Length, null, 0, out length, CngNative.PadPkcs1);
				if (status != 0) {
					CheckStatus(status);
				}
				result = new byte[length];
				status = CngNative.SignHash(keyHandle, ref pkcsInfo, hash, hash.Length, result, result.Length, out length, CngNative.PadPkcs1);
				if (status != 0) {
					CheckStatus(status);
				}
			}
			return result;
		}
		#endregion "RSA key operations"

		#region "Import/Export Private Keys"

		/// <summary>
		/// Cached parameters. ImportKeyBlob stores them after normalization, and ReadKeyBlob
		/// overwrites them with what the native key exports.
		/// </summary>
		private RSAParameters rsaParameters = new RSAParameters();

		/// <summary>
		/// Frees the handle and nulls every component of the cached parameters. ExportParameters
		/// then returns empty values, and the next ExportParametersCore generates a new key.
		/// </summary>
		public void ClearKeyMaterial() {
			if (keyHandle != IntPtr.Zero) {
				CngNative.FreeHandle(ref keyHandle);
				keyHandle = IntPtr.Zero;
			}
			rsaParameters.D = null;
			rsaParameters.DP = null;
			rsaParameters.DQ = null;
			rsaParameters.Exponent = null;
			rsaParameters.InverseQ = null;
			rsaParameters.Modulus = null;
			rsaParameters.P = null;
			rsaParameters.Q = null;
		}

		/// <summary>
		/// Builds the native key blob in this order: the 4-byte header picked below, then
		/// little-endian 4-byte fields for bit length, exponent length, modulus length and the P
		/// and Q lengths (zeros when no primes are present), then Exponent, Modulus, and, depending
		/// on the kind, P, Q, DP, DQ, InverseQ and D. The kind depends on which fields are
		/// non-empty: all CRT fields plus D, only P and Q, or neither.
		/// </summary>
		public void ImportKeyBlob(RSAParameters parameters) {
			uint status;
			rsaParameters = parameters;
			// The blob is built from the normalized copy, so every length written below comes from
			// the normalized arrays, not from the caller's.
			CryptoUtilities.NormalizeRsaParameters(ref rsaParameters);

			IntPtr providerHandle = IntPtr.Zero;
			// The previous key is released before the provider is opened, so it is gone even if
			// the import that follows throws.
			if (keyHandle != IntPtr.Zero) {
				CngNative.FreeHandle(ref keyHandle);
				keyHandle = IntPtr.Zero;
			}
			status = CngNative.OpenStorageProvider(out providerHandle, CngNative.SoftwareKeyStorageProvider, 0);
			if (status != 0) {
				CheckStatus(status);
			}

			byte[] algid;
			string algnm;

			if (rsaParameters.P != null && rsaParameters.P.Length > 0 && rsaParameters.Q != null && rsaParameters.Q.Length > 0) {
				if (rsaParameters.DP != null && rsaParameters.DP.Length > 0 && rsaParameters.DQ != null && rsaParameters.DQ.Length > 0 && rsaParameters.InverseQ != null && rsaParameters.InverseQ.Length > 0 && rsaParameters.D != null && rsaParameters.D.Length > 0) {
					algid = NativeCng.osj;
					algnm = NativeCng.X;
				} else {
					algid = NativeCng.osi;
					algnm = NativeCng.P;
				}
			} else {
				algid = NativeCng.osh;
				algnm = NativeCng.e;
			}

			// The bit length is the modulus byte count times 8; a 256-byte modulus gives 2048.
			int size = rsaParameters.Modulus.Length << 3;
			BitWriter ms = new BitWriter();
			ms.Add(algid);												// ALGID
			ms.Add(ByteArrayHelper.LittleEndianBytes(size, 4));							// BitLen
			ms.Add(ByteArrayHelper.LittleEndianBytes(rsaParameters.Exponent.Length, 4));	// Exponent Length
			ms.Add(ByteArrayHelper.LittleEndianBytes(rsaParameters.Modulus.Length, 4));	// Modulus Length
			// These are reference comparisons between arrays. They work because algid was assigned
			// straight from these same static fields above.
			if (algid == NativeCng.osi || algid == NativeCng.osj) {						
				ms.Add(ByteArrayHelper.LittleEndianBytes(rsaParameters.P.Length, 4));	// P
				ms.Add(ByteArrayHelper.LittleEndianBytes(rsaParameters.Q.Length, 4));	// Q
			} else {
				ms.Add(new byte[4]);
				ms.Add(new byte[4]);
			}
			ms.Add(rsaParameters.Exponent);
			ms.Add(rsaParameters.Modulus);
			if (algid == NativeCng.osi || algid == NativeCng.osj) {
				ms.Add(rsaParameters.P);
				ms.Add(rsaParameters.Q);
				if (algid == NativeCng.osj) {
					ms.Add(rsaParameters.DP);
					ms.Add(rsaParameters.DQ);
					ms.Add(rsaParameters.InverseQ);
					ms.Add(rsaParameters.D);
				}
			}

			// The provider handle is freed in the finally block, so it is released whether the
			// import succeeds or CheckStatus throws.
			try {
				status = CngNative.ImportKey(providerHandle, IntPtr.Zero, algnm, IntPtr.Zero, out keyHandle, ms.GetBytes(), ms.GetLength(), 0);
				if (status != 0) {
					CheckStatus(status);
				}
			} finally {
				CngNative.FreeHandle(ref providerHandle);
			}
		}

		/// <summary>
		/// Acquires the key behind the certificate context phPrivateKey. The value returned in
		/// pdwExportPolicy picks the path: -1 uses the returned handle directly, 1 or 2 translates
		/// it into keyHandle through TranslateHandle and releases the acquired context, and any
		/// other value throws.
		/// </summary>
		public void ImportPrivateKeyHandle(IntPtr phPrivateKey, string pswd) {
			IntPtr pszPassword = IntPtr.Zero;
			IntPtr hKey = IntPtr.Zero;
			int pdwExportPolicy = 0;
			bool IsMachine = false;
			uint num;
			
			if (keyHandle != IntPtr.Zero) {
				CngNative.FreeHandle(ref keyHandle);
				keyHandle = IntPtr.Zero;
			}

			if (!CngKeyNative.AcquireCertificatePrivateKey(phPrivateKey, 0x10000, IntPtr.Zero, ref pszPassword, ref pdwExportPolicy, ref IsMachine) == true) {
				throw new CryptoException("Inner Error: Cannot acquire this non-exportable private key");
			}
			
			if (pdwExportPolicy == -1) {
				keyHandle = pszPassword;
			} else if (pdwExportPolicy == 2 ||
				pdwExportPolicy == 1) {
				num = CngNative.TranslateHandle(ref hKey, ref keyHandle, pszPassword, IntPtr.Zero, pdwExportPolicy, 0);
				if (num != 0) {
					CheckStatus(num);
				}
				
				CngKeyNative.ReleaseContext(pszPassword, 0);
			} else {
				throw new CryptoException("Inner Error: Unsupported private key handle");
			}

			// A non-empty pswd is stored as null-terminated UTF-16 under NameProperty; for
			// example, "ab" becomes 6 bytes. pswd must not be null, because its Length is read.
			if (pswd.Length != 0) {
				byte[] prop = System.Text.Encoding.Unicode.GetBytes(pswd + "\0");
				num = CngNative.SetProperty(keyHandle, CngNative.NameProperty, prop, prop.Length, 0);
				if (num != 0) {
					CheckStatus(num);
				}
			}
	
			// The full private blob is tried first. If that export fails, only the public blob is
			// read, so rsaParameters may end up holding just Exponent and Modulus.
			try {
				ReadKeyBlob(true, ref rsaParameters);
			} catch (CryptoException) {
				try {
					ReadKeyBlob(false, ref rsaParameters);
				} catch (CryptoException e2) {
					throw (e2);
				}
			}
		}
		#endregion "Import/Export Private Keys"

		#region "Key Generation"

		/// <summary>
		/// Generates a key lazily on first use. A keySize of zero or less skips setting the Length
		/// property, leaving the provider's default length.
		/// </summary>
		public RSAParameters ExportParametersCore(int keySize, bool fullPrivate) {
			if (keyHandle == IntPtr.Zero) {
				CreateKeyHandle(keySize);
			}
			ReadKeyBlob(fullPrivate, ref rsaParameters);
			return rsaParameters;
		}

		/// <summary>
		/// Mirrors the layout that ImportKeyBlob writes. It uses the same size-then-fill export
		/// pair, then walks the blob with a running offset.
		/// </summary>
		private void ReadKeyBlob(bool fullPrivate, ref RSAParameters parameters) {
			uint num;
			int cbData=0;

			string KeyKind = fullPrivate ? "RSAFULLPRIVATEBLOB" : "RSAPUBLICBLOB";

			num = CngNative.ExportKey(keyHandle, IntPtr.Zero, KeyKind, IntPtr.Zero, null, 0, out cbData, 0);
			if (num != 0) {
				CheckStatus(num);
			}
			//KEY blob
			byte[] Blob = new byte[cbData];
			num = CngNative.ExportKey(keyHandle, IntPtr.Zero, KeyKind, IntPtr.Zero, Blob, Blob.Length, out cbData, 0);
			if (num != 0) {
				CheckStatus(num);
			}

			// The struct is replaced, so any component missing from this blob kind stays null
			// instead of keeping old data.
			parameters = new RSAParameters();

			string algid = "";
			int offset = 0;
			// The kind is recognized from the first four bytes. An unrecognized header leaves
			// algid empty, and the blob is then parsed as public: only the exponent and modulus
			// are read.
			if (BitWriter.RangesEqual(Blob, 0, NativeCng.osj, offset, 4)) {
				algid = NativeCng.X;
			} else if (BitWriter.RangesEqual(Blob, 0, NativeCng.osi, offset, 4)) {
				algid = NativeCng.P;
			} else if (BitWriter.RangesEqual(Blob, 0, NativeCng.osh, offset, 4)) {
				algid = NativeCng.e;
			}
			offset+=4;

			int bitLength = (int)ByteArrayHelper.ReadLittleEndianLong(Blob, offset, 4); //bitlen
			offset+=4;

			int expLength = (int)ByteArrayHelper.ReadLittleEndianLong(Blob, offset, 4); //explen
			offset+=4;

			int modLength = (int)ByteArrayHelper.ReadLittleEndianLong(Blob, offset, 4); //modlen
			offset+=4;

			int pLength = 0;
			int qLength = 0;
			if (algid == NativeCng.X || algid == NativeCng.P) {
				pLength = (int)ByteArrayHelper.ReadLittleEndianLong(Blob, offset, 4); //plen
				offset+=4;

				qLength = (int)ByteArrayHelper.ReadLittleEndianLong(Blob, offset, 4); //qlen
				offset+=4;
			} else {
				offset+=8; // P and Q length fields of a public blob
			}

			parameters.Exponent = new byte[expLength];
			Array.Copy(Blob, offset, parameters.Exponent, 0, expLength); //expbuf
			offset+=expLength;

			parameters.Modulus = new byte[modLength];
			Array.Copy(Blob, offset, parameters.Modulus, 0, modLength); //modbuf
			offset+=modLength;
	
			if (algid == NativeCng.X || algid == NativeCng.P) {
				parameters.P = new byte[pLength];
				Array.Copy(Blob, offset, parameters.P, 0, pLength); //pbuf
				offset+=pLength;

				parameters.Q = new byte[qLength];
				Array.Copy(Blob, offset, parameters.Q, 0, qLength); //qbuf
				offset+=qLength;

				if (algid == NativeCng.X) {
					// The sizes follow the write order: DP and InverseQ take the P length, DQ
					// takes the Q length, and D takes the modulus length.
					parameters.DP = new byte[pLength];
					Array.Copy(Blob, offset, parameters.DP, 0, pLength); //dmp1buf
					offset+=pLength;

					parameters.DQ = new byte[qLength];
					Array.Copy(Blob, offset, parameters.DQ, 0, qLength); //dmq1buf
					offset+=qLength;

					parameters.InverseQ = new byte[pLength];
					Array.Copy(Blob, offset, parameters.InverseQ, 0, pLength); //coefbuf
					offset+=pLength;

					parameters.D = new byte[modLength];
					Array.Copy(Blob, offset, parameters.D, 0, modLength); //dbuf
				}
			}
		}

		/// <summary>
		/// Opens the software key storage provider and creates an unnamed key. It sets the export
		/// policy (so ReadKeyBlob can later export it) and, when keySize is above 0, the Length
		/// property, then finalizes the key. Both properties are set before FinalizeKey, since the
		/// key is generated with them at that point.
		/// </summary>
		public void CreateKeyHandle(int keySize) {
			uint num;
			IntPtr hParam = IntPtr.Zero;

			if (keyHandle != IntPtr.Zero) {
				CngNative.FreeHandle(ref keyHandle);
			}

			try {
				num = CngNative.OpenStorageProvider(out hParam, CngNative.SoftwareKeyStorageProvider, 0);
				if (num != 0) {
					CheckStatus(num);
				}

				string algorithm = algorithmName;

				num = CngNative.CreatePersistedKey(hParam, out keyHandle, algorithm, null, 0, 0);
				if (num != 0) {
					CheckStatus(num);
				}

				byte[] export_policy = BitConverter.GetBytes(CngNative.AllowPlaintextExport);
				num = CngNative.SetProperty(keyHandle, "Export Policy", export_policy, export_policy.Length, 0x80000000);
				if (num != 0) {
					CheckStatus(num);
				}

				if (keySize > 0) {
					byte[] key_length = BitConverter.GetBytes(keySize);
					num = CngNative.SetProperty(keyHandle, "Length", key_length, key_length.Length, 0);
					if (num != 0) {
						CheckStatus(num);
					}
				}
				
				num = CngNative.FinalizeKey(keyHandle, 0);
				if (num != 0) {
					CheckStatus(num);
				}
			} finally {
				// The provider handle is only needed during creation, so it is freed in finally
				// whatever the outcome.
				CngNative.FreeHandle(ref hParam);
			}
		}
        #endregion "Key Generation"

		/// <summary>
		/// Releases the native handle whatever the value of disposing; the cached rsaParameters are
		/// left as they are.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (keyHandle != IntPtr.Zero) {
				CngNative.FreeHandle(ref keyHandle);
				keyHandle = IntPtr.Zero;
			}
		}
    }
}
