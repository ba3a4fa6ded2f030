/*
 * Holds the per-connection state of a TLS/DTLS handshake: the negotiated version and cipher suite,
 * randoms, secrets, certificates and signature schemes, plus one RecordState for reading and one
 * for writing. The version predicates and HashIndex select the handshake hash, the PRF and the
 * signing hash, so InitializeHashIndex must run once the version is known and before hashing, PRF
 * or signing. IsServer decides which RecordState receives each half of a key pair and which role
 * label goes into Finished and CertificateVerify inputs. Key material for RSA, DSA and EC
 * operations is pulled from Certificate or PrivateKeyCertificate on each call.
 */
namespace CloudStorage2
{
	
	internal sealed class HandshakeState
	{
		
		public short ProtocolVersion;
		
		public short CipherSuite;
		
		public byte[] SessionId;
		
		public byte[] ClientRandom;
		
		public byte[] ServerRandom;
		
		public byte[] PreMasterSecret;
		
		public Certificate4 Certificate;
		/// <summary>
		/// Returned by GetRsaPublicParameters in place of certificate data once SetRsaParameters
		/// has set hasRsaParameters.
		/// </summary>
		private System.Security.Cryptography.RSAParameters rsaParameters;
		
		public KeyExchange SigningKey;
		
		public byte[] TrafficSecret;
		
		public byte[] EarlySecret;
		
		public byte[] HandshakeSecret;
		
		public byte[] MasterSecret;
		
		public byte[] ResumptionSecret;
		
		public byte[] FinishedKey;
		
		public byte[] KeyBlock;
		
		public int LocalSignatureScheme;
		
		public byte[] SignatureInput;
		
		public int PeerSignatureScheme;
		
		public bool UsesExtendedMaster;
		
		public int Flags;
		
		public byte[] PeerVerifyData;
		
		public bool IsSsl30()
		{
			// 768 is 0x0300, the SSL 3.0 wire version.
			return ProtocolVersion == 768;
		}
		
		public bool IsAtLeastTls10()
		{
			return ProtocolVersion >= 769;
		}
		
		/// <summary>
		/// ProtocolVersion is a short, so DTLS 1.2 (0xFEFD) is stored as -259; masking with 65535
		/// turns it back into 65277 before comparing.
		/// </summary>
		public bool IsDtls12()
		{
			return (ProtocolVersion & 65535) == 65277;
		}
		
		/// <summary>
		/// The DTLS test is needed because the DTLS value is negative as a short and fails the
		/// &gt;= 770 comparison.
		/// </summary>
		public bool IsTls11OrLater()
		{
			return ProtocolVersion >= 770 || (ProtocolVersion & 65535) == 65277;
		}
		
		public bool IsTls12()
		{
			return ProtocolVersion == 771;
		}
		
		public bool IsTls13()
		{
			return IsTls13Value(ProtocolVersion);
		}
		
		public CipherSuite SelectState(bool write)
		{
			// Gives the transform of the write state when write is true, otherwise that of the
			// read state.
			return write?WriteState.Transform:ReadState.Transform;
		}
		
		public bool IsWriteEncrypted()
		{
			return WriteState.IsActive();
		}
		
		public bool IsReadEncrypted()
		{
			return ReadState.IsActive();
		}
		
		public void SetRsaParameters(System.Security.Cryptography.RSAParameters parameters)
		{
			rsaParameters = parameters;
			this.hasRsaParameters = true;
		}
		
		/// <summary>
		/// Reports the key size in bits: the signing key's size if one is set, 512 when an
		/// ephemeral RSA key will be used, otherwise the RSA modulus length; any failure while
		/// reading the key yields 0.
		/// </summary>
		public int GetKeyBits()
		{
			if (SigningKey != null)
				return SigningKey.GetKeySize();
			if (this.NeedsEphemeralRsa())
				return 512;
			try
			{
				System.Security.Cryptography.RSAParameters parameters = this.IsServer?GetRsaPublicParameters(PrivateKeyCertificate):GetRsaPrivateParameters(Certificate);
				return new BigNumber3(1, parameters.Modulus).BitLength();
			}
			catch (System.Exception)
			{
				return 0;
			}
		}
		
		/// <summary>
		/// The pair goes to WriteState on a server and to ReadState on a client, so it always keys
		/// the server-to-client direction; SetDecryptionKeys does the reverse for the
		/// client-to-server direction.
		/// </summary>
		public void SetEncryptionKeys(byte[] first, byte[] second)
		{
			if (this.IsServer)
			{
				WriteState.ProcessWithHeader(first, second);
			}
			else
			{
				ReadState.ProcessWithHeader(first, second);
			}
		}
		
		public void SetDecryptionKeys(byte[] first, byte[] second)
		{
			if (this.IsServer)
			{
				ReadState.ProcessWithHeader(first, second);
			}
			else
			{
				WriteState.ProcessWithHeader(first, second);
			}
		}
		
		/// <summary>
		/// In SetBaseKeys and SetNonces, first always lands on the server-to-client side (server
		/// write, client read) and second on the client-to-server side.
		/// </summary>
		public void SetBaseKeys(byte[] first, byte[] second)
		{
			if (this.IsServer)
			{
				ReadState.ProcessPayload(second);
				WriteState.ProcessPayload(first);
			}
			else
			{
				ReadState.ProcessPayload(first);
				WriteState.ProcessPayload(second);
			}
		}
		
		public void SetNonces(byte[] first, byte[] second)
		{
			if (this.IsServer)
			{
				ReadState.SetKeyMaterial(second);
				WriteState.SetKeyMaterial(first);
			}
			else
			{
				ReadState.SetKeyMaterial(first);
				WriteState.SetKeyMaterial(second);
			}
		}
		
		public static bool IsTls13Value(int version)
		{
			return version == 772;
		}
		
		public void InitializeHashIndex()
		{
			// HashIndex comes from the read transform for the current ProtocolVersion;
			// ComputeHandshakeHash, ComputePrf and SignHandshake all branch on it.
			HashIndex = ReadState.Transform.GetVersionFlag((int) ProtocolVersion);
		}
		
		/// <summary>
		/// Maps HashIndex 2 to SHA-384, 1 to SHA-256 and 0 to the combined MD5SHA1 hash; any other
		/// value throws CryptoException 276.
		/// </summary>
		public byte[] ComputeHandshakeHash(byte[] data)
		{
			switch (HashIndex)
			{
				
				case 2: 
					return CryptoUtilities.CreateHashAlgorithm("SHA384").ComputeHash(data);
				
				case 1: 
					return CryptoUtilities.CreateHashAlgorithm("SHA256").ComputeHash(data);
				
				case 0: 
					return CryptoUtilities.CreateHashAlgorithmFromProvider("MD5SHA1").ComputeHash(data);
				
				default: 
					throw new CryptoException(276, "Unsupported TLS version.");
				
			}
		}
		
		/// <summary>
		/// Builds the TLS 1.3 CertificateVerify content: 64 space bytes, a role label, one zero
		/// byte, then the transcript hash. forPeer picks the other side's label, so a server
		/// checking the client's signature uses the client label. With SHA-256 and the 33-byte
		/// server label the buffer is 64 + 33 + 1 + 32 = 130 bytes.
		/// </summary>
		public byte[] ComputeCertificateVerify(byte[] transcript, bool forPeer)
		{
			byte[] transcriptHash = ComputeHandshakeHash(transcript);
			BitWriter buffer = new BitWriter();
			int scheme;
			for (int i = 0; i < 64; i++)
			{
				buffer.AddByte((byte) 32);
			}
			if (this.IsServer)
			{
				if (forPeer)
				{
					buffer.Add(TlsUtilities.ClientCertVerifyLabel);
				}
				else
				{
					buffer.Add(TlsUtilities.ServerCertVerifyLabel);
				}
			}
			else
			{
				if (forPeer)
				{
					buffer.Add(TlsUtilities.ServerCertVerifyLabel);
				}
				else
				{
					buffer.Add(TlsUtilities.ClientCertVerifyLabel);
				}
			}
			buffer.AddByte((byte) 0);
			buffer.Add(transcriptHash);
			scheme = forPeer?PeerSignatureScheme:LocalSignatureScheme;
			// Schemes 2055 and 2056 (ed25519, ed448) get the unhashed buffer; SignatureHashName
			// returns no hash name for them, so hashing here is skipped.
			if (scheme == 2055 || scheme == 2056)
			{
				return buffer.GetBytes();
			}
			string hashName = TlsUtilities.SignatureHashName(scheme);
			byte[] digest = CryptoUtilities.CreateHashAlgorithm(hashName).ComputeHash(buffer.GetBytes());
			return digest;
		}
		
		/// <summary>
		/// SSL 3.0 uses the four-byte sender ids and later versions use the finished labels;
		/// forPeer swaps to the other role's value.
		/// </summary>
		public byte[] GetFinishedLabel(bool forPeer)
		{
			if (forPeer)
			{
				if (IsSsl30())
				{
					return this.IsServer?TlsUtilities.ClientSenderId:TlsUtilities.ServerSenderId;
				}
				return this.IsServer?TlsUtilities.ClientFinishedLabel:TlsUtilities.ServerFinishedLabel;
			}
			if (IsSsl30())
			{
				return this.IsServer?TlsUtilities.ServerSenderId:TlsUtilities.ClientSenderId;
			}
			return this.IsServer?TlsUtilities.ServerFinishedLabel:TlsUtilities.ClientFinishedLabel;
		}
		
		/// <summary>
		/// Copies only the negotiated parameters and key references; the arrays and certificates
		/// become shared with other, while IsServer, the record states, the derived secrets and the
		/// signature schemes stay as they were.
		/// </summary>
		public void CopyFrom(HandshakeState other)
		{
			ServerRandom = other.ServerRandom;
			CipherSuite = other.CipherSuite;
			IsResumed = other.IsResumed;
			OfferedGroups = other.OfferedGroups;
			ClientRandom = other.ClientRandom;
			rsaParameters = other.rsaParameters;
			this.hasRsaParameters = other.hasRsaParameters;
			Certificate = other.Certificate;
			PrivateKeyCertificate = other.PrivateKeyCertificate;
			ProtocolVersion = other.ProtocolVersion;
			PreMasterSecret = other.PreMasterSecret;
			this.SessionId = other.SessionId;
			HashIndex = other.HashIndex;
		}
		
		/// <summary>
		/// An ephemeral RSA key is only considered when the read transform reports the DES family;
		/// it is then needed when there is no certificate, when the certificate modulus exceeds 512
		/// bits, or when reading the key throws a CryptographicException. Other exceptions
		/// propagate.
		/// </summary>
		public bool NeedsEphemeralRsa()
		{
			if (ReadState.Transform.IsDesFamily())
			{
				if (Certificate != null)
				{
					try
					{
						System.Security.Cryptography.RSAParameters parameters = GetRsaPrivateParameters(Certificate);
						return new BigNumber3(1, parameters.Modulus).BitLength() > 512;
					}
					catch (System.Security.Cryptography.CryptographicException)
					{
						return true;
					}
				}
				else
					return true;
			}
			else
				return false;
		}
		/// <summary>
		/// Shared by every instance: one 512-bit RSA key is generated on first use and reused for
		/// the rest of the process.
		/// </summary>
		private static object ephemeralLock = new object();
		private static bool ephemeralReady = false;
		private static System.Security.Cryptography.RSAParameters ephemeralRsaParameters;
		
		public static System.Security.Cryptography.RSAParameters GetEphemeralRsaParameters()
		{
			// Double-checked locking: the outer test skips the lock once the key exists, and the
			// inner test stops a second thread that waited on the lock from generating another
			// key.
			if (!ephemeralReady)
			{
				lock (ephemeralLock)
				{
					if (!ephemeralReady)
					{
						System.Security.Cryptography.AsymmetricAlgorithm algorithm = CryptoUtilities.CreateAsymmetricAlgorithm("RSA");
						CryptoUtilities.SetAsymmetricKeySize(ref algorithm, 512);
						ephemeralRsaParameters = (System.Security.Cryptography.RSAParameters) CryptoUtilities.ExportAsymmetricParameters(algorithm, true);
						ephemeralReady = true;
					}
				}
			}
			return ephemeralRsaParameters;
		}
		
		/// <summary>
		/// A zero-length label leaves the seed untouched; otherwise the PRF seed is label followed
		/// by seed.
		/// </summary>
		public byte[] ComputeTlsPrfWithLabel(byte[] secret, byte[] label, byte[] seed, int length)
		{
			byte[] fullSeed = seed;
			if (label.Length != 0)
			{
				fullSeed = TlsUtilities.ConcatBytes(label, seed);
			}
			return ComputePrf(secret, fullSeed, length);
		}
		
		public byte[] ComputePrf(byte[] secret, byte[] seed, int length)
		{
			// SSL 3.0 is tested first, so its PRF applies whatever HashIndex holds; HashIndex 1
			// and 2 pick their own functions and every other value falls through to the last one.
			if (IsSsl30())
			{
				return PrfFunctions.l(secret, seed, length);
			}
			else if (HashIndex == 1)
			{
				return PrfFunctions.M(secret, seed, length);
			}
			else if (HashIndex == 2)
			{
				return PrfFunctions.G(secret, seed, length);
			}
			return PrfFunctions.i(secret, seed, length);
		}
		
		/// <summary>
		/// Encrypts the pre-master secret with the RSA key of PrivateKeyCertificate and writes it
		/// to output; TLS 1.0 and later, and DTLS 1.2, prefix it with a 16-bit length, while SSL
		/// 3.0 writes the bytes bare. Non-RSA certificates throw CryptoException 278.
		/// </summary>
		public void WriteEncryptedPreMaster(byte[] preMaster, ByteReader output)
		{
			Certificate4 certificate = PrivateKeyCertificate;
			byte[] encrypted = null;
			if (certificate.GetKeyAlgorithmCode() == 1)
			{
				encrypted = CryptoUtilities.EncryptPublicKey(GetRsaPublicParameters(certificate), preMaster, false);
				int length = encrypted.Length;
				if (IsAtLeastTls10() || IsDtls12())
				{
					output.WriteUInt16(length);
				}
				output.WriteBytes(encrypted, encrypted.Length - length, length);
			}
			else
			{
				throw new CryptoException(278, "Public Key Encryption only supported with RSA certificates");
			}
		}
		
		/// <summary>
		/// Despite the name, this runs DecryptPublicKey on data with the ephemeral RSA parameters
		/// when NeedsEphemeralRsa holds, otherwise with the parameters from Certificate, then drops
		/// one leading zero byte from the result.
		/// </summary>
		public byte[] EncryptPreMaster(byte[] data)
		{
			Certificate4 certificate = Certificate;
			if (certificate.GetKeyAlgorithmCode() == 1)
			{
				System.Security.Cryptography.RSAParameters parameters = this.NeedsEphemeralRsa()?GetEphemeralRsaParameters():GetRsaPrivateParameters(certificate);
				return StripLeadingZero(CryptoUtilities.DecryptPublicKey(parameters, data, false));
			}
			else
			{
				throw new CryptoException(278, "Public Key Encryption only supported with RSA certificates");
			}
		}
		
		public bool VerifySignature(byte[] data, byte[] signature, string hashName)
		{
			// PSS is chosen from LocalSignatureScheme, and IsPssScheme can only return true under
			// TLS 1.3.
			return this.VerifyWithCertificate(PrivateKeyCertificate, data, signature, hashName, IsPssScheme(LocalSignatureScheme));
		}
		
		public bool VerifySignatureExplicit(byte[] data, byte[] signature, string hashName, bool usePss)
		{
			return this.VerifyWithCertificate(PrivateKeyCertificate, data, signature, hashName, usePss);
		}
		
		/// <summary>
		/// Dispatches on the certificate's key algorithm code: 1 uses RSA with the given hash and
		/// PSS flag, 3 uses the EC key with hashName, 4 uses the key from GetEdKeyObject with an
		/// empty hash name, and any other code is treated as DSA.
		/// </summary>
		private bool VerifyWithCertificate(Certificate4 certificate, byte[] data, byte[] signature, string hashName, bool usePss)
		{
			if (certificate.GetKeyAlgorithmCode() == 1)
			{
				CryptoEngine2 engine = new CryptoEngine2();
				engine.InitializeRsaParameters(GetRsaPublicParameters(certificate));
				return engine.VerifyRsa(signature, data, hashName, usePss, hashName, -1, true);
			}
			else if (certificate.GetKeyAlgorithmCode() == 3)
			{
				return CryptoUtilities.VerifySignature(GetEcParameters(certificate), signature, data, hashName);
			}
			else if (certificate.GetKeyAlgorithmCode() == 4)
			{
				return CryptoUtilities.VerifyData(GetEcParameters(certificate), signature, data, "");
			}
			else
				return CryptoUtilities.VerifySignature(GetDsaPublicParameters(certificate), signature, data, hashName);
		}
		
		/// <summary>
		/// Defaults to the hash given by HashIndex; under TLS 1.3 the hash comes from
		/// PeerSignatureScheme, which must then be one SignatureHashName knows or it throws.
		/// </summary>
		public byte[] SignHandshake(byte[] data)
		{
			string hashName = "MD5SHA1";
			if (HashIndex == 1)
				hashName = "SHA256";
			if (HashIndex == 2)
				hashName = "SHA384";
			if (this.IsTls13())
			{
				hashName = TlsUtilities.SignatureHashName(PeerSignatureScheme);
			}
			bool usePss = IsPssScheme(PeerSignatureScheme);
			return SignWithKey(data, hashName, usePss);
		}
		
		public byte[] SignWithKey(byte[] data, string hashName, bool usePss)
		{
			Certificate4 certificate = Certificate;
			// RSA path: it tries the private parameters and falls back to the public ones. Without
			// either D and Modulus or P, Q and InverseQ, it can only sign through a native key
			// handle on Windows when the store type is 0 or 1.
			if (certificate.GetKeyAlgorithmCode() == 1)
			{
				byte[] signature;
				CryptoEngine2 engine = new CryptoEngine2();
				System.Security.Cryptography.RSAParameters parameters;
				try
				{
					parameters = GetRsaPrivateParameters(certificate);
				}
				catch (System.Exception)
				{
					parameters = GetRsaPublicParameters(certificate);
				}
				if ((parameters.D == null || parameters.Modulus == null) && (!(parameters.P != null && parameters.Q != null) || parameters.InverseQ == null))
				{
					try 
					{
						if (CryptoBase.IsWindowsPlatform() && certificate.GetNativeHandle() != System.IntPtr.Zero && (certificate.GetStoreType() == 0 || certificate.GetStoreType() == 1))
						{
							System.IntPtr handle = certificate.GetNativeHandle();
							engine.LoadRsaHandle(handle);
						}
						else
                        {
							throw new System.Security.Cryptography.CryptographicException("Unable to sign data (No private keys)");
                        }
					}
					catch
					{
						throw new System.Security.Cryptography.CryptographicException("Unable to sign data (No private keys)");
					}
				}
				else
					engine.InitializeRsaParameters(parameters);
				signature = engine.SignRsa(data, hashName, usePss, hashName, -1);
				return signature;
			}
			else if (certificate.GetKeyAlgorithmCode() == 3)
			{
				EcCurveInfo ecKey;
				// A failed key build with false is retried once with true; an exception from the
				// retry propagates.
				try 
				{
					ecKey = (EcCurveInfo) KeyCertificateCodec.BuildEcKeyObject(certificate, false);
				}
				catch (System.Exception)
				{
					ecKey = (EcCurveInfo) KeyCertificateCodec.BuildEcKeyObject(certificate, true);
				}
				// With no private key in the EC object, the Windows native handle is the only way
				// left to sign; the handle is loaded through LoadEdDsaHandle.
				if (!ecKey.HasPrivateKey())
				{
					try 
					{
						if (CryptoBase.IsWindowsPlatform() && certificate.GetNativeHandle() != System.IntPtr.Zero && (certificate.GetStoreType() == 0 || certificate.GetStoreType() == 1))
						{
							System.IntPtr handle = certificate.GetNativeHandle();
							CryptoEngine2 edEngine = new CryptoEngine2();
							edEngine.LoadEdDsaHandle(handle);
							return edEngine.SignEdDsaWithContext(data, 1);
						}
						else
                        {
							throw new System.Security.Cryptography.CryptographicException("Unable to sign data (No private keys)");
                        }
					}
					catch
					{
						throw new System.Security.Cryptography.CryptographicException("Unable to sign data (No private keys)");
					}
				}
				return CryptoUtilities.SignHashWithParameters(ecKey, data, hashName, false, null, 0, true);
			}
			else if (certificate.GetKeyAlgorithmCode() == 4)
			{
				return CryptoUtilities.SignData(GetEcParameters(certificate), data, "");
			}
			else
			{
				// DSA path signs with SHA-1 and expects r as the first 20 bytes and s as the rest;
				// a 40-byte result splits into two 20-byte halves before DER encoding.
				byte[] dsaSignature = CryptoUtilities.SignHashData(GetDsaPrivateParameters(certificate), data, "SHA1");
				byte[] r = new byte[20];
				byte[] s = new byte[dsaSignature.Length - r.Length];
				ArrayHelper.ArrayCopy(dsaSignature, 0, r, 0, r.Length);
				ArrayHelper.ArrayCopy(dsaSignature, r.Length, s, 0, s.Length);
				return CryptoUtilities.EncodeDerSignature(r, s);
			}
		}
		
		/// <summary>
		/// Removes at most one leading zero byte, e.g. {0, 0x80, 1} becomes {0x80, 1} but {0, 0, 5}
		/// becomes {0, 5}; an empty array throws on value[0].
		/// </summary>
		public static byte[] StripLeadingZero(byte[] value)
		{
			if (value[0] == 0)
			{
				byte[] trimmed = new byte[value.Length - 1];
				ArrayHelper.ArrayCopy(value, 1, trimmed, 0, trimmed.Length);
				return trimmed;
			}
			else
				return value;
		}
		
		/// <summary>
		/// Reads values from GetPublicKey into an RSAParameters; the CRT fields are set only when
		/// the key also implements IFullReader. A null certificate throws CryptoException 278.
		/// </summary>
		private System.Security.Cryptography.RSAParameters GetRsaPrivateParameters(Certificate4 certificate)
		{
			if (certificate == null)
				throw new CryptoException(278, "Have no Certificate to get private keys from");
			System.Security.Cryptography.RSAParameters parameters;
			parameters = new System.Security.Cryptography.RSAParameters();
			IEntryReader key = (IEntryReader) certificate.GetPublicKey();
			parameters.Modulus = ToUnsignedBytes(key.GetModulus());
			parameters.D = ToUnsignedBytes(key.GetPublicExponent());
			if (key is IFullReader)
			{
				IFullReader fullKey = (IFullReader) key;
				parameters.Exponent = ToUnsignedBytes(fullKey.GetPrivateExponent());
				parameters.P = ToUnsignedBytes(fullKey.GetPrimeP());
				parameters.Q = ToUnsignedBytes(fullKey.GetPrimeQ());
				parameters.DP = ToUnsignedBytes(fullKey.GetPrimeExponentP());
				parameters.DQ = ToUnsignedBytes(fullKey.GetPrimeExponentQ());
				parameters.InverseQ = ToUnsignedBytes(fullKey.GetCrtCoefficient());
			}
			return parameters;
		}
		
		/// <summary>
		/// Returns the stored rsaParameters when SetRsaParameters was called; otherwise it reads
		/// modulus and exponent from GetPrivateKey, and a null key yields empty parameters. Non-RSA
		/// or null certificates throw CryptoException 278.
		/// </summary>
		private System.Security.Cryptography.RSAParameters GetRsaPublicParameters(Certificate4 certificate)
		{
			if (certificate != null && certificate.GetKeyAlgorithmCode() == 1)
			{
				if (this.hasRsaParameters)
				{
					return rsaParameters;
				}
				else
				{
					IStreamReader key = (IStreamReader) certificate.GetPrivateKey();
					System.Security.Cryptography.RSAParameters parameters;
					parameters = new System.Security.Cryptography.RSAParameters();
					if (key != null)
					{
						parameters.Modulus = ToUnsignedBytes(key.GetModulus());
						parameters.Exponent = ToUnsignedBytes(key.GetPublicExponent());
					}
					return parameters;
				}
			}
			else
				throw new CryptoException(278, "No RSA Public Key Available");
		}
		
		private System.Security.Cryptography.DSAParameters GetDsaPrivateParameters(Certificate4 certificate)
		{
			if (certificate == null)
			{
				throw new CryptoException(278, "Have no Certificate to get private keys from");
			}
			IObjectReader key = (IObjectReader) certificate.GetPublicKey();
			System.Security.Cryptography.DSAParameters parameters;
			parameters = new System.Security.Cryptography.DSAParameters();
			IEntryAccessor domain = null;
			if (key != null)
			{
				parameters.X = ToUnsignedBytes(key.GetPublicValue());
				domain = key.GetParameters();
			}
			if (domain != null)
			{
				parameters.P = ToUnsignedBytes(domain.GetPrime());
				parameters.G = ToUnsignedBytes(domain.GetGenerator());
				parameters.Q = ToUnsignedBytes(domain.GetSubprime());
			}
			return parameters;
		}
		
		/// <summary>
		/// Throws CryptoException 278 unless the certificate has key algorithm code 2 and a
		/// non-null GetPrivateKey result.
		/// </summary>
		private System.Security.Cryptography.DSAParameters GetDsaPublicParameters(Certificate4 certificate)
		{
			if (certificate != null && certificate.GetKeyAlgorithmCode() == 2)
			{
				IRecordReader key = (IRecordReader) certificate.GetPrivateKey();
				if (key != null)
				{
					System.Security.Cryptography.DSAParameters parameters;
					parameters = new System.Security.Cryptography.DSAParameters();
					IEntryAccessor domain = null;
					if (key != null)
					{
						parameters.Y = ToUnsignedBytes(key.GetPublicValue());
						domain = key.GetParameters();
					}
					if (domain != null)
					{
						parameters.P = ToUnsignedBytes(domain.GetPrime());
						parameters.G = ToUnsignedBytes(domain.GetGenerator());
						parameters.Q = ToUnsignedBytes(domain.GetSubprime());
					}
					return parameters;
				}
			}
			throw new CryptoException(278, "No DSA Public Key Available");
		}
		
		private EcCurveInfo GetEcParameters(Certificate4 certificate)
		{
			if (certificate.GetKeyAlgorithmCode() == 4)
				return (EcCurveInfo) KeyCertificateCodec.GetEdKeyObject(certificate);
			return (EcCurveInfo) KeyCertificateCodec.GetEcKeyObject(certificate);
		}
		
		/// <summary>
		/// Rebuilds the number as positive and removes the sign byte two's-complement adds, so a
		/// 2048-bit modulus with its top bit set comes out as 256 bytes, not 257.
		/// </summary>
		private byte[] ToUnsignedBytes(BigNumber3 value)
		{
			if (value == null)
			{
				return null;
			}
			return StripLeadingZero(new BigNumber3(1, value.ToSignedBytes()).ToSignedBytes());
		}
		
		/// <summary>
		/// Only under TLS 1.3, and only schemes 2052, 2053 and 2054 (the rsa_pss names in
		/// TlsUtilities), count as PSS.
		/// </summary>
		private bool IsPssScheme(int scheme)
		{
			bool isPss;
			if (this.IsTls13())
			{
				switch (scheme)
				{
					
					case 2052: 
					case 2053: 
						isPss = true;
						break;
						
					default: 
						isPss = scheme == 2054;
						break;
						
				}
			}
			else
				isPss = false;
			return isPss;
		}
		
		/// <summary>
		/// The role defaults to server; it steers key routing, labels and which certificate
		/// GetKeyBits reads.
		/// </summary>
		public bool IsServer = true;
		public bool IsResumed = false;
		public int[] OfferedGroups = null;
		public Certificate4 PrivateKeyCertificate = null;
		/// <summary>
		/// The default 0 selects the MD5SHA1 hash until InitializeHashIndex sets another value.
		/// </summary>
		public int HashIndex = 0;
		private bool hasRsaParameters = false;
		public RecordState ReadState = new RecordState();
		public RecordState WriteState = new RecordState();
	}
}
