/*
 * Converts keys between a KeyStore and text or binary formats. The formats are hex dumps and
 * descriptions of decoded public keys, .NET RSA/DSA parameter structs, PKCS#8 PEM (optionally
 * password-encrypted under a PBES2 header built here), PKCS#1, PPK v2 text, JWK JSON, SSH public
 * and private key text, and a binary private key blob that ImportKeyBlob reads back. Most
 * exporters switch on KeyStore.keyType: 1 uses RsaParameters, 2 DsaParameters, 3 EcdsaParameters
 * and 4 EdDsaParameters, and types a format cannot hold throw CodecException. Public-key round
 * trips pass through PEM text, and some methods write back into the KeyStore they receive.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudStorage2;
namespace CloudStorage2
{
	internal sealed partial class CertificateIssuer
	{
		/// <summary>
		/// Writes two hex digits and then the separator for every byte, including the last. Each
		/// line opens with linePrefix and the output ends with one lineEnd. For {0xAB,0x01,0x02},
		/// bytesPerLine 2, prefix "  ", separator ":" and lower case, the result is "  ab:01:" +
		/// lineEnd + "  02:" + lineEnd. bytesPerLine must be positive because it is used as a
		/// modulus, and empty data gives just lineEnd.
		/// </summary>
		public static string FormatHex(byte[] data, string linePrefix, string separator, bool upperCase, int bytesPerLine, string lineEnd)
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			int index = 0;
			char[] digits = upperCase ? new char[]{'0','1','2','3','4','5','6','7','8','9','A','B','C','D','E','F'} : new char[]{'0','1','2','3','4','5','6','7','8','9','a','b','c','d','e','f'};
			while (index < data.Length)
			{
				// The index is a multiple of bytesPerLine exactly at the first byte of each line,
				// including index 0.
				if (index % bytesPerLine == 0)
					builder.Append(linePrefix);
				// The high nibble comes first, then the low nibble: 0xAB masks to 0xA0 and shifts
				// to 10, giving 'a', then 0x0B gives 'b'.
				builder.Append(digits[(data[index] & 240) >> 4]);
				builder.Append(digits[data[index] & 15]);
				builder.Append(separator);
				index++;
				// The line is broken only when more bytes follow, so the final line is closed
				// once, by the lineEnd after the loop, instead of twice.
				if (index % bytesPerLine == 0 && index < data.Length)
					builder.Append(lineEnd);
			}
			builder.Append(lineEnd);
			return builder.ToString();
		}
		/// <summary>
		/// Builds a readable listing of the key in keyInfo, choosing the layout by the runtime type
		/// of the decoded element. A PublicKeyPairSequence is shown as modulus and exponent, an
		/// Asn1OctetString2 as a public value plus P, Q and G from the algorithm parameters, and
		/// anything else as a raw hex dump.
		/// </summary>
		public static string DescribePublicKey(SubjectPublicKeyInfo4 keyInfo, string indent, int bytesPerLine, string lineEnd)
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			Asn1Element key = keyInfo.Key;
			if (key is PublicKeyPairSequence)
			{
				// A decoding failure appends "Error." after whatever lines were already written,
				// with no newline, instead of throwing.
				try
				{
					builder.Append(indent + "Modulus:\n");
					builder.Append(FormatHex(((PublicKeyPairSequence)key).First.content, indent + "    ", ":", false, bytesPerLine, lineEnd));
					builder.Append(indent + "Exponent: ");
					BigNumber4 exponent = new BigNumber4(1, ((PublicKeyPairSequence)key).Second.content);
					builder.Append(exponent.ToString() + " (0x");
					builder.Append(exponent.ToRadixString(16));
					builder.Append(")\n");
				}
				catch (Exception)
				{
					builder.Append(indent + "Error.");
				}
			}
			else if (key is Asn1OctetString2)
			{
				try
				{
					IntegerTriple dsaParams = new IntegerTriple();
					// P, Q and G are not part of the key element; they are decoded from the
					// encoded parameters node of the algorithm identifier as three integers, in
					// that order.
					dsaParams.Decode(keyInfo.Algorithm.parametersNode.GetEncodedBytes());
					builder.Append(indent + "pub:\n");
					builder.Append(FormatHex(((Asn1OctetString2)key).content, indent + "    ", ":", false, bytesPerLine, lineEnd));
					builder.Append(indent + "P:\n");
					builder.Append(FormatHex(dsaParams.FirstValue.content, indent + "    ", ":", false, bytesPerLine, lineEnd));
					builder.Append(indent + "Q:\n");
					builder.Append(FormatHex(dsaParams.SecondValue.content, indent + "    ", ":", false, bytesPerLine, lineEnd));
					builder.Append(indent + "G:\n");
					builder.Append(FormatHex(dsaParams.ThirdValue.content, indent + "    ", ":", false, bytesPerLine, lineEnd));
				}
				catch (Exception)
				{
					builder.Append(indent + "Error.");
				}
			}
			else
			{
				builder.Append(indent + "Data:\n");
				builder.Append(FormatHex(key.content, indent + "    ", ":", false, 16, "\n"));
			}
			return builder.ToString();
		}
		/// <summary>
		/// Turns the decoded key into a boxed RSAParameters or DSAParameters, using the same type
		/// test as DescribePublicKey, so callers must check the returned object's type before
		/// unboxing. Any other key element, and any exception while reading one, surfaces as
		/// CodecException with code 0.
		/// </summary>
		public static object ToPublicParameters(SubjectPublicKeyInfo4 keyInfo)
		{
			Asn1Element key = keyInfo.Key;
			if (key is PublicKeyPairSequence)
			{
				try
				{
					return new System.Security.Cryptography.RSAParameters(){Modulus = ((PublicKeyPairSequence)key).First.content, Exponent = ((PublicKeyPairSequence)key).Second.content};
				}
				catch (Exception)
				{
					// Only the fixed message reaches the caller; the caught exception is not
					// attached.
					throw new CodecException(0, "Failed to parse RSA public key.");
				}
			}
			else if (key is Asn1OctetString2)
			{
				try
				{
					IntegerTriple dsaParams = new IntegerTriple();
					// The DSA domain values come from the algorithm parameters as in
					// DescribePublicKey, and Y is the octet string content.
					dsaParams.Decode(keyInfo.Algorithm.parametersNode.GetEncodedBytes());
					return new System.Security.Cryptography.DSAParameters(){Y = ((Asn1OctetString2)key).content, P = dsaParams.FirstValue.content, Q = dsaParams.SecondValue.content, G = dsaParams.ThirdValue.content};
				}
				catch (Exception)
				{
					throw new CodecException(0, "Failed to parse DSA public key.");
				}
			}
			else
			{
				throw new CodecException(0, "Failed to parse public key.");
			}
		}
		/// <summary>
		/// Maps a signature algorithm OID string to the hash name used with it. The comparison is
		/// exact and ordinal, so any unlisted or differently formatted OID throws CodecException
		/// quoting the OID, and a null oid throws NullReferenceException from the Equals call. Two
		/// OIDs map to SHA1 and two to SHA256.
		/// </summary>
		public static string HashNameFromOid(string oid)
		{
			if (oid.Equals("1.2.840.10040.4.3"))
				return "SHA1";
			else if (oid.Equals("2.16.840.1.101.3.4.3.2"))
				return "SHA256";
			else if (oid.Equals("1.2.840.113549.1.1.5"))
				return "SHA1";
			else if (oid.Equals("1.2.840.113549.1.1.11"))
				return "SHA256";
			else if (oid.Equals("1.2.840.113549.1.1.12"))
				return "SHA384";
			else if (oid.Equals("1.2.840.113549.1.1.13"))
				return "SHA512";
			else
				throw new CodecException(0, "Unknown signature Hash algorithm: " + oid + ".");

		}
		/// <summary>
		/// Wraps DER data as SEQUENCE { SEQUENCE { pbes2Oid, SEQUENCE { SEQUENCE { pbkdf2Oid,
		/// SEQUENCE { salt, 2048 } }, SEQUENCE { cipherOid, iv } } }, OCTET STRING ciphertext }.
		/// The header is assembled from the innermost sequence outward by reusing the outer and
		/// inner codecs. Each SetSequenceTag must therefore run after that level's children are
		/// written and before the codec is embedded one level up.
		/// </summary>
		public static byte[] EncryptPkcs8(string password, byte[] data)
		{
			int iterations = 2048;
			string pbes2Oid = "1.2.840.113549.1.5.13";
			string pbkdf2Oid = "1.2.840.113549.1.5.12";
			string cipherOid = "1.2.840.113549.3.7";
			// A fresh random 8-byte salt and IV on every call means two exports of the same key
			// give different bytes.
			byte[] salt = CryptoEngine.GenerateRandomBytes(8);
			byte[] iv = CryptoEngine.GenerateRandomBytes(8);
			AsnCodec outer = new AsnCodec();
			outer.WriteOctetString(salt);
			outer.WriteInteger(iterations);
			outer.SetSequenceTag();
			AsnCodec inner = new AsnCodec();
			inner.WriteOidString(pbkdf2Oid);
			inner.WriteEncodedChild(outer);
			inner.SetSequenceTag();
			outer = new AsnCodec();
			outer.WriteEncodedChild(inner);
			inner = new AsnCodec();
			inner.WriteOidString(cipherOid);
			inner.WriteOctetString(iv);
			inner.SetSequenceTag();
			outer.WriteEncodedChild(inner);
			outer.SetSequenceTag();
			// At this point outer holds the key-derivation and cipher sequences, and inner wraps
			// them with the PBES2 OID.
			inner = new AsnCodec();
			inner.WriteOidString(pbes2Oid);
			inner.WriteEncodedChild(outer);
			inner.SetSequenceTag();
			outer = new AsnCodec();
			outer.WriteEncodedChild(inner);
			// Encryption uses the same salt, IV and iteration count that were just written into
			// the header, so the header describes exactly how to decrypt the octet string.
			byte[] encrypted = EncryptPrivateKeyCore(data, password, "DES-EDE3-CBC", salt, false, "hmacsha1", iterations, iv);
			outer.WriteOctetString(encrypted);
			outer.SetSequenceTag();
			return outer.GetEncodedBytes();
		}
		/// <summary>
		/// Produces a decoded SubjectPublicKeyInfo by exporting the store's public key as PEM and
		/// decoding its "PUBLIC KEY" DER. Normalization runs first through ref on the store's own
		/// parameter fields, so the KeyStore itself is modified before the export.
		/// </summary>
		public static SubjectPublicKeyInfo4 BuildPublicKeyInfo(KeyStore keyStore)
		{
			SubjectPublicKeyInfo4 keyInfo = new SubjectPublicKeyInfo4();
			if (keyStore.IsRsa())
				CryptoHelpers.NormalizeRsaParameters(ref keyStore.RsaParameters);
			if (keyStore.IsDsa())
				CryptoHelpers.NormalizeDsaParameters(ref keyStore.DsaParameters);
			byte[] der = StringUtil.DecodePemOrBase64(StringUtil.Utf8Bytes(ExportSubjectPublicKey(keyStore)), "PUBLIC KEY");
			keyInfo.Decode(der);
			return keyInfo;
		}
		public static void LoadPublicKeyInto(KeyStore keyStore, SubjectPublicKeyInfo4 keyInfo)
		{
			// Re-encodes keyInfo as "PUBLIC KEY" PEM so the PEM loader can fill keyStore, the
			// reverse of BuildPublicKeyInfo.
			string pem = StringUtil.FromUtf8(StringUtil.ToPem(keyInfo.GetEncodedBytes(), "PUBLIC KEY"));
			LoadPem(keyStore, pem);
		}
		/// <summary>
		/// Parses private-key PEM text into a new store and wraps it with an empty key name;
		/// ParseKeyDocument does the same for public-key text. Both return null when the parsed
		/// keyType is none of 1 to 4, because CreateKeyObject returns null then.
		/// </summary>
		public static KeyDataBase ParseKeyString(string text)
		{
		    KeyStore keyStore = new KeyStore();
			ParsePrivateKeyPem(keyStore, text);
			return CreateKeyObject(keyStore, "");
		}
		public static KeyDataBase ParseKeyDocument(string text)
		{
            KeyStore keyStore = new KeyStore();
			ParsePublicKeyPem(keyStore, text);
			return CreateKeyObject(keyStore, "");
		}
		/// <summary>
		/// Copies the store's raw big-endian components into the matching key-data class, each
		/// built as a BigNumber4 with sign argument 1. Components that are null or empty stay
		/// unset, so a public-only RSA store yields an RsaKeyData with only Modulus and
		/// PublicExponent. Initialize runs after all fields are set, and an unrecognized keyType
		/// returns null rather than throwing.
		/// </summary>
		public static KeyDataBase CreateKeyObject(KeyStore keyStore, string keyName)
		{
			KeyDataBase result = null;
			if (keyStore.keyType == 1)
			{
				RsaKeyData rsa = new RsaKeyData();
				if (keyStore.RsaParameters.Modulus != null && keyStore.RsaParameters.Modulus.Length > 0)
					rsa.Modulus = new BigNumber4(1, keyStore.RsaParameters.Modulus);
				if (keyStore.RsaParameters.Exponent != null && keyStore.RsaParameters.Exponent.Length > 0)
					rsa.PublicExponent = new BigNumber4(1, keyStore.RsaParameters.Exponent);
				if (keyStore.RsaParameters.D != null && keyStore.RsaParameters.D.Length > 0)
					rsa.PrivateExponent = new BigNumber4(1, keyStore.RsaParameters.D);
				if (keyStore.RsaParameters.P != null && keyStore.RsaParameters.P.Length > 0)
					rsa.Prime1 = new BigNumber4(1, keyStore.RsaParameters.P);
				if (keyStore.RsaParameters.Q != null && keyStore.RsaParameters.Q.Length > 0)
					rsa.Prime2 = new BigNumber4(1, keyStore.RsaParameters.Q);
				if (keyStore.RsaParameters.DP != null && keyStore.RsaParameters.DP.Length > 0)
					rsa.Exponent1 = new BigNumber4(1, keyStore.RsaParameters.DP);
				if (keyStore.RsaParameters.DQ != null && keyStore.RsaParameters.DQ.Length > 0)
					rsa.Exponent2 = new BigNumber4(1, keyStore.RsaParameters.DQ);
				if (keyStore.RsaParameters.InverseQ != null && keyStore.RsaParameters.InverseQ.Length > 0)
					rsa.Coefficient = new BigNumber4(1, keyStore.RsaParameters.InverseQ);
				rsa.Initialize(keyName);
				result = rsa;
			}
			else if (keyStore.keyType == 3)
			{
				EcKeyData ec = new EcKeyData();
				// The public point is taken only when both coordinates are present, and the curve
				// id is set only together with it, so a store with only a private value leaves
				// CurveId at its default.
				if (keyStore.EcdsaParameters.publicX != null && keyStore.EcdsaParameters.publicY != null && keyStore.EcdsaParameters.publicX.Length > 0 && keyStore.EcdsaParameters.publicY.Length > 0)
				{
					ec.PublicPointX = new BigNumber4(1, keyStore.EcdsaParameters.publicX);
					ec.PublicPointY = new BigNumber4(1, keyStore.EcdsaParameters.publicY);
					ec.CurveId = keyStore.EcdsaParameters.curveId;
				}
				if (keyStore.EcdsaParameters.privateValue != null && keyStore.EcdsaParameters.privateValue.Length > 0)
					ec.PrivateValue = new BigNumber4(1, keyStore.EcdsaParameters.privateValue);
				ec.Initialize(keyName);
				result = ec;
			}
		    else if (keyStore.keyType == 4)
		    {
                // The comment comes from the store's metadata entry "comment", or "" when there is
                // none.
                string comment = (string)NetHelpers.SyncGet(keyStore.metadata, "comment");
                result = new EdDsaKeyData(keyStore.EdDsaParameters.curveId, keyStore.EdDsaParameters.edPublicValue, keyStore.EdDsaParameters.edPrivateValue, (object)comment != null ? comment : "", keyName);
		    }
		    else if (keyStore.keyType == 2)
			{
				DsaKeyData dsa = new DsaKeyData();
				if (keyStore.DsaParameters.P != null && keyStore.DsaParameters.P.Length > 0)
					dsa.Prime = new BigNumber4(1, keyStore.DsaParameters.P);
				if (keyStore.DsaParameters.Q != null && keyStore.DsaParameters.Q.Length > 0)
					dsa.SubPrime = new BigNumber4(1, keyStore.DsaParameters.Q);
				if (keyStore.DsaParameters.G != null && keyStore.DsaParameters.G.Length > 0)
					dsa.Generator = new BigNumber4(1, keyStore.DsaParameters.G);
				if (keyStore.DsaParameters.Y != null && keyStore.DsaParameters.Y.Length > 0)
					dsa.PublicValue = new BigNumber4(1, keyStore.DsaParameters.Y);
				if (keyStore.DsaParameters.X != null && keyStore.DsaParameters.X.Length > 0)
					dsa.PrivateValue = new BigNumber4(1, keyStore.DsaParameters.X);
				dsa.Initialize(keyName);
				result = dsa;
			}
			return result;
		}
		/// <summary>
		/// Writes PPK v2 text. The public blob holds the SSH wire name and public values, and the
		/// private blob holds the private values. With a password, the private blob is padded to
		/// 16-byte blocks, an HMAC-SHA1 is taken over the header fields and both plaintext blobs,
		/// and the private blob is then AES-256-CBC encrypted. Without a password, encryption reads
		/// "none" and the MAC key comes from the fixed label alone.
		/// </summary>
		public static byte[] ExportPpkFile(KeyStore keyStore, string password, string comment)
		{
			string algorithmName = "";
			string keyComment = comment;
			string mac = "";
			string encryption = password.Length > 0 ? "aes256-cbc" : "none";
			PacketBuffer privateBlob = new PacketBuffer();
			PacketBuffer publicBlob = new PacketBuffer();
			FlexibleDateTime now = new FlexibleDateTime();
			int keyType = keyStore.keyType;
			if (keyType == 1)
			{
				algorithmName = "ssh-rsa";
				// An empty comment becomes a default such as rsa-key-yyyyMMdd from the current UTC
				// date; each key type below does the same with its own prefix.
				if (keyComment.Length == 0)
					keyComment = "rsa-key-" + now.FormatUtc("yyyyMMdd");
				publicBlob.WriteString("ssh-rsa");
				// The public blob holds the exponent before the modulus, and the private blob
				// holds d, p, q, then InverseQ.
				publicBlob.WriteLengthPrefixed(keyStore.RsaParameters.Exponent);
				publicBlob.WriteLengthPrefixed(keyStore.RsaParameters.Modulus);
				privateBlob.WriteLengthPrefixed(keyStore.RsaParameters.D);
				privateBlob.WriteLengthPrefixed(keyStore.RsaParameters.P);
				privateBlob.WriteLengthPrefixed(keyStore.RsaParameters.Q);
				privateBlob.WriteLengthPrefixed(keyStore.RsaParameters.InverseQ);
			}
			else if (keyType == 2)
			{
				algorithmName = "ssh-dss";
				if (keyComment.Length == 0)
					keyComment = "dsa-key-" + now.FormatUtc("yyyyMMdd");
				publicBlob.WriteString("ssh-dss");
				publicBlob.WriteLengthPrefixed(keyStore.DsaParameters.P);
				publicBlob.WriteLengthPrefixed(keyStore.DsaParameters.Q);
				publicBlob.WriteLengthPrefixed(keyStore.DsaParameters.G);
				publicBlob.WriteLengthPrefixed(keyStore.DsaParameters.Y);
				privateBlob.WriteLengthPrefixed(keyStore.DsaParameters.X);
			}
			else if (keyType == 3)
			{
				if (keyComment.Length == 0)
					keyComment = "ecdsa-key-" + now.FormatUtc("yyyyMMdd");
				int curve = keyStore.EcdsaParameters.curveId;
				// Only curve ids 0, 1 and 2 can be written, each with its own algorithm and curve
				// name; any other id throws CodecException 283.
				if (curve == 0)
				{
					algorithmName = "ecdsa-sha2-nistp256";
					publicBlob.WriteString("ecdsa-sha2-nistp256");
					publicBlob.WriteString("nistp256");
				}
				else if (curve == 1)
				{
					algorithmName = "ecdsa-sha2-nistp384";
					publicBlob.WriteString("ecdsa-sha2-nistp384");
					publicBlob.WriteString("nistp384");
				}
				else if (curve == 2)
				{
					algorithmName = "ecdsa-sha2-nistp521";
					publicBlob.WriteString("ecdsa-sha2-nistp521");
					publicBlob.WriteString("nistp521");
				}
				else
				{
					throw new CodecException(283, "Unsupported algorithm.");
				}
				byte[] point = keyStore.EcdsaParameters.EncodePublicPoint(false);
				publicBlob.WriteLengthPrefixed(point);
				privateBlob.WriteVarBytes(keyStore.EcdsaParameters.privateValue, 0, keyStore.EcdsaParameters.privateValue.Length);
			}
		    else if (keyType == 4)
		    {
                byte[] publicKey = keyStore.EdDsaParameters.edPublicValue;
                // Curve id 3 selects the ed25519 names, and every other id falls through to ed448.
                string sshName = (keyStore.EdDsaParameters.curveId == 3 ? "ssh-ed25519" : "ssh-ed448");
                algorithmName = sshName;
		        if (keyComment.Length == 0)
		            keyComment = ((keyStore.EdDsaParameters.curveId == 3 ? "ed25519-key-" : "ed448-key-") + now.FormatUtc("yyyyMMdd"));
                publicBlob.WriteString(sshName);
                publicBlob.WriteLengthPrefixed(publicKey);
                byte[] privateKey = keyStore.EdDsaParameters.edPrivateValue;
		        // The private value is written as a 4-byte length followed by the raw bytes.
		        privateBlob.WriteInt32(privateKey.Length);
                privateBlob.WriteBytes(privateKey);
		    }
		    else
		    {
		        throw new CodecException("Unsupported key algorithm.");
			}
			if (password.Length > 0)
			{
				// Rounds the blob up to whole 16-byte blocks: a 37-byte blob gives paddedLength 48
				// and padding 11, while a blob already a multiple of 16 gets none. The pad bytes
				// are the first bytes of the SHA1 of the unpadded blob; at most 15 are needed and
				// SHA1 gives 20.
				int paddedLength = (privateBlob.GetLength() + 16 - 1) / 16 * 16;
				int padding = paddedLength - privateBlob.GetLength();
				if (padding > 0)
				{
					try
					{
						byte[] hashPad = CryptoEngine.ComputeHash("SHA1", privateBlob.ToArray());
						privateBlob.WriteRange(hashPad, 0, padding);
					}
					catch (Exception ex)
					{
						throw new CodecException(283, CodecException.FormatMessage(ex));
					}
				}
			}
			try
			{
				TextBuilder3 macKeyText = new TextBuilder3();
				// The MAC key is the SHA1 of this fixed label followed by the password, if there
				// is one.
				macKeyText.SetTo("putty-private-key-file-mac-key");
				if (password.Length > 0)
				{
					macKeyText.Add(password);
				}
				// The MAC covers the algorithm name, encryption name, comment and both blobs as
				// length-prefixed fields. It uses the padded but not yet encrypted private blob,
				// so this step must run before the encryption below.
				PacketBuffer macData = new PacketBuffer();
				macData.WriteString(algorithmName);
				macData.WriteString(encryption);
				macData.WriteString(keyComment);
				macData.WriteLengthPrefixed(publicBlob.ToArray());
				macData.WriteLengthPrefixed(privateBlob.ToArray());
				CryptoEngine hmac = new CryptoEngine();
				hmac.InitializeHmac("HMACSHA1", CryptoEngine.ComputeHash("SHA1", macKeyText.ToByteArray()));
				hmac.UpdateHmacRange(macData.ToArray(), 0, macData.GetLength(), true);
				// The MAC is stored as lowercase hex on the Private-MAC line.
				mac = StringUtil.ToLowerHex(hmac.GetHmacResult());
			}
			catch (Exception ex)
			{
				throw new CodecException(283, CodecException.FormatMessage(ex));
			}
			TextBuilder3 privateText = new TextBuilder3();
			if (password.Length > 0)
			{
				try
				{
					byte[] aesKey = new byte[32];
					byte[] aesIv = new byte[16];
					byte[] privateBytes = privateBlob.ToArray();
					if (StringUtil.EqualsNoCase(encryption, "aes256-cbc"))
					{
						CryptoEngine cipher = new CryptoEngine();
						PacketBuffer keyMaterial = new PacketBuffer();
						// SHA1 over a 4-byte counter of 0 plus the UTF-8 password gives 20 bytes,
						// and counter 1 gives 20 more; the first 32 of those 40 bytes form the
						// AES-256 key.
						keyMaterial.WriteInt32(0);
						keyMaterial.WriteBytes(StringUtil.EncodeUtf8(password));
						byte[] firstHash = CryptoEngine.ComputeHash("SHA1", keyMaterial.ToArray());
						keyMaterial.Reset();
						keyMaterial.WriteInt32(1);
						keyMaterial.WriteBytes(StringUtil.EncodeUtf8(password));
						byte[] secondHash = CryptoEngine.ComputeHash("SHA1", keyMaterial.ToArray());
						Array.Copy(firstHash, 0, aesKey, 0, 20);
						Array.Copy(secondHash, 0, aesKey, 20, 12);
						HeaderAccess.Fill<byte>(aesIv, 0);
						// PaddingMode.None works only because the private blob was already padded
						// to whole 16-byte blocks above.
						cipher.InitializeSymmetric("aes", aesKey, aesIv, false, System.Security.Cryptography.CipherMode.CBC, System.Security.Cryptography.PaddingMode.None);
						try
						{
							privateBytes = cipher.EncryptBlocks(privateBytes, 0, privateBytes.Length, true);
							privateText.SetToBytes(privateBytes);
						}
						catch (Exception ex)
						{
							throw new CodecException(283, CodecException.FormatMessage(ex));
						}
					}
				}
				catch (System.Security.Cryptography.CryptographicException ex)
				{
					throw new CodecException(271, "Failed to encode PPK private key: " + CodecException.FormatMessage(ex));
				}
			}
			else
			{
				privateText.SetToBytes(privateBlob.ToArray());
			}
			// Both blobs are turned into text with 64-character lines, and the trailing CRLF is
			// stripped because the header string below adds its own line endings.
			CharsetConverter publicWriter = new CharsetConverter(null, new object());
			CharsetConverter privateWriter = new CharsetConverter(null, new object());
			publicWriter.SetInput(publicBlob.ToArray(), 0, publicBlob.GetLength());
			publicWriter.SetFormat(1);
			publicWriter.SetLineLength(64);
			publicWriter.Process(2);
			privateWriter.SetInput(privateText.ToByteArray(), 0, privateText.CharCount());
			privateWriter.SetFormat(1);
			privateWriter.SetLineLength(64);
			privateWriter.Process(2);
			string publicLines = StringUtil.FromUtf8(publicWriter.GetOutput());
			if (publicLines.EndsWith("\r\n", StringComparison.Ordinal))
				publicLines = StringUtil.Slice(publicLines, 0, publicLines.Length - 2);
			string privateLines = StringUtil.FromUtf8(privateWriter.GetOutput());
			if (privateLines.EndsWith("\r\n", StringComparison.Ordinal))
				privateLines = StringUtil.Slice(privateLines, 0, privateLines.Length - 2);
			// The line counts are the byte count divided by 48 and rounded up, since each
			// 64-character line carries 48 bytes: a 279-byte public blob gives (279 + 47) / 48 = 6
			// lines.
			return StringUtil.Utf8Bytes("PuTTY-User-Key-File-2: " + algorithmName + "\r\n" + "Encryption: " + encryption + "\r\n" + "Comment: " + keyComment + "\r\n" + "Public-Lines: " + ((publicBlob.GetLength() + 47) / 48).ToString() + "\r\n" + publicLines + "\r\n" + "Private-Lines: " + ((privateText.CharCount() + 47) / 48).ToString() + "\r\n" + privateLines + "\r\n" + "Private-MAC: " + mac + "\r\n");
		}
		/// <summary>
		/// Builds JWK JSON by string concatenation: kty and the key members first, then extra
		/// members from the store's metadata. RSA integers pass through StripLeadingZero, EC
		/// coordinates are resized to FieldSize() bytes, and type 4 keys use the raw stored bytes.
		/// Type 2 and unknown types throw CodecException 288, and unknown curves throw 283.
		/// </summary>
		public static string ExportJwk(KeyStore keyStore, bool includePrivate)
		{
			TextBuilder3 json = new TextBuilder3();
			json.Add("{");
			if (keyStore.keyType == 1)
			{
				json.Add("\"kty\":\"RSA\"");
				json.Add(",\"n\":\"" + StringUtil.ToBase64Url(StripLeadingZero(keyStore.RsaParameters.Modulus)) + "\"");
				json.Add(",\"e\":\"" + StringUtil.ToBase64Url(StripLeadingZero(keyStore.RsaParameters.Exponent)) + "\"");
				if (includePrivate)
				{
					// Requesting private members replaces the store's RsaParameters with the
					// exported private parameters, a lasting change to the caller's store; n and e
					// above were already written from the previous values.
					keyStore.RsaParameters = keyStore.ExportRsaPrivateParameters();
					json.Add(",\"d\":\"" + StringUtil.ToBase64Url(StripLeadingZero(keyStore.RsaParameters.D)) + "\"");
					json.Add(",\"p\":\"" + StringUtil.ToBase64Url(StripLeadingZero(keyStore.RsaParameters.P)) + "\"");
					json.Add(",\"q\":\"" + StringUtil.ToBase64Url(StripLeadingZero(keyStore.RsaParameters.Q)) + "\"");
					json.Add(",\"dp\":\"" + StringUtil.ToBase64Url(StripLeadingZero(keyStore.RsaParameters.DP)) + "\"");
					json.Add(",\"dq\":\"" + StringUtil.ToBase64Url(StripLeadingZero(keyStore.RsaParameters.DQ)) + "\"");
					json.Add(",\"qi\":\"" + StringUtil.ToBase64Url(StripLeadingZero(keyStore.RsaParameters.InverseQ)) + "\"");
				}
			}
			else if (keyStore.keyType == 3)
			{
				json.Add("\"kty\":\"EC\"");
				if (keyStore.EcdsaParameters.curveId == 0)
				{
					json.Add(",\"crv\":\"P-256\"");
				}
				else if (keyStore.EcdsaParameters.curveId == 1)
				{
					json.Add(",\"crv\":\"P-384\"");
				}
				else if (keyStore.EcdsaParameters.curveId == 2)
				{
					json.Add(",\"crv\":\"P-521\"");
				}
				else if (keyStore.EcdsaParameters.curveId == 10)
				{
					json.Add(",\"crv\":\"secp256k1\"");
				}
				else if (keyStore.EcdsaParameters.curveId == 14)
				{
					json.Add(",\"crv\":\"BP-256\"");
				}
				else if (keyStore.EcdsaParameters.curveId == 16)
				{
					json.Add(",\"crv\":\"BP-384\"");
				}
				else if (keyStore.EcdsaParameters.curveId == 17)
				{
					json.Add(",\"crv\":\"BP-512\"");
				}
				else
				{
					throw new CodecException(283, "Unsupported algorithm.");
				}
				// x and y are resized to the curve's FieldSize() bytes, so every key on a curve
				// gets coordinates of the same length.
				byte[] xBytes = EcParams.ResizeBigEndian(keyStore.EcdsaParameters.publicX, keyStore.EcdsaParameters.FieldSize());
				byte[] yBytes = EcParams.ResizeBigEndian(keyStore.EcdsaParameters.publicY, keyStore.EcdsaParameters.FieldSize());
				json.Add(",\"x\":\"" + StringUtil.ToBase64Url(xBytes) + "\"");
				json.Add(",\"y\":\"" + StringUtil.ToBase64Url(yBytes) + "\"");
				byte[] dBytes = EcParams.ResizeBigEndian(keyStore.EcdsaParameters.privateValue, keyStore.EcdsaParameters.FieldSize());
				if (includePrivate)
					json.Add(",\"d\":\"" + StringUtil.ToBase64Url(dBytes) + "\"");
			}
			else if (keyStore.keyType == 4)
			{
				json.Add("\"kty\":\"OKP\"");
				if (keyStore.EdDsaParameters.curveId == 3)
				{
					json.Add(",\"crv\":\"Ed25519\"");
				}
				else if (keyStore.EdDsaParameters.curveId == 4)
				{
					json.Add(",\"crv\":\"Ed448\"");
				}
				else if (keyStore.EdDsaParameters.curveId == 5)
				{
					json.Add(",\"crv\":\"X25519\"");
				}
				else if (keyStore.EdDsaParameters.curveId == 6)
				{
					json.Add(",\"crv\":\"X448\"");
				}
				else
				{
					throw new CodecException(283, "Unsupported algorithm.");
				}
				json.Add(",\"x\":\"" + StringUtil.ToBase64Url(keyStore.EdDsaParameters.edPublicValue) + "\"");
				if (includePrivate)
				{
					json.Add(",\"d\":\"" + StringUtil.ToBase64Url(keyStore.EdDsaParameters.edPrivateValue) + "\"");
				}
			}
			else
			{
				throw new CodecException(288, "Unsupported key algorithm.");
			}
			if (keyStore.metadata != null && NetHelpers.SyncCount(keyStore.metadata) > 0)
			{
				// Metadata entries named JWK_, then a type digit, one more character and the
				// member name are copied as extra members. For "JWK_2_kid", the digit at index 4
				// gives valueType 2 and the name starting at index 6 is "kid"; entries without the
				// prefix are ignored.
				System.Collections.IEnumerator entries = NetHelpers.SnapshotEnumerator((System.Collections.IDictionary )keyStore.metadata);
				while (entries.MoveNext())
				{
					string name = (string)(entries.Current);
					if (!name.StartsWith("JWK_", StringComparison.Ordinal))
					{
						continue;
					}
					int valueType = (int)StringUtil.ParseLong(StringUtil.Slice(name, 4, 5));
					name = StringUtil.TextFrom(name, 6);
					// kty, and names the key members above already produce, are skipped so the
					// output does not repeat a member.
					if ("kty".Equals(name))
					{
						continue;
					}
					if (((keyStore.keyType == 1 && ("n".Equals(name) || "e".Equals(name) || "d".Equals(name) || "p".Equals(name))) || ("q".Equals(name) || "dp".Equals(name) || "dq".Equals(name)) || ("qi".Equals(name))))
					{
						continue;
					}
					if (keyStore.keyType == 3 && (("crv".Equals(name) || "x".Equals(name) || "y".Equals(name)) || "d".Equals(name)))
					{
						continue;
					}
					// valueType 5 writes null, 2 writes the stored value inside quotes, and any
					// other type writes the value as it stands, without quotes.
					if (valueType == 5)
					{
						json.AddFormatted(",\"%s\":null", new object[]{name});
					}
					else if (valueType == 2)
					{
						json.AddFormatted(",\"%s\":\"%s\"", new object[]{name, NetHelpers.SyncGet(keyStore.metadata, entries.Current)});
					}
					else
					{
						json.AddFormatted(",\"%s\":%s", new object[]{name, NetHelpers.SyncGet(keyStore.metadata, entries.Current)});
					}
				}
			}
			json.Add("}");
			return json.AsString();
		}
		/// <summary>
		/// Exports the private key as unencrypted PKCS#8 PEM when HasRequiredValues is true, and
		/// the public-key PEM otherwise.
		/// </summary>
		public static string ExportPkcs8(KeyStore keyStore)
		{
			return keyStore.HasRequiredValues() ? ExportEncryptedPkcs8(keyStore, "") : ExportSubjectPublicKey(keyStore);
		}
		/// <summary>
		/// Chooses the public-key PEM writer by keyType; the true argument to the EC and Ed writers
		/// contrasts with the false that ExportEncryptedPkcs8 passes for private keys.
		/// </summary>
		public static string ExportSubjectPublicKey(KeyStore keyStore)
		{
			switch (keyStore.keyType)
			{
				case 1:
					return RsaToPkcs8Pem(keyStore.ExportRsaPublicParameters());
				case 2:
					return DsaToPkcs8Pem(keyStore.ExportDsaPublicParameters());
				case 3:
					return EcKeyToPem(keyStore.ExportEcdsaPublicParameters(), true);
				case 4:
					return EdKeyToPem(keyStore.ExportEdDsaPublicParameters(), true);
				default:
					throw new CodecException(288, "Cannot export to PKCS8.");
			}
		}
		public static string ExportEncryptedPkcs8(KeyStore keyStore, string password)
		{
			string pem;
			switch (keyStore.keyType)
			{
				case 1:
					pem = RsaToPkcs8Pem(keyStore.ExportRsaPrivateParameters());
					break;
				case 2:
					pem = DsaToPkcs8Pem(keyStore.ExportDsaPrivateParameters());
					break;
				case 3:
					pem = EcKeyToPem(keyStore.ExportEcdsaPrivateParameters(), false);
					break;
				case 4:
					pem = EdKeyToPem(keyStore.ExportEdDsaPrivateParameters(), false);
					break;
				default:
					throw new CodecException(288, "Cannot export to PKCS8.");
			}
			// An empty password returns the plain PEM. Otherwise the PEM is decoded back to DER,
			// wrapped by EncryptPkcs8 with a new random salt and IV, and armored as ENCRYPTED
			// PRIVATE KEY.
			if (StringUtil.IsEmpty(password))
				return pem;
			else
			{
				byte[] der = StringUtil.DecodePemOrBase64(StringUtil.Utf8Bytes(pem), "PRIVATE KEY");
				byte[] encrypted = EncryptPkcs8(password, der);
				return StringUtil.DecodeUtf8Bytes(StringUtil.ToPem(encrypted, "ENCRYPTED PRIVATE KEY"));
			}
		}
		/// <summary>
		/// Public output here is available only for key types 1 and 2; every other type throws
		/// CodecException 288.
		/// </summary>
		public static string ExportPkcs1(KeyStore keyStore)
		{
			if (keyStore.keyType == 1)
				return RsaParamsToBase64(keyStore.ExportRsaPublicParameters());
			else if (keyStore.keyType == 2)
				return DsaParamsToBase64(keyStore.ExportDsaPublicParameters());
			else
				throw new CodecException(288, "Cannot export to PKCS#1.");
		}
		public static string ExportPkcs1Private(KeyStore keyStore, string password)
		{
			if (keyStore.keyType == 1)
			{
				System.Security.Cryptography.RSAParameters rsaParams = keyStore.ExportRsaPrivateParameters();
				if (StringUtil.IsEmpty(password))
					return RsaParamsToBase64(rsaParams);
				else
				{
					// The text from RsaParamsToBase64 is decoded under the "RSA PRIVATE KEY" label
					// back to DER, then re-armored under the same label with password encryption
					// by WrapPemEncrypted; the DSA branch below does the same with its own label.
					byte[] wrapped = WrapPemEncrypted(StringUtil.DecodePemOrBase64(StringUtil.Utf8Bytes(RsaParamsToBase64(rsaParams)), "RSA PRIVATE KEY"), "RSA PRIVATE KEY", password);
					return StringUtil.DecodeUtf8Bytes(wrapped);
				}
			}
			else if (keyStore.keyType == 2)
			{
				System.Security.Cryptography.DSAParameters dsaParams = keyStore.ExportDsaPrivateParameters();
				if (StringUtil.IsEmpty(password))
					return DsaParamsToBase64(dsaParams);
				else
				{
					byte[] wrapped = WrapPemEncrypted(StringUtil.DecodePemOrBase64(StringUtil.Utf8Bytes(DsaParamsToBase64(dsaParams)), "DSA PRIVATE KEY"), "DSA PRIVATE KEY", password);
					return StringUtil.DecodeUtf8Bytes(wrapped);
				}
			}
			else
			{
				throw new CodecException(288, "Cannot export to PKCS#1.");
			}
		}
		/// <summary>
		/// Builds the SSH wire-format public blob, an algorithm name followed by length-prefixed
		/// values. It returns the blob either armored as an SSH2 PUBLIC KEY block or as one "name
		/// base64 comment" line, with a null comment treated as empty. The first branch throws for
		/// unsupported types and curves, so the second branch always finds a name.
		/// </summary>
		public static string ExportSshPublicKey(KeyStore keyStore, bool ssh2Format, int lineLength, string comment)
		{
			if (comment == null)
				comment = "";
			PacketBuffer blob = new PacketBuffer();
			if (keyStore.keyType == 1)
			{
				blob.WriteString("ssh-rsa");
				blob.WriteLengthPrefixed(keyStore.RsaParameters.Exponent);
				blob.WriteLengthPrefixed(keyStore.RsaParameters.Modulus);
			}
			else if (keyStore.keyType == 2)
			{
				blob.WriteString("ssh-dss");
				blob.WriteLengthPrefixed(keyStore.DsaParameters.P);
				blob.WriteLengthPrefixed(keyStore.DsaParameters.Q);
				blob.WriteLengthPrefixed(keyStore.DsaParameters.G);
				blob.WriteLengthPrefixed(keyStore.DsaParameters.Y);
			}
			else if (keyStore.keyType == 3)
			{
				if (keyStore.EcdsaParameters.CurveId() == 0)
				{
					blob.WriteString("ecdsa-sha2-nistp256");
				}
				else if (keyStore.EcdsaParameters.CurveId() == 1)
				{
					blob.WriteString("ecdsa-sha2-nistp384");
				}
				else if (keyStore.EcdsaParameters.CurveId() == 2)
				{
					blob.WriteString("ecdsa-sha2-nistp521");
				}
				else
				{
					throw new CodecException(288, "Unsupported key algorithm");
				}
				// The curve name follows the algorithm name, then the point is encoded from
				// coordinates resized to the field size, so short stored coordinates still give
				// fixed-length encodings.
				blob.WriteString(EcKeyData.GetCurveName(keyStore.EcdsaParameters.CurveId()));
				EcParams ecParams = new EcParams();
				ecParams.curveId = keyStore.EcdsaParameters.CurveId();
				ecParams.publicX = EcParams.ResizeBigEndian(keyStore.EcdsaParameters.publicX, ecParams.FieldSize());
				ecParams.publicY = EcParams.ResizeBigEndian(keyStore.EcdsaParameters.publicY, ecParams.FieldSize());
				blob.WriteLengthPrefixed(ecParams.EncodePublicPoint(false));
			}
		    else if (keyStore.keyType == 4)
		    {
		        if (keyStore.EdDsaParameters.CurveId() == 3)
		        {
                    blob.WriteString("ssh-ed25519");
		        }
		        else if (keyStore.EdDsaParameters.CurveId() == 4)
		        {
                    blob.WriteString("ssh-ed448");
		        }
		        else
		        {
		            throw new CodecException(288, "Invalid EdDSA algorithm.");
		        }
                blob.WriteLengthPrefixed(keyStore.EdDsaParameters.edPublicValue);
		    }
		    else
			{
				throw new CodecException(288, "Unsupported key algorithm");
			}
			if (ssh2Format)
			{
				return StringUtil.DecodeUtf8Bytes(StringUtil.Q(blob.ToArray(), "SSH2 PUBLIC KEY", 4, lineLength, comment));
			}
			else
			{
				string line = "";
				if (keyStore.keyType == 1)
				{
					line = "ssh-rsa ";
				}
				else if (keyStore.keyType == 2)
				{
					line = "ssh-dss ";
				}
				else if (keyStore.keyType == 3)
				{
					if (keyStore.EcdsaParameters.CurveId() == 0)
					{
						line = "ecdsa-sha2-nistp256 ";
					}
					else if (keyStore.EcdsaParameters.CurveId() == 1)
					{
						line = "ecdsa-sha2-nistp384 ";
					}
					else if (keyStore.EcdsaParameters.CurveId() == 2)
					{
						line = "ecdsa-sha2-nistp521 ";
					}
				}
			    else if (keyStore.keyType == 4)
			    {
			        if (keyStore.EdDsaParameters.CurveId() == 3)
			        {
			            line = "ssh-ed25519 ";
			        }
			        else if (keyStore.EdDsaParameters.CurveId() == 4)
			        {
			            line = "ssh-ed448 ";
			        }
			    }
				// Any CRLFs in the base64 text are removed so the key stays on one line, and the
				// comment is appended after a single space only when it is non-empty.
				line += StringUtil.FromUtf8(StringUtil.EncodeBase64(blob.ToArray(), true)).Replace("\r\n", "");
				if (comment.Length > 0)
				{
					line = line + " " + comment;
				}
				return line;
			}
		}
		/// <summary>
		/// Builds an SSH2 private key container. Each value is written as a 4-byte bit count (byte
		/// length × 8, so a 3-byte exponent gives 24) followed by its bytes, and RSA writes e, d,
		/// n, InverseQ, q, then p. Two length fields start as placeholders and are patched once
		/// their contents are known. With a password the key blob is encrypted as 3des-cbc, and
		/// type 4 keys throw CodecException 288.
		/// </summary>
		public static string ExportSsh2PrivateKey(KeyStore keyStore, int lineLength, string comment, string password)
		{
			if (comment == null)
				comment = "";
			PacketBuffer keyBlob = new PacketBuffer();
			// This placeholder for the key blob's total length is overwritten at offset 0 once all
			// values are written.
			keyBlob.WriteInt32(0);
			if (keyStore.keyType == 1)
			{
				keyBlob.WriteInt32(keyStore.RsaParameters.Exponent.Length * 8);
				keyBlob.WriteBytes(keyStore.RsaParameters.Exponent);
				keyBlob.WriteInt32(keyStore.RsaParameters.D.Length * 8);
				keyBlob.WriteBytes(keyStore.RsaParameters.D);
				keyBlob.WriteInt32(keyStore.RsaParameters.Modulus.Length * 8);
				keyBlob.WriteBytes(keyStore.RsaParameters.Modulus);
				keyBlob.WriteInt32(keyStore.RsaParameters.InverseQ.Length * 8);
				keyBlob.WriteBytes(keyStore.RsaParameters.InverseQ);
				keyBlob.WriteInt32(keyStore.RsaParameters.Q.Length * 8);
				keyBlob.WriteBytes(keyStore.RsaParameters.Q);
				keyBlob.WriteInt32(keyStore.RsaParameters.P.Length * 8);
				keyBlob.WriteBytes(keyStore.RsaParameters.P);
			}
			else if (keyStore.keyType == 2)
			{
				keyBlob.WriteInt32(0);
				keyBlob.WriteInt32(keyStore.DsaParameters.P.Length * 8);
				keyBlob.WriteBytes(keyStore.DsaParameters.P);
				keyBlob.WriteInt32(keyStore.DsaParameters.G.Length * 8);
				keyBlob.WriteBytes(keyStore.DsaParameters.G);
				keyBlob.WriteInt32(keyStore.DsaParameters.Q.Length * 8);
				keyBlob.WriteBytes(keyStore.DsaParameters.Q);
				keyBlob.WriteInt32(keyStore.DsaParameters.Y.Length * 8);
				keyBlob.WriteBytes(keyStore.DsaParameters.Y);
				keyBlob.WriteInt32(keyStore.DsaParameters.X.Length * 8);
				keyBlob.WriteBytes(keyStore.DsaParameters.X);
			}
			else if (keyStore.keyType == 3)
			{
				// EC blobs start with 1 and the curve name and carry only the private value.
				keyBlob.WriteInt32(1);
				keyBlob.WriteString(EcKeyData.GetCurveName(keyStore.EcdsaParameters.curveId));
				keyBlob.WriteInt32(keyStore.EcdsaParameters.privateValue.Length * 8);
				keyBlob.WriteBytes(keyStore.EcdsaParameters.privateValue);
			}
			else
			{
				throw new CodecException(288, "Unsupported key algorithm");
			}
			// The stored length counts the whole key blob, including these 4 length bytes
			// themselves.
			keyBlob.SetInt32(0, keyBlob.GetLength());
			PacketBuffer container = new PacketBuffer();
			string keyTypeName = "";
			switch (keyStore.keyType)
			{
				case 1:
					keyTypeName = "if-modn{sign{rsa-pkcs1-sha1},encrypt{rsa-pkcs1v2-oaep}}";
					break;
				case 2:
					keyTypeName = "dl-modp{sign{dsa-nist-sha1},dh{plain}}";
					break;
				case 3:
					keyTypeName = "ec-modp";
					break;
			}
			string cipherName = password.Length > 0 ? "3des-cbc" : "none";
			// A fixed 4-byte marker is followed by a placeholder at offset 4 for the container's
			// total length.
			container.WriteInt32(0x3F6FF9EB);
			container.WriteInt32(0);
			container.WriteString(keyTypeName);
			container.WriteString(cipherName);
			byte[] payload = keyBlob.ToArray();
			// Only the key blob is encrypted; the type and cipher names stay readable in the
			// container.
			if (password.Length > 0)
				payload = EncryptPrivateKeyCore(payload, password, cipherName, null, true, null, 0, null);
			container.WriteLengthPrefixed(payload);
			// Offset 4 is patched with the final container length, which includes the marker and
			// this field.
			container.SetInt32(4, container.GetLength());
			return StringUtil.DecodeUtf8Bytes(StringUtil.Q(container.ToArray(), "SSH2 ENCRYPTED PRIVATE KEY", 4, lineLength, comment));
		}
		public static string ExportOpenSshPrivateKey(KeyStore keyStore, string password, string comment)
		{
			// Encodes the key with EncodeOpenSshPrivateKey, passing "aes256-cbc" and 16, and
			// armors the bytes as OPENSSH PRIVATE KEY PEM.
			return StringUtil.DecodeUtf8Bytes(StringUtil.ToPem(EncodeOpenSshPrivateKey(keyStore, password, comment, "aes256-cbc", 16), "OPENSSH PRIVATE KEY"));
		}
		/// <summary>
		/// Writes a binary private key for RSA or ECDSA stores, and stores without the required
		/// private values throw CodecException 271. The RSA layout is the magic, then 4-byte
		/// little-endian fields for the bit length and the byte lengths of e, n, p and q, then
		/// those four values. ImportKeyBlob reads exactly this layout.
		/// </summary>
		public static byte[] ExportPrivateKeyBlob(KeyStore keyStore)
		{
			if (!keyStore.HasRequiredValues())
				throw new CodecException(271, "Cannot export the private key.");
			if (keyStore.IsRsa())
			{
				System.Security.Cryptography.RSAParameters rsaParams = keyStore.ExportRsaPrivateParameters();
				ByteBuffer3 blob = new ByteBuffer3();
				// Normalization runs before any length is taken so the header lengths match the
				// bytes written; it acts on this local struct, not on the store.
				CryptoHelpers.NormalizeRsaParameters(ref rsaParams);
				// The bit length is the modulus byte count times 8 (a shift by 3): a 256-byte
				// modulus gives 2048.
				int bitLength = rsaParams.Modulus.Length << 3;
				blob.Write(BCryptNative.RsaPrivateBlobMagic);
				blob.Write(StringUtil.ToLittleEndian(bitLength, 4));
				blob.Write(StringUtil.ToLittleEndian(rsaParams.Exponent.Length, 4));
				blob.Write(StringUtil.ToLittleEndian(rsaParams.Modulus.Length, 4));
				blob.Write(StringUtil.ToLittleEndian(rsaParams.P.Length, 4));
				blob.Write(StringUtil.ToLittleEndian(rsaParams.Q.Length, 4));
				blob.Write(rsaParams.Exponent);
				blob.Write(rsaParams.Modulus);
				blob.Write(rsaParams.P);
				blob.Write(rsaParams.Q);
				return blob.ToBytes();
			}
			else if (keyStore.IsEcdsa())
			{
				return EcParams.ToKeyBlob(keyStore.ExportEcdsaPrivateParameters(), true, false);
			}
			else
			{
				throw new CodecException(288, "Cannot export the key: The public key algorithm is not supported.");
			}
		}
		/// <summary>
		/// Maps key type 1 or 3 to the BCryptNative algorithm name; types 2 and 4, and any other
		/// type, throw CryptographicException.
		/// </summary>
		public static string GetAlgorithmName(int keyType)
		{
			if (keyType == 1)
			{
				return BCryptNative.RsaAlgorithm;
			}
			else if (keyType == 3)
			{
				return BCryptNative.EcdsaAlgorithm;
			}
			else
			{
				throw new System.Security.Cryptography.CryptographicException("Unsupported public key algorithm.");
			}
		}
		/// <summary>
		/// Reads a blob in the form ExportPrivateKeyBlob writes, telling the key type from the
		/// first four bytes decoded as UTF-8 text. A prefix of RSA or EC selects the parser, and
		/// anything else throws CryptographicException.
		/// </summary>
		public static KeyStore ImportKeyBlob(byte[] blob)
		{
		    KeyStore keyStore = new KeyStore();
			string magic = StringUtil.Utf8Decode(blob, 0, 4);
			if (magic.StartsWith("RSA", StringComparison.Ordinal))
			{
				keyStore.keyType = 1;
				// The RSA header is 24 bytes, 4 magic bytes plus five 4-byte little-endian fields.
				// With a 3-byte exponent and a 256-byte modulus, e sits at bytes 24..26, n at
				// 27..282, and p starts at 283.
				int offset = 4;
				int bitLength = (int)StringUtil.ReadLittleEndian(blob, offset, 4);
				offset += 4;
				int exponentLength = (int)StringUtil.ReadLittleEndian(blob, offset, 4);
				offset += 4;
				int modulusLength = (int)StringUtil.ReadLittleEndian(blob, offset, 4);
				offset += 4;
				int prime1Length = (int)StringUtil.ReadLittleEndian(blob, offset, 4);
				offset += 4;
				int prime2Length = (int)StringUtil.ReadLittleEndian(blob, offset, 4);
				offset += 4;
				keyStore.RsaParameters.Exponent = new byte[exponentLength];
				// A blob shorter than its header lengths claim makes Array.Copy throw
				// ArgumentException.
				Array.Copy(blob, offset, keyStore.RsaParameters.Exponent, 0, exponentLength);
				offset += exponentLength;
				keyStore.RsaParameters.Modulus = new byte[modulusLength];
				Array.Copy(blob, offset, keyStore.RsaParameters.Modulus, 0, modulusLength);
				offset += modulusLength;
				keyStore.RsaParameters.P = new byte[prime1Length];
				Array.Copy(blob, offset, keyStore.RsaParameters.P, 0, prime1Length);
				offset += prime1Length;
				keyStore.RsaParameters.Q = new byte[prime2Length];
				Array.Copy(blob, offset, keyStore.RsaParameters.Q, 0, prime2Length);
				// The blob holds only e, n, p and q. After normalization the store's parameters
				// are passed by reference to EnsurePrivateKeyComponents, so whatever that call
				// fills in lands in the store.
				CryptoHelpers.NormalizeRsaParameters(ref keyStore.RsaParameters);
				CngRsaKey cngKey = new CngRsaKey();
				cngKey.EnsurePrivateKeyComponents(ref keyStore.RsaParameters);
				return keyStore;
			}
			else if (magic.StartsWith("EC", StringComparison.Ordinal))
			{
				keyStore.keyType = 3;
				// EC blobs, header included, are parsed entirely by EcdsaParameters.LoadKeyBlob.
				keyStore.EcdsaParameters.LoadKeyBlob(blob);
				return keyStore;
			}
			else
			{
				throw new System.Security.Cryptography.CryptographicException("Unsupported public key algorithm.");
			}
		}
	}


}
