/*
 * Wraps one certificate drawn from a certificate store that is picked by a numeric store type, and
 * exposes its metadata, extensions, keys and fingerprints. Every data-taking constructor funnels
 * into the six-argument one. That constructor may probe a type-99 store and may fold a
 * "thumbprint=" subject into the configuration text. It then applies the configuration and calls
 * Load. Load builds a store provider through CreateStore, resolves certInfo by thumbprint or
 * subject, and for most store types also parses the store data into a CertificateStore2 used for
 * export and chain building. Store setters work only before loading, extension setters only while
 * editable, and Dispose releases the provider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
namespace CloudStorage2
{
	/// <summary>
	/// Two flags gate changes: loaded blocks the store setters once a certificate is resolved, and
	/// editable, true only after the default constructor or SetEditable(true), guards the extension
	/// and key-usage setters.
	/// </summary>
	internal sealed class Certificate4 : BaseCertificate, IDescriptiveSerializable, IDisposable
	{
		/// <summary>
		/// GetShouldSerialize below returns true unconditionally, so these four properties are
		/// always offered for descriptive serialization.
		/// </summary>
		string[] IDescriptiveSerializable.GetDescriptiveProps()
		{
			string[] props = { "StoreType", "Store", "StorePassword", "Subject" };
			return props;
		}
		bool IDescriptiveSerializable.GetShouldSerialize()
		{
			return true;
		}
		/// <summary>
		/// Nulling the field makes a second Dispose a no-op, and afterwards the provider-based
		/// getters fall back to their empty defaults.
		/// </summary>
		public void Dispose()
		{
			if (storeProvider != null)
			{
				storeProvider.CloseStore();
				storeProvider.Dispose();
				storeProvider = null;
			}
		}
		/// <summary>
		/// Encoded certificate bytes handed to the provider lookups. GetPemBytes fills this when it
		/// is empty, so lookups made after that call receive the cached PEM or raw bytes instead.
		/// </summary>
		private byte[] encodedData = EnvironmentInfo.EmptyBytes;
		/// <summary>
		/// Store data stays the UTF-8 bytes of "MY" until Load or a store setter replaces it.
		/// </summary>
		private byte[] storeData = ByteArrayHelper.Utf8Bytes("MY");
		private string lastPassword = "";
		private string loadedSubject = "";
		private string storePassword = "";
		private string subject = "";
		/// <summary>
		/// -1 marks "not computed yet". GetKeyAlgorithmCode caches its first result here and never
		/// recomputes it.
		/// </summary>
		private int keyAlgorithm = -1;
		private int storeType = 0;
		/// <summary>
		/// Parsed certificate metadata. Most getters return an empty value when this is null.
		/// </summary>
		private ProviderSettings certInfo = null;
		private ObjectList extensions = null;
		private IClientConnection storeProvider = null;
		/// <summary>
		/// Second parse of the store data, made in Load or SetAlias, or built lazily by
		/// ExportCertificate. BuildChain uses it to decide whether the store's own certificates can
		/// be chain candidates.
		/// </summary>
		private CertificateStore2 certificateStore = null;
		private bool editable = false;
		private bool loaded = false;
		/// <summary>
		/// A value of 1 makes GetSubjectName and GetIssuerName return the encoded
		/// distinguished-name form. Any other value gives the default form.
		/// </summary>
		private int dnFormat = 0;
		/// <summary>
		/// Starts true only when platform security is off. Config or the type-99 probe can change
		/// it, and IsStoreAccessible reads it to decide whether CreateStore may use SystemStore.
		/// </summary>
		private bool useInternalSecurityApi = CryptoBase.UsePlatformSecurity ? false : true;
		private bool persistPfxKey = true;
		private bool loadAnyPfxKey = false;
		private string thumbprint = "";
		private string config = "";
		/// <summary>
		/// When true, Load and SetAlias parse the store data a second time into certificateStore
		/// for every store type except 0 and 1.
		/// </summary>
		private bool initMyCertStore = true;
		/// <summary>
		/// Eight single-bit masks from 0x80 down to 0x1, the bits of one byte in
		/// most-significant-first order.
		/// </summary>
		protected internal static int[] KeyUsageBits = {
			0x80,
			0x40,
			0x20,
			0x10,
			0x8,
			0x4,
			0x2,
			0x1
		};
		/// <summary>
		/// Key usage names in the X.509 KeyUsage bit order, starting with Digital Signature at bit
		/// 0.
		/// </summary>
		protected internal static string[] KeyUsageNames = {
			"Digital Signature",
			"Non-Repudiation",
			"Key Encipherment",
			"Data Encipherment",
			"Key Agreement",
			"Certificate Signing",
			"CRL Signing",
			"Encipher Only",
			"Decipher Only"
		};
		/// <summary>
		/// Produces an editable, unloaded instance with an empty ProviderSettings. The main
		/// constructor also starts from here before it marks itself read-only.
		/// </summary>
		public Certificate4()
		{
			editable = true;
			certInfo = new ProviderSettings();
		}
		/// <summary>
		/// Wraps already-resolved settings without a store provider, so the provider-based getters
		/// return empty defaults.
		/// </summary>
		public Certificate4(ProviderSettings settings)
		{
			certInfo = settings;
			editable = false;
		}
		public Certificate4(int storeType, byte[] store, string storePassword, string subject, byte[] encoded)
			: this(storeType, store, storePassword, subject, encoded, "")
		{
		}
		/// <summary>
		/// Order matters here: the configuration must be applied before Load, because Load and
		/// CreateStore read thumbprint, persistPfxKey, loadAnyPfxKey and initMyCertStore.
		/// </summary>
		public Certificate4(int storeType, byte[] store, string storePassword, string subject, byte[] encoded, string configuration)
			: this()
		{
			editable = false;
			// Type 99 asks for detection. The store is parsed once and its GetPosition result
			// replaces the type. If parsing throws, the exception is swallowed and 99 is kept,
			// which CreateStore then treats like any type of 6 or more.
			if (storeType == 99)
			{
				try
				{
					CertificateStore2 probe = new CertificateStore2();
					probe.LoadFromBytes(store, true, storePassword);
					storeType = probe.GetPosition();
					if (probe.HasPkcs12Entry() && (probe.GetKeyMaterial().IsEc() || probe.GetKeyMaterial().IsEd()))
					{
						useInternalSecurityApi = true;
					}
				}
				catch (Exception)
				{
				}
			}
			// Spaces are removed and the text is lowercased before the test, so a subject such as
			// "Thumbprint = AB12" matches. The subject line is then prepended to the
			// configuration, where ApplyConfig reads it as the Thumbprint entry, and the subject
			// becomes "*".
			if (subject.Replace(" ", "").Trim().ToLower(CultureInfo.InvariantCulture).StartsWith("thumbprint=", StringComparison.Ordinal))
			{
				configuration = subject + "\n" + configuration;
				subject = "*";
			}
			ApplyConfig(configuration, false);
			Load(storeType, store, storePassword, subject, encoded);
		}
		public Certificate4(int storeType, byte[] store, string storePassword, string subject)
			: this(storeType, store, storePassword, subject, EnvironmentInfo.EmptyBytes)
		{
		}
		public Certificate4(int storeType, byte[] store, string storePassword, string subject, string configuration)
			: this(storeType, store, storePassword, subject, EnvironmentInfo.EmptyBytes, configuration)
		{
		}
		public Certificate4(int storeType, string store, string storePassword, string subject)
			: this(storeType, ByteArrayHelper.ToUtf8Bytes(store), storePassword, subject, EnvironmentInfo.EmptyBytes)
		{
		}
		public Certificate4(int storeType, string store, string storePassword, string subject, string configuration)
			: this(storeType, ByteArrayHelper.ToUtf8Bytes(store), storePassword, subject, EnvironmentInfo.EmptyBytes, configuration)
		{
		}
		public Certificate4(int storeType, string store, string storePassword, byte[] encoded)
			: this(storeType, ByteArrayHelper.ToUtf8Bytes(store), storePassword, "", encoded)
		{
		}
		public Certificate4(int storeType, byte[] store, string storePassword, byte[] encoded)
			: this(storeType, store, storePassword, "", encoded)
		{
		}
		/// <summary>
		/// Raw bytes are loaded as store type 9 with subject "*". BuildChain and ComputeFingerprint
		/// use this constructor to wrap certificates and keys they find.
		/// </summary>
		public Certificate4(byte[] encoded)
			: this(9, encoded, "", "*", EnvironmentInfo.EmptyBytes)
		{
		}
		/// <summary>
		/// Text is converted to UTF-8 and loaded as store type 8 with subject "*".
		/// </summary>
		public Certificate4(string encoded)
			: this(8, ByteArrayHelper.ToUtf8Bytes(encoded), "", "*", EnvironmentInfo.EmptyBytes)
		{
		}
		/// <summary>
		/// Records the configuration text, then reads it one line per entry, treating a trailing
		/// "\r" as part of the line break. A single unrecognised name aborts with a CryptoException
		/// 202, and entries read before that line stay applied.
		/// </summary>
		private void ApplyConfig(string configuration, bool reload)
		{
			config = configuration;
			if (ByteArrayHelper.IsEmptyText(configuration))
				return;
			string[] lines = ByteArrayHelper.SplitText(configuration, "\n", true, false);
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i];
				if (line.EndsWith("\r", StringComparison.Ordinal))
					line = ByteArrayHelper.SubstringBetween(line, 0, line.Length - 1);
				ConfigEntry entry = new ConfigEntry(line);
				if (entry.HasName("PersistPFXKey"))
				{
					persistPfxKey = entry.AsBool();
				}
				else
					if (entry.HasName("UseInternalSecurityAPI"))
				{
					useInternalSecurityApi = entry.AsBool();
				}
				else
					if (entry.HasName("DNFormat"))
				{
					dnFormat = entry.AsInt();
				}
				else
					if (entry.HasName("InitMyCertStore"))
				{
					initMyCertStore = entry.AsBool();
				}
				else
					if (entry.HasName("Thumbprint"))
				{
					thumbprint = entry.Text();
				}
				else
					if (entry.HasName("LoadAnyPFXKey"))
				{
					loadAnyPfxKey = entry.AsBool();
				}
				else
				{
					throw new CryptoException(202, "Unknown config property name \"" + entry.WithoutTarget() +
					              "\".");
				}
			}
			// Reloading reuses the stored store fields, so the new settings take effect on a fresh
			// provider and lookup.
			if (reload)
				Load(storeType, storeData, storePassword, subject, encodedData);
		}
		/// <summary>
		/// Copies the store inputs into fields, creates the provider, and resolves certInfo. It
		/// sets loaded last, so any throw before that leaves the store setters usable.
		/// </summary>
		private void Load(int type, byte[] data, string password, string subjectName, byte[] encoded)
		{
			storeType = type;
			storeData = ByteArrayHelper.CloneBytes(data);
			storePassword = password;
			subject = subjectName;
			encodedData = ByteArrayHelper.CloneBytes(encoded);
			lastPassword = password;
			this.CreateStore();
			// A configured thumbprint takes precedence, and the subject and encoded bytes are then
			// ignored for the lookup.
			if (thumbprint != null && thumbprint.Length > 0)
			{
				certInfo = storeProvider.FindByThumbprint(thumbprint);
			}
			else
			{
				certInfo = storeProvider.FindCertificate(subjectName, encoded);
			}
			// Off Windows, store types 0 and 1 report a missing certificate as a certInfo with an
			// empty public-key algorithm, and this check turns that into error 272.
			if (!CryptoBase.IsWindowsPlatform() && (type == 0 || type == 1) && ByteArrayHelper.IsEmptyText(certInfo.GetPublicKeyAlgorithm()))
			{
				throw new CryptoException(272, "Cannot find specified certificate.");
			}
			// The store bytes are parsed again here. The second argument is true when
			// KeyCertificateCodec recognises the type as a supported format code, and
			// loadAnyPfxKey forces a private key to be present.
			if (initMyCertStore && type != 0 && type != 1)
			{
				certificateStore = new CertificateStore2();
				certificateStore.LoadFromBytes(data, KeyCertificateCodec.IsSupportedFormatCode(type), password);
				certificateStore.SelectBySubject(subjectName);
				if (loadAnyPfxKey)
					certificateStore.EnsurePrivateKey();
			}
			loadedSubject = subjectName;
			loaded = true;
		}
		/// <summary>
		/// Picks the provider class from storeType in a fixed order, then opens it with the current
		/// store data and password. Types 11 and 12 are checked first, so they never reach the "6
		/// or more" branch. SystemStore is chosen for every other type when running on Windows and
		/// IsStoreAccessible is false.
		/// </summary>
		private void CreateStore()
		{
			if (storeType == 11 || storeType == 12)
			{
				storeProvider = new Pkcs7CertificateStore();
			}
			else
				if (!IsStoreAccessible() && CryptoBase.IsWindowsPlatform())
			{
				storeProvider = new SystemStore();
				((SystemStore)storeProvider).SetPersistKey(persistPfxKey);
				if (CryptoBase.UseFipsCompliantApi)
				{
					if (storeType == 3 || storeType == 2)
					{
						PkcsStoreProvider pemStore = new PkcsStoreProvider(loadAnyPfxKey);
						pemStore.OpenStore(storeType, storeData, storePassword);
					}
				}
			}
			else
				if (storeType == 0 || storeType == 1)
			{
				storeProvider = new ManagedCertificateStore();
			}
			else
				if (storeType >= 6)
			{
				storeProvider = new CertificateStoreBase2();
			}
			else
				if (storeType == 3 || storeType == 2)
			{
				storeProvider = new PkcsStoreProvider(loadAnyPfxKey);
			}
			else
			{
				throw new CryptoException(271, "Store type not supported.");
			}
			storeProvider.OpenStore(storeType, storeData, storePassword);
		}
		public IClientConnection GetStoreProvider()
		{
			return storeProvider;
		}
		/// <summary>
		/// Returns a fresh empty table before a provider exists, so callers need not check for
		/// null.
		/// </summary>
		public Hashtable GetStoreProperties()
		{
			return storeProvider == null ? new Hashtable() : storeProvider.CreateAttributes();
		}
		public bool IsEditable()
		{
			return editable;
		}
		public void SetEditable(bool value)
		{
			editable = value;
		}
		public byte[] GetStoreData()
		{
			return storeData;
		}
		public string GetStorePassword()
		{
			return storePassword;
		}
		public int GetStoreType()
		{
			return storeType;
		}
		/// <summary>
		/// This and the store setters below throw error 290 once a certificate has been loaded,
		/// whether through Load, SetAlias or SetPrivateKeyData.
		/// </summary>
		public void SetStoreType(int value)
		{
			if (loaded)
			{
				throw new CryptoException(290, "This field cannot be set if a certificate is already loaded.");
			}
			storeType = value;
		}
		public void SetStoreData(byte[] value)
		{
			if (loaded)
			{
				throw new CryptoException(290, "This field cannot be set if a certificate is already loaded.");
			}
			storeData = ByteArrayHelper.CloneBytes(value);
		}
		/// <summary>
		/// Keeps a copy of only the given slice. For example, offset 2 and length 3 of {9,8,7,6,5}
		/// stores {7,6,5}.
		/// </summary>
		public void SetStoreDataRange(byte[] value, int offset, int length)
		{
			if (loaded)
			{
				throw new CryptoException(290, "This field cannot be set if a certificate is already loaded.");
			}
			storeData = ByteArrayHelper.CopyBytes(value, offset, length);
		}
		/// <summary>
		/// Rebuilds the provider immediately, so the store type and data must already be set when
		/// this is called.
		/// </summary>
		public void SetStorePassword(string value)
		{
			if (loaded)
			{
				throw new CryptoException(290, "This field cannot be set if a certificate is already loaded.");
			}
			storePassword = value;
			lastPassword = value;
			this.CreateStore();
		}
		/// <summary>
		/// Resolves the certificate by alias against the current encodedData. It creates the
		/// provider first if none exists, and it follows the same second-parse rule as Load.
		/// </summary>
		public void SetAlias(string value)
		{
			if (loaded)
			{
				throw new CryptoException(290, "This field cannot be set if a certificate is already loaded.");
			}
			subject = value;
			if (storeProvider == null)
			{
				this.CreateStore();
			}
			certInfo = storeProvider.FindCertificate(value, encodedData);
			if (initMyCertStore && storeType != 0 && storeType != 1)
			{
				certificateStore = new CertificateStore2();
				certificateStore.LoadFromBytes(storeData, KeyCertificateCodec.IsSupportedFormatCode(storeType), storePassword);
				certificateStore.SelectBySubject(value);
				if (loadAnyPfxKey)
					certificateStore.EnsurePrivateKey();
			}
			loaded = true;
		}
		/// <summary>
		/// Needs an existing provider, for example one created by SetStorePassword, and resolves
		/// certInfo by the current subject using the given bytes.
		/// </summary>
		public void SetPrivateKeyData(byte[] value)
		{
			if (loaded)
			{
				throw new CryptoException(290, "This field cannot be set if a certificate is already loaded.");
			}
			if (storeProvider == null)
			{
				throw new CryptoException(271, "This field cannot be set if a certificate is not loaded yet.");
			}
			encodedData = ByteArrayHelper.CloneBytes(value);
			certInfo = storeProvider.FindCertificate(subject, value);
			loaded = true;
		}
		public void SetPrivateKeyDataRange(byte[] value, int offset, int length)
		{
			if (loaded)
			{
				throw new CryptoException(290, "This field cannot be set if a certificate is already loaded.");
			}
			encodedData = ByteArrayHelper.CopyBytes(value, offset, length);
			certInfo = storeProvider.FindCertificate(subject, encodedData);
			loaded = true;
		}
		/// <summary>
		/// Returns the cached store when one exists. Otherwise, for SystemStore and
		/// ManagedCertificateStore providers, it exports a PFX protected by the store password,
		/// parses it with that password and selects the subject. A failed export is swallowed, and
		/// when neither path succeeds the call ends with error 288.
		/// </summary>
		public CertificateStore2 ExportCertificate()
		{
			if (certificateStore == null)
			{
				certificateStore = new CertificateStore2();
				if (storeProvider is SystemStore)
				{
					SystemStore systemStore = (SystemStore)storeProvider;
					try
					{
						byte[] pfx = systemStore.ExportPfx(storePassword);
						certificateStore.LoadFromBytes(pfx, false, storePassword);
						certificateStore.SelectBySubject(subject);
						return certificateStore;
					}
					catch (Exception)
					{
						// fall through
					}
				}
				if (storeProvider is ManagedCertificateStore)
				{
					ManagedCertificateStore userStore = (ManagedCertificateStore)storeProvider;
					try
					{
						byte[] pfx = userStore.ExportPfx(storePassword);
						certificateStore.LoadFromBytes(pfx, false, storePassword);
						certificateStore.SelectBySubject(subject);
						return certificateStore;
					}
					catch (Exception)
					{
						// fall through
					}
				}
				throw new CryptoException(288, "Cannot export certificate.");
			}
			return certificateStore;
		}
		/// <summary>
		/// SystemStore providers and instances without a parsed store delegate to the provider's
		/// own chain. Otherwise the candidates are every certificate in the parsed store, wrapped
		/// as type-9 instances, plus any extra certificates passed in. Any failure is rethrown as
		/// error 274.
		/// </summary>
		public Certificate4[] BuildChain(ObjectList additional)
		{
			if (storeProvider is SystemStore)
			{
				return GetChain();
			}
			else
				if (certificateStore == null)
			{
				return GetChain();
			}
			else
			{
				try
				{
					List<Certificate4> candidates = new List<Certificate4>();
					ObjectList chain = new ObjectList();
					ObjectList stored = certificateStore.GetCertificates();
					for (int i = 0; i < stored.Count; i++)
					{
						candidates.Add(new Certificate4(((CertificateWrapper)stored[i]).GetEncoded()));
					}
					if (additional != null && additional.Count > 0)
					{
						for (int i = 0; i < additional.Count; i++)
						{
							candidates.Add((Certificate4)additional[i]);
						}
					}
					KeyCertificateCodec.BuildCertificateChain(this, candidates, chain);
					return (Certificate4[])chain.ToArray(typeof(Certificate4));
				}
				catch (Exception ex)
				{
					throw new CryptoException(274, "Unable to retrieve certificate chain: " + CryptoException.ExceptionMessage(ex));
				}
			}
		}
		/// <summary>
		/// Returns null rather than an empty array when no provider exists, and wraps provider
		/// failures in error 274.
		/// </summary>
		public Certificate4[] GetChain()
		{
			if (storeProvider == null)
			{
				return null;
			}
			try
			{
				return storeProvider.GetCertificateChain(certInfo.GetStoreAlias());
			}
			catch (Exception ex)
			{
				throw new CryptoException(274, "Unable to retrieve certificate chain: " + CryptoException.ExceptionMessage(ex));
			}
		}
		/// <summary>
		/// The codec's ReservedCounter switches the format: a value of 1 gives the export form, and
		/// any other value gives PEM.
		/// </summary>
		public byte[] GetEncodedCertificate()
		{
			if (KeyCertificateCodec.ReservedCounter == 1)
				return GetCertificateData();
			else
				return GetPemBytes();
		}
		/// <summary>
		/// Caches its result in encodedData. Types 13 and 10 keep the raw bytes. Other types
		/// convert non-empty DER to PEM under the "CERTIFICATE" label. An empty raw certificate
		/// leaves encodedData empty, so the next call tries again.
		/// </summary>
		public byte[] GetPemBytes()
		{
			if (encodedData == null || encodedData.Length == 0)
			{
				byte[] raw = GetRawCertificate();
				if (storeType == 13 || storeType == 10)
				{
					encodedData = raw;
				}
				else
					if (raw.Length != 0)
				{
					encodedData = ByteArrayHelper.DerToPem(raw, "CERTIFICATE");
				}
			}
			return encodedData;
		}
		public byte[] GetCertificateData()
		{
			return GetExportData(true);
		}
		/// <summary>
		/// Returns key XML when certInfo reports itself constructed or the subject name is empty.
		/// Otherwise it returns the raw certificate as Base64 inside X509Data/X509Certificate
		/// elements. The result is UTF-8 and is empty when no certInfo exists.
		/// </summary>
		public byte[] GetExportData(bool includePrivate)
		{
			if (certInfo == null)
			{
				return EnvironmentInfo.EmptyBytes;
			}
			byte[] raw = GetRawCertificate();
			string text = "";
			// With includePrivate set, the private-key XML is tried first. It is empty unless a
			// key is stored, and in that case the public-key XML from GetCommonName is used
			// instead.
			if (certInfo.IsConstructed() || GetSubjectName() == "")
			{
				if (includePrivate)
					text = GetSimpleName();
				if (ByteArrayHelper.IsEmptyText(text))
					text = GetCommonName();
			}
			else
			{
				text = "<X509Data><X509Certificate>";
				text += ByteArrayHelper.Utf8String(ByteArrayHelper.Base64Lines(raw, 0, raw.Length, true, 72));
				text += "</X509Certificate></X509Data>";
			}
			return ByteArrayHelper.Utf8Bytes(text);
		}
		public byte[] GetRawCertificate()
		{
			return certInfo == null ? EnvironmentInfo.EmptyBytes : certInfo.GetEncoded();
		}
		public string GetSubjectAltNames()
		{
			string s = "";
			byte[] data = GetExtension("2.5.29.17");
			if (data != null && data.Length != 0)
			{
				GeneralNames2 names = new GeneralNames2();
				names.ReadAll(data);
				for (int i = 0; i < names.GetChildCount(); i++)
				{
					GeneralName2 name = (GeneralName2)names.GetChild(i);
					if (name.Value != null)
					{
						if (s.Length > 0)
						{
							s += ", ";
						}
						s += name.Value;
					}
				}
			}
			return s;
		}
		public string GetSubjectAltNamesText()
		{
			byte[] data = GetExtension("2.5.29.17");
			if (data != null && data.Length != 0)
			{
				return KeyCertificateCodec.FormatSubjectAltNames(data);
			}
			else
			{
				return "";
			}
		}
		public void SetSubjectAltNames(string value)
		{
			GeneralNames2 names = KeyCertificateCodec.ParseSubjectAltNames(value);
			SetExtension("2.5.29.17", names.GetEncoded());
		}
		/// <summary>
		/// Loads the extension list on first use, then returns the data of the first entry whose
		/// name equals the OID exactly. Returns an empty array when there is no list or no match.
		/// </summary>
		public byte[] GetExtension(string oid)
		{
			byte[] result = EnvironmentInfo.EmptyBytes;
			if (extensions == null)
			{
				GetExtensions();
			}
			if (extensions != null)
			{
				for (int i = 0; i < extensions.Count; i++)
				{
					Envelope record = (Envelope)extensions[i];
					if (oid.Equals(record.GetName()))
					{
						result = record.GetData();
						break;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Replaces the data of the first entry with a matching OID, or appends a new entry holding
		/// a copy of the value. When no extension list can be obtained, because certInfo is null,
		/// the value is dropped without an error.
		/// </summary>
		public void SetExtension(string oid, byte[] value)
		{
			if (!editable)
			{
				throw new CryptoException(202, "This property may not be set when a certificate is loaded.");
			}
			if (extensions == null)
			{
				GetExtensions();
			}
			if (extensions != null)
			{
				for (int i = 0; i < extensions.Count; i++)
				{
					Envelope record = (Envelope)extensions[i];
					if (oid.Equals(record.GetName()))
					{
						record.SetData(value);
						return;
					}
				}
				extensions.Add( new Envelope(oid, ByteArrayHelper.CloneBytes(value), false));
			}
		}
		/// <summary>
		/// The list is fetched from certInfo once and reused, so the setters change this shared
		/// list in place.
		/// </summary>
		public ObjectList GetExtensions()
		{
			if (extensions == null && certInfo != null)
			{
				extensions = certInfo.GetExtensions();
			}
			return extensions;
		}
		public OptionalFlagAndCount GetBasicConstraints()
		{
			byte[] data = GetExtension("2.5.29.19");
			OptionalFlagAndCount constraints = new OptionalFlagAndCount();
			if (data != null && data.Length != 0)
			{
				constraints.Decode(new AsnReader(data));
			}
			return constraints;
		}
		public ObjectList GetCrlDistributionPoints()
		{
			ObjectList points = new ObjectList();
			byte[] data = GetExtension("2.5.29.31");
			if (data.Length == 0)
				return points;
			Asn1Builder sequence = new Asn1Builder(data);
			sequence.ParseEverything();
			for (int i = 0; i < sequence.NumberOfChildren(); i++)
			{
				Asn1Builder point = sequence.Child(i);
				for (int j = 0; j < point.NumberOfChildren(); j++)
				{
					Asn1Builder field = point.Child(j);
					// Only context tag [0] is followed at both levels: distributionPoint, then its
					// fullName. Name-relative forms and points without a name are skipped.
					if (field.ElementType() == 0xA0)
					{
						Asn1Builder name = field.Child(0);
						if (name.ElementType() == 0xA0)
						{
							Asn1Builder fullName = name;
							for (int k = 0; k < fullName.NumberOfChildren(); k++)
								points.Add(ByteArrayHelper.Utf8String(fullName.Child(k).ContentAt(0)));
						}
					}
				}
			}
			return points;
		}
		/// <summary>
		/// Returns a flat list that alternates access-method OID strings and GeneralName2 locations
		/// from the authority information access extension. Two access descriptions therefore give
		/// four entries, and readers step through it by 2.
		/// </summary>
		public ObjectList GetAuthorityInfo()
		{
			ObjectList result = new ObjectList();
			byte[] data = GetExtension("1.3.6.1.5.5.7.1.1");
			if (data != null && data.Length != 0)
			{
				Asn1Builder sequence = new Asn1Builder(data);
				sequence.ParseEverything();
				for (int i = 0; i < sequence.NumberOfChildren(); i++)
				{
					Asn1Builder access = sequence.Child(i);
					String method = access.Child(0).OidString();
					GeneralName2 location = new GeneralName2();
					location.ReadAll(access.Child(1).RawBytes);
					result.Add(method);
					result.Add(location);
				}
			}
			return result;
		}
		/// <summary>
		/// Reports only whether extension OID 1.3.6.1.5.5.7.48.1.5 is present with non-empty data.
		/// No URL is read.
		/// </summary>
		public bool HasOcspUrl()
		{
			byte[] data = GetExtension("1.3.6.1.5.5.7.48.1.5");
			return data != null && data.Length != 0;
		}
		public List<String> GetCrlUrls()
		{
			ObjectList points = GetCrlDistributionPoints();
			List<string> urls = new List<string>();
			for (int i = 0; i < points.Count; i++)
			{
				String point = ((string)points[i]).Trim();
				if (point.StartsWith("http://", StringComparison.Ordinal) ||
				    point.StartsWith("https://", StringComparison.Ordinal))
				{
					urls.Add(point);
				}
			}
			return urls;
		}
		/// <summary>
		/// Returns the first OCSP access location (1.3.6.1.5.5.7.48.1) whose value starts with an
		/// HTTP(S) prefix, or "".
		/// </summary>
		public String GetOcspUrl()
		{
			ObjectList info = GetAuthorityInfo();
			for (int i = 0; i < info.Count; i += 2)
			{
				String oid = (String)info[i];
				GeneralName2 text = (GeneralName2)info[i + 1];
				if (oid.Equals("1.3.6.1.5.5.7.48.1") &&
				    (text.Value.StartsWith("http://", StringComparison.Ordinal) ||
				     text.Value.StartsWith("https://", StringComparison.Ordinal)))
				{
					return text.Value;
				}
			}
			return "";
		}
		/// <summary>
		/// Same search as GetOcspUrl, but for the CA issuers access method (1.3.6.1.5.5.7.48.2).
		/// </summary>
		public String GetCaIssuersUrl()
		{
			ObjectList info = GetAuthorityInfo();
			for (int i = 0; i < info.Count; i += 2)
			{
				String oid = (String)info[i];
				GeneralName2 text = (GeneralName2)info[i + 1];
				if (oid.Equals("1.3.6.1.5.5.7.48.2") &&
				    (text.Value.StartsWith("http://", StringComparison.Ordinal) ||
				     text.Value.StartsWith("https://", StringComparison.Ordinal)))
				{
					return text.Value;
				}
			}
			return "";
		}
		public String GetExtendedKeyUsage()
		{
			byte[] data = GetExtension("2.5.29.37");
			return KeyCertificateCodec.FormatExtendedKeyUsage(data);
		}
		public void SetExtendedKeyUsage(String value)
		{
			if (!editable)
			{
				throw new CryptoException(202, "This property may not be set when a certificate is loaded.");
			}
			SetExtension("2.5.29.37", KeyCertificateCodec.EncodeExtendedKeyUsage(value));
		}
		public String GetIssuer()
		{
			return certInfo == null ? "" : certInfo.GetFriendlyName();
		}
		public String GetValidFrom()
		{
			return certInfo == null ? "" : certInfo.GetEffectiveDate();
		}
		public String GetValidTo()
		{
			return certInfo == null ? "" : certInfo.GetExpirationDate();
		}
		/// <summary>
		/// Compares the given date, or the current time when the text is empty, against the
		/// validity window. It returns -1 before ValidFrom, 1 after ValidTo and 0 inside, with both
		/// boundaries counted as valid.
		/// </summary>
		public int CheckValidity(String date)
		{
			DateTime moment = DateValue.ParseUniversal(DateValue.FormatNow("dd-MMM-yyyy HH:mm:ss"));
			if (!ByteArrayHelper.IsEmptyText(date))
			{
				moment = DateValue.ParseUniversal(date);
			}
			DateTime validFrom = DateValue.ParseUniversal(GetValidFrom());
			DateTime validTo = DateValue.ParseUniversal(GetValidTo());
			if (moment.CompareTo(validFrom) < 0)
			{
				return -1;
			}
			else if (moment.CompareTo(validTo) > 0)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
		/// <summary>
		/// Before any certificate is resolved, this returns the subject string that was requested
		/// rather than one read from a certificate.
		/// </summary>
		public String GetSubjectName()
		{
			if (certInfo == null)
			{
				return subject;
			}
			else
				if (dnFormat == 1)
			{
				return certInfo.GetSubjectEncoded();
			}
			else
			{
				return certInfo.GetCertificateSubject();
			}
		}
		public String GetIssuerName()
		{
			if (certInfo == null)
			{
				return "";
			}
			else
				if (dnFormat == 1)
			{
				return certInfo.GetIssuerEncoded();
			}
			else
			{
				return certInfo.GetCertificateIssuer();
			}
		}
		/// <summary>
		/// Returns "" off Windows or without a provider, and otherwise asks the provider for the
		/// key container of the certificate's store alias.
		/// </summary>
		public String GetKeyStoreAlias()
		{
			if (!CryptoBase.IsWindowsPlatform() || storeProvider == null)
			{
				return "";
			}
			else
			{
				return storeProvider.GetKeyContainerName(certInfo.GetStoreAlias());
			}
		}
		/// <summary>
		/// Requires certInfo to be set whenever a provider exists, because the alias is read from
		/// it.
		/// </summary>
		public bool IsKeyStored()
		{
			if (storeProvider == null)
			{
				return false;
			}
			else
			{
				return storeProvider.HasPrivateKey(certInfo.GetStoreAlias());
			}
		}
		/// <summary>
		/// Both display-name getters switch on the codec's ReservedCounter in the same way
		/// GetEncodedCertificate does.
		/// </summary>
		public String GetDisplayName()
		{
			if (KeyCertificateCodec.ReservedCounter == 1)
				return GetSimpleName();
			else
				return GetUniqueName();
		}
		public String GetFriendlyName()
		{
			if (KeyCertificateCodec.ReservedCounter == 1)
				return GetCommonName();
			else
				return GetKeyName();
		}
		public String GetUniqueName()
		{
			if (storeProvider == null)
			{
				return "";
			}
			else
			{
				return storeProvider.ExportPrivateKeyPem(certInfo.GetStoreAlias());
			}
		}
		public String GetKeyName()
		{
			if (storeProvider == null)
			{
				return "";
			}
			else
			{
				return storeProvider.ExportPublicKeyPem(subject, encodedData);
			}
		}
		/// <summary>
		/// Yields private-key XML only when the provider reports a stored key, and "" otherwise.
		/// </summary>
		public String GetSimpleName()
		{
			if (storeProvider == null || !IsKeyStored())
			{
				return "";
			}
			else
			{
				return KeyCertificateCodec.ExportKeyXml(this, true);
			}
		}
		public String GetCommonName()
		{
			if (storeProvider == null)
			{
				return "";
			}
			else
			{
				return KeyCertificateCodec.ExportKeyXml(this, false);
			}
		}
		/// <summary>
		/// The provider's key spec is used when it is not -1. Otherwise the certificate's algorithm
		/// name is mapped: "" to 0, RSA_RSA to 1, X957_DSA to 2, IdEcPublicKey to 3, EdDSA to 4,
		/// and anything else to 255. With no provider it returns 0 without caching.
		/// </summary>
		public int GetKeyAlgorithmCode()
		{
			if (storeProvider == null)
			{
				return 0;
			}
			if (keyAlgorithm == -1)
			{
				keyAlgorithm = storeProvider.GetKeySpec();
				if (keyAlgorithm == -1)
				{
					String algorithmName = GetKeyAlgorithmName();
					if (algorithmName == null || algorithmName.Length == 0)
					{
						keyAlgorithm = 0;
					}
					else if (algorithmName.Equals("RSA_RSA"))
					{
						keyAlgorithm = 1;
					}
					else if (algorithmName.Equals("X957_DSA"))
					{
						keyAlgorithm = 2;
					}
					else if (algorithmName.Equals("IdEcPublicKey"))
					{
						keyAlgorithm = 3;
					}
					else if (algorithmName.Equals("EdDSA"))
					{
						keyAlgorithm = 4;
					}
					else
					{
						keyAlgorithm = 255;
					}
				}
			}
			return keyAlgorithm;
		}
		public String GetKeyAlgorithmName()
		{
			if (certInfo == null)
			{
				return "";
			}
			else
			{
				return certInfo.GetPublicKeyAlgorithm();
			}
		}
		public int GetKeySize()
		{
			if (certInfo == null)
			{
				return 0;
			}
			else
			{
				return certInfo.GetKeyUsageFlags();
			}
		}
		public string GetSignatureAlgorithm()
		{
			if (certInfo == null)
			{
				return "";
			}
			else
			{
				return certInfo.GetCertificateSerialNumber();
			}
		}
		public String GetHashAlgorithm()
		{
			if (certInfo == null)
			{
				return "";
			}
			else
			{
				return certInfo.GetSignatureAlgorithm();
			}
		}
		/// <summary>
		/// These three thumbprint getters read certInfo without a null check, so certInfo must be
		/// set before they are called.
		/// </summary>
		public String GetContainerName()
		{
			return certInfo.GetThumbprintMD5();
		}
		public String GetProviderName()
		{
			return certInfo.GetThumbprintSHA1();
		}
		public String GetKeyContainer()
		{
			return certInfo.GetThumbprintSHA256();
		}
		public string GetKeyUsageText()
		{
			return KeyCertificateCodec.FormatKeyUsageNames(GetKeyUsageFlags());
		}
		public void SetKeyUsageText(String value)
		{
			if (!editable)
			{
				throw new CryptoException(202, "This property may not be set when a certificate is loaded.");
			}
			SetKeyUsageFlags(KeyCertificateCodec.ParseKeyUsageNames(value));
		}
		public int GetKeyUsageFlags()
		{
			byte[] data = GetExtension("2.5.29.15");
			if (data == null || data.Length == 0)
			{
				return 0;
			}
			else
			{
				Asn1BitString2 bits = new Asn1BitString2();
				bits.ReadAll(data);
				int flags = ByteArrayHelper.ReadBigEndianInt(bits.Content, 0, bits.Content.Length);
				return flags & 0xff;
			}
		}
		/// <summary>
		/// A positive value is stored as a two-byte big-endian bit string, so 0xA0 becomes {0x00,
		/// 0xA0}. Zero or a negative value removes the first key usage entry instead.
		/// </summary>
		public void SetKeyUsageFlags(int value)
		{
			if (!editable)
			{
				throw new CryptoException(202, "This property may not be set when a certificate is loaded.");
			}
			if (value > 0)
			{
				Asn1BitString2 bits = new Asn1BitString2();
				bits.Content = ByteArrayHelper.BigEndianBytes(value, 2);
				SetExtension("2.5.29.15", bits.GetEncoded());
			}
			else
			{
				if (extensions == null)
				{
					GetExtensions();
				}
				if (extensions != null)
				{
					for (int i = 0; i < extensions.Count; i++)
					{
						Envelope record = (Envelope)extensions[i];
						if ("2.5.29.15".Equals(record.GetName()))
						{
							extensions.RemoveAt(i);
							break;
						}
					}
				}
			}
		}
		public String GetSerialNumber()
		{
			return certInfo == null ? "" : certInfo.GetVersion();
		}
		public PublicKeyInfo GetPublicKey()
		{
			return storeProvider == null ? null : storeProvider.GetPrivateKeyParameters(certInfo.GetStoreAlias());
		}
		public PrivateKeyInfo2 GetPrivateKey()
		{
			return storeProvider == null ? null : storeProvider.GetPublicKeyParameters(subject, encodedData);
		}
		/// <summary>
		/// IntPtr.Zero stands for "no provider", so callers should test for it before using the
		/// handle.
		/// </summary>
		public IntPtr GetNativeHandle()
		{
			return storeProvider == null ? IntPtr.Zero : storeProvider.GetHandle();
		}
		public String GetMd5Fingerprint()
		{
			return ComputeFingerprint("MD5");
		}
		public String GetSha1Fingerprint()
		{
			return ComputeFingerprint("SHA1");
		}
		public String GetSha256Fingerprint()
		{
			return ComputeFingerprint("SHA256");
		}
		/// <summary>
		/// Builds an SSH-style public key blob of length-prefixed fields for the key, then hashes
		/// it and formats the digest as colon-separated character pairs. An unknown key algorithm
		/// or a missing key leaves the blob empty, and the result is then "".
		/// </summary>
		public String ComputeFingerprint(String algorithm)
		{
			String fingerprint = "";
			try
			{
				ByteReader writer = new ByteReader();
				PrivateKeyInfo2 key = GetPrivateKey();
				// When the provider gives no key but a public-key PEM exists, that PEM is loaded
				// as a new type-9 certificate and its key is used instead.
				if (key == null && GetKeyName().Length > 0)
				{
					Certificate4 keyCertificate = new Certificate4(ByteArrayHelper.Latin1Bytes(GetKeyName()));
					key = keyCertificate.GetPrivateKey();
				}
				if (key != null)
				{
					if (GetKeyAlgorithmCode() == 1)
					{
						IStreamReader rsaKey = (IStreamReader)key;
						if (rsaKey == null && GetKeyName().Length > 0)
						{
							Certificate4 rsaCertificate = new Certificate4(ByteArrayHelper.Latin1Bytes(GetKeyName()));
							rsaKey = (IStreamReader)rsaCertificate.GetPrivateKey();
						}
						if (rsaKey != null)
						{
							// The RSA layout is the key type name, then the public exponent, then
							// the modulus, with the numbers written as signed big-endian bytes.
							writer.WriteLengthPrefixedString("ssh-rsa");
							writer.WriteLengthPrefixedBytes(rsaKey.GetPublicExponent().ToSignedBytes());
							writer.WriteLengthPrefixedBytes(rsaKey.GetModulus().ToSignedBytes());
						}
					}
					else if (GetKeyAlgorithmCode() == 2)
					{
						IRecordReader dsaKey = (IRecordReader)key;
						if (dsaKey != null)
						{
							writer.WriteLengthPrefixedString("ssh-dss");
							writer.WriteLengthPrefixedBytes(dsaKey.GetParameters().GetPrime().ToSignedBytes());
							writer.WriteLengthPrefixedBytes(dsaKey.GetParameters().GetSubprime().ToSignedBytes());
							writer.WriteLengthPrefixedBytes(dsaKey.GetParameters().GetGenerator().ToSignedBytes());
							writer.WriteLengthPrefixedBytes(dsaKey.GetPublicValue().ToSignedBytes());
						}
					}
					else if (GetKeyAlgorithmCode() == 3)
					{
						IRecordSource ecKey = (IRecordSource)key;
						if (ecKey != null)
						{
							// The X and Y coordinates are padded or trimmed to the curve's field
							// size before the point is encoded. The curve name appears both in the
							// key type and as its own field.
							EcCurveInfo curve = new EcCurveInfo();
							curve.curveId = EcKeyData2.GetCurveIdFromParameters(ecKey.GetCurveParameters());
							curve.publicX = EcCurveInfo.ResizeBigEndian(EcKeyData2.ToBytes(ecKey.GetKeyPair().GetX()), curve.FieldSize());
							curve.publicY = EcCurveInfo.ResizeBigEndian(EcKeyData2.ToBytes(ecKey.GetKeyPair().GetY()), curve.FieldSize());
							String curveName = EcKeyData2.GetCurveName(curve.curveId);
							writer.WriteLengthPrefixedString("ecdsa-sha2-" + curveName);
							writer.WriteLengthPrefixedString(curveName);
							writer.WriteLengthPrefixedBytes(curve.EncodePublicPoint(false));
						}
					}
					else if (GetKeyAlgorithmCode() == 4)
					{
						BitPayload edKey = (BitPayload)key;
						if (edKey != null)
						{
							EcCurveInfo curve = new EcCurveInfo();
							curve.curveId = edKey.GetKeyInfo().GetAlgorithm();
							curve.edPublicValue = edKey.GetPayload();
							// Algorithm id 3 selects "ssh-ed25519", and every other id is written
							// as "ssh-ed448".
							if (curve.curveId == 3)
							{
								writer.WriteLengthPrefixedString("ssh-ed25519");
							}
							else
							{
								writer.WriteLengthPrefixedString("ssh-ed448");
							}
							writer.WriteLengthPrefixedBytes(curve.edPublicValue);
						}
					}
				}
				if (writer.GetLength() > 0)
				{
					byte[] blob = writer.ToArray();
					int hashAlgorithm;
					// The name match ignores case: "SHA1" selects code 7, "SHA256" selects 15, and
					// any other name, including "MD5", falls back to 6.
					if (ByteArrayHelper.SameIgnoringCase(algorithm, "SHA1"))
						hashAlgorithm = 7;
					else if (ByteArrayHelper.SameIgnoringCase(algorithm, "SHA256"))
						hashAlgorithm = 15;
					else
						hashAlgorithm = 6;
					// The digest is produced by the inner EncodeAs call and then re-encoded with
					// code 8, and the loop below reads the result as characters.
					byte[] hex = ByteArrayHelper.EncodeAs(8, ByteArrayHelper.EncodeAs(hashAlgorithm, blob));
					int index = 0;
					// Takes two characters at a time and puts a colon between pairs but not after
					// the last. For example, "a1b2c3" becomes "a1:b2:c3".
					while (index < hex.Length)
					{
						fingerprint += ((char)hex[index++]).ToString();
						fingerprint += ((char)hex[index++]).ToString();
						if (index < hex.Length)
						{
							fingerprint += ":";
						}
					}
				}
			}
			catch (CryptoException)
			{
			}
			// A CryptoException thrown above is swallowed, so the caller gets the empty string.
			// Other exception types, such as a failed cast, propagate.
			return fingerprint;
		}
		/// <summary>
		/// True only when certInfo exists and reports itself constructed, the same condition
		/// GetExportData uses to choose key XML.
		/// </summary>
		public bool HasKeyInformation()
		{
			return certInfo != null && certInfo.IsConstructed();
		}
		/// <summary>
		/// Both getters below go through ExportCertificate, so they throw error 288 when nothing is
		/// cached and the export fails. They return the OID at a fixed path inside the selected
		/// certificate, or "".
		/// </summary>
		public String GetIssuerCommonName()
		{
			CertificateStore2 exported = ExportCertificate();
			
			if (exported.GetCertificate() != null) 
				return exported.GetCertificate().Certificate.SignedOption.SignedContent.Trailer.publicKeyAlgorithm.algorithmOid.Oid;
			else
				return "";
			
		}
		public String GetSubjectCommonName()
		{
			CertificateStore2 exported = ExportCertificate();
			
			if (exported.GetCertificate() != null) 
				return exported.GetCertificate().Certificate.SignedOption.SignedContent.DigestAlgorithms.algorithmOid.Oid;
			else
				return "";
		}
		/// <summary>
		/// False only when platform security is on and the internal API is off. In that case
		/// CreateStore uses SystemStore on Windows for types other than 11 and 12.
		/// </summary>
		public bool IsStoreAccessible()
		{
			return useInternalSecurityApi || !CryptoBase.UsePlatformSecurity;
		}
		public bool IsSmartCardStore()
		{
			return storeType == 20 || storeType == 23;
		}
		/// <summary>
		/// True when this certificate's issuer name matches the other's subject name and the other
		/// certificate's signature check on this one passes. Any exception counts as false.
		/// </summary>
		public bool IsSameCertificate(Certificate4 other)
		{
			try
			{
				return KeyCertificateCodec.DistinguishedNameEquals(GetIssuerName(), other.GetSubjectName()) && KeyCertificateCodec.IsCertificateSignedBy(GetRawCertificate(), other.GetRawCertificate());
			}
			catch (Exception)
			{
				return false;
			}
		}
		/// <summary>
		/// Applies the same issuer and signature test to the certificate itself.
		/// </summary>
		public bool IsEquivalentToSelf()
		{
			return IsSameCertificate(this);
		}
		/// <summary>
		/// MemberwiseClone is a shallow copy, so the clone shares the provider, the parsed store,
		/// the extension list and the byte arrays. Disposing either copy closes the provider for
		/// both.
		/// </summary>
		public override object Clone()
		{
			return MemberwiseClone();
		}
	}
}
