using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace CloudStorage2
{
	/// <summary>
	/// The newer generation's certificate and key helpers (Certificate4, KeyContainer, CertificateStore2,
	/// CryptoException). The work is shared with the older generation's CertificateIssuer: values
	/// that both generations hold alike (text, bytes, .NET key parameters) are handed over, and
	/// the older generation's errors come back as CryptoException with the same code and text.
	/// </summary>
	internal static class KeyCertificateCodec
	{
		/// <summary>Set through the certificate manager's configuration: 1 gives simple names and raw
		/// certificate data, anything else unique names and PEM.</summary>
		public static int ReservedCounter = 0;

		public static readonly string DecodePasswordError = CertificateIssuer.BadPasswordMessage;
		public static readonly string Ppk3FipsError = CertificateIssuer.EncryptedKeyFipsMessage;

		// ---- reading certificate and key data --------------------------------------------------

		public static void LoadPfxWithPassword(CertificateStore2 store, byte[] data, string password)
		{
			ParseCertificateData(store, data, false, password, null, null, null);
		}

		/// <summary>
		/// Resets the store, then tries each format in turn and stops at the first that succeeds:
		/// PEM blocks, then DER as certificate, PFX, P7B and BCFKS, then XML, PPK, JWK, OpenSSH
		/// public key lines and a bare SSH public key blob. With isText, a short text that names
		/// an existing file is read from there (isFilePath[0] tells it). formatOut[0] receives the
		/// detected format (the paired codes of GetFormatName); log gets a line for each attempt.
		/// </summary>
		public static void ParseCertificateData(CertificateStore2 store, byte[] data, bool isText, string password, TextBuffer log, bool[] isFilePath, int[] formatOut)
		{
			store.Reset();
			bool notFromFile = true;
			if (isFilePath != null) isFilePath[0] = false;
			if (formatOut != null) formatOut[0] = 0;
			if (isText && data.Length < 1024 && IsText(data))
			{
				string path = ByteArrayHelper.Utf8String(data);
				if (!path.StartsWith("-----BEGIN ", StringComparison.Ordinal) && ThreadWaiter.FileExists(path))
				{
					Log(log, "Input data is in file format.\r\n");
					data = ReadFileFully(path);
					if (isFilePath != null) isFilePath[0] = true;
					notFromFile = false;
				}
			}
			int single = notFromFile ? 7 : 6;
			string text = ByteArrayHelper.Utf8String(data);
			bool isAscii = IsText(data);
			ObjectList2 tags = new ObjectList2();
			ObjectList2 headers = new ObjectList2();
			ObjectList2 bodies = new ObjectList2();
			if (isAscii && CertificateIssuer.ParsePemBlocks(text, tags, headers, bodies))
			{
				Log(log, "Parsed PEM input data successfully.\r\n");
				Exception keyError = null;
				byte[] certificateDer = null;
				KeyContainer privateKey = null;
				for (int index = 0; index < tags.Count; index++)
				{
					string tag = (string)tags[index];
					Hashtable blockHeaders = (Hashtable)headers[index];
					byte[] body = (byte[])bodies[index];
					Log(log, "current tag: " + tag + "\r\n");
					if (tag.Equals("PKCS7"))
					{
						Pkcs7Reader pkcs7 = new Pkcs7Reader();
						pkcs7.LoadPkcs7(body);
						if (formatOut != null) formatOut[0] = notFromFile ? 12 : 11;
						StoreEntry entry = new StoreEntry();
						entry.Pkcs7Entry = pkcs7;
						entry.attributes = data;
						store.AddEntry(entry);
					}
					else if (tag.Equals("CERTIFICATE"))
					{
						StoreEntry entry = new StoreEntry();
						entry.Certificate = new CertificateWrapper(body);
						entry.attributes = ByteArrayHelper.DerToPem(body, "CERTIFICATE");
						if (formatOut != null) formatOut[0] = single;
						store.AddEntry(entry);
						certificateDer = body;
					}
					else if (tag.Equals("SECURITY KEY"))
					{
						Pkcs11CertificateStore2 device = new Pkcs11CertificateStore2();
						device.LoadCertificate(text, password);
						if (formatOut != null) formatOut[0] = 20;
						StoreEntry entry = new StoreEntry();
						entry.SafeEntry = device;
						entry.attributes = data;
						store.AddEntry(entry);
					}
					else
					{
						KeyStore key = new KeyStore();
						bool isPrivate = false;
						try
						{
							if (!ReadPemKey(key, tag, blockHeaders, body, password, out isPrivate))
							{
								Log(log, "Unknown PEM tag (" + tag + ") was ignored.\r\n");
								continue;
							}
						}
						catch (CodecException ex) when (tag.EndsWith("PRIVATE KEY", StringComparison.Ordinal) && !tag.StartsWith("SSH2", StringComparison.Ordinal) && !tag.StartsWith("OPENSSH", StringComparison.Ordinal))
						{
							// A private key that fails to decode is noted and the other blocks are read on.
							keyError = ex;
							Log(log, "Parse " + tag + " failed: " + CodecException.FormatMessage(ex) + ".\r\n");
							continue;
						}
						catch (CodecException ex)
						{
							throw new CryptoException(ex);
						}
						if (formatOut != null) formatOut[0] = single;
						KeyContainer container = AddKeyEntry(store, key);
						if (tag.EndsWith("PUBLIC KEY", StringComparison.Ordinal)) container.SetPublicKeyBody(ByteArrayHelper.Latin1Bytes(Convert.ToBase64String(body)));
						if (isPrivate) privateKey = container;
					}
				}
				if (keyError != null && CryptoException.CodeOf(keyError) == 9999) throw new CryptoException(keyError);
				if (tags.Count == 2 && certificateDer != null && privateKey != null)
				{
					// One certificate and its key: they are packed into a PFX with the same password
					// and read again, so the store holds one entry for both.
					SignedContentInfo certificate = new SignedContentInfo();
					byte[] pfx;
					try
					{
						certificate.Decode(certificateDer);
						pfx = CertificateIssuer.EncodePfx(certificate, password, ToKeyStore(privateKey), null, "2.16.840.1.101.3.4.1.42", "2.16.840.1.101.3.4.1.42");
					}
					catch (CodecException ex)
					{
						throw new CryptoException(ex);
					}
					ParseCertificateData(store, pfx, false, password, log, null, null);
					if (formatOut != null) formatOut[0] = single;
				}
				else if (certificateDer != null && privateKey != null)
				{
					if (store.PairKeysWithCertificates() && formatOut != null) formatOut[0] = single;
				}
				if (store.IsEmpty() && keyError != null) throw new CryptoException(keyError);
				return;
			}
			if (isAscii && CertificateIssuer.IsBase64Document(text))
			{
				data = Convert.FromBase64String(text.Replace("\r", "").Replace("\n", "").Replace("\t", "").Replace(" ", ""));
			}
			if (Asn1Builder.IsValidEncoding(data, true))
			{
				try
				{
					StoreEntry entry = new StoreEntry();
					entry.Certificate = new CertificateWrapper(data);
					entry.attributes = ByteArrayHelper.DerToPem(data, "CERTIFICATE");
					store.AddEntry(entry);
					if (formatOut != null) formatOut[0] = single;
					Log(log, "Successfully parsed ASN.1 input data as X509 certificate.\r\n");
					return;
				}
				catch (Exception ex)
				{
					Log(log, "Parsing ASN.1 input data as X509 certificate failed: " + CryptoException.ExceptionMessage(ex) + "\r\n");
				}
				try
				{
					Pkcs12Reader pkcs12 = new Pkcs12Reader();
					pkcs12.LoadPfx(data, password);
					StoreEntry entry = new StoreEntry();
					entry.Pkcs12Entry = pkcs12;
					entry.attributes = data;
					store.AddEntry(entry);
					if (formatOut != null) formatOut[0] = notFromFile ? 3 : 2;
					Log(log, "Successfully parsed ASN.1 input data as PFX certificate.\r\n");
					return;
				}
				catch (Exception ex)
				{
					Log(log, "Parsing ASN.1 input data as PFX certificate failed: " + CryptoException.ExceptionMessage(ex) + "\r\n");
					// Code 500 is a PFX that could not be opened (such as a wrong password): the PFX
					// type is reported and no entry is added.
					if (CryptoException.CodeOf(ex) == 500)
					{
						if (formatOut != null) formatOut[0] = notFromFile ? 3 : 2;
						return;
					}
				}
				try
				{
					Pkcs7Reader pkcs7 = new Pkcs7Reader();
					pkcs7.LoadPkcs7(data);
					StoreEntry entry = new StoreEntry();
					entry.Pkcs7Entry = pkcs7;
					entry.attributes = data;
					store.AddEntry(entry);
					if (formatOut != null) formatOut[0] = notFromFile ? 12 : 11;
					Log(log, "Successfully parsed ASN.1 input data as P7B certificate.\r\n");
					return;
				}
				catch (Exception ex)
				{
					Log(log, "Parsing ASN.1 input data as P7B certificate failed: " + CryptoException.ExceptionMessage(ex) + "\r\n");
				}
				try
				{
					BcfksReader bcfks = new BcfksReader();
					bcfks.LoadBcfks(data, password);
					StoreEntry entry = new StoreEntry();
					entry.BcfksEntry = bcfks;
					entry.attributes = data;
					store.AddEntry(entry);
					if (formatOut != null) formatOut[0] = notFromFile ? 22 : 21;
					Log(log, "Successfully parsed ASN.1 input data as BCFKS certificate.\r\n");
					return;
				}
				catch (Exception ex)
				{
					Log(log, "Parsing ASN.1 input data as BCFKS certificate failed: " + CryptoException.ExceptionMessage(ex) + "\r\n");
				}
			}
			try
			{
				ObjectList2 xmlCertificates = new ObjectList2();
				ObjectList2 xmlKeys = new ObjectList2();
				CertificateIssuer.ParseXmlKey(text, xmlCertificates, xmlKeys);
				if (formatOut != null) formatOut[0] = notFromFile ? 17 : 16;
				for (int index = 0; index < xmlCertificates.Count; index++)
				{
					byte[] der = ((CertificateEntry2)xmlCertificates[index]).GetEncoded();
					StoreEntry entry = new StoreEntry();
					entry.Certificate = new CertificateWrapper(der);
					entry.attributes = ByteArrayHelper.DerToPem(der, "CERTIFICATE");
					store.AddEntry(entry);
				}
				for (int index = 0; index < xmlKeys.Count; index++) AddKeyEntry(store, (KeyStore)xmlKeys[index]);
				Log(log, "Successfully parsed ASCII input data as XML.\r\n");
				return;
			}
			catch (Exception ex)
			{
				Log(log, "Parsing input data as XML failed: " + CryptoException.ExceptionMessage(ex) + "\r\n");
			}
			try
			{
				KeyStore key = new KeyStore();
				CertificateIssuer.DecodePuttyKey(key, text, password);
				if (formatOut != null) formatOut[0] = notFromFile ? 15 : 14;
				AddKeyEntry(store, key);
				Log(log, "Successfully parsed ASCII input data as PPK.\r\n");
				return;
			}
			catch (Exception ex)
			{
				Log(log, "Parsing input data as PPK failed: " + CryptoException.ExceptionMessage(ex) + "\r\n");
				// A PPK that fails only on its password is still reported as PPK, with no entry.
				if (CryptoException.ExceptionMessage(ex).Equals(DecodePasswordError))
				{
					if (formatOut != null) formatOut[0] = notFromFile ? 15 : 14;
					Log(log, "Parsing PPK failed: " + DecodePasswordError + "\r\n");
					return;
				}
			}
			try
			{
				KeyStore key = new KeyStore();
				CertificateIssuer.ParseJwk(key, text);
				if (formatOut != null) formatOut[0] = notFromFile ? 19 : 18;
				AddKeyEntry(store, key);
				Log(log, "Successfully parsed ASCII input data as JWK.\r\n");
				return;
			}
			catch (Exception ex)
			{
				Log(log, "Parsing input data as JWK failed: " + CryptoException.ExceptionMessage(ex) + "\r\n");
			}
			try
			{
				string[] lines = new string[] { text };
				// Several key lines are split only when the text starts with "ssh-"; entries of the
				// lines before a failing one stay in the store.
				if (text.StartsWith("ssh-", StringComparison.Ordinal) && (text.Contains("\n") || text.Contains("\r")))
				{
					lines = ByteArrayHelper.SplitText(text.Replace("\r\n", "\n").Replace("\r", "\n"), "\n", true, false);
				}
				for (int index = 0; index < lines.Length; index++)
				{
					KeyStore key = new KeyStore();
					CertificateIssuer.ParsePublicKeyLine(key, lines[index]);
					if (formatOut != null) formatOut[0] = notFromFile ? 10 : 13;
					KeyContainer container = AddKeyEntry(store, key);
					string[] tokens = ByteArrayHelper.SplitText(lines[index], " ", true, false);
					// The second token of an OpenSSH line ("ssh-rsa AAAA... comment") is the key body.
					if (tokens.Length >= 2) container.SetPublicKeyBody(ByteArrayHelper.Latin1Bytes(tokens[1]));
					Log(log, "Successfully parsed ASCII input data as OpenSSH public key.\r\n");
				}
				return;
			}
			catch (Exception ex)
			{
				Log(log, "Parsing input data as OpenSSH public key failed: " + CryptoException.ExceptionMessage(ex) + "\r\n");
			}
			try
			{
				KeyStore key = new KeyStore();
				CertificateIssuer.ParseSshPublicKeyBlob(key, data);
				if (formatOut != null) formatOut[0] = notFromFile ? 10 : 13;
				AddKeyEntry(store, key);
				Log(log, "Successfully parsed ASCII input data as SSH public key without header.\r\n");
				return;
			}
			catch (Exception ex)
			{
				Log(log, "Parsing input data as SSH public key without header failed: " + CryptoException.ExceptionMessage(ex) + "\r\n");
			}
			// When every format fails, the store stays empty and nothing is thrown.
			Log(log, "All attempts to parse the input data failed.\n");
		}

		/// <summary>
		/// Reads one PEM key block of the given label into the key; false for a label that is no
		/// key. A traditionally encrypted private key names its cipher and IV in "DEK-Info".
		/// </summary>
		private static bool ReadPemKey(KeyStore key, string tag, Hashtable headers, byte[] body, string password, out bool isPrivate)
		{
			isPrivate = false;
			if (tag.Equals("SSH2 ENCRYPTED PRIVATE KEY")) { CertificateIssuer.DecodeSsh2Encrypted(key, body, password); return true; }
			if (tag.Equals("SSH2 PUBLIC KEY")) { CertificateIssuer.ParseSshPublicKeyBlob(key, body); return true; }
			if (tag.Equals("OPENSSH PRIVATE KEY")) { CertificateIssuer.DecodeOpenSshPrivateKey(key, body, password); return true; }
			if (tag.Equals("ENCRYPTED PRIVATE KEY") || tag.Equals("PRIVATE KEY"))
			{
				CertificateIssuer.DecodePkcs8(key, body, false, tag.Equals("ENCRYPTED PRIVATE KEY"), password);
				isPrivate = true;
				return true;
			}
			if (tag.Equals("PUBLIC KEY") || tag.Equals("RSA PUBLIC KEY") || tag.Equals("DSA PUBLIC KEY") || tag.Equals("EC PUBLIC KEY"))
			{
				CertificateIssuer.ParsePublicKeyPem(key, ByteArrayHelper.Utf8String(ByteArrayHelper.DerToPem(body, tag)));
				return true;
			}
			int keyType = tag.Equals("RSA PRIVATE KEY") ? 1 : tag.Equals("DSA PRIVATE KEY") ? 2 : tag.Equals("EC PRIVATE KEY") ? 3 : 0;
			if (keyType == 0) return false;
			string cipher = null;
			byte[] iv = null;
			if (headers != null && headers["DEK-Info"] != null)
			{
				string[] info = ByteArrayHelper.SplitAll((string)headers["DEK-Info"], ",", true);
				cipher = info[0];
				iv = ByteArrayHelper.HexToBytes(info[1]);
			}
			CertificateIssuer.LoadKeyOfType(key, keyType, CertificateIssuer.DecryptPrivateKey(body, password, cipher, iv, false));
			isPrivate = true;
			return true;
		}

		/// <summary>Adds the key as a store entry; the entry keeps the key's PKCS#8 text.</summary>
		private static KeyContainer AddKeyEntry(CertificateStore2 store, KeyStore key)
		{
			KeyContainer container = new KeyContainer();
			CopyKey(key, container);
			StoreEntry entry = new StoreEntry();
			entry.Key = container;
			entry.attributes = ByteArrayHelper.Latin1Bytes(CertificateIssuer.ExportPkcs8(key));
			store.AddEntry(entry);
			return container;
		}

		/// <summary>True when every byte is printable ASCII or a tab, CR or LF.</summary>
		private static bool IsText(byte[] data)
		{
			if (data == null || data.Length == 0) return false;
			foreach (byte value in data)
			{
				if ((value < 32 || value > 126) && value != 9 && value != 10 && value != 13) return false;
			}
			return true;
		}

		private static void Log(TextBuffer log, string text)
		{
			if (log != null) log.Append(text);
		}

		// ---- text, bytes and files -------------------------------------------------------------

		public static byte[] ReadFileFully(string path)
		{
			try { return CertificateIssuer.ReadFileBytes2(path); }
			catch (CodecException ex) { throw new CryptoException(ex); }
		}

		public static byte[] ReadAllFileBytes(string path)
		{
			try { return CertificateIssuer.ReadFileBytes(path); }
			catch (CodecException ex) { throw new CryptoException(ex); }
		}

		/// <summary>The hex text of the named hash of the data ("" for empty data).</summary>
		public static string DecryptToText(string algorithm, byte[] data) { return CertificateIssuer.DecryptToText(algorithm, data); }

		public static string NormalizeDistinguishedName(string name) { return CertificateIssuer.NormalizeDistinguishedName(name); }
		public static bool ContainsDistinguishedName(string expected, string received) { return CertificateIssuer.ContainsDistinguishedName(expected, received); }
		public static bool DistinguishedNameEquals(string expected, string received) { return CertificateIssuer.DistinguishedNamesEqual(expected, received); }

		public static byte[] StripEnvelope(byte[] data) { return CertificateIssuer.UnwrapPemBlock(data); }
		public static byte[] ExtractPemBlock(string text, string label) { return CertificateIssuer.GetPemBlockBytes(text, label); }
		public static bool IsSupportedFormatCode(int storeType) { return CertificateIssuer.IsPrivateTag(storeType); }
		public static string GetFormatName(int storeType) { return CertificateIssuer.GetFormatName(storeType); }
		public static bool AreIntegersEqual(byte[] first, byte[] second) { return CertificateIssuer.AreBytesEqual(first, second); }

		public static DateTime ParseDateTimeValue(int tag, string text) { return CertificateIssuer.ParseAsn1Time(tag, text); }
		public static string FormatUtcTime(DateTime time, int[] tag) { return CertificateIssuer.FormatAsn1Time(time, tag); }

		/// <summary>The display text of a DER-encoded distinguished name.</summary>
		public static string EncodeBytes(byte[] encodedName, bool reverse) { return CertificateIssuer.EncodeBytesToText(encodedName, reverse); }
		public static string ToBase64Text(RelativeNameSequence name) { return X500Name.FormatFromDer(name.GetEncoded(), false, false); }
		public static string EncodeSequence(RelativeNameSequence name, bool option) { return X500Name.FormatFromDer(name.GetEncoded(), false, option); }

		public static RelativeNameSequence EncodeFromText(string name)
		{
			RelativeNameSequence sequence = new RelativeNameSequence();
			sequence.ReadAll(X500Name.ParseToDer(name));
			return sequence;
		}

		// ---- extensions and algorithm names ----------------------------------------------------

		public static string FormatSubjectAltNames(byte[] data) { return CertificateIssuer.FormatSubjectAltNames(data); }

		public static GeneralNames2 ParseSubjectAltNames(string names)
		{
			GeneralNames2 result = new GeneralNames2();
			try { result.ReadAll(CertificateIssuer.ParseSubjectAltNames(names).GetEncodedBytes()); }
			catch (CodecException ex) { throw new CryptoException(ex); }
			return result;
		}

		public static string FormatExtendedKeyUsage(byte[] data) { return CertificateIssuer.FormatPurposeOids(data); }
		public static byte[] EncodeExtendedKeyUsage(string purposes) { return CertificateIssuer.ParsePurposeOids(purposes); }
		public static int DecodeKeyUsageFlags(byte[] data) { return CertificateIssuer.DecodeKeyUsage(data); }
		public static int ParseKeyUsageNames(string names) { return CertificateIssuer.ParseKeyUsageFlags(names); }
		public static string FormatKeyUsageNames(int flags) { return CertificateIssuer.FormatKeyUsageFlags(flags); }
		public static string GetSignatureAlgorithmName(string oid) { return CertificateIssuer.SignatureNameFromOid(oid); }
		public static string GetSignatureOidFromName(string name) { return CertificateIssuer.SignatureOidFromHashName(name); }

		// ---- extensions of certificates and requests -------------------------------------------

		/// <summary>The certificate's extensions as records (OID, value, critical flag).</summary>
		public static ObjectList ConvertAttributesToList(ExtensionSet extensions)
		{
			ObjectList list = new ObjectList();
			for (int index = 0; index < extensions.GetChildCount(); index++)
			{
				Extension extension = (Extension)extensions.GetChild(index);
				bool critical = extension.Critical.IsDecoded() && extension.Critical.Content.Length > 0 && extension.Critical.Content[0] != 0;
				list.Add(new Envelope(extension.ExtnId.Oid, extension.ExtnValue.Content, critical));
			}
			return list;
		}

		/// <summary>The extensions a certificate request asks for (its extensionRequest attribute).</summary>
		public static ExtensionSet ReadChallengeAttributes(RawAttributeSet attributes)
		{
			ExtensionSet extensions = new ExtensionSet();
			for (int index = 0; index < attributes.GetChildCount(); index++)
			{
				AttributeSequence2 attribute = (AttributeSequence2)attributes.GetChild(index);
				if (!attribute.versionField.Oid.Equals("1.2.840.113549.1.9.14")) continue;
				Asn1Builder value = new Asn1Builder();
				value.WritePrimitive(attribute.attributeSet.GetChild(0).Content, 48);
				ExtensionSet requested = new ExtensionSet();
				requested.ReadAll(value.ToArray());
				for (int extensionIndex = 0; extensionIndex < requested.GetChildCount(); extensionIndex++) extensions.AddChild(requested.GetChild(extensionIndex));
			}
			return extensions;
		}

		// ---- platform trust --------------------------------------------------------------------

		public static int EvaluateClientTrust(byte[][] chain) { return CertificateIssuer.EvaluateClientTrust(chain); }
		public static bool IsCryptoFrameworkAvailable() { return CertificateIssuer.IsClientTrustAvailable(); }
		public static void ReadDimensions(IntPtr handle, ref int status, ref int reason) { CertificateIssuer.ReadCertificateValidity(handle, ref status, ref reason); }

		// ---- keys ------------------------------------------------------------------------------

		public static void LoadKeyFromPem(KeyContainer key, string pem)
		{
			KeyStore store = new KeyStore();
			try { CertificateIssuer.LoadPem(store, pem); }
			catch (CodecException ex) { throw new CryptoException(ex); }
			CopyKey(store, key);
		}

		public static void ParsePrivateKeyDerWithType(KeyContainer key, int keyType, byte[] der)
		{
			KeyStore store = new KeyStore();
			try { CertificateIssuer.LoadKeyOfType(store, keyType, der); }
			catch (CodecException ex) { throw new CryptoException(ex); }
			CopyKey(store, key);
		}

		public static void SetPublicKeyPem(KeyContainer key, PublicKeyInfo2 keyInfo)
		{
			LoadKeyFromPem(key, ByteArrayHelper.Utf8Text(ByteArrayHelper.DerToPem(keyInfo.GetEncoded(), "PUBLIC KEY")));
		}

		/// <summary>PKCS#8 PEM of the private key (unencrypted when the password is empty).</summary>
		public static string ExportPkcs8Encrypted(KeyContainer key, string password)
		{
			try { return CertificateIssuer.ExportEncryptedPkcs8(ToKeyStore(key), password); }
			catch (CodecException ex) { throw new CryptoException(ex); }
		}

		/// <summary>The "PUBLIC KEY" PEM (SubjectPublicKeyInfo) of the key.</summary>
		public static string ExportPkcs8Unencrypted(KeyContainer key)
		{
			try { return CertificateIssuer.ExportSubjectPublicKey(ToKeyStore(key)); }
			catch (CodecException ex) { throw new CryptoException(ex); }
		}

		/// <summary>The private key's PKCS#8 PEM when the key is complete, else its public key PEM.</summary>
		public static string ExportKeyPem(KeyContainer key)
		{
			try { return CertificateIssuer.ExportPkcs8(ToKeyStore(key)); }
			catch (CodecException ex) { throw new CryptoException(ex); }
		}

		public static byte[] DecryptKeyBlobWithOptions(byte[] data, string password, string cipherName, byte[] salt, bool useZeroIv, string kdfHash, int iterations, byte[] iv)
		{
			try { return CertificateIssuer.DecryptPrivateKeyCore(data, password, cipherName, salt, useZeroIv, kdfHash, iterations, iv); }
			catch (CodecException ex) { throw new CryptoException(ex); }
		}

		/// <summary>The key object of the container's type (1 RSA, 2 DSA, 3 EC, 4 EdDSA), or null.</summary>
		public static KeyDataBase2 CreateKeyParameters(KeyContainer key, string keyName)
		{
			if (key.KeyType == 1)
			{
				RsaKeyData2 rsa = new RsaKeyData2();
				rsa.Modulus = ToNumber(key.RsaParameters.Modulus);
				rsa.PublicExponent = ToNumber(key.RsaParameters.Exponent);
				rsa.PrivateExponent = ToNumber(key.RsaParameters.D);
				rsa.PrimeP = ToNumber(key.RsaParameters.P);
				rsa.PrimeQ = ToNumber(key.RsaParameters.Q);
				rsa.ExponentP = ToNumber(key.RsaParameters.DP);
				rsa.ExponentQ = ToNumber(key.RsaParameters.DQ);
				rsa.Coefficient = ToNumber(key.RsaParameters.InverseQ);
				rsa.BuildKey(keyName);
				return rsa;
			}
			if (key.KeyType == 2)
			{
				DsaKeyData2 dsa = new DsaKeyData2();
				dsa.PrimeP = ToNumber(key.DsaParameters.P);
				dsa.PrimeQ = ToNumber(key.DsaParameters.Q);
				dsa.Generator = ToNumber(key.DsaParameters.G);
				dsa.PublicValue = ToNumber(key.DsaParameters.Y);
				dsa.PrivateValue = ToNumber(key.DsaParameters.X);
				dsa.BuildKey(keyName);
				return dsa;
			}
			if (key.KeyType == 3)
			{
				EcKeyData2 ec = new EcKeyData2();
				if (key.EcParameters.publicX != null && key.EcParameters.publicX.Length > 0 && key.EcParameters.publicY != null && key.EcParameters.publicY.Length > 0)
				{
					ec.PublicX = ToNumber(key.EcParameters.publicX);
					ec.PublicY = ToNumber(key.EcParameters.publicY);
					ec.CurveId = key.EcParameters.curveId;
				}
				ec.PrivateValue = ToNumber(key.EcParameters.curveParameters);
				ec.BuildKey(keyName);
				return ec;
			}
			if (key.KeyType == 4)
			{
				string comment = (string)key.Attributes["comment"];
				return new EdDsaKeyData2(key.EdParameters.curveId, key.EdParameters.edPublicValue, key.EdParameters.edPrivateValue, comment != null ? comment : "", keyName);
			}
			return null;
		}

		/// <summary>Fills the container from a key object (the reverse of CreateKeyParameters).</summary>
		public static void LoadKeyParameters(KeyContainer key, KeyDataBase2 data)
		{
			key.Reset();
			if (data is RsaKeyData2)
			{
				RsaKeyData2 rsa = (RsaKeyData2)data;
				key.KeyType = 1;
				key.RsaParameters.Modulus = ToBytes(rsa.Modulus);
				key.RsaParameters.Exponent = ToBytes(rsa.PublicExponent);
				key.RsaParameters.D = ToBytes(rsa.PrivateExponent);
				key.RsaParameters.P = ToBytes(rsa.PrimeP);
				key.RsaParameters.Q = ToBytes(rsa.PrimeQ);
				key.RsaParameters.DP = ToBytes(rsa.ExponentP);
				key.RsaParameters.DQ = ToBytes(rsa.ExponentQ);
				key.RsaParameters.InverseQ = ToBytes(rsa.Coefficient);
			}
			else if (data is DsaKeyData2)
			{
				DsaKeyData2 dsa = (DsaKeyData2)data;
				key.KeyType = 2;
				key.DsaParameters.P = ToBytes(dsa.PrimeP);
				key.DsaParameters.Q = ToBytes(dsa.PrimeQ);
				key.DsaParameters.G = ToBytes(dsa.Generator);
				key.DsaParameters.Y = ToBytes(dsa.PublicValue);
				key.DsaParameters.X = ToBytes(dsa.PrivateValue);
			}
			else if (data is EcKeyData2)
			{
				EcKeyData2 ec = (EcKeyData2)data;
				key.KeyType = 3;
				key.EcParameters.curveId = ec.CurveId;
				key.EcParameters.publicX = ToBytes(ec.PublicX);
				key.EcParameters.publicY = ToBytes(ec.PublicY);
				key.EcParameters.curveParameters = ToBytes(ec.PrivateValue);
			}
			else if (data is EdDsaKeyData2)
			{
				EdDsaKeyData2 ed = (EdDsaKeyData2)data;
				key.KeyType = 4;
				key.EdParameters.curveId = ed.Algorithm;
				key.EdParameters.edPublicValue = ed.RawPublicKey;
				key.EdParameters.edPrivateValue = ed.RawPrivateKey;
			}
		}

		private static BigNumber3 ToNumber(byte[] value)
		{
			return value == null || value.Length == 0 ? null : new BigNumber3(1, value);
		}

		private static byte[] ToBytes(BigNumber3 value)
		{
			if (value == null) return null;
			byte[] bytes = value.ToSignedBytes();
			// The signed form may carry one leading zero byte; the parameters hold the magnitude.
			if (bytes.Length > 1 && bytes[0] == 0) bytes = ByteArrayHelper.CopyBytes(bytes, 1, bytes.Length - 1);
			return bytes;
		}

		/// <summary>
		/// The two generations hold the same values: .NET RSA and DSA parameters alike, and the
		/// curve values in the same order (curve id, private value, X, Y, seed, EdDSA public and
		/// private value).
		/// </summary>
		private static void CopyKey(KeyStore from, KeyContainer to)
		{
			to.KeyType = from.keyType;
			to.RsaParameters = from.RsaParameters;
			to.DsaParameters = from.DsaParameters;
			to.EcParameters = ToCurveInfo(from.EcdsaParameters);
			to.EdParameters = ToCurveInfo(from.EdDsaParameters);
			foreach (DictionaryEntry entry in from.metadata) to.Attributes[entry.Key] = entry.Value;
			to.SetKeyName(from.GetKeyName());
			to.SetPublicKeyBody(from.GetPublicKeyPemBody());
		}

		internal static KeyStore ToKeyStore(KeyContainer from)
		{
			KeyStore to = new KeyStore();
			to.keyType = from.KeyType;
			to.RsaParameters = from.RsaParameters;
			to.DsaParameters = from.DsaParameters;
			to.EcdsaParameters = ToParams(from.EcParameters);
			to.EdDsaParameters = ToParams(from.EdParameters);
			foreach (DictionaryEntry entry in from.Attributes) to.metadata[entry.Key] = entry.Value;
			to.SetKeyName(from.GetKeyName());
			to.SetPublicKeyPemBody(from.GetPublicKeyBody());
			return to;
		}

		private static EcCurveInfo ToCurveInfo(EcParams from)
		{
			EcCurveInfo to = new EcCurveInfo();
			to.curveId = from.curveId; to.curveParameters = from.privateValue; to.publicX = from.publicX; to.publicY = from.publicY;
			to.privateValue = from.curveParameters; to.edPublicValue = from.edPublicValue; to.edPrivateValue = from.edPrivateValue;
			return to;
		}

		private static EcParams ToParams(EcCurveInfo from)
		{
			EcParams to = new EcParams();
			to.curveId = from.curveId; to.privateValue = from.curveParameters; to.publicX = from.publicX; to.publicY = from.publicY;
			to.curveParameters = from.privateValue; to.edPublicValue = from.edPublicValue; to.edPrivateValue = from.edPrivateValue;
			return to;
		}

		// ---- certificate keys ------------------------------------------------------------------

		public static object GetEcKeyObject(Certificate4 certificate) { return BuildEcKeyObject(certificate, false); }

		/// <summary>
		/// The certificate's EC key as curve values (curve id, X, Y, and the private value unless
		/// publicOnly or absent), each padded to the curve's field size; null without an EC key.
		/// Note the certificate's key getters: GetPublicKey() gives the private key object and
		/// GetPrivateKey() the public one.
		/// </summary>
		public static object BuildEcKeyObject(Certificate4 certificate, bool publicOnly)
		{
			IItemReader privateKey = publicOnly ? null : certificate.GetPublicKey() as IItemReader;
			IRecordSource publicKey = certificate.GetPrivateKey() as IRecordSource;
			if (privateKey == null && publicKey == null) return null;
			EcCurveInfo result = new EcCurveInfo();
			DomainParameters domain = null;
			int curveId = -1;
			if (privateKey != null)
			{
				domain = privateKey.GetCurveParameters();
				curveId = EcKeyData2.GetCurveIdFromParameters(domain);
				result.curveParameters = EcCurveInfo.ResizeBigEndian(EcKeyData2.ToBytes(privateKey.GetPrivateValue()), EcParams.GetFieldSize(curveId));
			}
			if (publicKey != null)
			{
				domain = publicKey.GetCurveParameters();
				if (curveId == -1) curveId = EcKeyData2.GetCurveIdFromParameters(domain);
				result.publicX = EcCurveInfo.ResizeBigEndian(EcKeyData2.ToBytes(publicKey.GetKeyPair().GetX()), EcParams.GetFieldSize(curveId));
				result.publicY = EcCurveInfo.ResizeBigEndian(EcKeyData2.ToBytes(publicKey.GetKeyPair().GetY()), EcParams.GetFieldSize(curveId));
			}
			if (domain != null && curveId == -1) throw new CryptoException(280, "Error decoding key: Unsupported EC algorithm.");
			result.curveId = curveId;
			return result;
		}

		/// <summary>The certificate's EdDSA key: algorithm id, public value and private value when present.</summary>
		public static object GetEdKeyObject(Certificate4 certificate)
		{
			EdDsaEncodedKey privateKey = certificate.GetPublicKey() as EdDsaEncodedKey;
			BitPayload publicKey = certificate.GetPrivateKey() as BitPayload;
			if (privateKey == null && publicKey == null) return null;
			EcCurveInfo result = new EcCurveInfo();
			int algorithmId = -1;
			if (privateKey != null)
			{
				algorithmId = privateKey.GetAlgorithm().GetAlgorithm();
				result.edPrivateValue = privateKey.GetPublicKeyBytes();
			}
			if (publicKey != null)
			{
				if (algorithmId == -1) algorithmId = publicKey.GetKeyInfo().GetAlgorithm();
				result.edPublicValue = publicKey.GetPayload();
			}
			if (algorithmId == -1) throw new CryptoException(280, "Error decoding key: Unsupported EdDSA algorithm.");
			result.curveId = algorithmId;
			return result;
		}

		/// <summary>
		/// The certificate's key as the signing code takes it: RSAParameters, DSAParameters or the
		/// curve values for EC and EdDSA keys; null without a key.
		/// </summary>
		public static object GetKeyParameters(Certificate4 certificate)
		{
			switch (certificate.GetKeyAlgorithmCode())
			{
				case 1: return GetRsaKey(certificate);
				case 2: return GetDsaKey(certificate);
				case 3: return GetEcKeyObject(certificate);
				case 4: return GetEdKeyObject(certificate);
				default: return null;
			}
		}

		/// <summary>The RSA or DSA key in the .NET XML form (private values only when asked); "" for other keys.</summary>
		public static string ExportKeyXml(Certificate4 certificate, bool includePrivate)
		{
			if (certificate == null) return "";
			if (certificate.GetKeyAlgorithmCode() == 1)
			{
				object key = GetRsaKey(certificate);
				return key == null ? "" : CertificateIssuer.RsaToXml((System.Security.Cryptography.RSAParameters)key, includePrivate);
			}
			if (certificate.GetKeyAlgorithmCode() == 2)
			{
				object key = GetDsaKey(certificate);
				return key == null ? "" : CertificateIssuer.DsaToXml((System.Security.Cryptography.DSAParameters)key, includePrivate);
			}
			return "";
		}

		/// <summary>
		/// Boxed RSAParameters of the certificate's key; the private key's values (read after the
		/// public ones) win. Null without an RSA key.
		/// </summary>
		private static object GetRsaKey(Certificate4 certificate)
		{
			IEntryReader privateKey = certificate.GetPublicKey() as IEntryReader;
			IStreamReader publicKey = certificate.GetPrivateKey() as IStreamReader;
			if (privateKey == null && publicKey == null) return null;
			System.Security.Cryptography.RSAParameters parameters = new System.Security.Cryptography.RSAParameters();
			if (publicKey != null)
			{
				parameters.Modulus = ToBytes(publicKey.GetModulus());
				parameters.Exponent = ToBytes(publicKey.GetPublicExponent());
			}
			if (privateKey != null)
			{
				// The private key object's getters carry swapped names, as ManagedCertificateStore reads them.
				parameters.Modulus = ToBytes(privateKey.GetModulus());
				parameters.D = ToBytes(privateKey.GetPublicExponent());
				IFullReader crtKey = privateKey as IFullReader;
				if (crtKey != null)
				{
					parameters.Exponent = ToBytes(crtKey.GetPrivateExponent());
					parameters.P = ToBytes(crtKey.GetPrimeP());
					parameters.Q = ToBytes(crtKey.GetPrimeQ());
					parameters.DP = ToBytes(crtKey.GetPrimeExponentP());
					parameters.DQ = ToBytes(crtKey.GetPrimeExponentQ());
					parameters.InverseQ = ToBytes(crtKey.GetCrtCoefficient());
				}
			}
			return parameters;
		}

		/// <summary>Boxed DSAParameters of the certificate's key (domain, Y and X when present); null without a DSA key.</summary>
		private static object GetDsaKey(Certificate4 certificate)
		{
			IObjectReader privateKey = certificate.GetPublicKey() as IObjectReader;
			IRecordReader publicKey = certificate.GetPrivateKey() as IRecordReader;
			if (privateKey == null && publicKey == null) return null;
			System.Security.Cryptography.DSAParameters parameters = new System.Security.Cryptography.DSAParameters();
			IEntryAccessor domain = null;
			if (publicKey != null)
			{
				parameters.Y = ToBytes(publicKey.GetPublicValue());
				domain = publicKey.GetParameters();
			}
			if (privateKey != null)
			{
				parameters.X = ToBytes(privateKey.GetPublicValue());
				domain = privateKey.GetParameters();
			}
			if (domain != null)
			{
				parameters.P = ToBytes(domain.GetPrime());
				parameters.Q = ToBytes(domain.GetSubprime());
				parameters.G = ToBytes(domain.GetGenerator());
			}
			return parameters;
		}

		public static byte[] EnsureDerPrefix(byte[] data) { return CertificateIssuer.EnsureUnsignedBytes(data); }

		/// <summary>The RSA or DSA key factory (the FIPS-named one in FIPS mode).</summary>
		public static AsymmetricKeyFactory GetAsymmetricProvider(string keyType)
		{
			try
			{
				if (CryptoBase.UseFipsCompliantApi) return AsymmetricKeyFactory.CreateFromAlgorithm(keyType, "BCFIPS");
				return AsymmetricKeyFactory.Create(keyType);
			}
			catch (Exception ex)
			{
				throw new System.Security.Cryptography.CryptographicException(ex.Message);
			}
		}

		// ---- public key info (SubjectPublicKeyInfo) ---------------------------------------------

		/// <summary>The public key object of the key info (RSA, DSA, EC or EdDSA), through the key's own key-data class.</summary>
		public static PrivateKeyInfo2 CreatePublicKeyObject(PublicKeyInfo2 keyInfo)
		{
			KeyContainer key = new KeyContainer();
			SetPublicKeyPem(key, keyInfo);
			KeyDataBase2 data = CreateKeyParameters(key, "");
			if (data == null) throw new CryptoException(280, "Unrecognized public key format.");
			return data.GetPrivateKey();
		}


		public static int GetPublicKeySize(PublicKeyInfo2 keyInfo) { return CertificateIssuer.GetPublicKeySize(ToKeyInfo(keyInfo)); }
		public static string GetPublicKeyAlgorithmName(PublicKeyInfo2 keyInfo) { return CertificateIssuer.GetKeyAlgorithmName(ToKeyInfo(keyInfo)); }
		public static string ExportPublicKeyPem(PublicKeyInfo2 keyInfo) { return ByteArrayHelper.Utf8Text(ByteArrayHelper.DerToPem(keyInfo.GetEncoded(), "PUBLIC KEY")); }

		private static SubjectPublicKeyInfo4 ToKeyInfo(PublicKeyInfo2 keyInfo)
		{
			SubjectPublicKeyInfo4 result = new SubjectPublicKeyInfo4();
			try { result.Decode(keyInfo.GetEncoded()); }
			catch (CodecException ex) { throw new CryptoException(ex); }
			return result;
		}

		// ---- server certificate checks ---------------------------------------------------------

		/// <summary>0 when the name is empty or matches the certificate's common name or a DNS/IP
		/// alternative name; else 275 with the reason in error[0].</summary>
		public static uint ValidateServerName(string serverName, Certificate4 certificate, string[] error)
		{
			try { return CertificateIssuer.ValidateServerName(serverName, ToCertificate2(certificate), error); }
			catch (CodecException ex) { throw new CryptoException(ex); }
		}

		/// <summary>0 when the certificate's signature algorithm is in the supported list (or the list
		/// is empty); else 280 with the reason in error[0].</summary>
		public static uint ValidateSignatureAlgorithm(string supported, Certificate4 certificate, string[] error)
		{
			try { return CertificateIssuer.ValidateSignatureAlgorithm(supported, ToCertificate2(certificate), error); }
			catch (CodecException ex) { throw new CryptoException(ex); }
		}

		/// <summary>Whether the issuer's key verifies the signature over the certificate's signed part.</summary>
		public static bool VerifyCertificateSignature(SignedDataWrapper certificate, Certificate4 issuer)
		{
			return IsCertificateSignedBy(certificate.GetEncoded(), issuer.GetRawCertificate());
		}

		/// <summary>Whether the certificate's public key verifies the signature over the data with the
		/// given signature algorithm (false on any failure).</summary>
		public static bool VerifySignatureValue(Certificate4 signer, byte[] signature, byte[] data, AlgorithmIdentifier4 algorithm)
		{
			AsnWriter writer = new AsnWriter();
			algorithm.WriteAlgorithmIdentifier(writer);
			AlgorithmIdentifier3 identifier = new AlgorithmIdentifier3();
			identifier.DecodeFrom(new AsnParser(writer.GetBytes()));
			return CertificateIssuer.CheckSignature(ToCertificate2(signer), signature, data, identifier);
		}

		/// <summary>The same certificate (its encoding only, no key) as the older generation's object.</summary>
		private static Certificate2 ToCertificate2(Certificate4 certificate)
		{
			return new Certificate2(certificate.GetRawCertificate());
		}

		// ---- certificate verification ----------------------------------------------------------

		/// <summary>
		/// Verifies the certificate with a CertificateChainValidator set up from the arguments
		/// (chain certificates, trusted ones, ignored subjects, extra certificate file,
		/// verification flags, revocation options, extra certificates on or off, proposed usage);
		/// the texts go to errorText[0] and statusText[0]. Options bits 1 and 2 are exclusive, as
		/// are bits 4 and 8, and the lower bit wins (15 maps to revocation mode 256 | 1024).
		/// </summary>
		public static uint ValidateCertificateWithOptions(Certificate4 certificate, string chain, string trusted, string ignoredSubjects, string extraCertFile, int verificationFlags, string[] errorText, string[] statusText, int options, bool extraCertsEnabled, string proposedUsage)
		{
			int revocationMode = 0;
			if ((options & 1) != 0)
				revocationMode |= 256;
			else if ((options & 2) != 0)
				revocationMode |= 512;
			if ((options & 4) != 0)
				revocationMode |= 1024;
			else if ((options & 8) != 0)
				revocationMode |= 2048;
			CertificateChainValidator validator = new CertificateChainValidator();
			validator.SetTrustFilePath(chain);
			validator.SetPolicyFilePath(trusted);
			validator.SetIgnoredSubjects(ignoredSubjects);
			validator.SetExtraCertFile(extraCertFile);
			validator.SetVerificationFlags(verificationFlags);
			validator.SetRevocationMode(revocationMode);
			validator.SetExtraCertsEnabled(extraCertsEnabled);
			validator.SetProposedUsage(proposedUsage);
			validator.SetUseWindowsVerifier(CryptoBase.UsePlatformSecurity);
			return validator.VerifyCertificate(certificate, errorText, statusText);
		}

		/// <summary>ValidateCertificateWithOptions with no ignored subjects or usage and the extra certificates on.</summary>
		public static uint ValidateCertificate(Certificate4 certificate, string chain, string trusted, string extraCertFile, int verificationFlags, string[] errorText, string[] statusText, int options)
		{
			return ValidateCertificateWithOptions(certificate, chain, trusted, "", extraCertFile, verificationFlags, errorText, statusText, options, true, "");
		}

		// ---- issuing certificates --------------------------------------------------------------

		/// <summary>
		/// A certificate for the key: the subject, serial number, validity from startDays for
		/// validityDays days, signed by the issuer (self-signed without one) with the hash named.
		/// </summary>
		public static SignedDataWrapper CreateSignedCertificate(KeyContainer key, string subject, int serialNumber, int startDays, int validityDays, Certificate4 issuer, ObjectList extensions, string hashAlgorithm)
		{
			SignedContentInfo issued;
			try
			{
				issued = CertificateIssuer.IssueCertificate(ToKeyStore(key), subject, serialNumber, startDays, validityDays, ToSigningCertificate(issuer), ToRecordList(extensions), hashAlgorithm);
			}
			catch (CodecException ex)
			{
				throw new CryptoException(ex);
			}
			SignedDataWrapper certificate = new SignedDataWrapper();
			certificate.ReadAll(issued.GetEncodedBytes());
			return certificate;
		}

		/// <summary>
		/// A new key of the named algorithm and size (else the signer's key algorithm, else RSA) with
		/// a certificate for it, as a PFX protected by the password. The arguments follow
		/// CertificateIssuer.CreatePfxFromKey.
		/// </summary>
		public static byte[] CreatePkcs12Bytes(string subject, int serialNumber, string password, int startDays, int validityDays, Certificate4 signer, ProviderSettings signerSettings, ObjectList extensions, int keySize, string signatureAlgorithm, string keyAlgorithm, string keyEncryptionOid, string certEncryptionOid)
		{
			Pkcs12Context context = null;
			if (signerSettings != null)
			{
				context = new Pkcs12Context();
				context.SetSecretBagType(signerSettings.GetPublicKeyAlgorithm());
			}
			try
			{
				return CertificateIssuer.CreatePfxFromKey(subject, serialNumber, password, startDays, validityDays, ToSigningCertificate(signer), context, ToRecordList(extensions), keySize, signatureAlgorithm, keyAlgorithm, keyEncryptionOid, certEncryptionOid);
			}
			catch (CodecException ex)
			{
				throw new CryptoException(ex);
			}
		}

		/// <summary>
		/// The same certificate with its private key (when the store holds one) as the older
		/// generation's object, read from their PEM text.
		/// </summary>
		private static Certificate2 ToSigningCertificate(Certificate4 certificate)
		{
			if (certificate == null) return null;
			string pem = ByteArrayHelper.Utf8Text(ByteArrayHelper.DerToPem(certificate.GetRawCertificate(), "CERTIFICATE"));
			KeyContainer key = certificate.ExportCertificate().GetKeyMaterial();
			if (key != null && key.IsComplete()) pem += "\r\n" + ExportPkcs8Encrypted(key, "");
			return new Certificate2(7, pem, "", "*");
		}

		private static ObjectList2 ToRecordList(ObjectList records)
		{
			if (records == null) return null;
			ObjectList2 list = new ObjectList2();
			for (int index = 0; index < records.Count; index++) list.Add(records[index]);
			return list;
		}

		// ---- certificate lists and chains ------------------------------------------------------

		/// <summary>
		/// The index of the certificate whose subject matches: an empty, null or "*" subject takes the
		/// first entry, an exact (or normalized) match wins, else the first partial match; -1 if none.
		/// </summary>
		public static int FindCertificateIndex(ObjectList certificates, string subject)
		{
			if (certificates.Count == 0) return -1;
			int partialIndex = -1;
			for (int index = 0; index < certificates.Count; index++)
			{
				if (certificates[index] == null) continue;
				if (subject == null || subject.Length == 0 || subject.Equals("*")) return index;
				string name = SubjectText((CertificateChoice2)certificates[index]);
				if (ContainsDistinguishedName(name, subject) || ContainsDistinguishedName(NormalizeDistinguishedName(name), NormalizeDistinguishedName(subject))) return index;
				if (partialIndex < 0)
				{
					if (name.ToLower(CultureInfo.InvariantCulture).Contains(subject.ToLower(CultureInfo.InvariantCulture)) || NormalizeDistinguishedName(name).ToLower(CultureInfo.InvariantCulture).Contains(NormalizeDistinguishedName(subject.ToLower(CultureInfo.InvariantCulture)))) partialIndex = index;
				}
			}
			return partialIndex;
		}

		/// <summary>One certificate for each "-----BEGIN CERTIFICATE-----" block of the text.</summary>
		public static List<Certificate4> SplitPemCertificates(string text)
		{
			List<Certificate4> result = new List<Certificate4>();
			if (ByteArrayHelper.IsEmptyText(text)) return result;
			const string marker = "-----BEGIN CERTIFICATE-----";
			List<string> parts = new List<string>();
			int start = 0;
			int position = 0;
			while (true)
			{
				position = text.IndexOf(marker, position, StringComparison.Ordinal);
				if (position > start)
				{
					parts.Add(ByteArrayHelper.SubstringBetween(text, start, position));
					start = position;
				}
				else if (position < 0)
				{
					parts.Add(text.Substring(start));
					break;
				}
				position++;
			}
			for (int index = 0; index < parts.Count; index++)
			{
				result.Add(new Certificate4(7, parts[index], "", "*"));
			}
			return result;
		}

		public static List<Certificate4> GetIntermediateCertificates(bool includeLocalMachine)
		{
			return ToCertificates(CertificateIssuer.GetIntermediateCertificates(includeLocalMachine));
		}

		/// <summary>The trusted roots: the system's on Windows, else the files named (";"-separated) on Unix.</summary>
		public static List<Certificate4> LoadSystemCertificates(string paths, bool includeLocalMachine)
		{
			return ToCertificates(CertificateIssuer.GetStoreCertificates(paths, includeLocalMachine));
		}

		private static List<Certificate4> ToCertificates(List<Certificate2> certificates)
		{
			List<Certificate4> result = new List<Certificate4>();
			foreach (Certificate2 certificate in certificates) result.Add(new Certificate4(certificate.GetRawData()));
			return result;
		}

		public static bool IsCertificateSignedBy(byte[] certificate, byte[] issuer)
		{
			try { return CertificateIssuer.VerifyEncodedCertificate(certificate, issuer); }
			catch (CodecException ex) { throw new CryptoException(ex); }
		}

		public static bool IsSameCertificate(Certificate4 first, Certificate4 second)
		{
			return DistinguishedNameEquals(first.GetSubjectName(), second.GetSubjectName()) &&
				DistinguishedNameEquals(first.GetIssuerName(), second.GetIssuerName()) &&
				first.GetSerialNumber().Equals(second.GetSerialNumber());
		}

		/// <summary>
		/// Adds to chain the certificate and then each issuer found among the candidates, up to a
		/// self-signed one or the first certificate whose issuer is not there.
		/// </summary>
		public static void BuildCertificateChain(Certificate4 certificate, List<Certificate4> candidates, ObjectList chain)
		{
			chain.Add(certificate);
			if (candidates == null || candidates.Count == 0) return;
			List<Certificate4> remaining = new List<Certificate4>(candidates);
			for (Certificate4 current = certificate; !current.IsEquivalentToSelf();)
			{
				int index;
				for (index = 0; index < remaining.Count; index++)
				{
					Certificate4 candidate = remaining[index];
					try
					{
						if (DistinguishedNameEquals(candidate.GetSubjectName(), current.GetIssuerName()) &&
							IsCertificateSignedBy(current.GetRawCertificate(), candidate.GetRawCertificate()))
						{
							current = candidate;
							chain.Add(candidate);
							break;
						}
					}
					catch (System.Security.Cryptography.CryptographicException)
					{
						break;
					}
				}
				if (index < remaining.Count) remaining.RemoveAt(index);
				else return;
			}
		}

		/// <summary>Appends the issuers of the chain's last certificate found among the candidates.</summary>
		public static bool ExtendChainWithIssuers(List<Certificate4> chain, List<Certificate4> candidates)
		{
			Certificate4 last = chain[chain.Count - 1];
			if (candidates == null || candidates.Count == 0 || last.IsEquivalentToSelf()) return false;
			ObjectList found = new ObjectList();
			BuildCertificateChain(last, candidates, found);
			for (int index = 1; index < found.Count; index++) chain.Add((Certificate4)found[index]);
			return found.Count > 1;
		}

		/// <summary>
		/// As ExtendChainWithIssuers; when no issuer is found, a chain certificate that is itself one
		/// of the trusted ones ends the chain there (the ones after it are dropped).
		/// </summary>
		public static bool ExtendChainWithTrustedRoots(List<Certificate4> chain, List<Certificate4> trusted)
		{
			if (trusted.Count == 0) return false;
			ObjectList found = new ObjectList();
			BuildCertificateChain(chain[chain.Count - 1], trusted, found);
			if (found.Count > 1)
			{
				for (int index = 1; index < found.Count; index++) chain.Add((Certificate4)found[index]);
				return true;
			}
			for (int index = chain.Count - 1; index >= 0; index--)
			{
				for (int trustedIndex = 0; trustedIndex < trusted.Count; trustedIndex++)
				{
					if (IsSameCertificate(chain[index], trusted[trustedIndex]))
					{
						for (int extra = chain.Count - 1; extra > index; extra--) chain.RemoveAt(extra);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>Orders certificates (CertificateChoice2) from the top issuer down to the last issued one.</summary>
		public static void ReorderCertificateChain(ObjectList certificates)
		{
			if (certificates.Count < 2) return;
			ObjectList sorted = new ObjectList();
			CertificateChoice2 current = (CertificateChoice2)certificates[0];
			certificates.RemoveAt(0);
			sorted.Add(current);
			while (true)
			{
				CertificateChoice2 issuer = TakeNeighbour(current, certificates, true);
				if (issuer == null) break;
				current = issuer;
				sorted.InsertAt(current, 0);
			}
			current = (CertificateChoice2)sorted[sorted.Count - 1];
			while (true)
			{
				CertificateChoice2 issued = TakeNeighbour(current, certificates, false);
				if (issued == null) break;
				current = issued;
				sorted.Add(current);
			}
			for (int index = 0; index < certificates.Count; index++) sorted.Add(certificates[index]);
			certificates.Clear();
			for (int index = 0; index < sorted.Count; index++) certificates.Add(sorted[index]);
		}

		/// <summary>Orders store entries (CertificateEntry4) as ReorderCertificateChain orders their certificates.</summary>
		public static void SortCertificatesByChain(ObjectList entries)
		{
			ObjectList certificates = new ObjectList();
			ObjectList original = new ObjectList();
			for (int index = 0; index < entries.Count; index++)
			{
				certificates.Add(((CertificateEntry4)entries[index]).Certificate);
				original.Add(entries[index]);
			}
			ReorderCertificateChain(certificates);
			entries.Clear();
			for (int index = 0; index < certificates.Count; index++)
			{
				for (int entryIndex = 0; entryIndex < original.Count; entryIndex++)
				{
					if (((CertificateEntry4)original[entryIndex]).Certificate == certificates[index])
					{
						entries.Add(original[entryIndex]);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Takes out of the list the certificate that issued (upward) or was issued by (downward)
		/// the given one, comparing the names' text.
		/// </summary>
		private static CertificateChoice2 TakeNeighbour(CertificateChoice2 certificate, ObjectList candidates, bool upward)
		{
			string wanted = upward ? IssuerText(certificate) : SubjectText(certificate);
			for (int index = 0; index < candidates.Count; index++)
			{
				CertificateChoice2 candidate = (CertificateChoice2)candidates[index];
				string name = upward ? SubjectText(candidate) : IssuerText(candidate);
				if (wanted.Equals(name))
				{
					candidates.RemoveAt(index);
					return candidate;
				}
			}
			return null;
		}

		private static string SubjectText(CertificateChoice2 certificate) { return ToBase64Text(certificate.SignedOption.SignedContent.SignerInfos.nestedSequence); }
		private static string IssuerText(CertificateChoice2 certificate) { return ToBase64Text(certificate.SignedOption.SignedContent.Certificates.nestedSequence); }
	}
}
