/*
 * Wraps one X.509 certificate loaded from a numbered store type and exposes its fields,
 * extensions, keys, chain and fingerprints. Construction applies the config text with ApplyConfig
 * and then calls LoadCertificate, which records the store parameters, calls CreateStore to pick
 * and open an IClientSession for the store type, and looks the certificate up into certData. Most
 * getters read certData, while key, chain and export operations go through certStore. Extensions
 * are read lazily from certData into a shared list that the setters edit in place. The loaded flag
 * locks the store setters once a certificate has been looked up, and isNew gates every extension
 * and key-usage edit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;

namespace CloudStorage2 {
	/// <summary>
	/// Instances hold an open store in certStore, so Dispose should be called to close it. Clone
	/// shares that store with the copy.
	/// </summary>
	internal sealed class Certificate2 : BaseStream, IDescriptiveProps, IDisposable {
		public Certificate2() {
			// An empty Pkcs12Context gives new certificates a non-null certData, so GetExtensions
			// can load a list that SetExtension then edits.
			isNew = true;
			certData = new Pkcs12Context();
		}

		/// <summary>
		/// Wraps an already parsed context without opening any store. certStore stays null, so the
		/// store-backed getters return empty values or null.
		/// </summary>
		public Certificate2(Pkcs12Context cs) {
			certData = cs;
			isNew = false;
		}

		public Certificate2(int st, byte[] store, string storePassword, string subject, byte[] storePwd) : this(st, store, storePassword, subject, storePwd, "") { }

		/// <summary>
		/// Chains to the parameterless constructor first, so isNew is briefly true and an empty
		/// context is created before being replaced here.
		/// </summary>
		public Certificate2(int st, byte[] store, string storePassword, string subject, byte[] storePwd, string config) : this() {
			isNew = false;

			// detect the real store type when we are passed in SST_BLOB type.
			if (st == 99) {
				// The blob is imported once only to learn its real type. If the import throws, st
				// stays 99 and is passed on unchanged.
				try {
					CertificateCollection blobCert = new CertificateCollection();

					blobCert.ImportBytes(store, true, storePassword);

					// The detected result code replaces st, so CreateStore and LoadCertificate see
					// the real type instead of 99.
					st = blobCert.GetResultCode();
					// PKCS#12 content whose active key is ECDSA or EdDSA forces the internal
					// security API. IsPrivateKeyAllowed then returns true, and CreateStore skips
					// WindowsStore.
					if (blobCert.HasPkcs12Source() && (blobCert.GetActiveKey().IsEcdsa() || blobCert.GetActiveKey().IsEdDsa())) {
						useInternalSecurityApi = true;
					}
				}
				catch (Exception) {
					/* ignore the exception - this means the blob is not valid PFX, so just treat it as an entire PEM file */
				}
			}

			// check for the specially formatted subject.
			if (subject.Replace(" ", "").Trim().ToLower(CultureInfo.InvariantCulture).StartsWith("thumbprint=", StringComparison.Ordinal)) {
				// A subject such as "Thumbprint = AB12" is moved into the config as its own first
				// line, where ApplyConfig stores it in thumbprint. The subject then becomes the
				// "*" wildcard.
				config = subject + "\n" + config;
				subject = "*";
			}

			// Config must be applied before loading because LoadCertificate and CreateStore read
			// thumbprint, initMyCertStore, loadAnyPfxKey and persistPfxKey. Passing false avoids a
			// second load inside ApplyConfig.
			ApplyConfig(config, false);
			LoadCertificate(st, store, storePassword, subject, storePwd);
		}
		public Certificate2(int st, byte[] store, string storePassword, string subject) : this(st, store, storePassword, subject, PlatformInfo.EmptyBytes) { }
		public Certificate2(int st, byte[] store, string storePassword, string subject, string config) : this(st, store, storePassword, subject, PlatformInfo.EmptyBytes, config) { }
		public Certificate2(int st, string store, string storePassword, string subject) : this(st, StringUtil.BytesOf(store), storePassword, subject, PlatformInfo.EmptyBytes) { }
		public Certificate2(int st, string store, string storePassword, string subject, string config) : this(st, StringUtil.BytesOf(store), storePassword, subject, PlatformInfo.EmptyBytes, config) { }

		public Certificate2(int st, string store, string storePassword, byte[] storePwd) : this(st, StringUtil.BytesOf(store), storePassword, "", storePwd) { }
		public Certificate2(int st, byte[] store, string storePassword, byte[] storePwd) : this(st, store, storePassword, "", storePwd) { }

		/// <summary>
		/// Both the raw-blob form and the file-name form use the "*" subject and no subject bytes.
		/// They differ only in the store type code, 9 or 8.
		/// </summary>
		public Certificate2(byte[] blobCert) : this(9, blobCert, "", "*", PlatformInfo.EmptyBytes) { }
		public Certificate2(string fileName) : this(8, StringUtil.BytesOf(fileName), "", "*", PlatformInfo.EmptyBytes) { }

		/// <summary>
		/// Parses newline-separated name=value lines into the option fields. When a is true, it
		/// then reloads the certificate using the stored store parameters.
		/// </summary>
		private void ApplyConfig(string s, bool a) {
			// The raw text is kept even when empty, so config always reflects the last string
			// applied.
			config = s;

			if (StringUtil.IsEmpty(s)) { return; }

			string[] lines = StringUtil.SplitText(s, "\n", true, false);
			for (int i = 0; i < lines.Length; i++) {
				string nextLine = lines[i];
				// Strips one trailing carriage return, so text with CRLF line endings gives the
				// same names and values as LF text.
				if (nextLine.EndsWith("\r", StringComparison.Ordinal)) nextLine = StringUtil.Slice(nextLine, 0, nextLine.Length - 1);
				ApiRequest configParser = new ApiRequest(nextLine);
				if (configParser.NameEquals(@"PersistPFXKey")) {
					persistPfxKey = configParser.ValueAsBool();
				}
				else if (configParser.NameEquals(@"UseInternalSecurityAPI")) {
					useInternalSecurityApi = configParser.ValueAsBool();
				}
				else if (configParser.NameEquals(@"DNFormat")) {
					dnFormat = configParser.ValueAsInt();
				}
				else if (configParser.NameEquals(@"InitMyCertStore")) {
					initMyCertStore = configParser.ValueAsBool();
				}
				else if (configParser.NameEquals(@"Thumbprint")) {
					thumbprint = configParser.ValueString();
				}
				else if (configParser.NameEquals(@"LoadAnyPFXKey")) {
					loadAnyPfxKey = configParser.ValueAsBool();
				}
				else {
					// An unknown name aborts the rest of the lines, but options set by earlier
					// lines stay set.
					throw new CodecException(202, @"Unknown config property name """ + configParser.GetName() + @""".");
				}
			}

			if (a) {
				LoadCertificate(storeType, storeBytes, password, subjectName, encoded);
			}
		}

		/// <summary>
		/// Records copies of the inputs, opens the store and selects certData. A non-empty
		/// thumbprint takes precedence over the subject for the lookup.
		/// </summary>
		private void LoadCertificate(int st, byte[] store, string storePassword, string subject, byte[] storePwd) {
			storeType = st;
			// Both byte arrays are duplicated so that later changes by the caller to its arrays do
			// not alter the stored parameters.
			storeBytes = StringUtil.Duplicate(store);
			password = storePassword;
			subjectName = subject;
			encoded = StringUtil.Duplicate(storePwd);
			lastPassword = storePassword;

			CreateStore();
			if (thumbprint != null && thumbprint.Length > 0) {
				certData = certStore.FindCertificateByThumbprint(thumbprint);
			}
			else
				certData = certStore.FindCertificateBySubject(subject, storePwd);

			// For store types 0 and 1 off Windows, an empty key algorithm name from the lookup is
			// treated as "not found" and raises error 272.
			if (!CryptoProviderBase.IsWindows() && (st == 0 || st == 1) && StringUtil.IsEmpty(certData.GetSecretBagType())) {
				// If we are not on Windows, behave like the regular store types and throw cert not found if we didn't find one.
				throw new CodecException(272, @"Cannot find specified certificate.");
			}
			// Unless InitMyCertStore is off, types other than 0 and 1 also get the store parsed
			// into exportable. ExportCertificate and GetChain then use it directly.
			if (initMyCertStore) {
				if (st != 0 && st != 1) {

					exportable = new CertificateCollection();
					exportable.ImportBytes(store, CertificateIssuer.IsPrivateTag(st), storePassword);
					exportable.SelectBySubject(subject);
					// With LoadAnyPFXKey on, the collection is told to assign the first key it
					// holds.
					if (loadAnyPfxKey)
						exportable.AssignFirstKey();
				}
			}

			loadedSubject = subject;
			// From here on, the store setters throw error 290.
			loaded = true;
		}

		/// <summary>
		/// Chooses the store class from storeType, and the order of the tests matters. Types 11 and
		/// 12 always use Pkcs7Store2. Otherwise, on Windows without private-key access, every
		/// remaining type uses WindowsStore. Elsewhere, 0 and 1 use CertificateStore, 6 and up use
		/// CertificateStoreBase, and 2 and 3 use Pkcs12Store. Any other value, such as 4, 5 or a
		/// negative number, throws error 271.
		/// </summary>
		private void CreateStore() {
			if (storeType == 11 || storeType == 12) {
				certStore = new Pkcs7Store2();
			} else if (!IsPrivateKeyAllowed() && CryptoProviderBase.IsWindows()) {
				certStore = new WindowsStore();
				((WindowsStore)certStore).SetPersistKey(persistPfxKey);

				if (CryptoProviderBase.useFipsCompliant && (storeType == 3 || storeType == 2)) {
					Pkcs12Store cell = new Pkcs12Store(loadAnyPfxKey);
					cell.OpenStore(storeType, storeBytes, password);
				}
			}
			else if (storeType == 0 || storeType == 1) {
				certStore = new CertificateStore();
			}
			else if (storeType >= 6) {
				certStore = new CertificateStoreBase();
			}
			else if (storeType == 3 || storeType == 2) {
				certStore = new Pkcs12Store(loadAnyPfxKey);
			}
			else {
				throw new CodecException(271, "Store type not supported.");
			}

			// Every branch that does not throw reaches this call, so the chosen store is always
			// opened with the current type, bytes and password.
			certStore.OpenStore(storeType, storeBytes, password);
		}

		public Pkcs12Context GetCertData() {
			return certData;
		}

		/// <summary>
		/// Removes the selected certificate's key container through the store. Before that, it
		/// checks only certData; certStore is not checked.
		/// </summary>
		public void RemoveKeyContainer() {
			if (certData != null) {
				certStore.RemoveCertificate(certData.GetCertificateType());
			}
		}

		public IClientSession GetStore() {
			return certStore;
		}

		public Hashtable GetStoreProperties() {
			// Returns an empty table rather than null when no store has been created.
			return certStore == null ? new Hashtable() : certStore.CreateAttributeTable();
		}

		public bool IsNewCertificate() { return isNew; }
		public void SetNew(bool a) { isNew = a; }

		public byte[] GetStoreNameBytes() { return storeBytes; }
		public string GetStoreName() { return password; }
		public int GetStoreType() { return storeType; }
		/// <summary>
		/// This and the following setters share one rule: they may change the store only before a
		/// certificate has been looked up.
		/// </summary>
		public void SetStoreType(int v) {
			if (loaded) {
				throw new CodecException(290, @"This field cannot be set if a certificate is already loaded.");
			}
			else {
				storeType = v;
			}
		}
		public void SetStoreNameBytes(byte[] v) {
			if (loaded) {
				throw new CodecException(290, @"This field cannot be set if a certificate is already loaded.");
			}
			else {
				storeBytes = StringUtil.Duplicate(v);
			}
		}
		public void SetStoreNameBytesRange(byte[] v, int o, int l) {
			if (loaded) {
				throw new CodecException(290, @"This field cannot be set if a certificate is already loaded.");
			}
			else {
				storeBytes = StringUtil.SliceBytes(v, o, l);
			}
		}
		/// <summary>
		/// Sets the store password and reopens the store right away. The type and store bytes
		/// should therefore be set before this call.
		/// </summary>
		public void SetStoreName(string v) {
			if (loaded) {
				throw new CodecException(290, @"This field cannot be set if a certificate is already loaded.");
			}
			else {
				password = v;
				lastPassword = v;
				CreateStore();
			}
		}
		/// <summary>
		/// Finds the certificate by subject, creating the store first if needed. It then fills
		/// exportable under the same rules as LoadCertificate and marks the object loaded.
		/// </summary>
		public void SetLocation(string v) {
			if (loaded) {
				throw new CodecException(290, @"This field cannot be set if a certificate is already loaded.");
			}
			else {
				subjectName = v;
				if (certStore == null) {
					CreateStore();
				}

				certData = certStore.FindCertificateBySubject(v, encoded);

				if (initMyCertStore) {
					if (storeType != 0 && storeType != 1) {

						exportable = new CertificateCollection();
						exportable.ImportBytes(storeBytes, CertificateIssuer.IsPrivateTag(storeType), password);
						exportable.SelectBySubject(v);
						if (loadAnyPfxKey)
							exportable.AssignFirstKey();
					}
				}

				loaded = true;
			}
		}

		/// <summary>
		/// Requires a store to exist already; otherwise it throws error 271. It repeats the subject
		/// lookup with the new subject bytes.
		/// </summary>
		public void SetEncodedData(byte[] v) {
			if (loaded) {
				throw new CodecException(290, @"This field cannot be set if a certificate is already loaded.");
			}
			else if (certStore == null) {
				throw new CodecException(271, @"This field cannot be set if a certificate is not loaded yet.");
			}
			else {
				encoded = StringUtil.Duplicate(v);
				certData = certStore.FindCertificateBySubject(subjectName, v);

				loaded = true;
			}
		}
		/// <summary>
		/// Uses the o..o+l slice of v as the subject bytes for the lookup.
		/// </summary>
		public void SetEncodedDataRange(byte[] v, int o, int l) {
			if (loaded) {
				throw new CodecException(290, @"This field cannot be set if a certificate is already loaded.");
			}
			else {
				encoded = StringUtil.SliceBytes(v, o, l);
				certData = certStore.FindCertificateBySubject(subjectName, encoded);
				loaded = true;
			}
		}

		/// <summary>
		/// Builds a parsed collection once and caches it in exportable. It first tries the
		/// WindowsStore PFX export and then the CertificateStore export. Each failure is swallowed
		/// so that the next source can be tried.
		/// </summary>
		public CertificateCollection ExportCertificate() {
			if (exportable == null) {
				exportable = new CertificateCollection();

				if (certStore is WindowsStore) {
					WindowsStore cbCert = (WindowsStore)certStore;

					try {
						byte[] pfx = cbCert.ExportPfx(password);
						exportable.ImportBytes(pfx, false, password);
						exportable.SelectBySubject(subjectName);
						return exportable;
					}
					catch (Exception) { }
				}

				if (certStore is CertificateStore) {
					CertificateStore csCert = (CertificateStore)certStore;

					try {
						byte[] pem = csCert.ExportPfx(password);
						exportable.ImportBytes(pem, false, password);
						exportable.SelectBySubject(subjectName);
						return exportable;
					}
					catch (Exception) { }
				}

				// The cache is cleared before throwing error 288, so a later call retries the
				// export instead of returning an empty collection.
				exportable = null;
				throw new CodecException(288, @"Cannot export certificate.");
			}
			else {
				return exportable;
			}
		}

		/// <summary>
		/// For WindowsStore, or when nothing has been exported, the store builds the chain.
		/// Otherwise, the exported certificates plus any certificates in cc become candidates for
		/// CertificateIssuer.BuildCertificateChain, which fills result starting from this
		/// certificate.
		/// </summary>
		public Certificate2[] GetChain(ObjectList2 cc) {
			if (certStore is WindowsStore) {
				return GetChainCertificates();
			}
			else if (exportable == null) {
				return GetChainCertificates();
			}
			else {
				try {
					List<Certificate2> chain = new List<Certificate2>();
					ObjectList2 result = new ObjectList2();

					ObjectList2 certs = exportable.GetCertificates();
					for (int i = 0; i < certs.Count; i++)
						chain.Add(new Certificate2(((CertificateEntry2)(certs[i])).GetEncoded()));

					// Append the additional certificates, if the user specified any.
					if (cc != null && cc.Count > 0) {
						for (int i = 0; i < cc.Count; i++)
							chain.Add((Certificate2)cc[i]);
					}

					CertificateIssuer.BuildCertificateChain(this, chain, result);
					return (Certificate2[])(result.ToArray(typeof(Certificate2)));
				}
				catch (Exception ex) {
					throw new CodecException(274, @"Unable to retrieve certificate chain: " + CodecException.FormatMessage(ex));
				}
			}
		}

		/// <summary>
		/// Returns null when there is no store. A store failure is wrapped in error 274 together
		/// with the inner message.
		/// </summary>
		public Certificate2[] GetChainCertificates() {
			if (certStore == null)
				return null;
			else
				try {
					return certStore.GetCertificateChain(certData.GetCertificateType());
				}
				catch (Exception ex) {
					throw new CodecException(274, @"Unable to retrieve certificate chain: " + CodecException.FormatMessage(ex));
				}
		}

		/// <summary>
		/// When CertificateIssuer.Counter is 1, the output is the XML or key form; in every other
		/// case it is the PEM certificate.
		/// </summary>
		public byte[] GetCertificateOutput() {
			if (CertificateIssuer.Counter == 1)
				return GetKeyXml(); // return an XML-formatted message
			else
				return GetRawCertificate();
		}

		/// <summary>
		/// Fills encoded lazily. Store types 13 and 10 keep the raw bytes as they are; other types
		/// wrap them as a PEM "CERTIFICATE" block. Empty raw data leaves encoded empty. The same
		/// field supplies the subject bytes to ExportPublicKey and GetPublicKeyObject, so those
		/// calls see the value set here.
		/// </summary>
		public byte[] GetRawCertificate() {
			if (encoded == null || (encoded).Length == 0) {
				byte[] t = GetRawData();
				if (storeType == 13 || storeType == 10) {
					// already PEM encoded.
					encoded = t;
				}
				else if (t.Length != 0) {
					// convert the binary cert to PEM
					encoded = StringUtil.ToPem(t, "CERTIFICATE");
				}
			}

			return encoded;
		}

		/// <summary>
		/// Packs the raw bytes of every chain certificate into one PKCS#7 signed-data structure and
		/// returns its encoding.
		/// </summary>
		public byte[] GetPkcs7Data() {
			Certificate2[] a = GetChainCertificates();
			EncapsulatedContentInfo c = Pkcs7Store2.NewSignedData();
			for (int i = 0; i < a.Length; i++) {
				Certificate2 x = a[i];
				byte[] b = x.GetRawData();
				Pkcs7Store2.AppendCertificate(c, b);
			}

			return c.GetEncodedBytes();
		}

		public byte[] GetKeyXml() {
			return GetKeyXmlData(true);
		}

		/// <summary>
		/// If certData is dirty or the subject is empty, returns the private key text (only when i
		/// is true), falling back to the public key text. Otherwise returns an X509Data element
		/// holding the base64 certificate in lines of 72 characters, encoded as UTF-8.
		/// </summary>
		public byte[] GetKeyXmlData(bool i) {
			if (certData == null) {
				return PlatformInfo.EmptyBytes;
			}

			byte[] cert = GetRawData();
			string r = "";
			if (certData.GetIsDirty() || GetSubjectName() == "") {
				if (i)
					r = GetPrivateKeyPem();
				if (StringUtil.IsEmpty(r))
					r = GetPublicKeyPem();
			} else {
				r = "<X509Data><X509Certificate>";
				r += StringUtil.FromUtf8(ByteArrayHelper.Base64Lines(cert, 0, cert.Length, true, 72));
				r += "</X509Certificate></X509Data>";
			}

			return StringUtil.EncodeUtf8(r);
		}

		/// <summary>
		/// Returns an empty array, never null, when no context is loaded.
		/// </summary>
		public byte[] GetRawData() {
			if (certData == null) {
				return PlatformInfo.EmptyBytes;
			}
			else
				return certData.GetEncodedBytes();
		}

		/// <summary>
		/// Joins the text of every subjectAltName entry that has one, separated by ", ". For
		/// example, two DNS names a.example and b.example give "a.example, b.example". Entries
		/// without text are skipped.
		/// </summary>
		public string GetAltNames() {
			string r = "";
			byte[] val = GetExtension("2.5.29.17");
			if (val != null && val.Length != 0) {
				ExtensionList res = new ExtensionList();
				res.Decode(val);

				for (int i = 0; i < res.ChildCount(); i++) {
					GeneralName4 n = (GeneralName4)res.GetChild(i);
					if (n.TextValue != null) {
						if (r.Length > 0) {
							r += ", ";
						}

						r += n.TextValue;
					}
				}
			}

			return r;
		}

		public string GetAltNameText() {
			byte[] r = GetExtension("2.5.29.17");
			if (r != null && r.Length != 0) {
				return CertificateIssuer.FormatSubjectAltNames(r);
			}
			else
				return "";
		}

		/// <summary>
		/// The parsed names replace any existing subjectAltName data or are appended as a new
		/// extension. Through SetExtension, this is allowed only on new certificates.
		/// </summary>
		public void SetAltNames(string v) {
			ExtensionList names = CertificateIssuer.ParseSubjectAltNames(v);
			SetExtension("2.5.29.17", names.GetEncodedBytes());
		}

		/// <summary>
		/// Searches the lazily loaded extension list for the first entry whose name equals oid.
		/// Returns an empty array when there is no match or no list, so callers can test Length.
		/// </summary>
		public byte[] GetExtension(string oid) {
			byte[] o = PlatformInfo.EmptyBytes;
			if (extensions == null) {
				GetExtensions();
			}

			if (extensions != null) {
				for (int i = 0; i < extensions.Count; i++) {
					Envelope ext = (Envelope)extensions[i];
					if ((oid).Equals(ext.GetName())) {
						o = ext.GetData();
						break;
					}
				}
			}

			return o;
		}

		/// <summary>
		/// Replaces the data of an existing extension in place, or appends a new extension holding
		/// a copy of v. If no list can be loaded because certData is null, nothing changes.
		/// </summary>
		public void SetExtension(string n, byte[] v) {
			if (!isNew) {
				throw new CodecException(202, @"This property may not be set when a certificate is loaded.");
			}
			else {
				if (extensions == null) {
					GetExtensions();
				}

				if (extensions != null) {
					for (int i = 0; i < extensions.Count; i++) {
						Envelope ext = (Envelope)extensions[i];
						if ((n).Equals(ext.GetName())) {
							ext.SetData(v);
							return;
						}
					}

					// Appended extensions are created with false as their third argument.
					extensions.Add(new Envelope(n, StringUtil.Duplicate(v), false));
				}
			}
		}

		/// <summary>
		/// The list comes from certData once and is then cached. Edits through SetExtension or
		/// SetKeyUsageBits change this cached list.
		/// </summary>
		public ObjectList2 GetExtensions() {
			if (extensions == null && certData != null) {
				extensions = certData.GetInnerNode();
			}

			return extensions;
		}

		/// <summary>
		/// Returns a default ExtensionFlags when the basicConstraints extension is absent, so
		/// callers always receive an object.
		/// </summary>
		public ExtensionFlags GetBasicConstraints() {
			byte[] val = GetExtension("2.5.29.19");
			ExtensionFlags basicConstraints = new ExtensionFlags();
			if (val != null && val.Length > 0) {
				basicConstraints.DecodeFrom(new AsnParser(val));
			}

			return basicConstraints;
		}

		/// <summary>
		/// Walks CRL distribution points: for each point it looks for a child tagged 0xA0
		/// (distributionPoint) whose first child is also tagged 0xA0 (fullName). Each name's bytes
		/// are decoded as UTF-8 strings.
		/// </summary>
		public ObjectList2 GetCertificatePolicies() {
			ObjectList2 urlList = new ObjectList2();

			byte[] val = GetExtension("2.5.29.31"); // CRL Distribution Points

			if (val.Length == 0) return urlList;

			AsnCodec ext = new AsnCodec(val);

			ext.ParseRecursive();

			for (int i = 0; i < ext.GetChildCount(); i++) {
				AsnCodec e = ext.GetChild(i);
				for (int j = 0; j < e.GetChildCount(); j++) {
					AsnCodec cert = e.GetChild(j);
					if (cert.GetTag() == 0xa0) {
						AsnCodec dpn = cert.GetChild(0);
						if (dpn.GetTag() == 0xa0) {
							AsnCodec dps = dpn;
							for (int z = 0; z < dps.GetChildCount(); z++) {
								urlList.Add(StringUtil.FromUtf8(dps.GetChild(z).ReadBytesAt(0)));
							}
						}
					}
				}
			}

			return urlList;
		}

		/// <summary>
		/// Returns a flat list that alternates access-method OID strings and decoded GeneralName4
		/// values. For example, two access descriptions give four entries, with OIDs at indexes 0
		/// and 2.
		/// </summary>
		public ObjectList2 GetAuthorityInfo() {
			ObjectList2 dl = new ObjectList2();
			byte[] val = GetExtension("1.3.6.1.5.5.7.1.1");

			if (val != null && val.Length != 0) {
				AsnCodec auth = new AsnCodec(val);
				auth.ParseRecursive();
				for (int i = 0; i < auth.GetChildCount(); i++) {
					AsnCodec ext = auth.GetChild(i);

					AsnCodec aid = ext.GetChild(0);
					AsnCodec adl = ext.GetChild(1);
					string o = aid.ReadOidString();

					GeneralName4 n = new GeneralName4();
					n.Decode(adl.Data);

					dl.Add(o);
					dl.Add(n);
				}
			}

			return dl;
		}

		/// <summary>
		/// True only when the OCSP no-check extension is present with non-empty data.
		/// </summary>
		public bool HasNoRevocationCheck() {
			byte[] v = GetExtension("1.3.6.1.5.5.7.48.1.5");
			return v != null && v.Length != 0;
		}

		/// <summary>
		/// Parses CRL Distribution Points and returns them as a list of strings containing the URLs.
		/// </summary>
		public List<string> GetCrlUrls() {
			ObjectList2 dl = GetCertificatePolicies();
			List<string> ser = new List<string>();

			// only take HTTP/HTTPS URLs.
			for (int i = 0; i < dl.Count; i++) {
				// Every entry is trimmed before the scheme test, and non-HTTP entries such as LDAP
				// URLs are dropped.
				string url = ((string)dl[i]).Trim();
				if (url.StartsWith(@"http://", StringComparison.Ordinal) || url.StartsWith(@"https://", StringComparison.Ordinal)) {
					ser.Add(url);
				}
			}

			return ser;
		}

		/// <summary>
		/// Returns the OCSP Responder URI from the Authority Info Access extension.
		/// </summary>
		public string GetOcspUrl() {
			ObjectList2 authorityInfo = this.GetAuthorityInfo();

			// Steps by two because GetAuthorityInfo stores each OID directly before its name.
			for (int i = 0; i < authorityInfo.Count; i += 2) {
				string aiaAdOid = (string)authorityInfo[i];
				GeneralName4 accessDescription = (GeneralName4)authorityInfo[i + 1];
				if (aiaAdOid.Equals(@"1.3.6.1.5.5.7.48.1") && (accessDescription.TextValue.StartsWith(@"http://", StringComparison.Ordinal) || accessDescription.TextValue.StartsWith(@"https://", StringComparison.Ordinal))) // idOID_OCSP
					return accessDescription.TextValue;
			}

			return "";
		}

		/// <summary>
		/// Returns the CA Issuer URI from the Authority Info Access extension.
		/// </summary>
		public string GetCaIssuersUrl() {
			ObjectList2 authorityInfo = this.GetAuthorityInfo();

			for (int i = 0; i < authorityInfo.Count; i += 2) {
				string aiaAdOid = (string)authorityInfo[i];
				GeneralName4 accessDescription = (GeneralName4)authorityInfo[i + 1];
				if (aiaAdOid.Equals(@"1.3.6.1.5.5.7.48.2") && (accessDescription.TextValue.StartsWith(@"http://", StringComparison.Ordinal) || accessDescription.TextValue.StartsWith(@"https://", StringComparison.Ordinal))) // idOID_CAIssuer
					return accessDescription.TextValue;
			}

			return "";
		}

		/// <summary>
		/// Absent key-usage data arrives as an empty array. The OID text that results depends on
		/// CertificateIssuer.FormatPurposeOids.
		/// </summary>
		public string GetEnhancedKeyUsage() {
			byte[] r = GetExtension("2.5.29.37");
			return CertificateIssuer.FormatPurposeOids(r);
		}
		public void SetEnhancedKeyUsage(string bv) {
			if (!isNew) {
				throw new CodecException(202, @"This property may not be set when a certificate is loaded.");
			}
			else {
				SetExtension("2.5.29.37", CertificateIssuer.ParsePurposeOids(bv));
			}
		}

		public string GetIssuer() {
			if (certData == null) {
				return "";
			}
			else
				return certData.GetEncryptionScheme();
		}

		public string GetValidFrom() {
			if (certData == null) {
				return "";
			}
			else
				return certData.GetAlgorithmName();
		}

		public string GetValidTo() {
			if (certData == null) {
				return "";
			}
			else
				return certData.GetFriendlyName();
		}

		// -1 = not yet valid, 0 = valid, 1 = expired
		public int CompareTime(string v) {
			/* compare the validity dates of the certificate against the system clock*/
			DateTime tm = FlexibleDateTime.ParseUtcTime(FlexibleDateTime.FormatNow(@"dd-MMM-yyyy HH:mm:ss"));
			// A non-empty v replaces the current time as the point to test. For example, a v
			// earlier than GetValidFrom gives -1.
			if (!StringUtil.IsEmpty(v)) {
				tm = FlexibleDateTime.ParseUtcTime(v);
			} // ok the caller wants us to compare agains a custom date.

			// Both bounds are parsed from the date strings returned by GetValidFrom and
			// GetValidTo, so those strings must be readable by ParseUtcTime.
			DateTime b = FlexibleDateTime.ParseUtcTime(GetValidFrom());
			DateTime d = FlexibleDateTime.ParseUtcTime(GetValidTo());

			if (tm.CompareTo(b) < 0) {
				return -1;
			}
			else if (tm.CompareTo(d) > 0) {
				return 1;
			}
			else {
				return 0;
			}
		}

		/// <summary>
		/// Before any lookup, returns the subject given to the store. Afterwards, the DNFormat
		/// setting chooses which context string is returned: a value of 1 selects the first form,
		/// and any other value selects the second.
		/// </summary>
		public string GetSubjectName() {
			if (certData == null) {
				return subjectName;
			}
			else if (dnFormat == 1) {
				return certData.GetAlias();
			}
			else
				return certData.GetMacAlgorithm();
		}

		public string GetSubjectDisplay() {
			if (certData == null) {
				return "";
			}
			else if (dnFormat == 1) {
				return certData.GetDisplayName();
			}
			else
				return certData.GetLocalKeyId();
		}

		/// <summary>
		/// Always returns an empty string off Windows or when no store is open.
		/// </summary>
		public string GetPrivateKeyInfo() {
			if (!CryptoProviderBase.IsWindows() || certStore == null)
				return "";
			else
				return certStore.GetKeyContainerName(certData.GetCertificateType());
		}

		public bool HasPrivateKey() {
			if (certStore == null) return false;
			else return certStore.HasPrivateKey(certData.GetCertificateType());
		}

		public string GetPrivateKeyData() {
			if (CertificateIssuer.Counter == 1)
				return GetPrivateKeyPem();
			else
				return GetPrivateKeyBlob();
		}

		public string GetPrivateKeyText() {
			if (CertificateIssuer.Counter == 1)
				return GetPublicKeyPem();
			else
				return GetPrivateKeyFile();
		}

		public string GetPrivateKeyBlob() {
			if (certStore == null)
				return "";
			else
				return certStore.ExportPrivateKey(certData.GetCertificateType());
		}

		public string GetPrivateKeyFile() {
			if (certStore == null)
				return "";
			else
				return certStore.ExportPublicKey(subjectName, encoded);
		}

		public string GetPrivateKeyPem() {
			if (certStore == null || !HasPrivateKey()) {
				return "";
			}
			else
				return CertificateIssuer.ExportKeyAsXml(this, true);
		}

		public string GetPublicKeyPem() {
			// Exportable version of the Public Key only.
			if (certStore == null) {
				return "";
			}
			else
				return CertificateIssuer.ExportKeyAsXml(this, false);
		}

		/// <summary>
		/// Caches the algorithm code, with -1 meaning not yet computed. The store's number is tried
		/// first. If the store also gives -1, the algorithm name is mapped: empty becomes 0,
		/// RSA_RSA 1, X957_DSA 2, IdEcPublicKey 3, EdDSA 4, and anything else 255. Nothing in this
		/// class resets the cache.
		/// </summary>
		public int GetKeyAlgorithmCode() {
			// use the cached public key algorithm value if any.
			if (certStore == null)
				return 0;
			else {

				if (keyAlgorithm == -1) {
					keyAlgorithm = certStore.GetKeyNumber();
					if (keyAlgorithm == -1) {
						// string-match on the algorithm name if the store returned no value.
						string aa = GetKeyAlgorithmName();
						if (aa == null || aa.Length == 0) {
							keyAlgorithm = 0;
						}
						else if (aa.Equals(@"RSA_RSA"))
						{
							keyAlgorithm = 1;
						}
						else if (aa.Equals(@"X957_DSA"))
						{
							keyAlgorithm = 2;
						}
						else if (aa.Equals(@"IdEcPublicKey"))
						{
							keyAlgorithm = 3;
						}
						else if (aa.Equals(@"EdDSA")) // ED25519/448
						{
							keyAlgorithm = 4;
						}
						else
							keyAlgorithm = 255; // unknown
					}
				}

				return keyAlgorithm;
			}
		}

		public string GetKeyAlgorithmName() {
			if (certData == null) {
				return "";
			}
			else
				return certData.GetSecretBagType();
		}

		public int GetKeySize() {
			if (certData == null) {
				return 0;
			}
			else
				return certData.GetVersion();
		}

		public string GetSignatureAlgorithm() {
			if (certData == null) {
				return "";
			}
			else
				return certData.GetKeyLabel();
		}

		public string GetSerialNumber() {
			if (certData == null) {
				return "";
			}
			else
				return certData.GetPbeParams();
		}

		public string GetSubjectCommonName() {
			return certData.GetIterationText();
		}

		public string GetIssuerDisplayName() {
			return certData.GetSalt();
		}

		public string GetSubjectKeyIdentifier() {
			return certData.GetAttributeValue();
		}

		public string GetKeyUsageNames() {
			return CertificateIssuer.FormatKeyUsageFlags(GetKeyUsageBits());
		}

		public void SetKeyUsageNames(string v) {
			if (!isNew) {
				throw new CodecException(202, @"This property may not be set when a certificate is loaded.");
			}
			else {
				SetKeyUsageBits(CertificateIssuer.ParseKeyUsageFlags(v));
			}
		}

		/// <summary>
		/// Gets the X.509 KeyUsage extension flags as an integer.
		/// </summary>
		public int GetKeyUsageBits() {

			byte[] keyUsageData = GetExtension("2.5.29.15"); // X509v3 Key Usage
			if (keyUsageData == null || keyUsageData.Length == 0) return 0;

			Asn1BitString keyUsage = new Asn1BitString();

			keyUsage.Decode(keyUsageData);

			// The decoded bit-string content is read as a big-endian integer. The mask keeps only
			// the low byte, the range covered by KeyUsageBits.
			int flags = StringUtil.ReadBigEndianInt(keyUsage.content, 0, keyUsage.content.Length);

			// cap the value to valid bits (one octet)
			return flags & 0xFF;
		}
		/// <summary>
		/// A positive v stores the value as two big-endian bytes in a keyUsage extension; zero or a
		/// negative v removes the extension. Only new certificates may change it.
		/// </summary>
		public void SetKeyUsageBits(int v) {
			if (!isNew) {
				throw new CodecException(202, @"This property may not be set when a certificate is loaded.");
			}
			else {	// support adding/removing a KeyUsage extension.

				if (v > 0) {
					Asn1BitString usage = new Asn1BitString();
					usage.content = StringUtil.ToBigEndian(v, 2);

					SetExtension("2.5.29.15", usage.GetEncodedBytes());
				}
				else {
					// Remove the KeyUsage extension
					if (extensions == null) {
						GetExtensions();
					}

					if (extensions != null) {
						for (int i = 0; i < extensions.Count; i++) {
							Envelope ext = (Envelope)extensions[i];
							if (("2.5.29.15").Equals(ext.GetName())) {
								// Only the first keyUsage entry is removed, and the loop stops
								// there.
								extensions.RemoveAt(i);
								break;
							}
						}
					}
				}
			}
		}

		public string GetPublicKeyHash() {
			if (certData == null) {
				return "";
			}
			else
				return certData.GetPassword();
		}

		public PrivateKeyObject GetPrivateKeyObject() {
			if (certStore == null)
				return null;
			else
				return certStore.ExportPrivateKeyObject(certData.GetCertificateType());
		}
		public IEncodable GetPublicKeyObject() {
			if (certStore == null)
				return null;
			else
				return certStore.GetPublicKeyObject(subjectName, encoded);
		}

		public IntPtr GetNativeHandle() {
			if (certStore == null) {
				return System.IntPtr.Zero;
			}
			else
				return certStore.GetNativeHandle();
		}
		public string GetMd5Thumbprint() { return ComputeSshFingerprint("MD5"); }

		public string GetSha1Thumbprint() {
			return ComputeSshFingerprint(@"SHA1");
		}

		public string GetSha256Thumbprint() { return ComputeSshFingerprint("SHA256"); }

		/// <summary>
		/// Builds an SSH wire-format public key blob of the type name followed by length-prefixed
		/// values, hashes it, and formats the result as colon-separated pairs. Any CodecException
		/// yields an empty string; other exceptions propagate.
		/// </summary>
		public string ComputeSshFingerprint(string m)
		{
			// Compute finerprint using given method.
			string r = "";
			try
			{
				PacketBuffer blob = new PacketBuffer();
				IEncodable publicKey = GetPublicKeyObject();

				// Handle the ephemeral store type where no reference to the private key is available.
				if (publicKey == null && GetPrivateKeyFile().Length > 0)
				{
					// With no public key object but with exported key text, that text is parsed as
					// a new certificate to obtain the key.
					Certificate2 dummy = new Certificate2(StringUtil.Utf8Bytes(GetPrivateKeyFile()));
					publicKey = dummy.GetPublicKeyObject();
				}

				if (publicKey != null)
				{
					// Insert prefix to specify key type.
					if (GetKeyAlgorithmCode() == 1) // RSA
					{
						RsaPublicKey rsaKey = (RsaPublicKey)publicKey;
						if (rsaKey == null && GetPrivateKeyFile().Length > 0)
						{
							Certificate2 dummy = new Certificate2(StringUtil.Utf8Bytes(GetPrivateKeyFile()));
							rsaKey = (RsaPublicKey)dummy.GetPublicKeyObject();
						}

						if (rsaKey != null)
						{
							blob.WriteString("ssh-rsa");
							blob.WriteLengthPrefixed(rsaKey.ReadPublicExponent().ToSignedBytes());
							blob.WriteLengthPrefixed(rsaKey.ReadModulus().ToSignedBytes());
						}
					}
					else if (GetKeyAlgorithmCode() == 2) // DSA
					{
						DsaPublicKey dsaKey = (DsaPublicKey)publicKey;
						if (dsaKey != null)
						{
							blob.WriteString("ssh-dss");
							blob.WriteLengthPrefixed(dsaKey.ReadDomain().ReadPrime().ToSignedBytes());
							blob.WriteLengthPrefixed(dsaKey.ReadDomain().ReadSubPrime().ToSignedBytes());
							blob.WriteLengthPrefixed(dsaKey.ReadDomain().ReadGenerator().ToSignedBytes());
							blob.WriteLengthPrefixed(dsaKey.ReadPublicValue().ToSignedBytes());
						}
					}
					else if (GetKeyAlgorithmCode() == 3) // ECDSA
					{
						EcPublicKey ecKey = (EcPublicKey)publicKey;
						if (ecKey != null)
						{
							EcParams ecParams = new EcParams();
							// The curve is identified from the key's parameters. X and Y are
							// resized to the curve's field size before the point is encoded.
							ecParams.curveId = EcKeyData.GetCurveIdFromParameters(ecKey.ReadCurveParameters());
							ecParams.publicX = EcParams.ResizeBigEndian(EcKeyData.ToUnsignedBytes(ecKey.ReadPoint().ReadX()), ecParams.FieldSize());
							ecParams.publicY = EcParams.ResizeBigEndian(EcKeyData.ToUnsignedBytes(ecKey.ReadPoint().ReadY()), ecParams.FieldSize());
							string x = EcKeyData.GetCurveName(ecParams.curveId);
							blob.WriteString("ecdsa-sha2-" + x);
							blob.WriteString(x);
							blob.WriteLengthPrefixed(ecParams.EncodePublicPoint(false));
						}
					}
					else if (GetKeyAlgorithmCode() == 4) // ED25519/448
					{
						CipherText edKey = (CipherText) publicKey;
						if (edKey != null)
						{
							EcParams edParams = new EcParams();
							edParams.curveId = edKey.GetCipherSuite().AlgorithmId();
							edParams.edPublicValue = edKey.GetData();

							// Curve id 3 is written as ssh-ed25519 and any other id as ssh-ed448.
							if (edParams.curveId == 3 /* 25519 */)
							{
								blob.WriteString("ssh-ed25519");
							}
							else
								blob.WriteString("ssh-ed448");

							blob.WriteLengthPrefixed(edParams.edPublicValue);
						}
					}
				}

				// An empty blob, caused by an unknown algorithm or a missing key, skips hashing
				// and leaves the result empty.
				if (blob.GetLength() > 0)
				{
					// Take hash of public key blob.
					byte[] keyBlob = blob.ToArray();

					int hashAlgorithm;

					// The match ignores case. SHA1 maps to hash code 7 and SHA256 to 15; MD5 and
					// any other name fall through to 6.
					if (StringUtil.EqualsNoCase(m, @"SHA1"))
						hashAlgorithm = 7;
					else if (StringUtil.EqualsNoCase(m, @"SHA256"))
						hashAlgorithm = 15;
					else
						hashAlgorithm = 6;

					byte[] hex = StringUtil.EncodeAs(8, StringUtil.EncodeAs(hashAlgorithm, keyBlob));

					// Break up the hash and format it with ':'.
					int n = 0;
					// Takes characters two at a time and puts ":" between the pairs. For example,
					// "a1b2c3" becomes "a1:b2:c3".
					while (n < hex.Length)
					{
						r += (unchecked((char)hex[n++])).ToString();
						r += (unchecked((char)hex[n++])).ToString();

						if (n < hex.Length)
						{
							r += ":";
						}
					}
				}
			}
			catch (CodecException)
			{
				// ignore, return empty string to caller.
			}

			return r;
		}
		public bool HasPrivateKeyFlag() {
			return certData != null && certData.GetIsDirty();
		}

		/// <summary>
		/// Forces an export through ExportCertificate, so a failure there propagates as error 288.
		/// </summary>
		public string GetIssuerNameFromChain() {
			CertificateCollection p8 = ExportCertificate();
			if (p8.SelectedCertificate() != null)
				return p8.SelectedCertificate().Structure.Certificate.SignedData.SignerSet.Algorithm.algorithmIdentifier.oid;
			else
				return "";
		}

		public string GetSubjectNameFromChain() {
			CertificateCollection p8 = ExportCertificate();
			if (p8.SelectedCertificate() != null)
				return p8.SelectedCertificate().Structure.Certificate.SignedData.EncapContent.algorithmIdentifier.oid;
			else
				return "";
		}

		/// <summary>
		/// True when either the internal security API option is on or platform security is off
		/// globally. CreateStore reads this to decide whether WindowsStore is used.
		/// </summary>
		public bool IsPrivateKeyAllowed() {
			return useInternalSecurityApi || CryptoProviderBase.usePlatformSecurity == false;
		}

		public bool IsPkcs11Store() {
			return (storeType == 20 || storeType == 23);
		}

		/// <summary>
		/// Requires both that this certificate's display subject equals b's subject name and that
		/// CertificateIssuer verifies the raw encodings against each other. Any exception counts as
		/// no match.
		/// </summary>
		public bool MatchesCertificate(Certificate2 b)
		{
			try
			{
				return CertificateIssuer.DistinguishedNamesEqual(GetSubjectDisplay(), b.GetSubjectName()) && CertificateIssuer.VerifyEncodedCertificate(GetRawData(), b.GetRawData());
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool MatchesSelf()
		{
			return MatchesCertificate(this);
		}

		/// <summary>
		/// The copy is shallow: it shares certStore, certData, extensions and exportable, so
		/// disposing either object closes the store for both.
		/// </summary>
		public override object Clone() {
			return this.MemberwiseClone();
		}

		protected internal static int[] KeyUsageBits = {128, 64, 32, 16, 8, 4, 2, 1};

		protected internal static string[] KeyUsageNames = {@"Digital Signature", @"Non-Repudiation", @"Key Encipherment", @"Data Encipherment", @"Key Agreement", @"Certificate Signing", @"CRL Signing", @"Encipher Only", @"Decipher Only"};

		string[] IDescriptiveProps.GetDescriptiveProps() {
			return new string[]
			{
				"StoreType",
				"Store",
				"StorePassword",
				"Subject"
			};
		}

		bool IDescriptiveProps.GetShouldSerialize() {
			return true;
		}

		/// <summary>
		/// Closes and then disposes the store, and clears the reference so that a second call does
		/// nothing.
		/// </summary>
		public void Dispose() {
			if (certStore != null) {
				certStore.CloseStore();
				certStore.Dispose();
				certStore = null;
			}

		}

		// synchronized variables
		private byte[] encoded = PlatformInfo.EmptyBytes;
		/// <summary>
		/// Default store bytes are "MY" encoded as UTF-8. They are used when the setters open a
		/// store without new store bytes.
		/// </summary>
		private byte[] storeBytes = StringUtil.EncodeUtf8("MY");
		private string lastPassword = @"";
		private string loadedSubject = @"";
		private string password = @"";
		private string subjectName = @"";
		private int keyAlgorithm = -1; // key algorithm, cached because the security provider call is expensive and the value rarely changes.
		/// <summary>
		/// The default type 0 is one of the two types that LoadCertificate and CreateStore treat
		/// specially.
		/// </summary>
		private int storeType = 0;
		private Pkcs12Context certData = null;
		private ObjectList2 extensions = null;
		private IClientSession certStore = null;
		private CertificateCollection exportable = null;
		private bool isNew = false;
		/// <summary>
		/// Set by LoadCertificate, SetLocation and the subject-bytes setters, and never cleared in
		/// this class.
		/// </summary>
		private bool loaded = false;
		private int dnFormat = 0;
		/// <summary>
		/// Starts as the inverse of the global platform-security switch. The constructor's blob
		/// detection or the UseInternalSecurityAPI option can override it.
		/// </summary>
		private bool useInternalSecurityApi = CryptoProviderBase.usePlatformSecurity == false;
		private bool persistPfxKey = true; // PersistPFXKey setting.

		private bool loadAnyPfxKey = false; // LoadAnyPfxKey (PFX) setting, controls whether to load the first private key from the PFX, when Subject is set to "*".

		private string thumbprint = @""; // Thumbprint config setting
		private string config = @""; // Config property returned as a string containing all the configuration items.

		private bool initMyCertStore = true; // InitMyCertStore setting.
	}
}
