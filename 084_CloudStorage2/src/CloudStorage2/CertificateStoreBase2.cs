/*
 * Loads a certificate store into a list of CertificateEntry4 records, then answers certificate
 * lookups, key queries, PEM exports and chain building from that list. The base class passes the
 * store bytes to CertificateStore2. For some format codes it first reads a file named by those
 * bytes. It copies the certificates into Entries, keyed by subject text, and keeps the key
 * material in PrivateKey and Attributes. PkcsStoreProvider parses a PKCS#12 bundle itself:
 * certificate bags go into Entries, and key bags, still encrypted, go into a separate list paired
 * with certificates through the local key id text. OpenStore has to run first, because the lookups
 * read only the state it fills, and SelectCertificate changes that state as it answers.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;

namespace CloudStorage2
{
	//=====================================
	class CertificateStoreBase2 : CryptoBase, IClientConnection, IDisposable
	{
		
		/// <summary>
		/// Key built from the store's key material. LoadStore sets it, and SelectCertificate
		/// replaces it whenever a certificate is selected through the store. When it is null, the
		/// key queries fall back to the certificates in Entries.
		/// </summary>
		protected internal KeyDataBase2 PrivateKey = null;
		/// <summary>
		/// Passed to KeyCertificateCodec.CreateKeyParameters each time a key is built. It starts
		/// empty, and the code shown never assigns it.
		/// </summary>
		protected internal string PrivateKeyPassword = "";
		/// <summary>
		/// CertificateEntry4 records in load order. Lookups scan them front to back, and in several
		/// of them a later match replaces an earlier one.
		/// </summary>
		protected internal ObjectList Entries = new ObjectList();
		/// <summary>
		/// Subject text of the certificate most recently selected by SelectCertificate.
		/// </summary>
		protected internal string SelectedAlias = "";
		/// <summary>
		/// Format code given to OpenStore. ExportPrivateKeyPem and HasPrivateKey branch on 20 and
		/// 23, and PkcsStoreProvider branches on 2.
		/// </summary>
		protected internal int Format = 0;
		/// <summary>
		/// Copy of the bytes given to OpenStore, before any file is read. For PkcsStoreProvider
		/// with format 2 this is path text, and AddCertificate writes to that path.
		/// </summary>
		protected internal byte[] RawData = CryptoBase.EmptyBytes;
		protected internal string Password = "";
		/// <summary>
		/// Filled only when the key material is incomplete and the store has a key entry. Once it
		/// is non-empty, SelectCertificate ignores the matched certificate and describes this key
		/// instead.
		/// </summary>
		protected internal byte[] PublicKeyBytes = CryptoBase.EmptyBytes;
		/// <summary>
		/// Encoding of the last ProviderSettings that SelectCertificate built.
		/// </summary>
		protected internal byte[] LastResultBytes = CryptoBase.EmptyBytes;
		/// <summary>
		/// Attributes taken from the key material. SelectCertificate reads the JWK-NotBefore and
		/// JWK-NotAfter texts from it, and HasPrivateKey reads PKCS11_PRIVATE_KEY_HANDLE.
		/// </summary>
		protected internal Hashtable Attributes = new Hashtable();
		/// <summary>
		/// Kept after LoadStore so that SelectCertificate can re-select the store's key by subject.
		/// It stays null when no data was loaded.
		/// </summary>
		private CertificateStore2 store = null;

        protected internal CertificateStoreBase2() : base(new Object())
		{
		}

		/// <summary>
		/// Records the password, the format and a copy of the input before loading, because
		/// LoadStore reads Password. Entries is not cleared, so a second call adds to the entries
		/// already loaded.
		/// </summary>
		public virtual void OpenStore(int format, byte[] data, string password)
		{
			Password = password;
			Format = format;
			RawData = ByteArrayHelper.CloneBytes(data);

			this.LoadStore(format, data);
		}

		public virtual void CloseStore()
		{
		}

		private void LoadStore(int format, byte[] data)
		{
			// For these format codes, data holds UTF-8 path text, and the bytes of that file
			// replace it.
			if (format == 6 || format == 8 || format == 13 || format == 14 || format == 16 || format == 18 || format == 21)
			{
				data = KeyCertificateCodec.ReadAllFileBytes(ByteArrayHelper.Utf8Text(data));
			}

			// An empty or missing input, or an empty file, returns without error and leaves
			// Entries empty and PrivateKey null.
			if (data == null || data.Length == 0)
			{
				return;
			}

			string errorText = "";
			try
			{
				store = new CertificateStore2();
				// The store is created before parsing and stays assigned even when the parse
				// fails.
				store.LoadFromBytes(data, KeyCertificateCodec.IsSupportedFormatCode(format), Password);
				
				// No key material means the load failed. The friendly name is kept as error text
				// and the throw lands in the catch below, which turns it into a specific code.
				if (store.GetKeyMaterial() == null)
				{
					errorText = store.GetFriendlyName();
					throw new CryptoException("Invalid certificate data");
				}
				
				ObjectList certificates = store.GetCertificates();
				for (int index = 0; index < certificates.Count; index++)
				{
					CertificateWrapper wrapper = (CertificateWrapper)certificates[index];
					CertificateEntry4 entry = new CertificateEntry4();
					entry.Certificate = wrapper.Certificate;
					// LocalKeyId is set to the certificate's subject text, so GetCertificateChain
					// can find entries by subject.
					entry.LocalKeyId = GetSubject(wrapper.Certificate);
					this.Entries.Add(entry);
				}

				if (store.GetKeyMaterial() != null)
				{
					PrivateKey = KeyCertificateCodec.CreateKeyParameters(store.GetKeyMaterial(), PrivateKeyPassword);
					this.Attributes = store.GetKeyMaterial().Attributes;
					// When the key material is incomplete but the store holds a key entry, its
					// public body is kept so that SelectCertificate can describe the key alone.
					if (!store.GetKeyMaterial().IsComplete() && store.HasKeyEntry())
					{
						PublicKeyBytes = store.GetKeyMaterial().GetPublicKeyBody();
						if (PublicKeyBytes.Length == 0)
						{
							string pemText = KeyCertificateCodec.ExportPkcs8Unencrypted(store.GetKeyMaterial());
							// If the public body is empty, it is rebuilt from the exported text.
							// Only the header and footer lines that end in CRLF are removed, and
							// the rest of the text, with any other line breaks, is kept as Latin-1
							// bytes.
							pemText = pemText.Replace("-----BEGIN PUBLIC KEY-----\r\n", "").Replace("-----END PUBLIC KEY-----\r\n", "");
							PublicKeyBytes = ByteArrayHelper.Latin1Bytes(pemText);
						}
					}
				}
			}
			catch (CryptoException ex)
			{
				// Error text that carries the password-decode message becomes code 280, and text
				// that carries the PPK3 FIPS message becomes 9999. An incoming code 9999 is
				// rethrown as it is. Every other CryptoException becomes 271. Exceptions of any
				// other type are not caught here.
				if (errorText.Contains(KeyCertificateCodec.DecodePasswordError))
				{
					throw new CryptoException(280, KeyCertificateCodec.DecodePasswordError);
				}
				if (errorText.Contains(KeyCertificateCodec.Ppk3FipsError))
				{
					throw new CryptoException(9999, KeyCertificateCodec.Ppk3FipsError);
				}
				if (ex.Code() == 9999)
				{
					throw ex;
				}
				string message = "The certificate store could not be opened.";
				throw new CryptoException(271, message);
			}

			// A store that gave a key with a public part but no certificates gets one generated
			// placeholder certificate. It is flagged IsPrivateKeyEntry, so the subject branch of
			// SelectCertificate picks it for any subject.
			if (this.Entries.Count == 0 && PrivateKey != null && PrivateKey.GetPublicKey() != null) 
			{
				CertificateEntry4 keyEntry = new CertificateEntry4();
				keyEntry.Certificate = CreatePlaceholderCertificate(PrivateKey);
				string encodedText = ByteArrayHelper.ToBase64(GetEncodedCertificate(keyEntry.Certificate));
				keyEntry.LocalKeyId = GetSubject(keyEntry.Certificate);
				keyEntry.IsPrivateKeyEntry = true;
				this.Entries.Add(keyEntry);
			}
		}

		/// <summary>
		/// Loads the key into a KeyContainer and asks KeyCertificateCodec.CreateSignedCertificate
		/// for a certificate with a subject unique to this call. A CryptographicException from
		/// signing is rethrown wrapped in CryptoException.
		/// </summary>
		private static CertificateChoice2 CreatePlaceholderCertificate(KeyDataBase2 key)
		{
			CertificateChoice2 certificate = new CertificateChoice2();
			KeyContainer container = new KeyContainer();
			KeyCertificateCodec.LoadKeyParameters(container, key);

			try
			{
				certificate.SignedOption = KeyCertificateCodec.CreateSignedCertificate(container, "CN=pem_key_" + ByteArrayHelper.NewId(), 1, 0, 365, null, null, "SHA1");
			}
			catch (System.Security.Cryptography.CryptographicException ex)
			{
				throw new CryptoException(ex);
			}
			return certificate;
		}

		/// <summary>
		/// Returns the live Attributes table, not a copy, so changes made by a caller show up in
		/// this object.
		/// </summary>
		public Hashtable CreateAttributes()
		{
			return this.Attributes;
		}
		
		/// <summary>
		/// The three finders fill different arguments of SelectCertificate, and that decides which
		/// branch matches. A non-null thumbprint is checked first, then issuer with serial number,
		/// then subject with certificate bytes.
		/// </summary>
		public virtual ProviderSettings FindByThumbprint(string thumbprint)
		{
			return SelectCertificate("", "", "", null, thumbprint);
		}

		public virtual ProviderSettings FindCertificate(string issuer, string serialNumber)
		{
			return SelectCertificate(issuer, serialNumber, "", null, null);
		}

		public virtual ProviderSettings FindCertificate(string subject, byte[] certData)
		{
			return SelectCertificate("", "", subject, certData, null);
		}

		/// <summary>
		/// Chooses one entry and builds a ProviderSettings from it. An empty thumbprint is treated
		/// like null and falls through to the issuer test. A thumbprint of any length other than
		/// 32, 40 or 64 throws 272 on the first entry. When Entries is empty that throw never
		/// happens, and the call ends with "Cannot find specified certificate" unless
		/// PublicKeyBytes is set.
		/// </summary>
		protected internal virtual ProviderSettings SelectCertificate(string issuer, string serialNumber, string subject, byte[] certData, string thumbprint)
		{
			CertificateEntry4 selected = null;

			if (thumbprint != null)
			{
				// Lower-cased so that it compares equal to the cached lower-case thumbprint texts
				// whatever case the caller used.
				thumbprint = thumbprint.ToLower(CultureInfo.InvariantCulture);
			}

			for (int index = 0; index < this.Entries.Count; index++)
			{
				CertificateEntry4 entry = (CertificateEntry4)this.Entries[index];

				if (thumbprint != null && thumbprint.Length > 0)
				{
					string entryThumbprint = "";

					// The length of the text picks the entry text to compare. For example, 40
					// characters compares against GetSha1Thumbprint, and the first equal entry
					// wins.
					if (thumbprint.Length == 32)
					{
						entryThumbprint = entry.GetMd5Thumbprint();
					}
					else if (thumbprint.Length == 40)
					{
						entryThumbprint = entry.GetSha1Thumbprint();
					}
					else if (thumbprint.Length == 64)
					{
						entryThumbprint = entry.GetSha256Thumbprint();
					}
					else
					{
						throw new CryptoException(272, "Unsupported thumbprint hash algorithm.");
					}

					if (entryThumbprint.Equals(thumbprint))
					{
						selected = entry;
						break;
					}
				}
				else if (issuer.Length > 0 && serialNumber.Length > 0)
				{
					string entryIssuer = GetIssuer(entry.Certificate);
					string entrySerial = GetSerialNumberHex(entry.Certificate);

					if (entryIssuer.Equals(issuer) && entrySerial.ToUpper(CultureInfo.InvariantCulture).Equals(serialNumber.ToUpper(CultureInfo.InvariantCulture)))
					{
						selected = entry;
					}
				}
				else
				{
					string entrySubject = GetSubject(entry.Certificate);

					// A "*" subject, or a placeholder key entry, ends the scan at once, before any
					// later entry or the certificate-byte comparison is looked at.
					if (subject.Equals("*") || entry.IsPrivateKeyEntry)
					{
						selected = entry;
						break;
					}
					else if (ByteArrayHelper.SameIgnoringCase(entrySubject, subject) || ByteArrayHelper.SameIgnoringCase(KeyCertificateCodec.NormalizeDistinguishedName(entrySubject), KeyCertificateCodec.NormalizeDistinguishedName(subject)))
					{
						selected = entry;
						break;
					}
					else if (selected == null && (entrySubject.ToLower(CultureInfo.InvariantCulture).IndexOf(subject.ToLower(CultureInfo.InvariantCulture), StringComparison.Ordinal) > -1 || KeyCertificateCodec.NormalizeDistinguishedName(entrySubject).ToLower(CultureInfo.InvariantCulture).IndexOf(KeyCertificateCodec.NormalizeDistinguishedName(subject.ToLower(CultureInfo.InvariantCulture)), StringComparison.Ordinal) > -1))
					{
						selected = entry;
					}

					// Certificate bytes equal to this entry, after StripEnvelope, select it even
					// over an earlier substring match. This check is skipped for entries that
					// ended the scan above.
					if (ByteArrayHelper.BytesEqual(KeyCertificateCodec.StripEnvelope(certData), GetEncodedCertificate(entry.Certificate)))
					{
						selected = entry;
					}
				}
			}

			ProviderSettings result = new ProviderSettings();

			// Key-only result: the public bytes, an algorithm name chosen by key type, three
			// thumbprint texts over the DER form, the key size and any JWK validity texts. The
			// selected entry is ignored here, and no not-found error is raised.
			if (PublicKeyBytes != null && PublicKeyBytes.Length != 0)
			{
				result.K(PublicKeyBytes);
				
				if (PrivateKey.GetKeyType() == 1)
				{
					result.a("RSA_RSA");
				}
				else if (PrivateKey.GetKeyType() == 2)
				{
					result.a("X957_DSA");
				}
				else if (PrivateKey.GetKeyType() == 3)
				{
					result.a("IdEcPublicKey");
				}
				else if (PrivateKey.GetKeyType() == 4)
				{
					result.a("EdDSA");
				}
				
				// EnsureDerPrefix is applied before the thumbprint texts, so they are taken over
				// the same DER form the result carries.
				byte[] derKey = KeyCertificateCodec.EnsureDerPrefix(PublicKeyBytes);
				result.u(KeyCertificateCodec.DecryptToText("MD5", derKey));
				result.J(KeyCertificateCodec.DecryptToText("SHA1", derKey));
				result.P(KeyCertificateCodec.DecryptToText("SHA256", derKey));

				if (PrivateKey != null)
				{
					result.M(PrivateKey.GetKeySize());
				}
				// The validity fields are set only when the attribute table has these keys.
				// Otherwise they are left at whatever ProviderSettings starts with.
				if (ThreadWaiter.HasKey(this.Attributes, "JWK-NotBefore")) result.t((string)ThreadWaiter.Lookup(this.Attributes, "JWK-NotBefore"));
				if (ThreadWaiter.HasKey(this.Attributes, "JWK-NotAfter")) result.R((string)ThreadWaiter.Lookup(this.Attributes, "JWK-NotAfter"));
			}
			else if (selected != null)
			{
				// Selection has side effects. The store re-selects by subject and PrivateKey and
				// Attributes are replaced, so later key queries act on this certificate's key.
				SelectedAlias = GetSubject(selected.Certificate);
				if (store != null)
				{
					store.SelectBySubject(SelectedAlias);
					PrivateKey = KeyCertificateCodec.CreateKeyParameters(store.GetKeyMaterial(), PrivateKeyPassword);
					this.Attributes = store.GetKeyMaterial().Attributes;
				}

				byte[] encoded = GetEncodedCertificate(selected.Certificate);
				result.K(encoded);
				result.t(FormatNotBefore(selected.Certificate));
				result.R(this.FormatNotAfter(selected.Certificate));
				result.f(this.GetExtensions(selected.Certificate));
				result.SetCertificateIssuer(GetIssuer(selected.Certificate));
				result.i(this.GetIssuerDisplayName(selected.Certificate));
				// The store alias in the result is the entry's LocalKeyId. In the base class that
				// is the subject text.
				result.SetStoreAlias(selected.LocalKeyId);
				result.a(GetSignatureAlgorithmName(selected.Certificate));
				result.M(GetSignatureAlgorithmId(selected.Certificate));
				result.SetCertificateSerialNumber(GetSerialNumberHex(selected.Certificate));
				result.l(GetPublicKeyAlgorithm(selected.Certificate));
				result.SetCertificateSubject(SelectedAlias);
				result.W(GetSubjectDisplayName(selected.Certificate));
				result.u(KeyCertificateCodec.DecryptToText("MD5", encoded));
				result.J(KeyCertificateCodec.DecryptToText("SHA1", encoded));
				result.P(KeyCertificateCodec.DecryptToText("SHA256", encoded));
				result.VW(GetCertificateVersion(selected.Certificate));
				result.b(selected.FriendlyName);
				result.SetPrivateKeyEntry(selected.IsPrivateKeyEntry);
			}
			else
			{
				
				// Reached only when no entry matched and PublicKeyBytes is empty. LastResultBytes
				// is left unchanged.
				throw new CryptoException(272, "Cannot find specified certificate.");
			}
			// Recorded on every successful call, in both result branches.
			LastResultBytes = result.GetEncoded();
				
			return result;
		}

		public virtual void RemoveCertificate(string alias)
		{
			throw new CryptoException(702, "Not implemented.");
		}

		/// <summary>
		/// Returns a copy, so callers may change the bytes without affecting the certificate.
		/// </summary>
		protected internal byte[] GetEncodedCertificate(CertificateChoice2 certificate)
		{
			return ByteArrayHelper.CloneBytes(certificate.GetEncoded2());
		}

		/// <summary>
		/// The not-before and not-after times are parsed from the tagged time text and formatted as
		/// "dd-MMM-yyyy HH:mm:ss".
		/// </summary>
		protected internal string FormatNotBefore(CertificateChoice2 certificate)
		{
			DateTime time = KeyCertificateCodec.ParseDateTimeValue(certificate.SignedOption.SignedContent.Crls.firstSequence.Tag, certificate.SignedOption.SignedContent.Crls.firstSequence.TimeText);
			return DateValue.FormatDate(time, "dd-MMM-yyyy HH:mm:ss");
		}

		protected internal string FormatNotAfter(CertificateChoice2 certificate)
		{
			DateTime time = KeyCertificateCodec.ParseDateTimeValue(certificate.SignedOption.SignedContent.Crls.secondSequence.Tag, certificate.SignedOption.SignedContent.Crls.secondSequence.TimeText);
			return DateValue.FormatDate(time, "dd-MMM-yyyy HH:mm:ss");
		}

		/// <summary>
		/// Extensions are read only when the tagged field was decoded. A certificate without it
		/// gives an empty list, not null.
		/// </summary>
		protected internal ObjectList GetExtensions(CertificateChoice2 certificate)
		{
			if (certificate.SignedOption.SignedContent.ThirdTagged.Decoded)
			{
				ExtensionSet extensions = new ExtensionSet();
				extensions.ReadAll(certificate.SignedOption.SignedContent.ThirdTagged.Content);
				return KeyCertificateCodec.ConvertAttributesToList(extensions);
			}
			else
			{
				return new ObjectList();
			}
		}

		/// <summary>
		/// Issuer and subject texts are formed by the same ToBase64Text call, so BuildIssuerChain
		/// can compare them with plain string equality.
		/// </summary>
		protected internal string GetIssuer(CertificateChoice2 certificate)
		{
			return KeyCertificateCodec.ToBase64Text(certificate.SignedOption.SignedContent.Certificates.nestedSequence);
		}

		protected internal string GetIssuerDisplayName(CertificateChoice2 certificate)
		{
			return KeyCertificateCodec.EncodeSequence(certificate.SignedOption.SignedContent.Certificates.nestedSequence, true);
		}
		
		protected internal static string GetSignatureOid(CertificateChoice2 certificate)
		{
			return KeyCertificateCodec.ExportPublicKeyPem(certificate.SignedOption.SignedContent.Trailer);
		}

		protected internal string GetSignatureAlgorithmName(CertificateChoice2 certificate)
		{
			return KeyCertificateCodec.GetPublicKeyAlgorithmName(certificate.SignedOption.SignedContent.Trailer);
		}

		protected internal int GetSignatureAlgorithmId(CertificateChoice2 certificate)
		{
			return KeyCertificateCodec.GetPublicKeySize(certificate.SignedOption.SignedContent.Trailer);
		}

		/// <summary>
		/// Pads the upper-case radix-16 text with leading zeros until it has two characters per
		/// serial byte. For example, a 3-byte serial whose text comes out as "A0B" becomes
		/// "000A0B". Text that is already long enough is left as it is.
		/// </summary>
		protected internal string GetSerialNumberHex(CertificateChoice2 certificate)
		{
			byte[] serial = certificate.SignedOption.SignedContent.Version.Content;
			string hex = new BigNumber3(1, serial).ToRadixString(16).ToUpper(CultureInfo.InvariantCulture);
			for (int length = hex.Length; length < serial.Length * 2; length++)
			{
				hex = "0" + hex;
			}
			return hex;
		}

		protected internal string GetPublicKeyAlgorithm(CertificateChoice2 certificate)
		{
			string algorithmOid = certificate.SignedOption.Signers.algorithmOid.Oid;
			return KeyCertificateCodec.GetSignatureAlgorithmName(algorithmOid);
		}

		protected internal static string GetSubject(CertificateChoice2 certificate)
		{
			return KeyCertificateCodec.ToBase64Text(certificate.SignedOption.SignedContent.SignerInfos.nestedSequence);
		}		// subject DN

		protected internal static string GetSubjectDisplayName(CertificateChoice2 certificate)
		{
			return KeyCertificateCodec.EncodeSequence(certificate.SignedOption.SignedContent.SignerInfos.nestedSequence, true);
		}

		protected internal string GetCertificateVersion(CertificateChoice2 certificate)
		{
			// The stored version number is zero-based: 0, 1 and 2 map to V1, V2 and V3. Any other
			// value gives an empty string.
			switch (((VersionInteger)certificate.SignedOption.SignedContent.Header.wrappedValue).Value)
			{
			case 0:
				return "V1";
			case 1:
				return "V2";
			case 2:
				return "V3";
			default:
				return "";
			}
		}

		/// <summary>
		/// Returns null when no key was loaded, and otherwise whatever the key's GetPublicKey
		/// returns. The alias is not used.
		/// </summary>
		public virtual PublicKeyInfo GetPrivateKeyParameters(string alias)
		{
			if (PrivateKey != null)
			{
				return PrivateKey.GetPublicKey();
			}
			
			return null;
		}

		/// <summary>
		/// When a key is loaded it is returned and the arguments are ignored. Otherwise an entry is
		/// chosen by the same rules as ExportPublicKeyPem, and null comes back if nothing matches.
		/// </summary>
		public virtual PrivateKeyInfo2 GetPublicKeyParameters(string subject, byte[] certData)
		{
			if (PrivateKey != null)
			{
				return PrivateKey.GetPrivateKey();
			}
			else
			{
				CertificateEntry4 match = null;
				for (int index = 0; index < this.Entries.Count; index++)
				{
					CertificateEntry4 entry = (CertificateEntry4)this.Entries[index];

					if (subject.Equals("*"))
					{
						match = entry;
					}
					else if (GetSubject(entry.Certificate).Equals(subject))
					{
						match = entry;
					}
					else if (match == null && GetSubject(entry.Certificate).IndexOf(subject, StringComparison.Ordinal) > -1 )
					{
						match = entry;
					}

					if (ByteArrayHelper.BytesEqual(KeyCertificateCodec.StripEnvelope(certData), GetEncodedCertificate(entry.Certificate)))
					{
						match = entry;
					}
				}

				return GetCertificateKeyParameters(match == null ? null : match.Certificate);
			}
		}

		/// <summary>
		/// A null certificate gives null, so callers can pass an unmatched entry straight through.
		/// </summary>
		protected internal PrivateKeyInfo2 GetCertificateKeyParameters(CertificateChoice2 certificate)
		{
			if (certificate == null)
			{
				return null;
			}
			return KeyCertificateCodec.CreatePublicKeyObject(certificate.SignedOption.SignedContent.Trailer);
		}

		/// <summary>
		/// Matching: "*" takes each entry in turn, so the last entry wins. An exact subject match
		/// replaces any earlier match. A substring match counts only while nothing is matched.
		/// Equal certificate bytes, after StripEnvelope, override all of these. With no matching
		/// certificate the loaded key is used, and with neither the PEM wraps empty bytes.
		/// </summary>
		public virtual string ExportPublicKeyPem(string subject, byte[] certData)
		{
			CertificateEntry4 match = null;
			for (int index = 0; index < this.Entries.Count; index++)
			{
				CertificateEntry4 entry = (CertificateEntry4)this.Entries[index];

				if (subject.Equals("*"))
				{
					match = entry;
				}
				else if (GetSubject(entry.Certificate).Equals(subject))
				{
					match = entry;
				}
				else if (match == null && GetSubject(entry.Certificate).IndexOf(subject, StringComparison.Ordinal) > -1 )
				{
					match = entry;
				}

				if (ByteArrayHelper.BytesEqual(KeyCertificateCodec.StripEnvelope(certData), GetEncodedCertificate(entry.Certificate)))
				{
					match = entry;
				}
			}

			byte[] keyBytes = CryptoBase.EmptyBytes;
			PrivateKeyInfo2 keyInfo = null;
			string algorithm = "";
			if (match != null && match.Certificate != null)
			{
				keyInfo = GetCertificateKeyParameters(match.Certificate);
				algorithm = GetSignatureAlgorithmName(match.Certificate);
			}
			else if (PrivateKey != null)
			{
				keyInfo = PrivateKey.GetPrivateKey();
				if (PrivateKey.GetKeyType() == 1)
				{
					algorithm = "RSA_RSA";
				}
				else if (PrivateKey.GetKeyType() == 2)
				{
					algorithm = "X957_DSA";
				}
				else if (PrivateKey.GetKeyType() == 3)
				{
					algorithm = "IdEcPublicKey";
				}
				else if (PrivateKey.GetKeyType() == 4)
				{
					algorithm = "EdDSA";
				}
			}
			if (keyInfo != null)
			{
				keyBytes = keyInfo.ToBytes();
			}
			return ByteArrayHelper.Utf8String(ByteArrayHelper.DerToPem(keyBytes, "PUBLIC KEY"));
		}
		
		public virtual string ExportPrivateKeyPem(string alias)
		{
			// Formats 20 and 23 are refused with 288 before the try block, so this error reaches
			// the caller. Any failure inside the try returns null instead.
			if (Format == 20 || Format == 23)
			{
				throw new CryptoException(288, "PKCS#11 private key cannot be exported");
			}

			try
			{
				if (PrivateKey == null)
				{
					return null;
				}
				
				PublicKeyInfo keyInfo = PrivateKey.GetPublicKey();
				byte[] keyBytes = CryptoBase.EmptyBytes;
				if (keyInfo != null)
				{
					keyBytes = keyInfo.ToBytes();
				}
				return ByteArrayHelper.Utf8String(ByteArrayHelper.DerToPem(keyBytes, "PRIVATE KEY"));
			}
			catch (Exception)
			{
			}

			return null;
		}
		
		/// <summary>
		/// For formats 20 and 23 the answer comes from a non-zero handle in Attributes. A missing
		/// attribute or a value that does not cast to ulong lands in the catch and gives false.
		/// </summary>
		public virtual bool HasPrivateKey(string alias)
		{
			try 
			{
				if (Format == 20 || Format == 23)
				{
					return (ulong)ThreadWaiter.Lookup(this.Attributes, "PKCS11_PRIVATE_KEY_HANDLE") != 0;
				}
				else
				{
					if (PrivateKey == null) return false;
					return PrivateKey.GetPublicKey() != null;
				}
			}
			catch (Exception)
			{
			}

			return false;
		}

		public virtual string GetKeyContainerName(string alias)
		{
			return "";
		}

		/// <summary>
		/// Returns the key type when a key is loaded. Without one it returns -1 if certificates
		/// exist and 0 for an empty store.
		/// </summary>
		public virtual int GetKeySpec()
		{
			if (PrivateKey == null)
			{
				if (this.Entries.Count > 0)
				{
					return -1;
				}
				else
				{
					return 0;
				}
			}
			else
			{
				return PrivateKey.GetKeyType();
			}
		}
		
		/// <summary>
		/// The start certificate is the last entry whose LocalKeyId equals the argument. If none
		/// does, it is the first entry. The result lists the start certificate in PEM form first,
		/// followed by each verified issuer, and is empty for an empty store.
		/// </summary>
		public virtual Certificate4[] GetCertificateChain(string localKeyId)
		{
			ObjectList chain = new ObjectList();
			CertificateChoice2 start = null;
			for (int index = 0; index < this.Entries.Count; index++)
			{
				CertificateEntry4 entry = (CertificateEntry4)this.Entries[index];

				if (entry.LocalKeyId.Equals(localKeyId))
				{
					start = entry.Certificate;
				}
			}
			if (start == null && this.Entries.Count > 0)
			{
				start = ((CertificateEntry4)this.Entries[0]).Certificate;
			}
			if (start != null)
			{
				chain.Add(new Certificate4(ByteArrayHelper.DerToPem(GetEncodedCertificate(start), "CERTIFICATE")));
				BuildIssuerChain(start, chain);
			}

			return (Certificate4[])chain.ToArray(typeof(Certificate4));
		}
		
		/// <summary>
		/// Walks upward by issuer text. It stops at a self-issued certificate. Otherwise it tries
		/// each entry whose subject equals the issuer until one verifies the signature, then adds
		/// that entry and recurses from it. For example, leaf, intermediate and self-issued root
		/// give three certificates.
		/// </summary>
		private void BuildIssuerChain(CertificateChoice2 certificate, ObjectList chain)
		{
			string subject = GetSubject(certificate);
			string issuer = GetIssuer(certificate);

			if (subject.Equals(issuer))
			{
				return;
			}

			for (int index = 0; index < this.Entries.Count; index++)
			{
				CertificateEntry4 entry = (CertificateEntry4)this.Entries[index];
				string entrySubject = GetSubject(entry.Certificate);
				if (issuer.Equals(entrySubject))
				{
					Certificate4 issuerCertificate = new Certificate4(ByteArrayHelper.DerToPem(GetEncodedCertificate(entry.Certificate), "CERTIFICATE"));
					
					try 
					{
						if (KeyCertificateCodec.VerifyCertificateSignature(certificate.SignedOption, issuerCertificate))
						{
							chain.Add(issuerCertificate);
							BuildIssuerChain(entry.Certificate, chain);
							return;
						}
					}
					catch (System.Security.Cryptography.CryptographicException)
					{
					}
				}
			}
		}

		/// <summary>
		/// Writes each entry in load order. The base class always reports false for the private-key
		/// flag.
		/// </summary>
		public virtual void EnumerateCertificates(CertificateStoreSettings settings)
		{
			for (int index = 0; index < this.Entries.Count; index++)
			{
				CertificateChoice2 certificate = ((CertificateEntry4)this.Entries[index]).Certificate;
				settings.WriteEntry(ByteArrayHelper.DerToPem(GetEncodedCertificate(certificate), "CERTIFICATE"), GetSubject(certificate), GetIssuer(certificate), GetSerialNumberHex(certificate), false);
			}
		}

		public virtual void AddCertificate(string subject, int keyLength, int serialNumber, int validity, Certificate4 signer, ProviderSettings signerSettings, ObjectList extensions, string label, int flags, string keyUsage, string extendedKeyUsage, string subjectAltNames, string signatureAlgorithm)
		{
			throw new CryptoException(702, "Functionality not available");
		}

		public virtual byte[] ExportPfx(string password)
		{
			throw new CryptoException(702, "Functionality not available");
		}

		public virtual void ImportPrivateKey(byte[] keyData, string password, string alias, int format)
		{
			throw new CryptoException(702, "Functionality not available");
		}

		public virtual void ImportCertificate(string subject, int keyLength, int serialNumber, int validity, Certificate4 signer, ProviderSettings signerSettings, ObjectList extensions, string label, int flags, string keyUsage, string extendedKeyUsage, string subjectAltNames)
		{
			throw new CryptoException(702, "Functionality not available");
		}

		public virtual string CreateCertificateRequest(byte[] keyData, int keyLength, int flags, int options, string subject)
		{
			throw new CryptoException(702, "Functionality not available");
		}

		public virtual IntPtr GetHandle()
		{
			throw new CryptoException(702, "Functionality not available");
		}

		public virtual void SetHandle(IntPtr handle)
		{
			throw new CryptoException(702, "Functionality not available");
		}

		// The names the derived stores use for the members above.
		protected internal ObjectList StoreEntries { get { return Entries; } }
		protected internal string CurrentAlias { get { return SelectedAlias; } set { SelectedAlias = value; } }
		protected internal byte[] ResultBytes { get { return LastResultBytes; } set { LastResultBytes = value; } }
		protected internal static string SubjectOf(CertificateChoice2 certificate) { return GetSubject(certificate); }
		protected internal static string SubjectDisplayNameOf(CertificateChoice2 certificate) { return GetSubjectDisplayName(certificate); }
		protected internal byte[] EncodedOf(CertificateChoice2 certificate) { return GetEncodedCertificate(certificate); }
		protected internal string NotBeforeOf(CertificateChoice2 certificate) { return FormatNotBefore(certificate); }
		protected internal string NotAfterOf(CertificateChoice2 certificate) { return FormatNotAfter(certificate); }
		protected internal ObjectList ExtensionsOf(CertificateChoice2 certificate) { return GetExtensions(certificate); }
		protected internal string IssuerOf(CertificateChoice2 certificate) { return GetIssuer(certificate); }
		protected internal string IssuerDisplayNameOf(CertificateChoice2 certificate) { return GetIssuerDisplayName(certificate); }
		protected internal string SignatureAlgorithmNameOf(CertificateChoice2 certificate) { return GetSignatureAlgorithmName(certificate); }
		protected internal int SignatureAlgorithmIdOf(CertificateChoice2 certificate) { return GetSignatureAlgorithmId(certificate); }
		protected internal string SerialNumberOf(CertificateChoice2 certificate) { return GetSerialNumberHex(certificate); }
		protected internal string PublicKeyAlgorithmOf(CertificateChoice2 certificate) { return GetPublicKeyAlgorithm(certificate); }
		protected internal string VersionOf(CertificateChoice2 certificate) { return GetCertificateVersion(certificate); }
	}
	
	//=====================================
	sealed class CertificateEntry4
	{
		/// <summary>
		/// The base class fills this with subject text, and PkcsStoreProvider fills it from the bag
		/// attribute that FindKeyEntry also matches key labels against.
		/// </summary>
		internal string LocalKeyId = "";
		internal string FriendlyName = "";
		/// <summary>
		/// Each cache holds one thumbprint text and is computed on first use. An empty value means
		/// not yet computed, so a result that comes out empty is recomputed on every call. The
		/// caches are not reset if Certificate changes.
		/// </summary>
		internal string Md5Cache = "";
		internal string Sha1Cache = "";
		internal string Sha256Cache = "";
		internal CertificateChoice2 Certificate = null;
		internal bool IsPrivateKeyEntry = false;
		internal CertificateChoice2 CertificateValue { get { return Certificate; } set { Certificate = value; } }
		internal string KeyId { get { return LocalKeyId; } set { LocalKeyId = value; } }
		internal string DisplayName { get { return FriendlyName; } set { FriendlyName = value; } }

		public string GetMd5Thumbprint()
		{
			// With a null Certificate the cache stays empty, and "" is returned, which matches no
			// thumbprint of the accepted lengths.
			if (Md5Cache.Length == 0 && this.Certificate != null)
			{
				Md5Cache = KeyCertificateCodec.DecryptToText("MD5", this.Certificate.GetEncoded2());
			}
			return Md5Cache;
		}
		
		public string GetSha1Thumbprint()
		{
			if (Sha1Cache.Length == 0 && this.Certificate != null)
			{
				Sha1Cache = KeyCertificateCodec.DecryptToText("SHA1", this.Certificate.GetEncoded2());
			}
			return Sha1Cache;
		}

		public string GetSha256Thumbprint()
		{
			if (this.Sha256Cache.Length == 0 && this.Certificate != null)
			{
				Sha256Cache = KeyCertificateCodec.DecryptToText("SHA256", this.Certificate.GetEncoded2());
			}
			return Sha256Cache;
		}

		public CertificateEntry4()
		{
		}
	}

	//=====================================
	sealed class PkcsStoreProvider : CertificateStoreBase2
	{
		/// <summary>
		/// Algorithm OID of the key decoded most recently. DecodePrivateKeyInfo, GetKeySpec and
		/// GetPrivateKeyParameters set it, and ExportPrivateKeyPem reads it right after decoding.
		/// </summary>
		private string keyAlgorithmOid = "";
		/// <summary>
		/// PendingEntry records for key bags, kept in bag order. A shrouded key stays encrypted in
		/// Payload until a key method needs it, and a plain key is held in Reference.
		/// </summary>
		private ObjectList keyEntries = new ObjectList();
		/// <summary>
		/// When set, a lookup with an alias that matches no key label falls back to the first key
		/// entry. With a key present, every alias then reports a private key.
		/// </summary>
		public bool UseFirstKeyFallback = false;

		protected internal PkcsStoreProvider()
		{
		}

		protected internal PkcsStoreProvider(bool useFirstKeyFallback)
		{
			this.UseFirstKeyFallback = useFirstKeyFallback;
		}

		/// <summary>
		/// The base LoadStore is not used here. Format 2 reads a file named by the UTF-8 data, and
		/// a missing or empty file returns silently. Any other format returns silently on empty
		/// data. Input that is not binary is converted with DecodeFormat before parsing.
		/// </summary>
		public override void OpenStore(int format, byte[] data, string password)
		{
			Password = password;
			RawData = ByteArrayHelper.CloneBytes(data);
			Format = format;

			if (format == 2)
			{
				byte[] fileBytes = KeyCertificateCodec.ReadFileFully(ByteArrayHelper.Utf8Text(data));
				if (fileBytes == null || fileBytes.Length == 0) return;
				data = fileBytes;
			}
			else if (data.Length == 0)
			{
				return;
			}

			if (!ByteArrayHelper.IsBinary(data))
			{
				data = ByteArrayHelper.DecodeFormat(1, data);
			}

			try
			{
				ParseAuthenticatedSafe(data);
			}
			catch (CryptoException ex)
			{
				// Code 9999 is passed through unchanged. Any other CryptoException is wrapped with
				// a message that names format or password, since both kinds of failure look the
				// same at this point.
				if (ex.Code() == 9999) throw ex;
				string message = "Cannot open certificate store: Invalid format or the specified password is not correct.";
				throw new CryptoException(ex, message);
			}
		}
		
		/// <summary>
		/// Bags are read only when the outer content is an IndefiniteOctetString. Any other shape
		/// leaves the reader empty, so nothing loads and no error is raised.
		/// </summary>
		private void ParseAuthenticatedSafe(byte[] data)
		{
			EncryptedData pfx = new EncryptedData();
			pfx.ReadAll(data);
			SafeContentsReader reader = new SafeContentsReader();
			if (pfx.ContentData.contentWrapper.wrappedValue is IndefiniteOctetString) {
				AsnReader asnReader = new AsnReader(((IndefiniteOctetString) pfx.ContentData.contentWrapper.wrappedValue).Content);
				reader.Decode(asnReader);
			}

			for (int index = 0; index < reader.Items.Count; index++)
			{
				ContentItem item = reader.Items[index];
				if (item.Data != null)
				{
					// Plain content items are parsed directly. Encrypted ones are first decrypted
					// with the store password through DecryptContent.
					this.ParseSafeContents(item.Data);
				}
				else if (item.EncryptedContent != null)
				{
					EncryptedData2 encrypted = item.EncryptedContent;
					byte[] decrypted = DecryptContent(encrypted.EncryptedContentInfo.EncryptedContent.GetBytes(), encrypted.EncryptedContentInfo.ContentEncryptionAlgorithm);
					this.ParseSafeContents(decrypted);
				}
			}
		}

		private void ParseSafeContents(byte[] data)
		{
			SafeContentsSequence contents = new SafeContentsSequence();
			contents.ReadAll(data);
			for (int index = 0; index < contents.NumberOfChildren(); index++)
			{
				SafeBagEntry bag = (SafeBagEntry)contents.Child(index);
				// Only certificate bags with this certificate type OID become entries, and other
				// certificate types are skipped. Bags that are neither certificate nor key bags
				// are ignored.
				if (bag.Content2.wrappedValue is CertBagContent) {
					CertBagContent certBag = (CertBagContent) bag.Content2.wrappedValue;
					if (certBag.CertTypeId.OidText.Equals("1.2.840.113549.1.9.22.1")) {
						CertificateChoice2 certificate = new CertificateChoice2();

						certificate.ReadAll(((X509CertificateOid) certBag.CertValue.wrappedValue).Content);
						CertificateEntry4 entry = new CertificateEntry4();
						// The attribute that becomes a certificate's LocalKeyId is the same one
						// that becomes a key's Label, which is how FindKeyEntry pairs certificates
						// with keys.
						entry.LocalKeyId = GetAttributeValue(bag.Attributes.ChildList, "1.2.840.113549.1.9.21");
						entry.FriendlyName = GetAttributeValue(bag.Attributes.ChildList, "1.2.840.113549.1.9.20");
						entry.Certificate = certificate;
						Entries.Add(entry);
					}
				} else if (bag.Content2.wrappedValue is ShroudedKeyBagContent) {
					PendingEntry shroudedEntry = new PendingEntry();
					shroudedEntry.Label = GetAttributeValue(bag.Attributes.ChildList, "1.2.840.113549.1.9.21");
					shroudedEntry.Value = GetAttributeValue(bag.Attributes.ChildList, "1.2.840.113549.1.9.20");
					shroudedEntry.Payload = (ShroudedKeyBagContent) bag.Content2.wrappedValue;
					keyEntries.Add(shroudedEntry);
				} else if (bag.Content2.wrappedValue is KeyBagContent) {
					PendingEntry plainEntry = new PendingEntry();
					plainEntry.Label = GetAttributeValue(bag.Attributes.ChildList, "1.2.840.113549.1.9.21");
					plainEntry.Value = GetAttributeValue(bag.Attributes.ChildList, "1.2.840.113549.1.9.20");
					plainEntry.Reference = (KeyBagContent) bag.Content2.wrappedValue;
					keyEntries.Add(plainEntry);
				}
			}
		}

		/// <summary>
		/// Returns the first attribute with this OID whose first value has the expected tag: 4 for
		/// the key-id OID, 30 for the friendly-name OID. An attribute with another tag is skipped
		/// and the search goes on. When nothing matches the result is "".
		/// </summary>
		private string GetAttributeValue(ObjectList attributes, string oid)
		{
			for (int index = 0; index < attributes.Count; index++)
			{
				AttributeItem attribute = (AttributeItem)attributes[index];
				if (attribute.versionField.Oid.Equals(oid))
				{
					Asn1Node value = attribute.attributeSet.GetChild(0);
					byte[] content = value.Content;
					if (oid.Equals("1.2.840.113549.1.9.21") && value.Tag == 4)
					{
						// The key-id value is the decimal text of the integer that
						// ReadBigEndianInt reads from all of its content bytes.
						return (ByteArrayHelper.ReadBigEndianInt(content, 0, content.Length)).ToString() ?? "";
					}
					else if (oid.Equals("1.2.840.113549.1.9.20") && value.Tag == 30)
					{
						string name = ByteArrayHelper.DecodeText(content, "UTF-16BE");
						// The name is decoded as UTF-16BE and trailing NUL characters are removed
						// one at a time. For example, "key" followed by two NULs becomes "key".
						for (; name.Length > 0 && name[name.Length - 1] == 0; name = ByteArrayHelper.SubstringBetween(name, 0, name.Length - 1))
						{ // remove trailing nulls
						}
						return name;
					}
				}
			}
			return "";
		}

		/// <summary>
		/// The subject matches when its normalized text is a substring of the entry's normalized
		/// subject. Raw certificate bytes, without StripEnvelope here, also match. The last match
		/// wins. The returned text comes from GetSignatureOid on the matched certificate.
		/// </summary>
		public override string ExportPublicKeyPem(string subject, byte[] certData)
		{
			CertificateEntry4 match = null;

			for (int index = 0; index < this.Entries.Count; index++)
			{
				CertificateEntry4 entry = (CertificateEntry4)this.Entries[index];

				if (subject.Equals("*"))
				{
					match = entry;
				}
				else if (KeyCertificateCodec.NormalizeDistinguishedName(CertificateStoreBase2.GetSubject(entry.Certificate)).IndexOf(KeyCertificateCodec.NormalizeDistinguishedName(subject), StringComparison.Ordinal) > -1)
				{
					match = entry;
				}

				if (ByteArrayHelper.BytesEqual(certData, GetEncodedCertificate(entry.Certificate)))
				{
					match = entry;
				}
			}
			
			return GetSignatureOid(match.Certificate);
		}

		private byte[] DecryptContent(byte[] data, AlgorithmIdentifier4 algorithm)
		{
			byte[] decrypted = null;
			
			try 
			{
				// With a non-empty password, a failure is rethrown at once. With "" or "\0", the
				// failure is swallowed so that the other empty form can be tried.
				decrypted = DecryptWithPassword(data, algorithm);
			}
			catch (Exception ex)
			{
				if (!Password.Equals("") && !Password.Equals("\0"))
				{
					throw ex;
				}
			}

			// With an empty password, both the empty string and a single NUL character are tried,
			// because a bundle may have been written with either form. The second form is used
			// only when the first threw or gave bytes that fail the Asn1Builder.IsValid check, and a
			// result from the retry is kept only if it passes that check.
			if ((Password.Equals("") || Password.Equals("\0")) && (decrypted == null || !Asn1Builder.IsValid(decrypted)))
			{ // attempt to read with the alternate password type
				string originalPassword = Password;
				
				try 
				{
					// The empty form is switched ("" to "\0" or "\0" to ""). The finally block
					// restores the caller's password even when the retry throws, because later
					// decryptions read Password. If both attempts fail, null is returned.
					Password = Password.Equals("") ? "\0" : "";
					byte[] retried = DecryptWithPassword(data, algorithm);
					if (Asn1Builder.IsValid(retried)) decrypted = retried;
				}
				catch (Exception)
				{
				}
				finally
				{
					Password = originalPassword;
				}
			}

			return decrypted;
		}

		private byte[] DecryptWithPassword(byte[] data, AlgorithmIdentifier4 algorithm)
		{
			string algorithmOid = algorithm.algorithmOid;
			int keyBits;
			PbeParameter pbeParameter;
			Pkcs12KeyDerivation generator;
			// PBES2: the salt, iteration count, PRF OID, cipher OID and IV are taken from the
			// parameters. Only one PRF OID is accepted, and a PRF or cipher outside the mapped
			// lists throws 271.
			if (algorithmOid.Equals("1.2.840.113549.1.5.13"))
			{
				Pbes2Parameters pbes2 = (Pbes2Parameters)algorithm.parameterObject;
				byte[] salt = pbes2.Pbkdf2Parameters.Salt;
				int iterations = pbes2.Pbkdf2Parameters.IterationCount;
				string hashAlgorithm = pbes2.Pbkdf2Parameters.Prf.algorithmOid;
				string cipherAlgorithm = pbes2.EncryptionAlgorithm.algorithmOid;

				// PBES2-params ::= SEQUENCE {
				//   keyDerivationFunc AlgorithmIdentifier {{PBES2-KDFs}},
				//   encryptionScheme AlgorithmIdentifier {{PBES2-Encs}} }
				Asn1Builder ivBuilder = new Asn1Builder(pbes2.EncryptionAlgorithm.parameters);
				byte[] iv = ivBuilder.ContentBytes();
				if (hashAlgorithm.Equals("1.2.840.113549.2.9"))
				{
					hashAlgorithm = "hmacsha256";
				}
				else
				{
					throw new CryptoException(271, "Cannot open certificate store: The specified hash algorithm is not supported for PBES2, oid=" + hashAlgorithm);
				}

				if (cipherAlgorithm.Equals("2.16.840.1.101.3.4.1.42"))
				{
					cipherAlgorithm = "AES-256-CBC";
				}
				else if (cipherAlgorithm.Equals("2.16.840.1.101.3.4.1.2"))
				{
					cipherAlgorithm = "AES-128-CBC";
				}
				else if (cipherAlgorithm.Equals("1.2.840.113549.3.7"))
				{
					cipherAlgorithm = "DES-EDE3-CBC";
				}
				else
				{
					throw new CryptoException(271, "Cannot open certificate store: The specified encryption algorithm is not supported for PBES2, oid=" + cipherAlgorithm);
				}

				// The mapped names are handed to KeyCertificateCodec.DecryptKeyBlobWithOptions
				// together with the current Password, which may be the swapped empty form during a
				// retry.
				return KeyCertificateCodec.DecryptKeyBlobWithOptions(data, this.Password, cipherAlgorithm, salt, false, hashAlgorithm, iterations, iv);
			}
			else
			{
				// verify that this operation is permitted
				if (CryptoBase.UseFipsCompliantApi) {
					throw new CryptoException(9999, "PBES1 algorithm " + algorithmOid + " is not supported in FIPS mode.");
				}
				
				// The key size follows the OID. For example, 40 bits gives a 5-byte key and 192
				// bits a 24-byte key. An unlisted OID keeps 0, and after derivation it returns
				// empty bytes.
				keyBits = 0;
				if (algorithmOid.Equals("1.2.840.113549.1.12.1.1"))
				{
					keyBits = 128;
				}
				else if (algorithmOid.Equals("1.2.840.113549.1.12.1.2"))
				{
					keyBits = 40;
				}
				else if (algorithmOid.Equals("1.2.840.113549.1.12.1.3"))
				{
					keyBits = 192;
				}
				else if (algorithmOid.Equals("1.2.840.113549.1.12.1.4"))
				{
					keyBits = 128;
				}
				else if (algorithmOid.Equals("1.2.840.113549.1.12.1.5"))
				{
					keyBits = 128;
				}
				else if (algorithmOid.Equals("1.2.840.113549.1.12.1.6"))
				{
					keyBits = 40;
				}

				pbeParameter = (PbeParameter)algorithm.parameterObject;

				generator = new Pkcs12KeyDerivation();
				generator.H(pbeParameter.Salt);
				generator.n("SHA1");
				generator.y(this.Password);
				
				try 
				{
					// The same generator gives the key (keyBits / 8 bytes) and then an 8-byte IV,
					// both with the stored iteration count.
					byte[] key = generator.n(pbeParameter.IterationCount, keyBits / 8);
					byte[] iv = generator.y(pbeParameter.IterationCount, 8);

					CryptoEngine2 engine = new CryptoEngine2();
					string cipherName = "";
					// The OIDs form pairs that map to the same cipher name and differ only in the
					// key size chosen above.
					if (algorithmOid.Equals("1.2.840.113549.1.12.1.1") || algorithmOid.Equals("1.2.840.113549.1.12.1.2")) {
						cipherName = "rc4";
					}
					else if (algorithmOid.Equals("1.2.840.113549.1.12.1.3") || algorithmOid.Equals("1.2.840.113549.1.12.1.4"))
					{
						cipherName = "tripledes";
					}
					else if (algorithmOid.Equals("1.2.840.113549.1.12.1.5") || algorithmOid.Equals("1.2.840.113549.1.12.1.6"))
					{
						cipherName = "rc2";
					}
					else
					{
						return CryptoBase.EmptyBytes;
					}
					engine.InitializeCipher(cipherName, key, iv, true, System.Security.Cryptography.CipherMode.CBC, System.Security.Cryptography.PaddingMode.PKCS7);

					return engine.DecryptBlock(data, 0, data.Length, true);
				}
				catch (Exception ex)
				{
					// Any derivation or decryption failure, except code 9999, is reported as a
					// wrong password with code 271.
					if (ex is CryptoException && ((CryptoException)ex).Code() == 9999) throw (CryptoException)ex;
					string message = "Cannot open certificate store: The specified password is not correct.";
					throw new CryptoException(ex, 271, message);
				}
			}
		}

		public override void RemoveCertificate(string alias)
		{
			throw new CryptoException(702, "Not implemented.");
		}

		/// <summary>
		/// Returns the first key entry whose Label equals the alias. Otherwise it returns the first
		/// key entry when UseFirstKeyFallback is set, and null in all other cases, including an
		/// empty key list.
		/// </summary>
		private PendingEntry FindKeyEntry(string localKeyId)
		{
			for (int index = 0; index < this.keyEntries.Count; index++)
			{
				PendingEntry entry = (PendingEntry)this.keyEntries[index];
				if (entry.Label.Equals(localKeyId))
				{
					return entry;
				}
			}

			if (UseFirstKeyFallback && this.keyEntries.Count > 0)
			{
				return (PendingEntry) this.keyEntries[0];
			}

			return null;
		}

		public override string ExportPrivateKeyPem(string alias)
		{
			PendingEntry keyEntry = FindKeyEntry(alias);
			if (keyEntry == null)
			{
				throw new CryptoException(289, "Unable to parse private key");
			}

			try
			{
				// DecodePrivateKeyInfo has to run before the OID check below, because the check
				// reads the keyAlgorithmOid that the decode sets.
				byte[] keyInfo = DecodePrivateKeyInfo(keyEntry.Payload != null ? DecryptShroudedKey(keyEntry.Payload.GetEncoded()) : keyEntry.Reference.GetEncoded());

				
				// RSA, DSA, EC and the two Edwards OIDs are exported as PEM. Any other algorithm
				// returns "". Any exception, including one from decryption, becomes 289.
				if (
					keyAlgorithmOid.Equals("1.2.840.113549.1.1.1")
					|| keyAlgorithmOid.Equals("1.2.840.10040.4.1")
					|| keyAlgorithmOid.Equals("1.2.840.10045.2.1")
					|| keyAlgorithmOid.Equals("1.3.101.112")
					|| keyAlgorithmOid.Equals("1.3.101.113")
					)
				{				
					return ByteArrayHelper.Utf8String(ByteArrayHelper.DerToPem(keyInfo, "PRIVATE KEY"));
				}
                return "";
            }
			catch (Exception)
			{
			}

			throw new CryptoException(289, "Unable to parse private key");
		}

		/// <summary>
		/// Re-encodes the decrypted key info around the same private key bytes. RSA keeps only the
		/// algorithm OID. DSA and EC keep the whole algorithm identifier. All three use version 0.
		/// The Edwards keys use version 1 and carry a public value. An unlisted OID returns null.
		/// </summary>
		private byte[] DecodePrivateKeyInfo(byte[] decrypted)
		{
			CertificateRequest keyInfo = new CertificateRequest();
			keyInfo.ReadAll(decrypted); 

			keyAlgorithmOid = keyInfo.SignatureAlgorithm.algorithmOid.Oid;
			if (keyAlgorithmOid.Equals("1.2.840.113549.1.1.1"))
			{
				byte[] rsaKey = ByteArrayHelper.CloneBytes(keyInfo.Signature.Content);
				keyInfo = new CertificateRequest();
				keyInfo.Version.Value = 0;
				keyInfo.SignatureAlgorithm.algorithmOid.Oid = keyAlgorithmOid;
				keyInfo.Signature.Content = rsaKey;
				return ByteArrayHelper.CloneBytes(keyInfo.GetEncoded());
			}
			else if (keyAlgorithmOid.Equals("1.2.840.10040.4.1"))
			{
				byte[] dsaKey = ByteArrayHelper.CloneBytes(keyInfo.Signature.Content);
				CertificateRequest dsaInfo = new CertificateRequest();
				dsaInfo.Version.Value = 0;
				dsaInfo.SignatureAlgorithm = keyInfo.SignatureAlgorithm;
				dsaInfo.Signature.Content = dsaKey;
				return ByteArrayHelper.CloneBytes(dsaInfo.GetEncoded());
			}
			else if (keyAlgorithmOid.Equals("1.2.840.10045.2.1"))
			{
				byte[] ecKey = ByteArrayHelper.CloneBytes(keyInfo.Signature.Content);
				CertificateRequest ecInfo = new CertificateRequest();
				ecInfo.Version.Value = 0;
				ecInfo.SignatureAlgorithm = keyInfo.SignatureAlgorithm;
				ecInfo.Signature.Content = ecKey;
				return ByteArrayHelper.CloneBytes(ecInfo.GetEncoded());
			}
			else if (keyAlgorithmOid.Equals("1.3.101.112") || keyAlgorithmOid.Equals("1.3.101.113"))
			{
				byte[] edKey = ByteArrayHelper.CloneBytes(keyInfo.Signature.Content);
				CertificateRequest edInfo = new CertificateRequest();
				edInfo.Version.Value = 1;
				edInfo.SignatureAlgorithm = keyInfo.SignatureAlgorithm;
				edInfo.Signature.Content = edKey;
				// When no public value follows the private key, it is computed from the private
				// value on the named curve and stored in keyInfo with tag 129, so the re-encoded
				// form always carries one.
				if (keyInfo.TrailingBytes == null || keyInfo.TrailingBytes.Length == 0)
				{
					// generate the public key, if it is not present in the PKCS#8
					EcCurveInfo curve = new EcCurveInfo();
					curve.SelectCurve(keyInfo.SignatureAlgorithm.algorithmOid.Oid);
					Asn1Builder privateBuilder = new Asn1Builder(edKey);
					curve.edPrivateValue = privateBuilder.ContentBytes();
					curve.ComputePublicPoint();
					Asn1Builder publicBuilder = new Asn1Builder();
					publicBuilder.PutPrimitive(curve.edPublicValue, 129);
					keyInfo.TrailingBytes = publicBuilder.EncodedBytes();
				}
				edInfo.TrailingBytes = keyInfo.TrailingBytes;
				return ByteArrayHelper.CloneBytes(edInfo.GetEncoded());
			}
			return null;
		}

		/// <summary>
		/// Shrouded key bags are decrypted with the same password rules as encrypted content,
		/// including the retry with the other empty form.
		/// </summary>
		private byte[] DecryptShroudedKey(byte[] data)
		{
			ContentData info = new ContentData();
			info.Decode(new AsnReader(data));
			return DecryptContent(info.Digest, info.Algorithm);
		}
		
		/// <summary>
		/// Any matching key entry counts, so with UseFirstKeyFallback every alias reports true as
		/// long as one key exists.
		/// </summary>
		public override bool HasPrivateKey(string alias)
		{
			return FindKeyEntry(alias) != null;
		}

		/// <summary>
		/// Returns the Value of the key entry, filled from the same attribute a certificate's
		/// FriendlyName comes from, or "" when no key entry matches.
		/// </summary>
		public override string GetKeyContainerName(string alias)
		{
			PendingEntry keyEntry = FindKeyEntry(alias);
			return keyEntry == null ? "" : keyEntry.Value;
		}

		public override int GetKeySpec()
		{
			// Only the first key entry is inspected, and a shrouded one is decrypted with the store
			// password on every call. Return values: 1 RSA, 2 DSA, 3 EC, 4 EdDSA. -1 means there is no key
			// entry or the algorithm is unlisted.
			if (keyEntries.Count > 0)
			{
				ShroudedKeyBagContent shroudedKey = ((PendingEntry)keyEntries[0]).Payload;
				CertificateRequest keyInfo = ((PendingEntry)keyEntries[0]).Reference;
				if (shroudedKey != null)
				{
					byte[] decrypted = DecryptShroudedKey(shroudedKey.GetEncoded());
					keyInfo = new CertificateRequest();
					keyInfo.ReadAll(decrypted);
				}
				keyAlgorithmOid = keyInfo.SignatureAlgorithm.algorithmOid.Oid;
				if (keyAlgorithmOid.Equals("1.2.840.113549.1.1.1"))
				{
					return 1;
				}
				else if (keyAlgorithmOid.Equals("1.2.840.10040.4.1"))
				{
					return 2;
				}
				else if (keyAlgorithmOid.Equals("1.2.840.10045.2.1"))
				{
					return 3;
				}
				else if (keyAlgorithmOid.Equals("1.3.101.112") || keyAlgorithmOid.Equals("1.3.101.113"))
				{
					return 4;
				}
			}

			return -1;
		}

		/// <summary>
		/// Decodes the key found for the alias. RSA is rebuilt from its eight CRT integers. DSA
		/// takes p, q and g from the algorithm parameters and x from the key bytes. EC and both
		/// Edwards OID pairs are parsed through a KeyContainer. No key entry, or any failure, gives
		/// 289, and an unlisted OID gives null.
		/// </summary>
		public override PublicKeyInfo GetPrivateKeyParameters(string alias)
		{
			PendingEntry keyEntry = FindKeyEntry(alias);
			if (keyEntry == null)
			{
				throw new CryptoException(289, "Unable to parse private key");
			}
			
			try
			{
				byte[] decrypted = null;
				CertificateRequest keyInfo = null;
				if (keyEntry.Payload != null)
				{
					decrypted = DecryptShroudedKey(keyEntry.Payload.GetEncoded());
				}
				else if (keyEntry.Reference != null)
				{
					keyInfo = keyEntry.Reference;
				}
				
				// A shrouded key is parsed here from the decrypted bytes. A plain key bag is used
				// as it is.
				if (keyInfo == null)
				{
					keyInfo = new CertificateRequest();
					keyInfo.ReadAll(decrypted);
				}

				keyAlgorithmOid = keyInfo.SignatureAlgorithm.algorithmOid.Oid;
				if (keyAlgorithmOid.Equals("1.2.840.113549.1.1.1"))
				{
					RsaPrivateKey rsaKey = new RsaPrivateKey();
					rsaKey.ReadAll(keyInfo.Signature.Content);

					BigNumber3 modulus = new BigNumber3(1, rsaKey.Modulus.Content);
					BigNumber3 publicExponent = new BigNumber3(1, rsaKey.PublicExponent.Content);
					BigNumber3 privateExponent = new BigNumber3(1, rsaKey.PrivateExponent.Content);
					BigNumber3 prime1 = new BigNumber3(1, rsaKey.Prime1.Content);
					BigNumber3 prime2 = new BigNumber3(1, rsaKey.Prime2.Content);
					BigNumber3 exponent1 = new BigNumber3(1, rsaKey.Exponent1.Content);
					BigNumber3 exponent2 = new BigNumber3(1, rsaKey.Exponent2.Content);
					BigNumber3 coefficient = new BigNumber3(1, rsaKey.Coefficient.Content);
					KeyParameter rsaSpec = new RsaPrivateCrtKeySpec(modulus, publicExponent, privateExponent, prime1, prime2, exponent1, exponent2, coefficient);

					AsymmetricKeyFactory rsaFactory = KeyCertificateCodec.GetAsymmetricProvider("RSA");
					return rsaFactory.CreateSpecEncoding(rsaSpec);
				}
				else if (keyAlgorithmOid.Equals("1.2.840.10040.4.1"))
				{
					PrimeTriple dsaParams = new PrimeTriple();
					dsaParams.ReadAll(keyInfo.SignatureAlgorithm.parameters.GetEncoded());
					IntegerValue privateValue = new IntegerValue();
					privateValue.ReadAll(keyInfo.Signature.Content);

					BigNumber3 x = new BigNumber3(1, privateValue.Content);
					BigNumber3 p = new BigNumber3(1, dsaParams.FirstValue.Content);
					BigNumber3 q = new BigNumber3(1, dsaParams.SecondValue.Content);
					BigNumber3 g = new BigNumber3(1, dsaParams.ThirdValue.Content);
					KeyParameter dsaSpec = new DsaPublicKeyParamsSpec(x, p, q, g);

					AsymmetricKeyFactory dsaFactory = KeyCertificateCodec.GetAsymmetricProvider("DSA");
					return dsaFactory.CreateSpecEncoding(dsaSpec);
				}
				else if (keyAlgorithmOid.Equals("1.2.840.10045.2.1"))
				{
					KeyContainer ecContainer = new KeyContainer();
					KeyCertificateCodec.ParsePrivateKeyDerWithType(ecContainer, 3, decrypted);

					return KeyCertificateCodec.CreateKeyParameters(ecContainer, PrivateKeyPassword).GetPublicKey();
				}
				else if (keyAlgorithmOid.Equals("1.3.101.112") || keyAlgorithmOid.Equals("1.3.101.113"))
				{
					KeyContainer edContainer = new KeyContainer();
					KeyCertificateCodec.ParsePrivateKeyDerWithType(edContainer, 4, decrypted);

					return KeyCertificateCodec.CreateKeyParameters(edContainer, PrivateKeyPassword).GetPublicKey();
				}
				else if (keyAlgorithmOid.Equals("1.3.101.110") || keyAlgorithmOid.Equals("1.3.101.111"))
				{
					KeyContainer xContainer = new KeyContainer();
					KeyCertificateCodec.ParsePrivateKeyDerWithType(xContainer, 4, decrypted);

					return KeyCertificateCodec.CreateKeyParameters(xContainer, PrivateKeyPassword).GetPublicKey();
				}
				return null;
			}
			catch (Exception)
			{
			}

			throw new CryptoException(289, "Unable to parse private key");
		}

		public override void EnumerateCertificates(CertificateStoreSettings settings)
		{
			for (int index = 0; index < this.Entries.Count; index++)
			{
				CertificateChoice2 certificate = ((CertificateEntry4)this.Entries[index]).Certificate;
				// Unlike the base class, each entry reports whether a key pairs with its
				// LocalKeyId, through FindKeyEntry and so also through its first-key fallback.
				settings.WriteEntry(ByteArrayHelper.DerToPem(GetEncodedCertificate(certificate), "CERTIFICATE"), CertificateStoreBase2.GetSubject(certificate), GetIssuer(certificate), GetSerialNumberHex(certificate), HasPrivateKey(((CertificateEntry4)this.Entries[index]).LocalKeyId));
			}
		}

		public override PrivateKeyInfo2 GetPublicKeyParameters(string subject, byte[] certData)
		{
			CertificateEntry4 match = null;

			// Entries is reordered in place, so later calls that rely on order, such as
			// GetCertificateChain's first-entry default, see the sorted order.
			KeyCertificateCodec.SortCertificatesByChain(this.Entries);

			for (int index = 0; index < this.Entries.Count; index++)
			{
				CertificateEntry4 entry = (CertificateEntry4)this.Entries[index];

				// The same rules as ExportPublicKeyPem: "*" takes each entry, a normalized
				// substring match replaces any earlier match, and raw certificate bytes override.
				// The last match wins. No match returns null.
				if (subject.Equals("*"))
				{
					match = entry;
				}
				else if (KeyCertificateCodec.NormalizeDistinguishedName(CertificateStoreBase2.GetSubject(entry.Certificate)).IndexOf(KeyCertificateCodec.NormalizeDistinguishedName(subject), StringComparison.Ordinal) > -1)
				{
					match = entry;
				}

				if (ByteArrayHelper.BytesEqual(certData, GetEncodedCertificate(entry.Certificate)))
				{
					match = entry;
				}
			}

			if (match == null)
			{
				return null;
			}

			return GetCertificateKeyParameters(match.Certificate);
		}

		public override void AddCertificate(string subject, int keyLength, int serialNumber, int validity, Certificate4 signer, ProviderSettings signerSettings, ObjectList extensions, string label, int flags, string keyUsage, string extendedKeyUsage, string subjectAltNames, string signatureAlgorithm)
		{
			try 
			{
				// The new bundle is built with the store password. Format 2 writes it to the path
				// text held in RawData, and other formats replace RawData. Entries is not
				// reloaded. Any failure becomes code 291.
				byte[] pkcs12Bytes = KeyCertificateCodec.CreatePkcs12Bytes(subject, keyLength, Password, serialNumber, validity, signer, signerSettings, extensions, flags, keyUsage, extendedKeyUsage, subjectAltNames, signatureAlgorithm);
				if (Format == 2)
				{
					FileWriteStream output = new FileWriteStream(ByteArrayHelper.Utf8Text(this.RawData));
					output.WriteBuffer(pkcs12Bytes);
					output.VF();
				}
				else
				{
					RawData = ByteArrayHelper.CloneBytes(pkcs12Bytes);
				}
			}
			catch (Exception ex) 
			{
				throw new CryptoException(291, CryptoException.ExceptionMessage(ex));
			}
		}
	}
}
