/*
 * Holds a list of CollectionEntry items built from key or certificate data, and exposes one of
 * them as the current selection. ImportBytes passes this collection and its friendly-name builder
 * to CertificateIssuer.ParseKeyDataCore, then records the detected type and the source bytes.
 * SelectBySubject picks either an entry or, when there is only one entry, a certificate inside
 * that entry's store. SelectedCertificate, GetActiveKey and the Has/Export methods then read
 * whatever GetSelectedEntry returns, which is the first entry when nothing is selected.
 * LinkKeyCertificates can merge key entries with matching certificate entries into KeyPair
 * entries.
 */
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal sealed class CertificateCollection
	{
		private ObjectList2 entries = new ObjectList2();
		private string subject = "";
		private byte[] encodedData = CryptoProviderBase.emptyBytes;
		private string filePath = "";
		private TextBuilder3 friendlyNameBuilder = new TextBuilder3();
		/// <summary>
		/// -1 means no explicit choice, and GetSelectedEntry then uses entry 0. Only the
		/// multi-entry path of SelectBySubject sets a real index.
		/// </summary>
		private int selectedIndex = -1;
		/// <summary>
		/// Stays -1 until the first import, then holds the type that ParseKeyDataCore reported.
		/// </summary>
		private int resultCode = -1;

		/// <summary>
		/// An out-of-range index counts as no selection, so after removals the first entry is
		/// returned. Returns null only when the list is empty.
		/// </summary>
		private CollectionEntry GetSelectedEntry()
		{
			if (selectedIndex >= 0 && selectedIndex < entries.Count)
			{
				return (CollectionEntry)entries[selectedIndex];
			}
			if (entries.Count > 0)
			{
				return (CollectionEntry)entries[0];
			}
			return null;
		}

		private CollectionEntry GetEntry(int index)
		{
			return (CollectionEntry)entries[index];
		}

		/// <summary>
		/// Checks sources in a fixed order: PKCS#12 primary certificate, key pair, chain's first
		/// entry, certificate reference, safe bag, then the plain Certificate field. The first
		/// non-null source wins even if its certificate is null, and a key-only entry yields null.
		/// </summary>
		public CertificateEntry2 SelectedCertificate()
		{
			CollectionEntry entry = this.GetSelectedEntry();
			if (entry == null)
			{
				return null;
			}
			if (entry.Pkcs12Source != null)
			{
				return entry.Pkcs12Source.PrimaryCertificate;
			}
			if (entry.KeyPair != null)
			{
				return entry.KeyPair.Certificate;
			}
			if (entry.Chain != null)
			{
				return entry.Chain.FirstEntry;
			}
			if (entry.CertReference != null)
			{
				return entry.CertReference.Entry;
			}
			if (entry.SafeBag != null)
			{
				return entry.SafeBag.FirstCertificate;
			}
			return entry.Certificate;
		}

		/// <summary>
		/// Clears selectedIndex and stores the subject before anything else, so a wildcard or
		/// failed call leaves no explicit selection. A null, empty or "*" subject, or an empty
		/// collection, returns without searching or throwing.
		/// </summary>
		public void SelectBySubject(string a)
		{
			selectedIndex = -1;
			subject = a;
			if (a == null || a.Length == 0 || a.Equals("*") || entries.Count == 0)
			{
				return;
			}
			// With a single entry the choice is made inside that entry's store rather than by
			// index: the matching certificate becomes the store's primary or first certificate.
			if (entries.Count == 1)
			{
				if (((CollectionEntry)entries[0]).Pkcs12Source != null)
				{
					Pkcs12Parser parser = ((CollectionEntry)entries[0]).Pkcs12Source;
					int certificateIndex = CertificateIssuer.FindCertificateIndex(parser.Certificates, a);
					if (certificateIndex < 0)
					{
						throw new CodecException(271, "No certificate in the store matches the given subject.");
					}
					parser.PrimaryCertificate = new CertificateEntry2((ExtendedCertificateOrCertificate)parser.Certificates[certificateIndex]);
					// A non-empty local key ID means the matching private key is loaded into the
					// parser's PrimaryKey, keeping key and certificate paired.
					if (!StringUtil.IsEmpty((string)parser.CertificateLocalKeyIds[certificateIndex]))
					{
						CertificateIssuer.LoadPem(parser.PrimaryKey, parser.GetPrivateKeyByLocalId((string)parser.CertificateLocalKeyIds[certificateIndex]));
					}
				}
				if (((CollectionEntry)entries[0]).Chain != null)
				{
					Pkcs7Store store = ((CollectionEntry)entries[0]).Chain;
					int chainIndex = CertificateIssuer.FindCertificateIndex(store.CertificateList, a);
					if (chainIndex < 0)
					{
						throw new CodecException(271, "No certificate in the store matches the given subject.");
					}
					store.FirstEntry = new CertificateEntry2((ExtendedCertificateOrCertificate)store.CertificateList[chainIndex]);
				}
				// Unlike the two stores above, a miss here is not an error, and the safe bag keeps
				// its current certificate.
				if (((CollectionEntry)entries[0]).SafeBag != null)
				{
					BcfksKeyStore keyStore = ((CollectionEntry)entries[0]).SafeBag;
					int keyStoreIndex = CertificateIssuer.FindCertificateIndex(keyStore.CertificateList, a);
					if (keyStoreIndex >= 0)
					{
						keyStore.FirstCertificate = new CertificateEntry2((ExtendedCertificateOrCertificate)keyStore.CertificateList[keyStoreIndex]);
						CertificateIssuer.LoadPem(keyStore.Certificate, (string)keyStore.PrivateKeyList[keyStoreIndex]);
					}
				}
				return;
			}
			// Each entry adds one candidate per source it holds, in this order. A key-only entry
			// adds null so that it still takes a position. FindCertificateIndex's result is used
			// directly as selectedIndex.
			ObjectList2 candidates = new ObjectList2();
			for (int i = 0; i < entries.Count; i++)
			{
				CollectionEntry entry = (CollectionEntry)entries[i];
				if (entry.Pkcs12Source != null)
				{
					candidates.Add(entry.Pkcs12Source.PrimaryCertificate.Structure);
				}
				if (entry.KeyPair != null)
				{
					candidates.Add(entry.KeyPair.Certificate.Structure);
				}
				if (entry.Chain != null)
				{
					candidates.Add(entry.Chain.FirstEntry.Structure);
				}
				if (entry.Certificate != null)
				{
					candidates.Add(entry.Certificate.Structure);
				}
				if (entry.Key != null)
				{
					candidates.Add(null);
				}
				if (entry.CertReference != null)
				{
					candidates.Add(entry.CertReference.Entry?.Structure);
				}
				if (entry.SafeBag != null)
				{
					candidates.Add(entry.SafeBag.FirstCertificate?.Structure);
				}
			}
			selectedIndex = CertificateIssuer.FindCertificateIndex(candidates, a);
			if (selectedIndex < 0)
			{
				throw new CodecException(271, "No certificate in the store matches the given subject.");
			}
		}

		/// <summary>
		/// Returns the raw PFX bytes kept by the selected entry's Pkcs12Parser, or empty bytes for
		/// any other kind of entry.
		/// </summary>
		public byte[] PrimaryRawData()
		{
			if (GetSelectedEntry().Pkcs12Source != null)
			{
				return GetSelectedEntry().Pkcs12Source.RawData;
			}
			return CryptoProviderBase.emptyBytes;
		}

		/// <summary>
		/// Returns the encoding from GetEncoded, or empty bytes when SelectedCertificate finds
		/// nothing.
		/// </summary>
		public byte[] CertificateRawData()
		{
			if (SelectedCertificate() != null)
			{
				return SelectedCertificate().GetEncoded();
			}
			return CryptoProviderBase.emptyBytes;
		}

		public byte[] GetEncodedData()
		{
			return encodedData;
		}

		public int GetResultCode()
		{
			return resultCode;
		}

		public bool IsEmpty()
		{
			return entries.Count == 0;
		}

		public bool HasPkcs12Source()
		{
			return GetSelectedEntry() != null && GetSelectedEntry().Pkcs12Source != null;
		}

		public bool HasKeyPair()
		{
			return GetSelectedEntry() != null && GetSelectedEntry().KeyPair != null;
		}

		public bool HasChainEntry()
		{
			return GetSelectedEntry() != null && GetSelectedEntry().Chain != null;
		}

		public bool HasCertificate()
		{
			return GetSelectedEntry() != null && GetSelectedEntry().Certificate != null;
		}

		public bool HasKey()
		{
			return GetSelectedEntry() != null && GetSelectedEntry().Key != null;
		}

		public bool HasCertificateBag()
		{
			return GetSelectedEntry() != null && GetSelectedEntry().CertReference != null;
		}

		public bool HasWrappedEntry()
		{
			return GetSelectedEntry() != null && GetSelectedEntry().SafeBag != null;
		}

		/// <summary>
		/// These four checks test whatever GetActiveKey returns, which may be the KeyStore held by
		/// a certificate entry rather than a loaded private key. HasOtherKey only checks
		/// HasRequiredValues.
		/// </summary>
		public bool HasRsaKey()
		{
			return GetActiveKey() != null && GetActiveKey().IsRsa();
		}

		public bool HasDsaKey()
		{
			return GetActiveKey() != null && GetActiveKey().IsDsa();
		}

		public bool HasEcKey()
		{
			return GetActiveKey() != null && GetActiveKey().IsEcdsa();
		}

		public bool HasOtherKey()
		{
			return GetActiveKey() != null && GetActiveKey().HasRequiredValues();
		}

		/// <summary>
		/// Each export checks the key type first and throws code 288 on a mismatch. Whether private
		/// values are present is not checked here.
		/// </summary>
		public RSAParameters ExportRsaPublicParameters()
		{
			if (!HasRsaKey())
			{
				throw new CodecException(288, "Cannot export RSA key.");
			}
			return GetActiveKey().ExportRsaPublicParameters();
		}

		public RSAParameters ExportRsaPrivateParameters()
		{
			if (!HasRsaKey())
			{
				throw new CodecException(288, "Cannot export RSA key.");
			}
			return GetActiveKey().ExportRsaPrivateParameters();
		}

		public DSAParameters ExportDsaPublicParameters()
		{
			if (!HasDsaKey())
			{
				throw new CodecException(288, "Cannot export DSA key.");
			}
			return GetActiveKey().ExportDsaPublicParameters();
		}

		public DSAParameters ExportDsaPrivateParameters()
		{
			if (!HasDsaKey())
			{
				throw new CodecException(288, "Cannot export DSA key.");
			}
			return GetActiveKey().ExportDsaPrivateParameters();
		}

		/// <summary>
		/// Priority order: an explicit Key, then the PKCS#12 primary key (or its primary
		/// certificate's KeyStore), then the key pair's key, then the KeyStore of a chain, plain,
		/// referenced or safe-bag certificate. Returns null when nothing is selected or the entry
		/// has no source.
		/// </summary>
		public KeyStore GetActiveKey()
		{
			if (HasKey())
			{
				return GetSelectedEntry().Key;
			}
			if (HasPkcs12Source())
			{
				return GetSelectedEntry().Pkcs12Source.GetPrimaryKey();
			}
			if (HasKeyPair())
			{
				return GetSelectedEntry().KeyPair.Key;
			}
			if (HasChainEntry())
			{
				return GetSelectedEntry().Chain.FirstEntry.Certificate;
			}
			if (HasCertificate())
			{
				return GetSelectedEntry().Certificate.Certificate;
			}
			if (HasCertificateBag())
			{
				return GetSelectedEntry().CertReference.Certificate;
			}
			if (HasWrappedEntry())
			{
				return GetSelectedEntry().SafeBag.Certificate;
			}
			return null;
		}

		/// <summary>
		/// resultCode is not cleared, so it keeps the last import's value.
		/// </summary>
		public void Reset()
		{
			entries.Clear();
			subject = "";
			encodedData = CryptoProviderBase.emptyBytes;
			filePath = "";
			friendlyNameBuilder.Reset();
			selectedIndex = -1;
		}

		/// <summary>
		/// The string becomes bytes through StringUtil.BytesOf and is parsed with auto-detection
		/// and an empty password.
		/// </summary>
		public void ImportFromBase64(string a)
		{
			ImportBytes(StringUtil.BytesOf(a), true, "");
		}

		/// <summary>
		/// ParseKeyDataCore reports two results through one-element arrays: the detected type, and
		/// whether data named a file path.
		/// </summary>
		public void ImportBytes(byte[] data, bool autoDetect, string password)
		{
			int[] detectedType = new int[1];
			bool[] wasPath = new bool[1];
			CertificateIssuer.ParseKeyDataCore(this, data, autoDetect, password, friendlyNameBuilder, wasPath, detectedType);
			resultCode = detectedType[0];
			// When data named a path, filePath keeps the UTF-8 path text and encodedData holds the
			// file's bytes instead.
			if (wasPath[0])
			{
				filePath = StringUtil.Utf8Text(data);
				encodedData = CertificateIssuer.ReadFileBytes2(filePath);
			}
			else
			{
				encodedData = data;
			}
		}

		public void AddEntry(CollectionEntry a)
		{
			entries.Add(a);
		}

		/// <summary>
		/// Wraps the key in a new entry whose other fields stay null.
		/// </summary>
		public void AddKey(KeyStore a)
		{
			CollectionEntry entry = new CollectionEntry();
			entry.Key = a;
			entries.Add(entry);
		}

		/// <summary>
		/// Removes only the first key entry whose GetKeyName equals the argument. The break avoids
		/// the index shift that RemoveAt causes. Entries without a Key never match.
		/// </summary>
		public void RemoveByThumbprint(string a)
		{
			for (int i = 0; i < entries.Count; i++)
			{
				CollectionEntry entry = (CollectionEntry)entries[i];
				if (entry.Key != null && entry.Key.GetKeyName().Equals(a))
				{
					entries.RemoveAt(i);
					break;
				}
			}
		}

		/// <summary>
		/// Uses the same match as RemoveByThumbprint (the first key entry by GetKeyName) and
		/// returns null when there is none.
		/// </summary>
		public KeyStore FindKeyByThumbprint(string a)
		{
			for (int i = 0; i < entries.Count; i++)
			{
				CollectionEntry entry = (CollectionEntry)entries[i];
				if (entry.Key != null && entry.Key.GetKeyName().Equals(a))
				{
					return entry.Key;
				}
			}
			return null;
		}

		/// <summary>
		/// Each entry contributes from one source only, chosen in this order: all PKCS#12
		/// certificates, all chain certificates, the plain certificate, the key pair's certificate,
		/// a referenced certificate, all safe-bag certificates, then a key's JWK-CertChain
		/// metadata. Store certificates are wrapped in new CertificateEntry2 objects, while single
		/// certificates are added as the existing objects. For example, a PFX holding three
		/// certificates plus a key-only entry without metadata gives three results.
		/// </summary>
		public ObjectList2 GetCertificates()
		{
			int i = 0;
			ObjectList2 certificates = new ObjectList2();
			for (; i < entries.Count; i++)
			{
				CollectionEntry entry = (CollectionEntry)entries[i];
				if (entry.Pkcs12Source != null)
				{
					int j = 0;
					while (j < entry.Pkcs12Source.Certificates.Count)
					{
						certificates.Add(new CertificateEntry2((ExtendedCertificateOrCertificate)entry.Pkcs12Source.Certificates[j]));
						j++;
					}
					continue;
				}
				if (entry.Chain != null)
				{
					int k = 0;
					while (k < entry.Chain.CertificateList.Count)
					{
						certificates.Add(new CertificateEntry2((ExtendedCertificateOrCertificate)entry.Chain.CertificateList[k]));
						k++;
					}
					continue;
				}
				if (entry.Certificate != null)
				{
					certificates.Add(entry.Certificate);
					continue;
				}
				if (entry.KeyPair != null)
				{
					certificates.Add(entry.KeyPair.Certificate);
					continue;
				}
				if (entry.CertReference != null && entry.CertReference.Entry != null)
				{
					certificates.Add(entry.CertReference.Entry);
					continue;
				}
				if (entry.SafeBag != null)
				{
					for (int l = 0; l < entry.SafeBag.CertificateList.Count; l++)
					{
						certificates.Add(new CertificateEntry2((ExtendedCertificateOrCertificate)entry.SafeBag.CertificateList[l]));
					}
					continue;
				}
				// Each string in the metadata array is read with GetPemBlockBytes under the
				// CERTIFICATE label.
				if (entry.Key != null && NetHelpers.SyncContains(entry.Key.metadata, "JWK-CertChain"))
				{
					string[] array = (string[])NetHelpers.SyncGet(entry.Key.metadata, "JWK-CertChain");
					for (int m = 0; m < array.Length; m++)
					{
						certificates.Add(new CertificateEntry2(CertificateIssuer.GetPemBlockBytes(array[m], "CERTIFICATE")));
					}
				}
			}
			return certificates;
		}

		public string GetFriendlyName()
		{
			return friendlyNameBuilder.AsString();
		}

		/// <summary>
		/// Acts only on a selected PKCS#12 entry. EnsurePrimaryKey loads that entry's first private
		/// key when Load matched none.
		/// </summary>
		public void AssignFirstKey()
		{
			if (HasPkcs12Source())
			{
				GetSelectedEntry().Pkcs12Source.EnsurePrimaryKey();
			}
		}

		/// <summary>
		/// For each key entry with required values, every plain-certificate entry whose certificate
		/// MatchesKey a clone of that key becomes a KeyPair entry. Its Certificate field is then
		/// cleared, so SelectedCertificate and GetCertificates reach it through KeyPair. One key
		/// can pair with several certificates, and the key entry itself stays in the list.
		/// </summary>
		public bool LinkKeyCertificates()
		{
			StringList moved = new StringList();
			for (int i = 0; i < entries.Count; i++)
			{
				if (GetEntry(i).Key != null && GetEntry(i).Key.HasRequiredValues())
				{
					KeyStore clone = GetEntry(i).Key.Clone();
					for (int j = 0; j < entries.Count; j++)
					{
						if (GetEntry(j).Certificate != null && GetEntry(j).Certificate.Certificate.MatchesKey(clone))
						{
							KeyCertificatePair pair = new KeyCertificatePair();
							pair.Key = GetEntry(i).Key;
							pair.Certificate = GetEntry(j).Certificate;
							GetEntry(j).KeyPair = pair;
							GetEntry(j).Certificate = null;
							moved.Delete(j);
						}
					}
				}
			}
			// The moved entries are taken before any move, and each is found again by reference so
			// earlier moves cannot shift which entry is moved next; each is inserted at position 0.
			CollectionEntry[] movedEntries = new CollectionEntry[moved.Size()];
			for (int num = 0; num < movedEntries.Length; num++) movedEntries[num] = GetEntry(moved.NumberAt(num));
			for (int num = movedEntries.Length - 1; num >= 0; num--)
			{
				entries.Remove(movedEntries[num]);
				entries.S(movedEntries[num], 0);
			}
			return moved.Size() > 0;
		}

		/// <summary>The short name the signer uses for GetActiveKey.</summary>
		public KeyStore ActiveKey()
		{
			return GetActiveKey();
		}
	}
}
