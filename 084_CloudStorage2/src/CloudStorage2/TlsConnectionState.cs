/*
 * Holds the handshake state of one TLS or DTLS connection: the negotiated ProtocolVersion, hello
 * randoms, master secret, certificates, signature schemes and two CipherState objects, one for
 * each direction. Version tests on ProtocolVersion and the TlsVersionIndex value choose the hash
 * for finished and transcript data, the key-block function and the length-prefix layout. IsClient
 * decides which CipherState each encrypt, decrypt, IV or MAC call reaches, and which side's label
 * is written. Signing and verification read RSA, DSA or EC keys from PeerCertificate or
 * LocalCertificate, chosen by the certificate's key algorithm code. TlsVersionIndex stays 0, which
 * selects MD5SHA1, until UpdateHashAlgorithm or CopyFrom sets it.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2 {

	internal sealed class TlsConnectionState
	{
		public bool IsSsl30Version()
		{
			// An exact match on one value. ComputeKeyBlock and GetFinishedLabel test this before
			// they look at TlsVersionIndex, so this version overrides whatever index is stored.
			return this.ProtocolVersion == 768;
		}

		public bool IsTls13OrLater()
		{
			// Any value from 769 upward passes, so 770, 771 and 772 all return true. DTLS values
			// are negative when held in a short and fail this test, which is why
			// EncryptPublicKeyTo also checks IsDtlsVersion.
			return (int)this.ProtocolVersion >= 769;
		}

		public bool IsDtlsVersion()
		{
			// ProtocolVersion is a short, so 65277 can only be stored as a negative number. The
			// mask undoes sign extension: a stored -259 becomes 65277 after the & and matches,
			// whereas a plain comparison with 65277 could never be true.
			return (this.ProtocolVersion & 65535) == 65277;
		}

		public bool IsDtlsOrTls12Plus()
		{
			// The signed comparison alone would reject DTLS because its value is negative as a
			// short, so the masked DTLS test is ORed in.
			return (int)this.ProtocolVersion >= 770 || (this.ProtocolVersion & 65535) == 65277;
		}

		public bool IsTls12Version()
		{
			return this.ProtocolVersion == 771;
		}

		public bool IsTls13Draft()
		{
			// Holds only for 772. IsPssScheme and SignHash branch on this result.
			return TlsConnectionState.IsTls13Version((int)this.ProtocolVersion);
		}

		public CipherSuite2 GetKeyContext(bool server)
		{
			// Chooses by the server argument alone and ignores IsClient.
			if (server)
			{
				return this.ServerKeyState.cipher;
			}
			return this.ClientKeyState.cipher;
		}

		public bool HasPeerRsaKey()
		{
			return this.ServerKeyState.IsActive();
		}

		public bool HasLocalRsaKey()
		{
			return this.ClientKeyState.IsActive();
		}

		public void SetRsaParameters(RSAParameters parameters)
		{
			// After this call, GetPublicRsaParameters returns these values for any RSA certificate
			// instead of reading the certificate's own key. Apart from CopyFrom, nothing in this
			// class clears the flag again.
			this.rsaParameters = parameters;
			this.hasRsaParameters = true;
		}

		public int GetMaxSignatureSize()
		{
			// A KeyAgreement in CipherContext takes priority. Next, the fixed 512 returned for a
			// weak cipher matches the size of the temporary key from GetTemporaryRsaKey. Only
			// after both checks is the certificate modulus measured.
			if (this.CipherContext != null)
			{
				return this.CipherContext.GetKeySize();
			}
			if (this.IsRsaKeyTooLarge())
			{
				return 512;
			}
			int result;
			try
			{
				// On a client the size comes from the local certificate's public modulus, and on a
				// server from the peer certificate's private key. Any exception, including the
				// CodecException thrown for a null certificate, makes the result 0.
				RSAParameters rsaparameters = this.IsClient ? this.GetPublicRsaParameters(this.LocalCertificate) : this.GetPrivateRsaParameters(this.PeerCertificate);
				BigNumber4 modulus = new BigNumber4(1, rsaparameters.Modulus);
				result = modulus.GetBitLength();
			}
			catch (Exception)
			{
				result = 0;
			}
			return result;
		}

		public void EncryptWithClientKeys(byte[] first, byte[] second)
		{
			// On a client the ServerKeyState is used and on a server the ClientKeyState, so the
			// same call works on both sides. DecryptWithServerKeys uses the opposite state.
			if (this.IsClient)
			{
				this.ServerKeyState.Process(first, second);
				return;
			}
			this.ClientKeyState.Process(first, second);
		}

		public void DecryptWithServerKeys(byte[] first, byte[] second)
		{
			if (this.IsClient)
			{
				this.ClientKeyState.Process(first, second);
				return;
			}
			this.ServerKeyState.Process(first, second);
		}

		/// <summary>
		/// SetIvPair and SetMacKeyPair route their arguments to match the two Process methods.
		/// first always reaches the state that EncryptWithClientKeys uses, which is ServerKeyState
		/// on a client and ClientKeyState on a server, and second reaches the state that
		/// DecryptWithServerKeys uses.
		/// </summary>
		public void SetIvPair(byte[] first, byte[] second)
		{
			if (this.IsClient)
			{
				this.ClientKeyState.Submit(second);
				this.ServerKeyState.Submit(first);
				return;
			}
			this.ClientKeyState.Submit(first);
			this.ServerKeyState.Submit(second);
		}

		public void SetMacKeyPair(byte[] first, byte[] second)
		{
			if (this.IsClient)
			{
				this.ClientKeyState.Accept(second);
				this.ServerKeyState.Accept(first);
				return;
			}
			this.ClientKeyState.Accept(first);
			this.ServerKeyState.Accept(second);
		}

		public static bool IsTls13Version(int version)
		{
			return version == 772;
		}

		public void UpdateHashAlgorithm()
		{
			// Maps the protocol version, through the client-side cipher, to the index that
			// ComputeFinishedHash, ComputeKeyBlock and SignHash read. Call it after
			// ProtocolVersion and that cipher are set.
			this.TlsVersionIndex = this.ClientKeyState.cipher.GetStrengthForVersion((int)this.ProtocolVersion);
		}

		public byte[] ComputeFinishedHash(byte[] data)
		{
			// An index of 2 selects SHA384, 1 selects SHA256 and 0 selects MD5SHA1. Any other
			// value, negative or 3 and up, throws CodecException 276 instead of falling back.
			int versionIndex = this.TlsVersionIndex;
			if (versionIndex == 2)
			{
				return CryptoHelpers.CreateHashAlgorithm("SHA384").ComputeHash(data);
			}
			if (versionIndex == 1)
			{
				return CryptoHelpers.CreateHashAlgorithm("SHA256").ComputeHash(data);
			}
			if (versionIndex != 0)
			{
				throw new CodecException(276, "Unsupported TLS version.");
			}
			return CryptoHelpers.CreateHashInstance("MD5SHA1").ComputeHash(data);
		}

		public byte[] ComputeCertificateVerifyHash(byte[] data, bool own)
		{
			// The signed content is 64 bytes of 0x20, then a side label, then one zero byte, then
			// the transcript hash. With a SHA256 index this gives 64 + 33 + 1 + 32 = 130 bytes
			// before any final hashing.
			byte[] array = this.ComputeFinishedHash(data);
			ByteBuffer3 buffer = new ByteBuffer3();
			for (int i = 0; i < 64; i++)
			{
				buffer.AppendByte((byte)32);
			}
			// If own is true, the label names this side; if own is false, it names the peer. A
			// client verifying the server therefore writes the server label, which matches what
			// the server wrote when it signed.
			if (this.IsClient)
			{
				if (own)
				{
					buffer.Write(TlsConstants.ClientCertificateVerifyLabel);
				}
				else
				{
					buffer.Write(TlsConstants.ServerCertificateVerifyLabel);
				}
			}
			else if (own)
			{
				buffer.Write(TlsConstants.ServerCertificateVerifyLabel);
			}
			else
			{
				buffer.Write(TlsConstants.ClientCertificateVerifyLabel);
			}
			buffer.AppendByte((byte)0);
			buffer.Write(array);
			// The own flag reads PeerSignatureScheme, while the peer case reads SignatureScheme.
			// SignHash likewise signs with PeerSignatureScheme.
			int scheme = own ? this.PeerSignatureScheme : this.SignatureScheme;
			// GetSignatureHashName maps the two schemes 2055 and 2056 to no hash, so for them the
			// content is returned unhashed. Every other scheme hashes it with that scheme's hash.
			if (scheme == 2055 || scheme == 2056)
			{
				return buffer.ToBytes();
			}
			string hashName = TlsConstants.GetSignatureHashName(scheme);
			byte[] hash = CryptoHelpers.CreateHashAlgorithm(hashName).ComputeHash(buffer.ToBytes());
			return hash;
		}

		public byte[] GetFinishedLabel(bool own)
		{
			// Returns this side's label when own is true and the peer's label otherwise. On SSL
			// 3.0 the four-byte tags are used in place of the "finished" labels.
			if (own)
			{
				if (this.IsSsl30Version())
				{
					if (this.IsClient)
					{
						return TlsConstants.ClientTag;
					}
					return TlsConstants.ServerTag;
				}
				else
				{
					if (this.IsClient)
					{
						return TlsConstants.ClientFinishedLabel;
					}
					return TlsConstants.ServerFinishedLabel;
				}
			}
			else
			{
				if (this.IsSsl30Version())
				{
					if (this.IsClient)
					{
						return TlsConstants.ServerTag;
					}
					return TlsConstants.ClientTag;
				}
				else
				{
					if (this.IsClient)
					{
						return TlsConstants.ServerFinishedLabel;
					}
					return TlsConstants.ClientFinishedLabel;
				}
			}
		}

		/// <summary>
		/// Copies session-level values only. Both CipherStates, CipherContext, the write keys, IVs,
		/// MAC keys, signature schemes and IsClient keep their current values. The arrays and
		/// certificates are shared by reference, not duplicated.
		/// </summary>
		public void CopyFrom(TlsConnectionState other)
		{
			this.SessionId = other.SessionId;
			this.ServerVersion = other.ServerVersion;
			this.UseExtendedMaster = other.UseExtendedMaster;
			this.ExtensionTypes = other.ExtensionTypes;
			this.ServerRandom = other.ServerRandom;
			this.rsaParameters = other.rsaParameters;
			this.hasRsaParameters = other.hasRsaParameters;
			this.PeerCertificate = other.PeerCertificate;
			this.LocalCertificate = other.LocalCertificate;
			this.ProtocolVersion = other.ProtocolVersion;
			this.MasterSecret = other.MasterSecret;
			this.ClientRandom = other.ClientRandom;
			this.TlsVersionIndex = other.TlsVersionIndex;
		}

		public bool IsRsaKeyTooLarge()
		{
			// A cipher that is not weak never needs the temporary key. For a weak cipher, a
			// missing peer certificate or an unreadable key counts as too large.
			if (!this.ClientKeyState.cipher.IsWeak())
			{
				return false;
			}
			if (this.PeerCertificate == null)
			{
				return true;
			}
			bool result;
			try
			{
				// A CryptographicException counts as too large. Any other exception, such as a
				// failed cast of the private key object, propagates to the caller.
				RSAParameters rsaparameters = this.GetPrivateRsaParameters(this.PeerCertificate);
				BigNumber4 modulus = new BigNumber4(1, rsaparameters.Modulus);
				result = (modulus.GetBitLength() > 512);
			}
			catch (CryptographicException)
			{
				result = true;
			}
			return result;
		}

		public static RSAParameters GetTemporaryRsaKey()
		{
			// Double-checked locking: the first caller generates one 512-bit RSA key pair under
			// the lock, and the inner test stops a second caller that was waiting from generating
			// another. All instances share this key for the lifetime of the process.
			bool flag = !temporaryKeyGenerated;
			if (flag)
			{
				lock (TlsConnectionState.temporaryKeyLock)
				{
					bool flag2 = !TlsConnectionState.temporaryKeyGenerated;
					if (flag2)
					{
						AsymmetricAlgorithm key = CryptoHelpers.CreateAsymmetricAlgorithm("RSA");
						CryptoHelpers.SetAsymmetricKeySize(ref key, 512);
						// Passing true to the export includes the private parameters, which
						// EncryptWithRsa needs for CryptoHelpers.DecryptData.
						TlsConnectionState.temporaryRsaKey = (RSAParameters)CryptoHelpers.ExportKeyParameters(key, true);
						TlsConnectionState.temporaryKeyGenerated = true;
					}
				}
			}
			return TlsConnectionState.temporaryRsaKey;
		}

		public byte[] DecryptPremasterSecret(byte[] secret, byte[] label, byte[] seed, int length)
		{
			// With an empty label the seed is used as it is; otherwise the label bytes come first.
			// ConcatBytes also returns the seed itself unchanged when the label is empty.
			byte[] array = seed;
			if (label.Length != 0)
			{
				array = TlsConstants.ConcatBytes(label, seed);
			}
			return this.ComputeKeyBlock(secret, array, length);
		}

		public byte[] ComputeKeyBlock(byte[] secret, byte[] seed, int length)
		{
			// The SSL 3.0 test wins over TlsVersionIndex. After it, an index of 1 picks M, 2 picks
			// G, and 0 or any other value falls through to i.
			if (this.IsSsl30Version())
			{
				return PrfFunctions.l(secret, seed, length);
			}
			if (this.TlsVersionIndex == 1)
			{
				return PrfFunctions.M(secret, seed, length);
			}
			if (this.TlsVersionIndex == 2)
			{
				return PrfFunctions.G(secret, seed, length);
			}
			return PrfFunctions.i(secret, seed, length);
		}

		public void EncryptPublicKeyTo(byte[] data, PacketBuffer output)
		{
			Certificate2 certificate = this.LocalCertificate;
			byte[] array = null;
			// Only key algorithm code 1 is accepted. Any other code throws CodecException 278
			// before any encryption happens.
			if (certificate.GetKeyAlgorithmCode() != 1)
			{
				throw new CodecException(278, "Public Key Encryption only supported with RSA certificates");
			}
			array = CryptoHelpers.EncryptData(this.GetPublicRsaParameters(certificate), data, false);
			int num = array.Length;
			// A 16-bit length prefix is written only for versions of 769 and up, or for DTLS.
			// Because num equals array.Length, the following WriteRange always writes the whole
			// array from offset 0.
			if (this.IsTls13OrLater() || this.IsDtlsVersion())
			{
				output.WriteInt16(num);
			}
			output.WriteRange(array, array.Length - num, num);
		}

		public byte[] EncryptWithRsa(byte[] data)
		{
			Certificate2 certificate = this.PeerCertificate;
			if (certificate.GetKeyAlgorithmCode() != 1)
			{
				throw new CodecException(278, "Public Key Encryption only supported with RSA certificates");
			}
			// Uses the shared temporary key when IsRsaKeyTooLarge holds, and otherwise the peer
			// certificate's private parameters. It then removes one leading zero byte from the
			// output of CryptoHelpers.DecryptData.
			RSAParameters rsaparameters = this.IsRsaKeyTooLarge() ? TlsConnectionState.GetTemporaryRsaKey() : this.GetPrivateRsaParameters(certificate);
			return TlsConnectionState.StripLeadingZero(CryptoHelpers.DecryptData(rsaparameters, data, false));
		}

		public bool VerifySignature(byte[] data, byte[] signature, string hashName)
		{
			// Checks against LocalCertificate. PSS padding is applied only when SignatureScheme is
			// one of the PSS ids and the version is 772.
			return this.VerifyWithCertificate(this.LocalCertificate, data, signature, hashName, this.IsPssScheme(this.SignatureScheme));
		}

		public bool VerifySignatureWithFlag(byte[] data, byte[] signature, string hashName, bool usePss)
		{
			return this.VerifyWithCertificate(this.LocalCertificate, data, signature, hashName, usePss);
		}

		private bool VerifyWithCertificate(Certificate2 certificate, byte[] data, byte[] signature, string hashName, bool usePss)
		{
			// Code 1 verifies RSA through CryptoEngine, code 3 verifies EC with hashName, and code
			// 4 verifies with an empty hash name. Every other code goes to DSA, where
			// GetPublicDsaParameters throws unless the code is 2.
			if (certificate.GetKeyAlgorithmCode() == 1)
			{
				CryptoEngine engine = new CryptoEngine();
				engine.InitializeRsa(this.GetPublicRsaParameters(certificate));
				return engine.VerifyRsaFull(signature, data, hashName, usePss, hashName, -1, true);
			}
			if (certificate.GetKeyAlgorithmCode() == 3)
			{
				return CryptoHelpers.VerifySignature(this.GetEcKey(certificate), signature, data, hashName);
			}
			if (certificate.GetKeyAlgorithmCode() == 4)
			{
				return CryptoHelpers.VerifyHashData(this.GetEcKey(certificate), signature, data, "");
			}
			return CryptoHelpers.VerifySignature(this.GetPublicDsaParameters(certificate), signature, data, hashName);
		}

		public byte[] SignHash(byte[] data)
		{
			// Starts from the hash matching TlsVersionIndex: 0 or any unlisted value keeps
			// MD5SHA1. For version 772 the hash of PeerSignatureScheme replaces it, and
			// GetSignatureHashName throws for an unknown scheme.
			string text = "MD5SHA1";
			if (this.TlsVersionIndex == 1)
			{
				text = "SHA256";
			}
			if (this.TlsVersionIndex == 2)
			{
				text = "SHA384";
			}
			if (this.IsTls13Draft())
			{
				text = TlsConstants.GetSignatureHashName(this.PeerSignatureScheme);
			}
			bool flag = this.IsPssScheme(this.PeerSignatureScheme);
			return this.SignWithCertificate(data, text, flag);
		}

		public byte[] SignWithCertificate(byte[] data, string hashName, bool usePss)
		{
			Certificate2 certificate = this.PeerCertificate;
			if (certificate.GetKeyAlgorithmCode() == 1)
			{
				CryptoEngine engine = new CryptoEngine();
				RSAParameters rsaparameters;
				try
				{
					// If reading the private key throws, the public parameters are used instead.
					// In that case D stays null, which sends the code down the native-handle
					// branch below.
					rsaparameters = this.GetPrivateRsaParameters(certificate);
				}
				catch (Exception)
				{
					rsaparameters = this.GetPublicRsaParameters(certificate);
				}
				bool flag = rsaparameters.D == null || rsaparameters.Modulus == null;
				// The software key is unusable only when D or Modulus is missing and, at the same
				// time, one of P, Q or InverseQ is missing as well.
				if (flag && (rsaparameters.P == null || rsaparameters.Q == null || rsaparameters.InverseQ == null))
				{
					try
					{
						// Signing through the native key handle needs Windows, a non-zero handle
						// and a store type of 0 or 1. Every failure in this block, including the
						// explicit throw, is replaced by the same CryptographicException.
						bool flag5 = !CryptoProviderBase.IsWindows() || certificate.GetNativeHandle() == IntPtr.Zero || (certificate.GetStoreType() != 0 && certificate.GetStoreType() != 1);
						if (flag5)
						{
							throw new CryptographicException("Unable to sign data (No private keys)");
						}
						IntPtr hKey = certificate.GetNativeHandle();
						engine.InitializeRsaFromHandle(hKey);
					}
					catch
					{
						throw new CryptographicException("Unable to sign data (No private keys)");
					}
				}
				else
				{
					engine.InitializeRsa(rsaparameters);
				}
				return engine.SignRsa(data, hashName, usePss, hashName, -1);
			}
			if (certificate.GetKeyAlgorithmCode() == 3)
			{
				EcParams key;
				try
				{
					// Extracts the EC key with false first and retries with true if that throws.
					// Signing happens in software only when the extracted key has a private part;
					// otherwise the native-handle path below is used, with the same conditions as
					// the RSA branch.
					key = (EcParams)CertificateIssuer.ExtractEcKey(certificate, false);
				}
				catch (Exception)
				{
					key = (EcParams)CertificateIssuer.ExtractEcKey(certificate, true);
				}
				if (key.HasPrivateKey())
				{
					return CryptoHelpers.SignDataWithParameters(key, data, hashName, false, null, 0, true);
				}
				try
				{
					bool flag7 = !CryptoProviderBase.IsWindows() || certificate.GetNativeHandle() == IntPtr.Zero || (certificate.GetStoreType() != 0 && certificate.GetStoreType() != 1);
					if (flag7)
					{
						throw new CryptographicException("Unable to sign data (No private keys)");
					}
					IntPtr hKey2 = certificate.GetNativeHandle();
					CryptoEngine engine2 = new CryptoEngine();
					engine2.InitializeEdDsaFromHandle(hKey2);
					return engine2.SignEdDsaWithContext(data, 1);
				}
				catch
				{
					throw new CryptographicException("Unable to sign data (No private keys)");
				}
			}
			if (certificate.GetKeyAlgorithmCode() == 4)
			{
				return CryptoHelpers.SignHashData(this.GetEcKey(certificate), data, "");
			}
			// The SHA1 DSA signature is split after its first 20 bytes, and the two halves are
			// encoded as a sequence. For example, a 40-byte result gives two 20-byte values. A
			// result shorter than 20 bytes would make the array size negative.
			byte[] array = CryptoHelpers.SignDataDefault(this.GetPrivateDsaParameters(certificate), data, "SHA1");
			byte[] array2 = new byte[20];
			byte[] array3 = new byte[array.Length - array2.Length];
			Array.Copy(array, 0, array2, 0, array2.Length);
			Array.Copy(array, array2.Length, array3, 0, array3.Length);
			return CryptoHelpers.EncodeSignatureSequence(array2, array3);
		}

		public static byte[] StripLeadingZero(byte[] data)
		{
			// Removes at most one zero byte. For example, {0, 0, 5} becomes {0, 5}. An empty array
			// throws here because element 0 does not exist.
			bool flag = data[0] == 0;
			byte[] result;
			if (flag)
			{
				byte[] array = new byte[data.Length - 1];
				Array.Copy(data, 1, array, 0, array.Length);
				result = array;
			}
			else
			{
				result = data;
			}
			return result;
		}

		private RSAParameters GetPrivateRsaParameters(Certificate2 certificate)
		{
			bool flag = certificate == null;
			if (flag)
			{
				throw new CodecException(278, "Have no Certificate to get private keys from");
			}
			// The cast requires the certificate's private key object to implement IRsaPrivateKey.
			// Only keys that also implement IRsaCrtKey supply Exponent and the CRT values;
			// otherwise P, Q and InverseQ stay null, which matters to SignWithCertificate.
			IRsaPrivateKey privateKey = (IRsaPrivateKey)certificate.GetPrivateKeyObject();
			RSAParameters rsaparameters = default(RSAParameters);
			rsaparameters.Modulus = this.ToUnsignedBytes(privateKey.ReadModulus());
			rsaparameters.D = this.ToUnsignedBytes(privateKey.ReadPrivateExponent());
			bool flag2 = privateKey is IRsaCrtKey;
			if (flag2)
			{
				IRsaCrtKey crtKey = (IRsaCrtKey)privateKey;
				rsaparameters.Exponent = this.ToUnsignedBytes(crtKey.ReadPublicExponent());
				rsaparameters.P = this.ToUnsignedBytes(crtKey.ReadPrimeP());
				rsaparameters.Q = this.ToUnsignedBytes(crtKey.ReadPrimeQ());
				rsaparameters.DP = this.ToUnsignedBytes(crtKey.ReadPrimeExponentP());
				rsaparameters.DQ = this.ToUnsignedBytes(crtKey.ReadPrimeExponentQ());
				rsaparameters.InverseQ = this.ToUnsignedBytes(crtKey.ReadCrtCoefficient());
			}
			return rsaparameters;
		}

		private RSAParameters GetPublicRsaParameters(Certificate2 certificate)
		{
			bool flag = certificate != null && certificate.GetKeyAlgorithmCode() == 1;
			if (flag)
			{
				// Parameters stored by SetRsaParameters are returned in place of the certificate's
				// key, but only after the certificate has passed the code-1 check.
				bool flag2 = this.hasRsaParameters;
				RSAParameters result;
				if (flag2)
				{
					result = this.rsaParameters;
				}
				else
				{
					RsaPublicKey publicKey = (RsaPublicKey)certificate.GetPublicKeyObject();
					RSAParameters rsaparameters = default(RSAParameters);
					// A null public key object yields a default struct with a null Modulus and
					// Exponent, not an exception.
					bool flag3 = publicKey != null;
					if (flag3)
					{
						rsaparameters.Modulus = this.ToUnsignedBytes(publicKey.ReadModulus());
						rsaparameters.Exponent = this.ToUnsignedBytes(publicKey.ReadPublicExponent());
					}
					result = rsaparameters;
				}
				return result;
			}
			throw new CodecException(278, "No RSA Public Key Available");
		}

		private DSAParameters GetPrivateDsaParameters(Certificate2 certificate)
		{
			bool flag = certificate == null;
			if (flag)
			{
				throw new CodecException(278, "Have no Certificate to get private keys from");
			}
			DsaPrivateKeyBase privateKey = (DsaPrivateKeyBase)certificate.GetPrivateKeyObject();
			DSAParameters result = default(DSAParameters);
			DsaDomainParams domain = null;
			// A null private key object, or one with no domain, leaves the corresponding DSA
			// fields null.
			bool flag2 = privateKey != null;
			if (flag2)
			{
				result.X = this.ToUnsignedBytes(privateKey.ReadPrivateValue());
				domain = privateKey.ReadDomain();
			}
			bool flag3 = domain != null;
			if (flag3)
			{
				result.P = this.ToUnsignedBytes(domain.ReadPrime());
				result.G = this.ToUnsignedBytes(domain.ReadGenerator());
				result.Q = this.ToUnsignedBytes(domain.ReadSubPrime());
			}
			return result;
		}

		private DSAParameters GetPublicDsaParameters(Certificate2 certificate)
		{
			bool flag = certificate != null && certificate.GetKeyAlgorithmCode() == 2;
			if (flag)
			{
				DsaPublicKey publicKey = (DsaPublicKey)certificate.GetPublicKeyObject();
				bool flag2 = publicKey != null;
				if (flag2)
				{
					DSAParameters result = default(DSAParameters);
					DsaDomainParams domain = null;
					bool flag3 = publicKey != null;
					if (flag3)
					{
						result.Y = this.ToUnsignedBytes(publicKey.ReadPublicValue());
						domain = publicKey.ReadDomain();
					}
					bool flag4 = domain != null;
					if (flag4)
					{
						result.P = this.ToUnsignedBytes(domain.ReadPrime());
						result.G = this.ToUnsignedBytes(domain.ReadGenerator());
						result.Q = this.ToUnsignedBytes(domain.ReadSubPrime());
					}
					return result;
				}
			}
			throw new CodecException(278, "No DSA Public Key Available");
		}

		private EcParams GetEcKey(Certificate2 certificate)
		{
			// Code 4 reads the key with ExtractEdKey, and every other code reads it with
			// ExtractEcKey.
			bool flag = certificate.GetKeyAlgorithmCode() == 4;
			EcParams result;
			if (flag)
			{
				result = (EcParams)CertificateIssuer.ExtractEdKey(certificate);
			}
			else
			{
				result = (EcParams)CertificateIssuer.ExtractEcKey(certificate);
			}
			return result;
		}

		private byte[] ToUnsignedBytes(BigNumber4 value)
		{
			// A null value maps to null, so an absent key component becomes a null field in the
			// parameter struct.
			bool flag = value == null;
			byte[] result;
			if (flag)
			{
				result = null;
			}
			else
			{
				// Re-reads the value's signed bytes with sign 1, then drops one leading zero byte
				// if there is one.
				BigNumber4 number = new BigNumber4(1, value.ToSignedBytes());
				result = TlsConnectionState.StripLeadingZero(number.ToSignedBytes());
			}
			return result;
		}

		private bool IsPssScheme(int scheme)
		{
			bool result;
			// PSS applies only to ids 2052, 2053 and 2054, and only when the version is 772. Every
			// other case returns false.
			if (this.IsTls13Draft())
			{
				int num = scheme;
				if (num == 2052 || num == 2053)
				{
					result = true;
				}
				else
				{
					result = (scheme == 2054);
				}
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>The state that encrypts outgoing records (ServerKeyState on a client, see EncryptWithClientKeys).</summary>
		public CipherState EncryptState { get { return this.ServerKeyState; } }
		/// <summary>The state that decrypts incoming records.</summary>
		public CipherState DecryptState { get { return this.ClientKeyState; } }
		/// <summary>
		/// Reads and writes the same ProtocolVersion field that every version test checks.
		/// </summary>
		public short Version { get { return this.ProtocolVersion; } set { this.ProtocolVersion = value; } }
		/// <summary>The two hello randoms that a signed key exchange covers, in that order.</summary>
		public byte[] ipb { get { return this.SessionId; } }
		public byte[] MasterKey { get { return this.MasterSecret; } }
		public byte[] ServerKey { get { return this.ServerWriteKey; } }
		public byte[] PeerRandom { get { return this.ServerRandom; } }
		/// <summary>Set once a HELLO_RETRY_REQUEST was received.</summary>
		public bool HelloRetryReceived { get { return this.IsResumed; } set { this.IsResumed = value; } }
		public bool ExtendedMaster { get { return this.UseExtendedMaster; } }
		public bool ClientSide { get { return this.IsClient; } }
		/// <summary>The key share group a HELLO_RETRY_REQUEST selected.</summary>
		public int HelloRetryGroup { get { return this.HashAlgorithm; } set { this.HashAlgorithm = value; } }
		public bool PeerHasRsaKey() { return this.HasPeerRsaKey(); }
		public bool LocalHasRsaKey() { return this.HasLocalRsaKey(); }
		public bool IsDtlsOrTls12() { return this.IsDtlsOrTls12Plus(); }
		public bool IsTls13() { return this.IsTls13OrLater(); }
		public bool IsTls12() { return this.IsTls12Version(); }
		public bool VerifySignature(byte[] data, byte[] signature, string hashName, bool usePss) { return this.VerifySignatureWithFlag(data, signature, hashName, usePss); }
		/// <summary>
		/// Defaults to the client role. Every method that branches on IsClient, and every
		/// CipherState routing decision, follows this flag.
		/// </summary>
		public bool IsClient = true;
		public bool UseExtendedMaster = false;
		public int[] ExtensionTypes = null;
		public Certificate2 LocalCertificate = null;
		/// <summary>
		/// Holds 0 until UpdateHashAlgorithm or CopyFrom sets it, and 0 selects MD5SHA1 in both
		/// ComputeFinishedHash and SignHash.
		/// </summary>
		public int TlsVersionIndex = 0;
		private bool hasRsaParameters = false;
		public CipherState ClientKeyState = new CipherState();
		public CipherState ServerKeyState = new CipherState();
		/// <summary>
		/// Static, so the lock, the flag and temporaryRsaKey are shared by every connection in the
		/// process.
		/// </summary>
		private static object temporaryKeyLock = new object();
		private static bool temporaryKeyGenerated = false;
		/// <summary>
		/// Stored as a short, so DTLS values are negative, which is why the DTLS tests mask with
		/// 65535.
		/// </summary>
		public short ProtocolVersion;
		public short ServerVersion;
		public byte[] ClientRandom;
		public byte[] ServerRandom;
		public byte[] SessionId;
		public byte[] MasterSecret;
		public Certificate2 PeerCertificate;
		private RSAParameters rsaParameters;
		public KeyAgreement CipherContext;
		public byte[] ClientWriteKey;
		public byte[] ServerWriteKey;
		public byte[] ClientWriteIv;
		public byte[] ServerWriteIv;
		public byte[] ClientMacKey;
		public byte[] ServerMacKey;
		public byte[] PskIdentity;
		public int SignatureScheme;
		public byte[] ExportedKeys;
		public int PeerSignatureScheme;
		public bool IsResumed;
		public int HashAlgorithm;
		public byte[] Transcript;
		private static RSAParameters temporaryRsaKey;
	}
}
