using System;
using System.Security.Cryptography;
using System.Globalization;
using System.Security.Policy;
using System.Security.Cryptography.X509Certificates;
using CloudStorage2;
namespace CloudStorage2
{
/// <summary>
/// Software RSA over the BigNumber3 type. A key may be held as modulus and exponents only, or also
/// as the CRT values; each operation checks for the fields it needs and throws
/// CryptographicException when they are absent.
/// </summary>
internal sealed class ManagedRsa: RSA
	{
		public ManagedRsa()
		{
			// Legal sizes run from 384 to 4096 bits in steps of 8. KeySizeValue starts at 1024 and
			// is what a key is generated at when none has been imported.
			base.LegalKeySizesValue = new System.Security.Cryptography.KeySizes[1]
			{
				new System.Security.Cryptography.KeySizes(384,4096,8)
			};
			KeySizeValue = 1024;
		}
		private BigNumber3 modulus = null;
		private BigNumber3 publicExponent = null;
		private BigNumber3 privateExponent = null;
		private BigNumber3 primeP = null;
		private BigNumber3 primeQ = null;
		private BigNumber3 inverseQ = null;
		private BigNumber3 exponentP = null;
		private BigNumber3 exponentQ = null;
		private byte[] ApplyPublicKey(byte[] input)
		{
			if (modulus == null || publicExponent == null)
			{
				throw new CryptographicException("RSA parameters not set (public key data missing).");
			}
			// The input is read as an unsigned big-endian integer, sign 1, so a leading 0x80 byte
			// is never taken as negative.
			BigNumber3 value = new BigNumber3(1,input);
			byte[] result = CryptoUtilities.ToUnsignedBytes(value.ModPower(publicExponent,modulus));
			// The result of the modular power may be shorter than the key when it has leading zero
			// bytes. It is left-padded to KeySizeValue / 8 so callers see a fixed-width block, for
			// example 1024 bits gives 128 bytes.
			if (result.Length < KeySizeValue / 8)
			{
				byte[] padded = new byte[KeySizeValue / 8];
				ThreadWaiter.CopyArray(result,0,padded,padded.Length - result.Length,result.Length);
				result = padded;
			}
			return result;
		}
		private byte[] ApplyPrivateKey(byte[] input)
		{
			// Either the private exponent with the modulus, or the P, Q and InverseQ triple, must
			// be present. The CRT branch below also needs DP and DQ and falls back to the plain
			// exponent otherwise.
			if ((privateExponent == null || modulus == null) && ((primeP == null || primeQ == null) || inverseQ == null))
			{
				throw new CryptographicException("RSA parameters not set (private key data missing).");
			}
			BigNumber3 value = new BigNumber3(1,input);
			byte[] result = null;
			// CRT path: m = mQ + Q * (((mP - mQ) * InverseQ) mod P). Two half-size exponentiations
			// replace one full-size one.
			if (exponentP != null && exponentQ != null && primeP != null && primeQ != null && inverseQ != null)
			{
				BigNumber3 resultP = value.ModPower(exponentP,primeP);
				BigNumber3 resultQ = value.ModPower(exponentQ,primeQ);
				BigNumber3 difference = resultP.Subtract(resultQ);
				BigNumber3 coefficient = difference.Multiply(inverseQ).Mod(primeP);
				BigNumber3 offset = primeQ.Multiply(coefficient);
				BigNumber3 combined = resultQ.Add(offset);
				result = combined.ToSignedBytes();
			}
			else
			{
				if (privateExponent != null && modulus != null)
				{
					result = (value.ModPower(privateExponent,modulus).ToSignedBytes());
				}
				else
				{
					throw new System.Security.Cryptography.CryptographicException("RSA parameters not set (private key data missing).");
				}
			}
			// A single leading zero byte from the big-number conversion is dropped. Only one byte
			// is removed, so callers that need a fixed width re-pad with PadLeft or copy the
			// result into a key-sized block.
			if (result[0] == 0)
			{
				byte[] trimmed = new byte[result.Length - 1];
				System.Array.Copy(result,1,trimmed,0,trimmed.Length);
				result = trimmed;
			}
			return result;
		}
		internal byte[] OaepDecrypt(byte[] data, byte[] label, object hashAlgorithm, string mgfHashAlgorithm)
		{
			if (data == null)
			{
				throw new System.ArgumentNullException("rgb");
			}
			if (modulus == null)
			{
				throw new CryptographicException("RSA parameters not set.");
			}
			// With no hash given, OAEP assumes a 20-byte digest and SHA-1 label hashes.
			int hashLength = 20;
			HashAlgorithm hasher = null;
			if (hashAlgorithm != null)
			{
				hasher = GetHashAlgorithm(hashAlgorithm);
				hashLength = CryptoUtilities.GetHashSize(hasher) / 8;
			}
			// The key length in bytes is rounded up from the modulus bit length, for example 1023
			// bits gives 128 bytes.
			int keyLength = (modulus.BitLength()+ 7) >> 3;
			// OAEP needs room for the leading zero byte, the masked seed, the label hash and the
			// 0x01 separator: 2*hLen+2 bytes. With SHA-1 that is at least 42 bytes.
			if (keyLength < 2 * hashLength + 2)
			{
				throw new System.Security.Cryptography.CryptographicException("RSA key too short.");
			}
			byte[] decrypted = ApplyPrivateKey(data);
			if (decrypted.Length > keyLength)
			{
				throw new System.Security.Cryptography.CryptographicException("Invalid cipher text length.");
			}
			// The decrypted value is right-aligned into a full keyLength block so that the byte
			// offsets below line up even when leading zeros were trimmed.
			byte[] block = new byte[keyLength];
			System.Array.Copy(decrypted,0,block,keyLength - decrypted.Length,decrypted.Length);
			MaskGenerator maskGenerator = new MaskGenerator();
			if (!ByteArrayHelper.IsEmptyText(mgfHashAlgorithm))
			{
				try
				{
					maskGenerator.SetHashAlgorithm(mgfHashAlgorithm);
				}
				catch (System.Exception ex)
				{
					throw new System.Security.Cryptography.CryptographicException(ex.Message);
				}
			}
			// Layout of the block: byte 0 is 0, bytes 1..hLen are the masked seed, and the rest is
			// maskedDB. The seed is unmasked first using the masked DB, then DB is unmasked using
			// the recovered seed.
			byte[] db = new byte[keyLength - hashLength - 1];
			System.Array.Copy(block,hashLength + 1,db,0,keyLength - hashLength - 1);
			byte[] seedMask = maskGenerator.GenerateMask(db,hashLength);
			byte[] seed = new byte[hashLength];
			int index = 0;
			for (; index < hashLength; index++)
			{
				seed[index] = (byte)(block[index + 1] ^ seedMask[index]);
			}
			byte[] dbMask = maskGenerator.GenerateMask(seed,db.Length);
			index = 0;
			for (; index < db.Length; index++)
			{
				db[index] ^= dbMask[index];
			}
			// Checks are accumulated into one byte so that the first-byte, label-hash and
			// separator tests all reach a single failure point. The error text is the same for
			// every cause.
			byte check = block[0];
			byte[] labelHash = null;
			// An empty or null label uses a precomputed hash of the empty input, chosen by digest
			// length. Any length without a table falls back to the SHA-1 value.
			if (label == null || label.Length == 0)
			{
				if (hashLength == 20)
				{
					labelHash = EmptySha1Hash;
				}
				else if (hashLength == 28)
				{
					labelHash = EmptySha224Hash;
				}
				else if (hashLength == 32)
				{
					labelHash = EmptySha256Hash;
				}
				else if (hashLength == 48)
				{
					labelHash = EmptySha384Hash;
				}
				else if (hashLength == 64)
				{
					labelHash = EmptySha512Hash;
				}
				else
				{
					labelHash = EmptySha1Hash;
				}
			}
			else
			{
				if (hasher != null)
				{
					labelHash = hasher.ComputeHash(label);
				}
				else
				{
					labelHash = EmptySha1Hash;
				}
			}
			index = 0;
			for (; index < hashLength; index++)
			{
				check |= (byte)(db[index] ^ labelHash[index]);
			}
			// The zero padding after the label hash is skipped. The byte at the stop index must be
			// the 0x01 separator, and the message starts right after it.
			index = hashLength;
			for (; index < keyLength - hashLength - 2; index++)
			{
				if (db[index] != 0)
				{
					break;
				}
			}
			check |= (byte)(db[index] ^ 1);
			if (check != 0)
			{
				throw new System.Security.Cryptography.CryptographicException("Invalid cipher text length.");
			}
			index++;
			byte[] message = new byte[db.Length - index];
			System.Array.Copy(db,index,message,0,db.Length - index);
			return message;
		}
		internal byte[] Pkcs1Decrypt(byte[] data)
		{
			if (data == null)
			{
				throw new System.ArgumentNullException("rgb");
			}
			if (modulus == null)
			{
				throw new System.Security.Cryptography.CryptographicException("RSA parameters not set.");
			}
			int keyLength = (modulus.BitLength() + 7) >> 3;
			if (keyLength < 11)
			{
				throw new System.Security.Cryptography.CryptographicException("RSA key too short to decrypt message.");
			}
			byte[] decrypted = ApplyPrivateKey(data);
			if (decrypted.Length > keyLength)
			{
				throw new System.Security.Cryptography.CryptographicException("Invalid cipher text length.");
			}
			// The first byte after trimming must be at most 2. A block type above 2 is rejected
			// before the zero separator is searched for.
			if ((decrypted[0] & 0xff) > 2)
			{
				throw new System.Security.Cryptography.CryptographicException("Invalid cipher text. The data may not have been encrypted with the public key corresponding to the specified private key data.");
			}
			int index = 1;
			while (index < decrypted.Length && decrypted[index] != 0)
			{
				index++;
			}
			// The scan stops at the zero byte that ends the padding. An index below 9 means fewer
			// than 8 padding bytes. If no zero byte is found, there is no message to extract.
			if (index < 9)
			{
				throw new System.Security.Cryptography.CryptographicException("Invalid cipher text. The data may not have been encrypted with the public key corresponding to the specified private key data.");
			}
			if (index == decrypted.Length)
			{
				throw new System.Security.Cryptography.CryptographicException("Invalid cipher text. The data may not have been encrypted with the public key corresponding to the specified private key data.");
			}
			// An empty message is allowed when the separator is the last byte.
			byte[] message = new byte[decrypted.Length - index - 1];
			System.Array.Copy(decrypted,index + 1,message,0,message.Length);
			return message;
		}
		public byte[] DecryptWithPadding(byte[] data, bool useOaep, byte[] label, object hashAlgorithm, string mgfHashAlgorithm)
		{
			if (useOaep)
			{
				return OaepDecrypt(data,label,hashAlgorithm,mgfHashAlgorithm);
			}
			else
			{
				return Pkcs1Decrypt(data);
			}
		}
		public override byte[] DecryptValue(byte[] rgb)
		{
			return Pkcs1Decrypt(rgb);
		}
		internal byte[] OaepEncrypt(byte[] data, byte[] filler, byte[] label, object hashAlgorithm, string mgfHashAlgorithm)
		{
			if (data == null)
			{
				throw new System.ArgumentNullException("rgb");
			}
			if (modulus == null)
			{
				throw new System.Security.Cryptography.CryptographicException("RSA parameters not set.");
			}
			int hashLength = 20;
			HashAlgorithm hasher = null;
			if (hashAlgorithm != null)
			{
				hasher = GetHashAlgorithm(hashAlgorithm);
				hashLength = CryptoUtilities.GetHashSize(hasher) / 8;
			}
			int keyLength = (modulus.BitLength() + 7) >> 3;
			// Maximum OAEP message length is k - 2*hLen - 2, for example 128 - 40 - 2 = 86 bytes
			// with a 1024-bit key and SHA-1.
			if (data.Length > keyLength - 2 * hashLength - 2)
			{
				throw new System.Security.Cryptography.CryptographicException("Message too long.");
			}
			byte[] db = new byte[keyLength - hashLength - 1];
			byte[] labelHash = null;
			if (label == null || label.Length == 0)
			{
				if (hashLength == 20)
				{
					labelHash = EmptySha1Hash;
				}
				else if (hashLength == 28)
				{
					labelHash = EmptySha224Hash;
				}
				else if (hashLength == 32)
				{
					labelHash = EmptySha256Hash;
				}
				else if (hashLength == 48)
				{
					labelHash = EmptySha384Hash;
				}
				else if (hashLength == 64)
				{
					labelHash = EmptySha512Hash;
				}
				else
				{
					labelHash = EmptySha1Hash;
				}
			}
			else
			{
				if (hasher != null)
				{
					labelHash = hasher.ComputeHash(label);
				}
				else
				{
					labelHash = EmptySha1Hash;
				}
			}
			// DB is built as lHash, then the padding string, then 0x01, then the message. The
			// padding stays zero unless filler bytes are passed, and filler is cut to the padding
			// length.
			int offset = 0;
			System.Array.Copy(labelHash,0,db,offset,labelHash.Length);
			offset += hashLength;
			int paddingLength = keyLength - data.Length - 2 * hashLength - 2;
			if (paddingLength > 0 && filler != null)
			{
				if (!(filler.Length > paddingLength))
				{
					System.Array.Copy(filler,0,db,offset,filler.Length);
				}
				else
				{
					System.Array.Copy(filler,0,db,offset,paddingLength);
				}
			}
			offset += paddingLength;
			db[offset++] = 1;
			System.Array.Copy(data,0,db,offset,data.Length);
			MaskGenerator maskGenerator = new MaskGenerator();
			if (!ByteArrayHelper.IsEmptyText(mgfHashAlgorithm))
			{
				try
				{
					maskGenerator.SetHashAlgorithm(mgfHashAlgorithm);
				}
				catch (System.Exception ex)
				{
					throw new System.Security.Cryptography.CryptographicException(ex.Message);
				}
			}
			// A fresh random seed is drawn on every call, so equal plaintexts encrypt to different
			// ciphertexts.
			byte[] seed = CryptoUtilities.GenerateRandomBytes(hashLength);
			byte[] dbMask = maskGenerator.GenerateMask(seed,db.Length);
			int index = 0;
			for (; index < db.Length; index++)
			{
				db[index] ^= dbMask[index];
			}
			byte[] seedMask = maskGenerator.GenerateMask(db,hashLength);
			index = 0;
			for (; index < hashLength; index++)
			{
				seed[index] ^= seedMask[index];
			}
			// The leading byte stays 0, which keeps the encoded integer below the modulus.
			byte[] encoded = new byte[keyLength];
			System.Array.Copy(seed,0,encoded,1,hashLength);
			System.Array.Copy(db,0,encoded,hashLength + 1,db.Length);
			return ApplyPublicKey(encoded);
		}
		internal byte[] Pkcs1Encrypt(byte[] data)
		{
			if (data == null)
			{
				throw new System.ArgumentNullException("rgb");
			}
			if (modulus == null)
			{
				throw new System.Security.Cryptography.CryptographicException("RSA parameters not set.");
			}
			int keyLength = (modulus.BitLength() + 7) >> 3;
			// PKCS#1 v1.5 needs 11 bytes of overhead: 00 02, at least 8 nonzero random bytes, and
			// 00. For example, a 128-byte key carries up to 117 bytes.
			if (data.Length > keyLength - 11)
			{
				throw new System.Security.Cryptography.CryptographicException("Message too long.");
			}
			byte[] block = new byte[keyLength];
			block[1] = 2;
			// The fill count keyLength - data.Length - 3 is the number of padding bytes between 00
			// 02 and the 00 separator.
			CryptoUtilities.FillRandomRange(block,2,keyLength - data.Length - 3);
			int index = 2;
			// Any zero byte in the random padding is replaced with 1, because a zero there would
			// be read as the separator during decryption.
			for (; index < keyLength - data.Length - 1; index++)
			{
				if (block[index] == 0)
				{
					block[index] = 1;
				}
			}
			System.Array.Copy(data,0,block,keyLength - data.Length,data.Length);
			return ApplyPublicKey(block);
		}
		public byte[] EncryptWithPadding(byte[] data, bool useOaep, byte[] label, object hashAlgorithm, string mgfHashAlgorithm)
		{
			if (useOaep)
			{
				return OaepEncrypt(data,null,label,hashAlgorithm,mgfHashAlgorithm);
			}
			else
			{
				return Pkcs1Encrypt(data);
			}
		}
		public override byte[] EncryptValue(byte[] rgb)
		{
			return Pkcs1Encrypt(rgb);
		}
		/// <summary>
		/// Generates a key with the bounded generator only when none is present and skipGeneration
		/// is false. Otherwise the export reads the current fields.
		/// </summary>
		public RSAParameters ExportKeyParameters(bool includePrivateParameters, bool skipGeneration)
		{
			if (modulus == null && !skipGeneration)
			{
				this.GenerateBoundedKeyPair();
			}
			return ExportParameters(includePrivateParameters);
		}
		/// <summary>
		/// Requesting parameters from an empty instance generates a fresh key first. P, Q, DP, DQ,
		/// InverseQ and D are copied only when includePrivateParameters is true.
		/// </summary>
		public override RSAParameters ExportParameters(bool includePrivateParameters)
		{
			if (modulus == null)
			{
				GenerateKeyPair();
			}
			RSAParameters rp = new RSAParameters();
			rp.Modulus = CryptoUtilities.ToUnsignedBytes(modulus);
			rp.Exponent = CryptoUtilities.ToUnsignedBytes(publicExponent);
			if (includePrivateParameters)
			{
				rp.P = CryptoUtilities.ToUnsignedBytes(primeP);
				rp.Q = CryptoUtilities.ToUnsignedBytes(primeQ);
				rp.DP = CryptoUtilities.ToUnsignedBytes(exponentP);
				rp.DQ = CryptoUtilities.ToUnsignedBytes(exponentQ);
				rp.InverseQ = CryptoUtilities.ToUnsignedBytes(inverseQ);
				rp.D = CryptoUtilities.ToUnsignedBytes(privateExponent);
			}
			return rp;
		}
		public override void ImportParameters(RSAParameters parameters)
		{
			BigNumber3 newModulus = null;
			BigNumber3 newExponent = null;
			BigNumber3 newPrivateExponent = null;
			if (parameters.Modulus == null)
			{
				throw new System.Security.Cryptography.CryptographicException("Missing RSA parameter: Modulus.");
			}
			// Every parameter is validated before any field is changed, so a rejected import
			// leaves the previous key intact up to this point.
			newModulus = new BigNumber3(1,parameters.Modulus);
			if (newModulus.Equals(BigNumber3.Zero))
			{
				throw new System.Security.Cryptography.CryptographicException("Invalid RSA parameter: Modulus cannot be zero.");
			}
			if (parameters.Exponent == null && parameters.D == null)
			{
				throw new System.Security.Cryptography.CryptographicException("Missing RSA parameters: Public or Private exponent must be present.");
			}
			if (parameters.Exponent != null)
			{
				newExponent = new BigNumber3(1,parameters.Exponent);
				if (newExponent.Equals(BigNumber3.Zero))
				{
					throw new System.Security.Cryptography.CryptographicException("Invalid RSA parameter: Exponent cannot be zero.");
				}
			}
			if (parameters.D != null)
			{
				newPrivateExponent = new BigNumber3(1,parameters.D);
				if (newPrivateExponent.Equals(BigNumber3.Zero))
				{
					throw new System.Security.Cryptography.CryptographicException("Invalid RSA paramete: D cannot be zero.");
				}
			}
			// The key size follows the imported modulus bit length, not the legal-sizes table.
			KeySizeValue = newModulus.BitLength();
			modulus = newModulus;
			publicExponent = newExponent;
			privateExponent = newPrivateExponent;
			primeP = null;
			primeQ = null;
			exponentP = null;
			exponentQ = null;
			inverseQ = null;
			if (parameters.P != null && parameters.P.Length != 0)
			{
				primeP = new BigNumber3(1,parameters.P);
			}
			if (parameters.Q != null && parameters.Q.Length != 0)
			{
				primeQ = new BigNumber3(1,parameters.Q);
			}
			// Missing CRT values are derived when possible: DP = D mod (P-1), DQ = D mod,
			// and InverseQ = Q^-1 mod P.
			if (parameters.DP != null && parameters.DP.Length != 0)
			{
				exponentP = new BigNumber3(1,parameters.DP);
			}
			else if (privateExponent != null && primeP != null)
			{
				exponentP = privateExponent.Mod(primeP.Subtract(BigNumber3.One));
			}
			if (parameters.DQ != null && parameters.DQ.Length != 0)
			{
				exponentQ = new BigNumber3(1,parameters.DQ);
			}
			else if (privateExponent != null && primeQ != null)
			{
				exponentQ = privateExponent.Mod(primeQ.Subtract(BigNumber3.One));
			}
			if (parameters.InverseQ != null && parameters.InverseQ.Length != 0)
			{
				inverseQ = new BigNumber3(1,parameters.InverseQ);
			}
			else if (primeP != null && primeQ != null)
			{
				inverseQ = primeQ.ModInverse(primeP);
			}
		}
		private byte[] SignPkcs1(byte[] hash, byte[] prefix)
		{
			if (hash == null)
			{
				throw new System.ArgumentNullException("rgbHash");
			}
			// The last byte of a DigestInfo prefix is the length of the OCTET STRING, for example
			// 0x14 = 20 for SHA-1. The hash must match that length. An empty prefix skips this
			// check.
			if (prefix.Length != 0 && !(hash.Length == (int)prefix[prefix.Length - 1]))
			{
				throw new System.Security.Cryptography.CryptographicException("Hash size invalid.");
			}
			if (modulus == null)
			{
				throw new System.Security.Cryptography.CryptographicException("RSA parameters not set.");
			}
			int keyLength = (modulus.BitLength() + 7) >> 3;
			// The block is 00 01, the FF padding, 00, the prefix and the hash; the length check
			// requires 11 bytes beyond the prefix and the hash.
			if (keyLength < prefix.Length + hash.Length + 11)
			{
				throw new System.Security.Cryptography.CryptographicException("RSA key too short to sign message.");
			}
			byte[] block = new byte[keyLength];
			block[1] = 1;
			// The MD5SHA1 marker is compared by reference. For that marker, the raw hash follows
			// the FF padding and a zero byte with no DigestInfo prefix.
			if (!(prefix == Md5Sha1Prefix))
			{
				int start = keyLength - prefix.Length - hash.Length;
				int index = 2;
				for (; index < start - 1; index++)
				{
					block[index] = 255;
				}
				System.Array.Copy(prefix,0,block,start,prefix.Length);
				System.Array.Copy(hash,0,block,start + prefix.Length,hash.Length);
			}
			else
			{
				int padLength = keyLength - hash.Length - 3;
				int index = 2;
				for (; index < padLength + 2; index++)
				{
					block[index] = 255;
				}
				System.Array.Copy(hash,0,block,padLength + 3,hash.Length);
			}
			byte[] signature = ApplyPrivateKey(block);
			// The signature is re-padded because ApplyPrivateKey may return fewer than keyLength
			// bytes.
			return PadLeft(signature,keyLength);
		}
		/// <summary>
		/// Left-pads with zeros to the given length. Input that is already long enough is returned
		/// as the same array.
		/// </summary>
		private byte[] PadLeft(byte[] data, int length)
		{
			if (data.Length < length)
			{
				byte[] padded = new byte[length];
				System.Array.Copy(data,0,padded,length - data.Length,data.Length);
				data = padded;
			}
			return data;
		}
		private byte[] SignPss(byte[] hash, object hashAlgorithm, string mgfHashAlgorithm, int saltLength)
		{
			if (mgfHashAlgorithm == null || mgfHashAlgorithm.Length == 0)
			{
				throw new System.ArgumentNullException("mgf1HashAlg");
			}
			if (hash == null)
			{
				throw new System.ArgumentNullException("rgbHash");
			}
			if (modulus == null)
			{
				throw new System.Security.Cryptography.CryptographicException("RSA parameters not set.");
			}
			// PSS encodes into modBits - 1 bits so that the encoded value stays below the modulus.
			byte[] encoded = EncodePss(hash,hashAlgorithm,mgfHashAlgorithm,modulus.BitLength() - 1,saltLength);
			byte[] signature = ApplyPrivateKey(encoded);
			int keyLength = (modulus.BitLength() + 7) >> 3;
			return PadLeft(signature,keyLength);
		}
		private byte[] EncodePss(byte[] hash, object hashAlgorithm, string mgfHashAlgorithm, int emBits, int saltLength)
		{
			HashAlgorithm hasher = GetHashAlgorithm(hashAlgorithm);
			int emLength = (emBits + 7) >> 3;
			// A negative salt length means the salt is as long as the digest of the chosen hash.
			if (saltLength < 0)
			{
				saltLength = CryptoUtilities.GetHashSize(hasher) / 8;
			}
			if (emLength < hash.Length + saltLength + 2)
			{
				throw new System.Security.Cryptography.CryptographicException("RSA key too short to sign message.");
			}
			byte[] salt = new byte[0];
			if (saltLength > 0)
			{
				salt = CryptoUtilities.GenerateRandomBytes(saltLength);
			}
			byte[] digest = new byte[hash.Length];
			byte[] zeros = new byte[8];
			// M' = eight zero bytes, the message hash and the salt. These are fed to the hasher in
			// that order and the final digest becomes H.
			hasher.TransformBlock(zeros,0,zeros.Length,digest,0);
			hasher.TransformBlock(hash,0,hash.Length,digest,0);
			hasher.TransformFinalBlock(salt,0,salt.Length);
			digest = hasher.Hash;
			int dbLength = emLength - hash.Length - 1;
			MaskGenerator maskGenerator = new MaskGenerator();
			try
			{
				maskGenerator.SetHashAlgorithm(mgfHashAlgorithm);
			}
			catch (System.Exception ex)
			{
				throw new System.Security.Cryptography.CryptographicException(ex.Message);
			}
			byte[] dbMask = maskGenerator.GenerateMask(digest,dbLength);
			byte[] db = new byte[dbLength];
			// DB is zero padding, then 0x01, then the salt, placed at the end of DB.
			db[dbLength - saltLength - 1] = 1;
			System.Array.Copy(salt,0,db,dbLength - saltLength,saltLength);
			for (int index = 0; index < dbLength; index++)
			{
				db[index] ^= dbMask[index];
			}
			// The top 8*emLen - emBits bits of the first byte are cleared. For example, modBits
			// 1025 gives emBits 1024, unusedBits 0 and no masking.
			int unusedBits = modulus.BitLength() - 1 & 7;
			if (unusedBits > 0)
			{
				db[0] &= (byte)(0xff >> (8 - unusedBits));
			}
			byte[] encoded = new byte[dbLength + digest.Length + 1];
			System.Array.Copy(db,0,encoded,0,dbLength);
			System.Array.Copy(digest,0,encoded,dbLength,digest.Length);
			// The trailer byte 0xBC is required by PSS and is checked again in VerifyPssEncoding.
			encoded[encoded.Length - 1] = 0xBC;
			return encoded;
		}
		public byte[] SignHashPkcs1(byte[] data, object hashAlgorithm)
		{
			HashAlgorithm hasher = GetHashAlgorithm(hashAlgorithm);
			byte[] value = hasher.ComputeHash(data);
			return SignPkcs1(value,GetDigestInfoPrefix(hasher));
		}
		public byte[] SignHash(byte[] hash, string hashAlgorithm, bool usePss, string mgfHashAlgorithm, int saltLength)
		{
			if (usePss)
			{
				return SignPss(hash,hashAlgorithm,mgfHashAlgorithm,saltLength);
			}
			else
			{
				return SignPkcs1(hash,GetDigestInfoPrefixByName(hashAlgorithm));
			}
		}
		/// <summary>
		/// The PKCS#1 branch passes EmptyPrefix. In the PSS branch hashAlg serves as both the hash
		/// and the mask hash, and destLen is the salt length.
		/// </summary>
		public byte[] SignDataPss(byte[] v, bool fOAEP, string hashAlg, int destLen)
		{
			if (fOAEP)
			{
				return SignPss(v,hashAlg,hashAlg,destLen);
			}
			else
			{
				return SignPkcs1(v,EmptyPrefix);
			}
		}
		private bool VerifyPss(byte[] hash, object hashAlgorithm, string mgfHashAlgorithm, byte[] signature, int saltLength)
		{
			if (hash == null)
			{
				throw new System.ArgumentNullException("rgbHash");
			}
			if (signature == null)
			{
				throw new System.ArgumentNullException("rgbSignature");
			}
			if (mgfHashAlgorithm == null || mgfHashAlgorithm.Length == 0)
			{
				throw new System.ArgumentNullException("mgf1HashAlg");
			}
			if (modulus == null)
			{
				throw new System.Security.Cryptography.CryptographicException("RSA parameters not set.");
			}
			int keyLength = (modulus.BitLength() + 7) >> 3;
			// The signature must be exactly keyLength bytes before the public operation is
			// applied.
			if (!(signature.Length == keyLength))
			{
				throw new System.Security.Cryptography.CryptographicException("Invalid signature.");
			}
			byte[] decoded = ApplyPublicKey(signature);
			return VerifyPssEncoding(hash,PadLeft(decoded,keyLength),hashAlgorithm,mgfHashAlgorithm,modulus.BitLength() - 1,saltLength);
		}
		private bool VerifyPssEncoding(byte[] hash, byte[] encoded, object hashAlgorithm, string mgfHashAlgorithm, int emBits, int saltLength)
		{
			HashAlgorithm hasher = GetHashAlgorithm(hashAlgorithm);
			int hashLength = hash.Length;
			int emLength = (emBits + 7) >> 3;
			if (saltLength < 0)
			{
				saltLength = CryptoUtilities.GetHashSize(hasher) >> 3;
			}
			if (emLength < hash.Length + saltLength + 2)
			{
				return false;
			}
			if (!(encoded[encoded.Length - 1] == 188))
			{
				return false;
			}
			// The bits above emBits in the first byte must be zero.
			int unusedBits = modulus.BitLength() - 1 & 7;
			if ((encoded[0] & 0xff << unusedBits) != 0)
			{
				return false;
			}
			int dbLength = emLength - hashLength - 1;
			byte[] maskedDb = new byte[dbLength];
			byte[] digest = new byte[hashLength];
			System.Array.Copy(encoded,0,maskedDb,0,maskedDb.Length);
			System.Array.Copy(encoded,maskedDb.Length,digest,0,hashLength);
			MaskGenerator maskGenerator = new MaskGenerator();
			try
			{
				maskGenerator.SetHashAlgorithm(mgfHashAlgorithm);
			}
			catch (System.Exception ex)
			{
				throw new System.Security.Cryptography.CryptographicException(ex.Message);
			}
			byte[] dbMask = maskGenerator.GenerateMask(digest,dbLength);
			byte[] db = new byte[dbLength];
			for (int index = 0; index < dbLength; index++)
			{
				db[index] = (byte)(maskedDb[index] ^ dbMask[index]);
			}
			if (unusedBits > 0)
			{
				db[0] &= (byte)(0xff >> (8 - unusedBits));
			}
			// Leading zeros are skipped up to the 0x01 marker, which must be present. When
			// saltLength is positive, the bytes remaining after the marker must equal it.
			int position = 0;
			while (db[position] == 0 && position < dbLength - 1)
			{
				position++;
			}
			if (!(db[position++] == 1))
			{
				return false;
			}
			if (saltLength > 0 && !(dbLength - position == saltLength))
			{
				return false;
			}
			byte[] salt = new byte[saltLength];
			System.Array.Copy(db,dbLength - saltLength,salt,0,saltLength);
			byte[] zeros = new byte[8];
			byte[] expected = new byte[hashLength];
			// The hasher is reset before reuse because the same instance may already have been
			// used.
			hasher.Initialize();
			hasher.TransformBlock(zeros,0,zeros.Length,expected,0);
			hasher.TransformBlock(hash,0,hash.Length,expected,0);
			hasher.TransformFinalBlock(salt,0,salt.Length);
			expected = hasher.Hash;
			for (position = 0; position < digest.Length; position++)
			{
				if (!(digest[position] == expected[position]))
				{
					return false;
				}
			}
			return true;
		}
		private bool VerifyPkcs1(byte[] hash, byte[] prefix, byte[] signature, bool checkPrefix)
		{
			if (hash == null)
			{
				throw new System.ArgumentNullException("rgbHash");
			}
			if (signature == null)
			{
				throw new System.ArgumentNullException("rgbSignature");
			}
			if (!(hash.Length == prefix[prefix.Length - 1]))
			{
				throw new System.Security.Cryptography.CryptographicException("Invalid hash size.");
			}
			if (modulus == null)
			{
				throw new System.Security.Cryptography.CryptographicException("RSA parameters not set.");
			}
			int keyLength = (modulus.BitLength() + 7) >> 3;
			if (keyLength < prefix.Length + hash.Length + 11)
			{
				throw new System.Security.Cryptography.CryptographicException("RSA key too short to decrypt message.");
			}
			byte[] decoded = ApplyPublicKey(signature);
			decoded = PadLeft(decoded,keyLength);
			if (!(decoded[0] == 0 && decoded[1] == 1))
			{
				return false;
			}
			int position = 2;
			// The run of 0xFF padding is skipped. The position where it ends decides which layout
			// is checked below.
			while (decoded[position] == 255)
			{
				position++;
			}
			int offset = keyLength - prefix.Length - hash.Length - 1;
			// If the padding ends two bytes later than expected, the DigestInfo is taken to omit
			// the NULL algorithm parameters, and the shorter prefix is compared instead.
			if (prefix != Md5Sha1Prefix && position == offset + 2)
			{
				prefix = StripNullParameters(prefix);
				offset += 2;
			}
			else
			{
				if (position < offset)
				{
					return false;
				}
			}
			// When checkPrefix is false, or for MD5SHA1, the zero separator and the prefix bytes
			// are skipped without comparison. Only the hash bytes are then checked.
			if (checkPrefix && !(prefix == Md5Sha1Prefix))
			{
				if (decoded[offset++] != 0)
				{
					return false;
				}
				for (int index = 0; index < prefix.Length; index++)
				{
					if (!(prefix[index] == decoded[offset + index]))
					{
						return false;
					}
				}
			}
			else
			{
				offset++;
			}
			offset += prefix.Length;
			for (int index = 0; index < hash.Length; index++, offset++)
			{
				if (!(decoded[offset] == hash[index]))
				{
					return false;
				}
			}
			return true;
		}
		public bool VerifySignature(byte[] hash, string hashAlgorithm, byte[] signature, bool usePss, string mgfHashAlgorithm, int saltLength, bool checkPrefix)
		{
			if (usePss)
			{
				return VerifyPss(hash,hashAlgorithm,mgfHashAlgorithm,signature,saltLength);
			}
			else
			{
				return VerifyPkcs1(hash,GetDigestInfoPrefixByName(hashAlgorithm),signature,checkPrefix);
			}
		}
		public void Reset()
		{
			modulus = null;
			publicExponent = null;
			privateExponent = null;
			primeP = null;
			primeQ = null;
			inverseQ = null;
			exponentP = null;
			exponentQ = null;
		}
		/// <summary>
		/// P is drawn between 182 * 2^(n/2-8) and 2^(n/2) - 1 by CryptoUtilities.ModularSqrtRandom.
		/// Q is redrawn until P*Q has exactly KeySizeValue bits and gcd(e, phi) = 1. P is always
		/// kept as the larger prime.
		/// </summary>
		private void GenerateBoundedKeyPair()
		{
			publicExponent = new BigNumber3("65537");
			RandomSource random = new RandomSource();
			BigNumber3 two = BigNumber3.ValueOf(2);
			BigNumber3 lowerBase = BigNumber3.ValueOf(182);
			BigNumber3 lowerBound = lowerBase.ShiftLeft(KeySizeValue / 2 - 8);
			BigNumber3 upperBound = two.Pow(KeySizeValue / 2).Subtract(BigNumber3.One);
			primeP = CryptoUtilities.ModularSqrtRandom(lowerBound,upperBound,BigNumber3.Zero,BigNumber3.One,random);
			for (;;)
			{
				do
				{
					primeQ = new BigNumber3(KeySizeValue / 2,100,random);
					// P is kept as the larger prime so the CRT coefficient Q^-1 mod P matches the
					// layout ApplyPrivateKey expects.
					if (primeP.CompareTo(primeQ) < 0)
					{
						BigNumber3 temp = primeP;
						primeP = primeQ;
						primeQ = temp;
					}
					modulus = primeP.Multiply(primeQ);
				}
				while (modulus.BitLength() != KeySizeValue);
				BigNumber3 pMinusOne = primeP.Subtract(BigNumber3.One);
				BigNumber3 qMinusOne = primeQ.Subtract(BigNumber3.One);
				BigNumber3 phi = pMinusOne.Multiply(qMinusOne);
				// e must be coprime with phi, otherwise no private exponent exists and the pair is
				// redrawn.
				if (!publicExponent.Gcd(phi).Equals(BigNumber3.One))
				{
					continue;
				}
				privateExponent = publicExponent.ModInverse(phi);
				exponentP = publicExponent.ModInverse(pMinusOne);
				exponentQ = publicExponent.ModInverse(qMinusOne);
				inverseQ = primeQ.ModInverse(primeP);
				break;
			}
		}
		/// <summary>
		/// Both primes are redrawn until the modulus has exactly KeySizeValue bits, e is invertible
		/// modulo phi, and D has a full KeySizeValue/8 bytes.
		/// </summary>
		private void GenerateKeyPair()
		{
			publicExponent = new BigNumber3("65537");
			RandomSource random = new RandomSource();
			BigNumber3 phi;
			do
			{
				BigNumber3 pMinusOne, qMinusOne;
				do
				{
					primeP = new BigNumber3(KeySizeValue / 2,100,random);
					primeQ = new BigNumber3(KeySizeValue / 2,100,random);
					if (primeP.CompareTo(primeQ) < 0)
					{
						BigNumber3 temp = primeP;
						primeP = primeQ;
						primeQ = temp;
					}
					modulus = primeP.Multiply(primeQ);
				}
				while (modulus.BitLength() != KeySizeValue);
				pMinusOne = primeP.Subtract(BigNumber3.One);
				qMinusOne = primeQ.Subtract(BigNumber3.One);
				phi = pMinusOne.Multiply(qMinusOne);
				if (!publicExponent.Gcd(phi).Equals(BigNumber3.One))
				{
					continue;
				}
				privateExponent = publicExponent.ModInverse(phi);
				exponentP = publicExponent.ModInverse(pMinusOne);
				exponentQ = publicExponent.ModInverse(qMinusOne);
				inverseQ = primeQ.ModInverse(primeP);
			}
			while (privateExponent == null || ((privateExponent.BitLength() + 7) >> 3) != KeySizeValue / 8);
		}
		public override string SignatureAlgorithm
		{
			get
			{
				return "RSA-PKCS1-KeyEx";
			}
		}
		public override string KeyExchangeAlgorithm
		{
			get
			{
				return "http://www.w3.org/2000/09/xmldsig#rsa-sha1";
			}
		}
		~ManagedRsa()
		{
			Dispose(false);
		}
		protected override void Dispose(bool disposing)
		{
		}
		static byte[] GetDigestInfoPrefix(HashAlgorithm hashAlgorithm)
		{
			if (hashAlgorithm is Md5Digest)
			{
				return Md5Prefix;
			}
			else
			{
				if (hashAlgorithm is Md2HashAlgorithm)
				{
					return Md2Prefix;
				}
				else if (hashAlgorithm is Sha1Hash)
				{
					return Sha1Prefix;
				}
				else if (hashAlgorithm is Sha224Hash)
				{
					return Sha224Prefix;
				}
				else if (hashAlgorithm is Sha256Hash)
				{
					return Sha256Prefix;
				}
				else if (hashAlgorithm is Sha384Hash)
				{
					return Sha384Prefix;
				}
				else if (hashAlgorithm is Sha512Hash)
				{
					return Sha512Prefix;
				}
				else if (hashAlgorithm is DualHashAlgorithm)
				{
					return Md5Sha1Prefix;
				}
				else if (hashAlgorithm is Digest160)
				{
					return Ripemd160Prefix;
				}
				else
				{
					throw new CryptographicException("Unsupported hash.");
				}
			}
		}
		static byte[] GetDigestInfoPrefixByName(string name)
		{
			if (name != null)
			{
				name = name.ToUpper(CultureInfo.InvariantCulture);
			}
			if (name == null || name.Equals("SHA1"))
			{
				return Sha1Prefix;
			}
			else if (name.Equals("MD5"))
			{
				return Md5Prefix;
			}
			else if (name.Equals("MD2"))
			{
				return Md2Prefix;
			}
			else if (name.Equals("SHA256"))
			{
				return Sha256Prefix;
			}
			else if (name.Equals("SHA384"))
			{
				return Sha384Prefix;
			}
			else if (name.Equals("SHA512"))
			{
				return Sha512Prefix;
			}
			else if (name.Equals("SHA224"))
			{
				return Sha224Prefix;
			}
			else if (name.Equals("RIPEMD160") || name.Equals("RIPEMD-160"))
			{
				return Ripemd160Prefix;
			}
			else if (name.Equals("MD5SHA1"))
			{
				return Md5Sha1Prefix;
			}
			else
			{
				throw new CryptographicException("Unsupported hash.");
			}
		}
		/// <summary>
		/// Converts a DigestInfo prefix to the form without the 05 00 NULL parameters. Bytes 1 and
		/// 3, the two SEQUENCE lengths, are reduced by 2, and the 05 00 pair just before the 04 tag
		/// and length is dropped. For example, the SHA-1 prefix goes from 15 to 13 bytes.
		/// </summary>
		static byte[] StripNullParameters(byte[] prefix)
		{
			BitWriter writer = new BitWriter();
			for (int index = 0; index < prefix.Length; index++)
			{
				if (index == 1 || index == 3)
				{
					writer.AddByte((byte)(prefix[index] - 2));
				}
				else
				{
					if (!(index == prefix.Length - 4 || index == prefix.Length - 3))
					{
						writer.AddByte(prefix[index]);
					}
				}
			}
			return writer.GetBytes();
		}
		static byte[] EmptySha1Hash = new byte[20]
		{
			0xda,0x39,0xa3,0xee,0x5e,0x6b,0x4b,0x0d,0x32,0x55,0xbf,0xef,0x95,0x60,0x18,0x90,0xaf,0xd8,0x07,0x09
		};
		static byte[] EmptySha224Hash = new byte[28]
		{
			0xd1,0x4a,0x02,0x8c,0x2a,0x3a,0x2b,0xc9,0x47,0x61,0x02,0xbb,0x28,0x82,0x34,0xc4,0x15,0xa2,0xb0,0x1f,0x82,0x8e,0xa6,0x2a,0xc5,0xb3,0xe4,0x2f
		};
		static byte[] EmptySha256Hash = new byte[32]
		{
			0xe3,0xb0,0xc4,0x42,0x98,0xfc,0x1c,0x14,0x9a,0xfb,0xf4,0xc8,0x99,0x6f,0xb9,0x24,0x27,0xae,0x41,0xe4,0x64,0x9b,0x93,0x4c,0xa4,0x95,0x99,0x1b,0x78,0x52,0xb8,0x55
		};
		static byte[] EmptySha384Hash = new byte[48]
		{
			0x38,0xb0,0x60,0xa7,0x51,0xac,0x96,0x38,0x4c,0xd9,0x32,0x7e,0xb1,0xb1,0xe3,0x6a,0x21,0xfd,0xb7,0x11,0x14,0xbe,0x07,0x43,0x4c,0x0c,0xc7,0xbf,0x63,0xf6,0xe1,0xda,0x27,0x4e,0xde,0xbf,0xe7,0x6f,0x65,0xfb,0xd5,0x1a,0xd2,0xf1,0x48,0x98,0xb9,0x5b
		};
		static byte[] EmptySha512Hash = new byte[64]
		{
			0xcf,0x83,0xe1,0x35,0x7e,0xef,0xb8,0xbd,0xf1,0x54,0x28,0x50,0xd6,0x6d,0x80,0x07,0xd6,0x20,0xe4,0x05,0x0b,0x57,0x15,0xdc,0x83,0xf4,0xa9,0x21,0xd3,0x6c,0xe9,0xce,0x47,0xd0,0xd1,0x3c,0x5d,0x85,0xf2,0xb0,0xff,0x83,0x18,0xd2,0x87,0x7e,0xec,0x2f,0x63,0xb9,0x31,0xbd,0x47,0x41,0x7a,0x81,0xa5,0x38,0x32,0x7a,0xf9,0x27,0xda,0x3e
		};
		static byte[] Md2Prefix = new byte[18]
		{
			0x30,0x20,0x30,0x0c,0x06,0x08,0x2a,0x86,0x48,0x86,0xf7,0x0d,0x02,0x02,0x05,0x00,0x04,0x10
		};
		static byte[] Md5Prefix = new byte[18]
		{
			0x30,0x20,0x30,0x0c,0x06,0x08,0x2a,0x86,0x48,0x86,0xf7,0x0d,0x02,0x05,0x05,0x00,0x04,0x10
		};
		static byte[] Sha1Prefix = new byte[15]
		{
			0x30,0x21,0x30,0x09,0x06,0x05,0x2b,0x0e,0x03,0x02,0x1a,0x05,0x00,0x04,0x14
		};
		static byte[] Sha256Prefix = new byte[19]
		{
			0x30,0x31,0x30,0x0d,0x06,0x09,0x60,0x86,0x48,0x01,0x65,0x03,0x04,0x02,0x01,0x05,0x00,0x04,0x20
		};
		static byte[] Sha384Prefix = new byte[19]
		{
			0x30,0x41,0x30,0x0d,0x06,0x09,0x60,0x86,0x48,0x01,0x65,0x03,0x04,0x02,0x02,0x05,0x00,0x04,0x30
		};
		static byte[] Sha512Prefix = new byte[19]
		{
			0x30,0x51,0x30,0x0d,0x06,0x09,0x60,0x86,0x48,0x01,0x65,0x03,0x04,0x02,0x03,0x05,0x00,0x04,0x40
		};
		static byte[] Sha224Prefix = new byte[19]
		{
			0x30,0x2d,0x30,0x0d,0x06,0x09,0x60,0x86,0x48,0x01,0x65,0x03,0x04,0x02,0x04,0x05,0x00,0x04,0x1c
		};
		static byte[] Ripemd160Prefix = new byte[15]
		{
			0x30,0x21,0x30,0x09,0x06,0x05,0x2b,0x24,0x03,0x02,0x01,0x05,0x00,0x04,0x14
		};
		/// <summary>
		/// This single byte is not a DigestInfo. Its value 0x24 = 36 is the MD5 plus SHA-1 hash
		/// length checked by the prefix-length rules, and the array is compared by reference as a
		/// marker.
		/// </summary>
		static byte[] Md5Sha1Prefix = new byte[1]
		{
			0x24
		};
		static byte[] EmptyPrefix = new byte[0];
		/// <summary>
		/// Accepts either a hash name, created through CryptoUtilities, or a HashAlgorithm
		/// instance, which is used as passed and is not copied.
		/// </summary>
		static System.Security.Cryptography.HashAlgorithm GetHashAlgorithm(object hashAlgorithm)
		{
			if (hashAlgorithm == null)
			{
				throw new System.ArgumentNullException("halg");
			}
			HashAlgorithm hasher;
			if (hashAlgorithm is string)
			{
				hasher = CryptoUtilities.CreateHashAlgorithm((string)hashAlgorithm);
			}
			else
			{
				if (hashAlgorithm is System.Security.Cryptography.HashAlgorithm)
				{
					hasher = (System.Security.Cryptography.HashAlgorithm)hashAlgorithm;
				}
				else
				{
					throw new System.ArgumentException("RSA requires a hash.");
				}
			}
			return hasher;
		}
	}
}
