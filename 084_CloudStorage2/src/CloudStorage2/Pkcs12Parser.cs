/*
 * Parses a PFX (PKCS#12) blob into parallel lists. Certificates sit alongside their local key IDs
 * and friendly names, and private keys are stored as PEM strings alongside theirs. Items at the
 * same index describe the same bag. Load decodes the outer structure, reads the content list,
 * decrypts encrypted parts with the password held in a field, and hands each safe-contents block
 * to ParseSafeContents. It then makes the first certificate primary and loads the key of the
 * earliest certificate whose local key ID finds one. DecryptWithFallback and DecryptData serve
 * both encrypted content and key bags, and DecryptPrivateKeyInfo re-encodes each decrypted key
 * before it is stored as PEM.
 */
using System;

namespace CloudStorage2
{
	internal sealed class Pkcs12Parser
	{
		public ObjectList2 Certificates = new ObjectList2();

		public ObjectList2 CertificateLocalKeyIds = new ObjectList2();

		public ObjectList2 CertificateFriendlyNames = new ObjectList2();

		public ObjectList2 PrivateKeys = new ObjectList2();

		public ObjectList2 KeyLocalKeyIds = new ObjectList2();

		public ObjectList2 KeyFriendlyNames = new ObjectList2();

		private string password = "";

		public byte[] RawData = CryptoProviderBase.emptyBytes;

		public CertificateEntry2 PrimaryCertificate = null;

		public KeyStore PrimaryKey = null;

		private string keyAlgorithm = "";

		public void Load(byte[] pfxData, string pfxPassword)
		{
			// Null or empty input leaves every list and RawData untouched and does not throw.
			if (pfxData == null || pfxData.Length == 0)
			{
				return;
			}
			// Input that fails the StringUtil.fV check is first converted by StringUtil.DecodeFormat, so the
			// decoder always receives a converted form.
			if (!StringUtil.IsBinary(pfxData))
			{
				pfxData = StringUtil.DecodeFormat(1, pfxData);
			}
			// Stored before any decryption because DecryptData and DecryptWithFallback read this
			// field rather than a parameter.
			password = pfxPassword;
			EncryptedInfoSequence info = new EncryptedInfoSequence();
			info.Decode(pfxData);
			ContentInfoList contentList = new ContentInfoList();
			// The list is read only when the outer content decodes as DataContentInfo. Otherwise
			// it stays empty, and Load throws below for lack of certificates.
			if (info.contentInfo.Trailer.Inner is DataContentInfo)
			{
				AsnParser parser = new AsnParser(((DataContentInfo)info.contentInfo.Trailer.Inner).content);
				contentList.ReadList(parser);
			}
			for (int i = 0; i < contentList.Items.Count; i++)
			{
				ContentInfo2 item = contentList.Items[i];
				// Plain parts are parsed directly. Enveloped parts are decrypted first, using the
				// algorithm carried in their attributes.
				if (item.Payload != null)
				{
					ParseSafeContents(item.Payload);
				}
				else if (item.Enveloped != null)
				{
					EnvelopedHeader header = item.Enveloped;
					byte[] safeContents = DecryptWithFallback(header.Content.Values.ToBytes(), header.Content.Attributes);
					ParseSafeContents(safeContents);
				}
			}
			RawData = pfxData;
			// The primary certificate is the first certificate bag found, in file order. With no
			// certificates Load throws, and RawData has already been set by then.
			PrimaryCertificate = ((Certificates.Count == 0) ? null : new CertificateEntry2((ExtendedCertificateOrCertificate)Certificates[0]));
			if (PrimaryCertificate == null)
			{
				throw new CodecException("error");
			}
			// Scans certificates in order and takes the first whose local key ID finds a key, so
			// PrimaryKey need not belong to Certificates[0]. PrimaryKey stays null if no IDs
			// match.
			for (int j = 0; j < CertificateLocalKeyIds.Count; j++)
			{
				if (!StringUtil.IsEmpty(GetPrivateKeyByLocalId((string)CertificateLocalKeyIds[j])))
				{
					PrimaryKey = new KeyStore();
					CertificateIssuer.LoadPem(PrimaryKey, GetPrivateKeyByLocalId((string)CertificateLocalKeyIds[j]));
					break;
				}
			}
		}

		/// <summary>
		/// Fallback for when Load matched no key: takes the first stored private key regardless of
		/// IDs. Does nothing if a primary key exists or there are no keys.
		/// </summary>
		public void EnsurePrimaryKey()
		{
			if (PrimaryKey == null && PrivateKeys.Count > 0)
			{
				PrimaryKey = new KeyStore();
				CertificateIssuer.LoadPem(PrimaryKey, (string)PrivateKeys[0]);
			}
		}

		/// <summary>
		/// Returns the matched private key if there is one, otherwise the primary certificate's
		/// KeyStore, and null when neither is set.
		/// </summary>
		public KeyStore GetPrimaryKey()
		{
			if (PrimaryKey != null)
			{
				return PrimaryKey;
			}
			if (PrimaryCertificate != null)
			{
				return PrimaryCertificate.Certificate;
			}
			return null;
		}

		private void ParseSafeContents(byte[] safeContentsData)
		{
			SafeContentsSequence2 contents = new SafeContentsSequence2();
			contents.Decode(safeContentsData);
			// Bags of any other kind are skipped. Each accepted bag adds exactly one item to each
			// of its three lists, which keeps their indexes aligned.
			for (int i = 0; i < contents.ChildCount(); i++)
			{
				SafeBagSequence bag = (SafeBagSequence)contents.GetChild(i);
				if (bag.bagValueField.Inner is EncryptedContentSequence)
				{
					EncryptedContentSequence certBag = (EncryptedContentSequence)bag.bagValueField.Inner;
					// Only certificate bags of the X.509 certificate type are kept. Other
					// certificate types are skipped without adding IDs or names.
					if (certBag.contentTypeOid.oid.Equals("1.2.840.113549.1.9.22.1"))
					{
						ExtendedCertificateOrCertificate certificate = new ExtendedCertificateOrCertificate();
						certificate.Decode(((CertBagSequence)certBag.contentBytes.Inner).content);
						CertificateLocalKeyIds.Add(GetAttributeValue(bag.attributesField.Children, "1.2.840.113549.1.9.21"));
						CertificateFriendlyNames.Add(GetAttributeValue(bag.attributesField.Children, "1.2.840.113549.1.9.20"));
						Certificates.Add(certificate);
					}
				}
				else if (bag.bagValueField.Inner is ParamsOid)
				{
					KeyLocalKeyIds.Add(GetAttributeValue(bag.attributesField.Children, "1.2.840.113549.1.9.21"));
					KeyFriendlyNames.Add(GetAttributeValue(bag.attributesField.Children, "1.2.840.113549.1.9.20"));
					// The key is decrypted and re-encoded, wrapped as a PRIVATE KEY PEM block, and
					// stored as a string.
					PrivateKeys.Add(StringUtil.DecodeUtf8Bytes(StringUtil.ToPem(DecryptPrivateKeyInfo(bag.bagValueField.Inner.GetEncodedBytes()), "PRIVATE KEY")));
				}
			}
		}

		/// <summary>
		/// Reads only the first value of the first attribute that has the OID and an accepted tag.
		/// A localKeyId must be an OCTET STRING; its bytes are read as a big-endian integer and
		/// written as decimal text, so bytes 01 02 give "258". A friendlyName must be a BMPString;
		/// it is decoded as UTF-16BE with trailing NUL characters removed. A missing attribute or
		/// any other tag gives "".
		/// </summary>
		private string GetAttributeValue(ObjectList2 attributes, string attributeOid)
		{
			for (int i = 0; i < attributes.Count; i++)
			{
				AttributeSetItem attribute = (AttributeSetItem)attributes[i];
				if (attribute.versionPrimitive.oid.Equals(attributeOid))
				{
					Asn1Element element = attribute.attrValues.GetChild(0);
					byte[] content = element.content;
					if (attributeOid.Equals("1.2.840.113549.1.9.21") && element.tagNumber == 4)
					{
						return StringUtil.ReadBigEndianInt(content, 0, content.Length).ToString() ?? "";
					}
					if (attributeOid.Equals("1.2.840.113549.1.9.20") && element.tagNumber == 30)
					{
						string friendlyName = StringUtil.DecodeWith(content, "UTF-16BE");
						while (friendlyName.Length > 0 && friendlyName[friendlyName.Length - 1] == '\0')
						{
							friendlyName = StringUtil.Slice(friendlyName, 0, friendlyName.Length - 1);
						}
						return friendlyName;
					}
				}
			}
			return "";
		}

		/// <summary>
		/// An empty password and "\0" are both treated as blank. If a blank password fails or
		/// yields invalid ASN.1, the other blank form is tried once, and its errors are ignored. A
		/// non-blank password error, or a blank one whose retry also fails, is rethrown.
		/// </summary>
		private byte[] DecryptWithFallback(byte[] encryptedData, AlgorithmIdentifier3 algorithm)
		{
			byte[] decrypted = null;
			Exception error = null;
			try
			{
				decrypted = DecryptData(encryptedData, algorithm);
			}
			catch (Exception ex)
			{
				if (!password.Equals("") && !password.Equals("\0"))
				{
					throw ex;
				}
				error = ex;
			}
			// Trace: with password "" and a first result that fails AsnCodec.IsValid, one retry
			// runs with "\0". If the retry is valid it replaces the first result; otherwise the
			// first invalid bytes are returned without an error.
			if ((password.Equals("") || password.Equals("\0")) && (decrypted == null || !AsnCodec.IsValid(decrypted)))
			{
				string saved = password;
				try
				{
					// Swaps between the two blank forms: "" becomes "\0", and "\0" becomes "".
					password = ((!password.Equals("")) ? "" : "\0");
					byte[] retried = DecryptData(encryptedData, algorithm);
					if (AsnCodec.IsValid(retried))
					{
						decrypted = retried;
					}
				}
				catch (Exception)
				{
				}
				finally
				{
					// Restored in finally so the field holds the caller's password again whatever
					// the retry did.
					password = saved;
				}
			}
			// An error is rethrown here only when the first attempt threw under a blank password
			// and the retry produced nothing valid.
			if (decrypted == null && error != null)
			{
				throw error;
			}
			return decrypted;
		}

		/// <summary>
		/// PBES2 is handled first. It supports only HMAC-SHA256 as the PRF and AES-256-CBC,
		/// AES-128-CBC or DES-EDE3-CBC as the cipher, with the IV read from the cipher parameters.
		/// Any other PRF or cipher OID throws 271. All other algorithm OIDs take the PKCS#12 PBES1
		/// path below.
		/// </summary>
		private byte[] DecryptData(byte[] encryptedData, AlgorithmIdentifier3 algorithm)
		{
			string oid = algorithm.Oid;
			int size;
			if (oid.Equals("1.2.840.113549.1.5.13"))
			{
				KeyDerivationBlock block = (KeyDerivationBlock)algorithm.ParsedParameters;
				byte[] salt = block.Params.Salt;
				int iterations = block.Params.IterationCount;
				string prf = block.Params.Prf.Oid;
				string scheme = block.Tail.Oid;
				AsnCodec codec = new AsnCodec(block.Tail.Parameters);
				byte[] iv = codec.ReadContent();
				if (prf.Equals("1.2.840.113549.2.9"))
				{
					prf = "hmacsha256";
				}
				else
				{
					throw new CodecException(271, "Cannot open certificate store: The specified hash algorithm is not supported for PBES2, oid=" + prf);
				}
				if (scheme.Equals("2.16.840.1.101.3.4.1.42"))
				{
					scheme = "AES-256-CBC";
				}
				else if (scheme.Equals("2.16.840.1.101.3.4.1.2"))
				{
					scheme = "AES-128-CBC";
				}
				else if (scheme.Equals("1.2.840.113549.3.7"))
				{
					scheme = "DES-EDE3-CBC";
				}
				else
				{
					throw new CodecException(271, "Cannot open certificate store: The specified encryption algorithm is not supported for PBES2, oid=" + scheme);
				}
				return CertificateIssuer.DecryptPrivateKeyCore(encryptedData, password, scheme, salt, false, prf, iterations, iv);
			}
			// FIPS mode rejects every non-PBES2 algorithm before any key material is requested.
			if (CryptoProviderBase.useFipsCompliant)
			{
				throw new CodecException(9999, "PBES1 algorithm " + oid + " is not supported in FIPS mode.");
			}
			// Key size in bits by PBES1 OID: 128 or 40 for RC4, 192 or 128 for triple DES, 128 or
			// 40 for RC2. An unknown OID keeps 0 and later returns empty bytes instead of
			// throwing.
			size = 0;
			if (oid.Equals("1.2.840.113549.1.12.1.1"))
			{
				size = 128;
			}
			else if (oid.Equals("1.2.840.113549.1.12.1.2"))
			{
				size = 40;
			}
			else if (oid.Equals("1.2.840.113549.1.12.1.3"))
			{
				size = 192;
			}
			else if (oid.Equals("1.2.840.113549.1.12.1.4"))
			{
				size = 128;
			}
			else if (oid.Equals("1.2.840.113549.1.12.1.5"))
			{
				size = 128;
			}
			else if (oid.Equals("1.2.840.113549.1.12.1.6"))
			{
				size = 40;
			}
			SizedBlob blob = (SizedBlob)algorithm.ParsedParameters;
			Pkcs12KeyDerivation derivation = new Pkcs12KeyDerivation();
			derivation.o(blob.Data);
			derivation.n("SHA1");
			derivation.E(password);
			try
			{
				// size / 8 turns bits into the byte count passed to e, so 1.2.840.113549.1.12.1.3
				// gives 192 / 8 = 24. The IV request is always 8 bytes.
				byte[] key = derivation.e(blob.Count, size / 8);
				byte[] iv = derivation.o(blob.Count, 8);
				CryptoEngine engine = new CryptoEngine();
				string op = "";
				if (oid.Equals("1.2.840.113549.1.12.1.1") || oid.Equals("1.2.840.113549.1.12.1.2"))
				{
					op = "rc4";
				}
				else if (oid.Equals("1.2.840.113549.1.12.1.3") || oid.Equals("1.2.840.113549.1.12.1.4"))
				{
					op = "tripledes";
				}
				else if (oid.Equals("1.2.840.113549.1.12.1.5") || oid.Equals("1.2.840.113549.1.12.1.6"))
				{
					op = "rc2";
				}
				else
				{
					return CryptoProviderBase.emptyBytes;
				}
				System.Security.Cryptography.CipherMode mode = System.Security.Cryptography.CipherMode.CBC;
				System.Security.Cryptography.PaddingMode padding = System.Security.Cryptography.PaddingMode.PKCS7;
				engine.InitializeSymmetric(op, key, iv, true, mode, padding);
				return engine.DecryptBlocks(encryptedData, 0, encryptedData.Length, true);
			}
			catch (Exception ex)
			{
				// Error mapping: code 9999 passes through unchanged. A CryptographicException
				// whose message is exactly "Bad Data.\r\n" becomes 500. Every other failure
				// becomes 271, with the original exception passed along.
				if (ex is CodecException && ((CodecException)ex).GetCode() == 9999)
				{
					throw (CodecException)ex;
				}
				if (ex is System.Security.Cryptography.CryptographicException && ex.Message.Equals("Bad Data.\r\n"))
				{
					throw new CodecException(500, "Private key could not be parsed.");
				}
				throw new CodecException(ex, 271, "Cannot open certificate store: The specified password is not correct.");
			}
		}

		/// <summary>
		/// Linear search over KeyLocalKeyIds that returns the PEM key at the same index, or "" when
		/// no ID matches.
		/// </summary>
		public string GetPrivateKeyByLocalId(string localKeyId)
		{
			for (int i = 0; i < KeyLocalKeyIds.Count; i++)
			{
				string keyId = (string)KeyLocalKeyIds[i];
				if (keyId.Equals(localKeyId))
				{
					return (string)PrivateKeys[i];
				}
			}
			return "";
		}

		/// <summary>
		/// Decrypts the bag's encrypted value and decodes the result as TbsCertificate3. A result
		/// that will not decode becomes code 500, while a decryption exception propagates as
		/// thrown.
		/// </summary>
		private byte[] DecryptPrivateKeyInfo(byte[] encodedKey)
		{
			byte[] decryptedKey = null;
			if (encodedKey != null)
			{
				Header header = new Header();
				header.ReadHeader(new AsnParser(encodedKey));
				decryptedKey = DecryptWithFallback(header.Value, header.Parts);
			}
			TbsCertificate3 info = new TbsCertificate3();
			try
			{
				info.Decode(decryptedKey);
			}
			catch (Exception)
			{
				throw new CodecException(500, "Private key could not be parsed.");
			}
			// Each known key algorithm is rebuilt into a fresh structure and re-encoded, and an
			// unknown OID returns null. keyAlgorithm keeps the OID of the last key processed.
			keyAlgorithm = info.SerialNumber.algorithmIdentifier.oid;
			// For RSA, only version 0, the algorithm OID and a copy of the key bytes carry over,
			// so algorithm parameters and other decoded fields are dropped.
			if (keyAlgorithm.Equals("1.2.840.113549.1.1.1"))
			{
				byte[] privateKey = StringUtil.Duplicate(info.SignatureAlgorithm.content);
				info = new TbsCertificate3();
				info.Version.value = 0;
				info.SerialNumber.algorithmIdentifier.oid = keyAlgorithm;
				info.SignatureAlgorithm.content = privateKey;
				return StringUtil.Duplicate(info.GetEncodedBytes());
			}
			// DSA, and EC below, keep the whole algorithm identifier object, so any algorithm
			// parameters survive the rebuild.
			if (keyAlgorithm.Equals("1.2.840.10040.4.1"))
			{
				byte[] privateKey = StringUtil.Duplicate(info.SignatureAlgorithm.content);
				TbsCertificate3 info2 = new TbsCertificate3();
				info2.Version.value = 0;
				info2.SerialNumber = info.SerialNumber;
				info2.SignatureAlgorithm.content = privateKey;
				return StringUtil.Duplicate(info2.GetEncodedBytes());
			}
			if (keyAlgorithm.Equals("1.2.840.10045.2.1"))
			{
				byte[] privateKey = StringUtil.Duplicate(info.SignatureAlgorithm.content);
				TbsCertificate3 info3 = new TbsCertificate3();
				info3.Version.value = 0;
				info3.SerialNumber = info.SerialNumber;
				info3.SignatureAlgorithm.content = privateKey;
				return StringUtil.Duplicate(info3.GetEncodedBytes());
			}
			// Ed25519 and Ed448 use version 1 and always carry a public value. When the decoded
			// key has no trailing bytes, the public point is computed from the private value and
			// written with tag 129.
			if (keyAlgorithm.Equals("1.3.101.112") || keyAlgorithm.Equals("1.3.101.113"))
			{
				byte[] privateKey = StringUtil.Duplicate(info.SignatureAlgorithm.content);
				TbsCertificate3 info4 = new TbsCertificate3();
				info4.Version.value = 1;
				info4.SerialNumber = info.SerialNumber;
				info4.SignatureAlgorithm.content = privateKey;
				if (info.TrailingBytes == null || info.TrailingBytes.Length == 0)
				{
					EcParams ecParams = new EcParams();
					ecParams.SelectCurve(info.SerialNumber.algorithmIdentifier.oid);
					AsnCodec reader = new AsnCodec(privateKey);
					ecParams.edPrivateValue = reader.ReadContent();
					ecParams.ComputePublicPoint();
					AsnCodec writer = new AsnCodec();
					writer.WriteBytes(ecParams.edPublicValue, 129);
					info.TrailingBytes = writer.GetEncodedBytes();
				}
				info4.TrailingBytes = info.TrailingBytes;
				return StringUtil.Duplicate(info4.GetEncodedBytes());
			}
			// X25519 and X448 are rebuilt the same way as the Edwards curves above, including
			// computing a missing public value.
			if (keyAlgorithm.Equals("1.3.101.110") || keyAlgorithm.Equals("1.3.101.111"))
			{
				byte[] privateKey = StringUtil.Duplicate(info.SignatureAlgorithm.content);
				TbsCertificate3 info5 = new TbsCertificate3();
				info5.Version.value = 1;
				info5.SerialNumber = info.SerialNumber;
				info5.SignatureAlgorithm.content = privateKey;
				if (info.TrailingBytes == null || info.TrailingBytes.Length == 0)
				{
					EcParams ecParams2 = new EcParams();
					ecParams2.SelectCurve(info.SerialNumber.algorithmIdentifier.oid);
					AsnCodec reader2 = new AsnCodec(privateKey);
					ecParams2.edPrivateValue = reader2.ReadContent();
					ecParams2.ComputePublicPoint();
					AsnCodec writer2 = new AsnCodec();
					writer2.WriteBytes(ecParams2.edPublicValue, 129);
					info.TrailingBytes = writer2.GetEncodedBytes();
				}
				info5.TrailingBytes = info.TrailingBytes;
				return StringUtil.Duplicate(info5.GetEncodedBytes());
			}
			return null;
		}
	}
}
