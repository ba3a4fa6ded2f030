/*
 * Holds the settings of a certificate store session (store type, content, password, key and
 * certificate-request options) and lists stores and their certificates. ApplyConfigProperty is the
 * text entry point: each named entry is either queried, returning the current value as a string,
 * or set, and names it does not handle go to the base class. Listing calls reset outputWriter and
 * then either enumerate system store names, through a native callback or the registry, or open a
 * store object chosen by storeType and collect its entries. Every Write method raises the matching
 * owner event, when the owner implements IObjectEvents2, and appends a tab-separated line to
 * outputWriter. Extensions set while no certificate is loaded are kept as pending entries in
 * customExtensions, the same list the indexed CertCustomExtension settings use.
 */
namespace CloudStorage2
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using Microsoft.Win32;

    /// <summary>
    /// Derives from CryptoBase, which supplies the SyncRoot, Error and ThrowPendingErrors members
    /// used here along with the static platform flags.
    /// </summary>
    internal sealed class CertificateStoreSettings : CryptoBase
    {
        /// <summary>
        /// Native enumeration callback, held in a field so the delegate stays referenced while
        /// EnumSystemStores may call it; only InitializeEnumCallback assigns it.
        /// </summary>
        private NativeMethods.EnumStoresCallback enumStoresCallback;

        /// <summary>
        /// Current certificate, null after ResetState; many configuration branches read or edit it
        /// directly when set and fall back to pending entries in customExtensions when it is null.
        /// </summary>
        private Certificate4 certificate = new Certificate4();
        /// <summary>
        /// Refreshed from the certificate whenever SetCertificate receives a non-null value; a null
        /// certificate leaves the previous list in place.
        /// </summary>
        private ObjectList certificateExtensions = new ObjectList();
        /// <summary>
        /// Holds both the pending key usage, alternative name, extended key usage and basic
        /// constraints entries, keyed by OID through SetPendingExtension, and the records created
        /// by CertCustomExtensionCount.
        /// </summary>
        private ObjectList customExtensions = new ObjectList();
        /// <summary>
        /// Read and written through CertKeyLength with no range check.
        /// </summary>
        private int certKeyLength = 2048;
        private int importCertAction = 3;
        private int importCertStoreType = 99;
        /// <summary>
        /// Starts at 0, but ResetState sets 1 during construction; SetKeyType accepts only 1 or 2.
        /// </summary>
        private int keyType = 0;
        /// <summary>
        /// Set to 65537 by ResetState.
        /// </summary>
        private int publicExponent = 0;
        /// <summary>
        /// Selects the store class in OpenCertificateStore; 20 and 23 send ListStoreCertificates to
        /// the PKCS#11 path instead.
        /// </summary>
        private int storeType = 0;
        private int certValidityTime = 365;
        private int certValidityOffset = 0;
        private string certComment = "";
        private string auxiliaryText = "";
        private string label = "";
        private string signatureAlgorithm = "SHA256";
        private string publicKeyAlgorithm = "";
        private string storePassword = "";
        private string cspName = "Microsoft Base Cryptographic Provider v1.0";
        private string kspName = "Microsoft Software Key Storage Provider";
        private bool replaceKey = false;
        /// <summary>
        /// Store content as bytes. PKCS#11 listing and store logging read it back as UTF-8 text,
        /// such as a path, and the default and reset value is the bytes of "MY".
        /// </summary>
        private byte[] storeContent = ByteArrayHelper.Utf8Bytes("MY");
        private byte[] exportedCert = CryptoBase.EmptyBytes;
        private bool encodeExportedCert = false;
        /// <summary>
        /// Defaults to the OID that GetAlgorithmOid maps from PBES2-AES-256-CBC; a set stores the
        /// text as given, so the field may hold either a name or an OID.
        /// </summary>
        private string pfxKeyEncryptionAlgorithm = "2.16.840.1.101.3.4.1.42";
        private string pfxCertEncryptionAlgorithm = "2.16.840.1.101.3.4.1.42";
        /// <summary>
        /// Semicolon-separated candidate bundle files handed to the chain validator by CheckCrl and
        /// CheckOcsp.
        /// </summary>
        private string caCertFilePaths = "/etc/ssl/ca-bundle.pem;/etc/pki/tls/certs/ca-bundle.crt;/etc/ssl/certs/ca-certificates.crt;/etc/pki/tls/cacert.pem";
        /// <summary>
        /// Collects listing output. It stays null until a listing method creates it, so the Write
        /// methods must not be called before one of those methods has run.
        /// </summary>
        private StringWriter outputWriter = null;
        /// <summary>
        /// Owner event sink; it stays null when the owner passed to the constructor does not
        /// implement IObjectEvents2, and then only outputWriter receives entries.
        /// </summary>
        private IObjectEvents2 events = null;
        private string requestSubjectAltNames = "";
        private int requestUsageFlags = 0;
        private string requestExtendedKeyUsage = "";
        /// <summary>
        /// Public, so it can change after construction, but the enumeration callback is created
        /// only by the constructor.
        /// </summary>
        public bool skipNativeCalls = false;
        private string exportFormat = "PFX";
        private string certificateOutputFormat = "PEM";
        private bool exportFormatSet = true;
        private bool jwkExportX5C = false;
        /// <summary>
        /// Holds the CSRKey entry set through ApplyConfigProperty and the key material read by the
        /// CreatedKey query.
        /// </summary>
        private CertificateStore2 keyStore = new CertificateStore2();
        /// <summary>
        /// Threshold for LogMessage; with the default 1, LogInfo messages are reported but
        /// LogStoreContent, at level 3, returns early.
        /// </summary>
        private int logLevel = 1;
        /// <summary>
        /// When true, which is the default, OpenCertificateStore logs the store password as
        /// asterisks.
        /// </summary>
        private bool maskSensitiveData = true;
        private bool searchMachineStore = true;
        private string certValidateTimePoint = "";
        /// <summary>
        /// Created lazily on the first PKCS11DllPath access, which is only handled on Windows.
        /// </summary>
        private Pkcs11Provider pkcs11 = null;
        private string pkcs11SlotId = "";
        private string tpmMigrationPassword = "";

        /// <summary>
        /// Adds a handler to enumStoresCallback without locking: it combines against a snapshot and
        /// publishes the result with CompareExchange, retrying when another thread changed the
        /// field in between.
        /// </summary>
        [SpecialName]
        private void AddEnumStoresHandler(NativeMethods.EnumStoresCallback handler)
        {
            NativeMethods.EnumStoresCallback s = this.enumStoresCallback;
            while (true)
            {
                NativeMethods.EnumStoresCallback value = s;
                NativeMethods.EnumStoresCallback d = (NativeMethods.EnumStoresCallback)Delegate.Combine(value, handler);
                // CompareExchange returns the field's value from before the call. If that still
                // equals the snapshot, d was stored and the loop ends; otherwise s is the newer
                // value and the combine is redone on it.
                s = Interlocked.CompareExchange<NativeMethods.EnumStoresCallback>(ref this.enumStoresCallback, d, value);
                if ((object)s == (object)value)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Same lock-free retry loop as AddEnumStoresHandler but using Delegate.Remove; removing a
        /// handler that is not present leaves the value unchanged.
        /// </summary>
        [SpecialName]
        private void RemoveEnumStoresHandler(NativeMethods.EnumStoresCallback handler)
        {
            NativeMethods.EnumStoresCallback s = this.enumStoresCallback;
            while (true)
            {
                NativeMethods.EnumStoresCallback value = s;
                NativeMethods.EnumStoresCallback d = (NativeMethods.EnumStoresCallback) Delegate.Remove(value, handler);
                s = Interlocked.CompareExchange<NativeMethods.EnumStoresCallback>(ref this.enumStoresCallback, d, value);
                if ((object)s == (object)value)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// True only when running on Windows, CryptoBase.UsePlatformSecurity is set and
        /// skipNativeCalls is false. It decides between native and registry store enumeration and
        /// whether OpenCertificateStore uses SystemStore.
        /// </summary>
        internal bool GetCodePage()
        {
            return (CryptoBase.IsWindowsPlatform() && CryptoBase.UsePlatformSecurity) && !this.skipNativeCalls;
        }

        /// <summary>
        /// Binds OnStoreEnumerated as the callback passed to EnumSystemStores.
        /// </summary>
        private void InitializeEnumCallback()
        {
            this.enumStoresCallback = new NativeMethods.EnumStoresCallback(this.OnStoreEnumerated);
        }

        /// <summary>
        /// Delegates with skipNative false, so on Windows the native callback is prepared.
        /// </summary>
        internal CertificateStoreSettings(object owner, object syncRoot) : this(owner, syncRoot, false)
        {
        }

        /// <summary>
        /// Order matters: events and skipNativeCalls are set before ResetState, and ResetState then
        /// overrides several field initializers (keyType becomes 1, publicExponent 65537, and label
        /// a tick count).
        /// </summary>
        internal CertificateStoreSettings(object owner, object syncRoot, bool skipNative) : base(syncRoot)
        {
            if (owner is IObjectEvents2)
            {
                this.events = (IObjectEvents2)owner;
            }
            this.skipNativeCalls = skipNative;
            // The callback is created only on Windows without skipNative, the same two conditions
            // GetCodePage checks before the enumeration methods hand it to native code.
            if (!skipNative && CryptoBase.IsWindowsPlatform())
            {
                this.InitializeEnumCallback();
            }
            this.ResetState();
        }

        /// <summary>
        /// Stores the value even when it is null; only a non-null certificate refreshes
        /// certificateExtensions.
        /// </summary>
        internal void SetCertificate(Certificate4 value)
        {
            this.certificate = value;
            if (value != null)
            {
                this.certificateExtensions = value.GetExtensions();
            }
        }

        internal void SetStoreType(int value)
        {
            this.storeType = value;
        }

        /// <summary>
        /// Returns storeType.
        /// </summary>
        internal int GetCharsetName()
        {
            return this.storeType;
        }

        /// <summary>
        /// Stores the whole array; a null array throws when its Length is read.
        /// </summary>
        internal void SetStoreContent(byte[] value)
        {
            this.SetStoreContentRange(value, 0, value.Length);
        }

        /// <summary>
        /// Replaces the previous content with the result of ByteArrayHelper.CopyBytes for the given
        /// offset and length.
        /// </summary>
        internal void SetStoreContentRange(byte[] value, int offset, int length)
        {
            this.storeContent = ByteArrayHelper.CopyBytes(value, offset, length);
        }

        /// <summary>
        /// Returns the field's array reference itself, so a caller that changes its elements
        /// changes the stored content.
        /// </summary>
        internal byte[] GetStoreContent()
        {
            return this.storeContent;
        }

        internal void SetStorePassword(string value)
        {
            this.storePassword = value;
        }

        /// <summary>
        /// Returns the store password last given to SetStorePassword, or the empty string set by
        /// ResetState.
        /// </summary>
        internal string IsWindowsPlatform()
        {
            return this.storePassword;
        }

        /// <summary>
        /// Returns certValidityTime, which defaults to 365.
        /// </summary>
        internal int HasStatus()
        {
            return this.certValidityTime;
        }

        internal void SetCertValidityTime(int value)
        {
            this.certValidityTime = value;
        }

        internal int GetCertKeyLength()
        {
            return this.certKeyLength;
        }

        internal void SetCertKeyLength(int value)
        {
            this.certKeyLength = value;
        }

        /// <summary>
        /// Returns keyType: 1 after construction, or the last value accepted by SetKeyType.
        /// </summary>
        internal int IsMonoRuntime()
        {
            return this.keyType;
        }

        /// <summary>
        /// Rejects every value other than 1 and 2 with CryptoException 202 and leaves keyType
        /// unchanged.
        /// </summary>
        internal void SetKeyType(int value)
        {
            if (value != 2 && value != 1)
            {
                throw new CryptoException(202, "KeyType must be either 1 or 2.");
            }
            this.keyType = value;
        }

        internal string GetCspName()
        {
            return this.cspName;
        }

        internal void SetCspName(string value)
        {
            this.cspName = value;
        }

        internal string GetKspName()
        {
            return this.kspName;
        }

        internal void SetKspName(string value)
        {
            this.kspName = value;
        }

        /// <summary>
        /// Null becomes an empty string before the text goes through ByteArrayHelper.Encode with
        /// mode 8.
        /// </summary>
        internal void SetLabel(string value)
        {
            if (value == null)
            {
                value = "";
            }
            this.label = ByteArrayHelper.Encode(8, value);
        }

        /// <summary>
        /// Null is stored as an empty string; any other text is kept without being checked against
        /// an algorithm list.
        /// </summary>
        internal void SetSignatureAlgorithm(string value)
        {
            this.signatureAlgorithm = (value != null) ? value : "";
        }

        internal string GetSignatureAlgorithm()
        {
            return this.signatureAlgorithm;
        }

        internal void SetPublicKeyAlgorithm(string value)
        {
            this.publicKeyAlgorithm = (value != null) ? value : "";
        }

        internal string GetPublicKeyAlgorithm()
        {
            return this.publicKeyAlgorithm;
        }

        internal void SetMaskSensitiveData(bool value)
        {
            this.maskSensitiveData = value;
        }

        internal bool GetMaskSensitiveData()
        {
            return this.maskSensitiveData;
        }

        /// <summary>
        /// Handles one named configuration entry: a query returns the value as text, and a set
        /// stores it and returns an empty string. Names matched only together with IsQuery, such as
        /// CertIsGenerated, fall through to base.ApplyConfigProperty when set, as do unmatched
        /// names and, off Windows, the PKCS11 names.
        /// </summary>
        protected internal override string ApplyConfigProperty(ConfigEntry entry)
        {
            if (entry.HasName("CertValidityTime"))
            {
                if (entry.IsQuery())
                {
                    return this.HasStatus().ToString();
                }
                // Numeric settings are taken by AsInt with no range check, so zero and negative
                // values are stored as given.
                this.SetCertValidityTime(entry.AsInt());
            }
            else if (entry.HasName("CertValidityOffset"))
            {
                if (entry.IsQuery())
                {
                    return this.certValidityOffset.ToString();
                }
                this.certValidityOffset = entry.AsInt();
            }
            else if (entry.HasName("CertKeyLength"))
            {
                if (entry.IsQuery())
                {
                    return this.GetCertKeyLength().ToString();
                }
                this.SetCertKeyLength(entry.AsInt());
            }
            else if (entry.HasName("CSP"))
            {
                if (entry.IsQuery())
                {
                    return this.GetCspName();
                }
                this.SetCspName(entry.Value());
            }
            else if (entry.HasName("KSP"))
            {
                if (entry.IsQuery())
                {
                    return this.GetKspName();
                }
                this.SetKspName(entry.Value());
            }
            else if (entry.HasName("CertKeyType"))
            {
                if (entry.IsQuery())
                {
                    return this.IsMonoRuntime().ToString();
                }
                this.SetKeyType(entry.AsInt());
            }
            else if (entry.HasName("CertFriendlyName"))
            {
                // Only a query with a certificate present returns something, the certificate's
                // issuer; a set is ignored and returns an empty string.
                if (entry.IsQuery() && this.certificate != null)
                {
                    return this.certificate.GetIssuer();
                }
            }
            else if (entry.HasName("CertificateOutputFormat"))
            {
                if (entry.IsQuery())
                {
                    return this.certificateOutputFormat;
                }
                this.certificateOutputFormat = entry.Text();
            }
            else if (entry.HasName("ExportFormat"))
            {
                if (entry.IsQuery())
                {
                    return this.exportFormat;
                }
                this.exportFormat = entry.Text();
                // exportFormatSet is raised on every set, even when the text equals the current
                // format.
                this.exportFormatSet = true;
            }
            else if (entry.HasName("CertComment"))
            {
                if (entry.IsQuery())
                {
                    return this.certComment;
                }
                this.certComment = entry.Value();
            }
            else if (entry.HasName("ImportCertAction"))
            {
                if (entry.IsQuery())
                {
                    return this.importCertAction.ToString();
                }
                this.importCertAction = entry.AsInt();
            }
            else if (entry.HasName("CertSignatureAlgorithm"))
            {
                if (entry.IsQuery())
                {
                    return this.GetSignatureAlgorithm();
                }
                this.SetSignatureAlgorithm(entry.Value());
            }
            else if (entry.HasName("CertPublicKeyAlgorithm"))
            {
                if (entry.IsQuery())
                {
                    return this.GetPublicKeyAlgorithm();
                }
                this.SetPublicKeyAlgorithm(entry.Value());
            }
            else if (entry.HasName("ReplaceKey"))
            {
                if (entry.IsQuery())
                {
                    return this.replaceKey.ToString();
                }
                this.replaceKey = entry.AsBool();
            }
            else if (entry.HasName("KeyFormat"))
            {
                if (entry.IsQuery())
                {
                    // ReservedCounter is static on KeyCertificateCodec, so this setting is shared
                    // by every instance rather than stored per object.
                    return KeyCertificateCodec.ReservedCounter.ToString();
                }
                KeyCertificateCodec.ReservedCounter = entry.AsInt();
            }
            else if (entry.HasName("RequestSubjectAltNames"))
            {
                if (entry.IsQuery())
                {
                    return this.requestSubjectAltNames;
                }
                this.requestSubjectAltNames = entry.Text();
            }
            else if (entry.HasName("RequestUsageFlags"))
            {
                if (entry.IsQuery())
                {
                    return this.requestUsageFlags.ToString();
                }
                this.requestUsageFlags = entry.AsInt();
            }
            else if (entry.HasName("RequestExtendedKeyUsage"))
            {
                if (entry.IsQuery())
                {
                    return this.requestExtendedKeyUsage;
                }
                this.requestExtendedKeyUsage = entry.Text();
            }
            else if (entry.HasName("CertUsageFlags"))
            {
                if (entry.IsQuery())
                {
                    byte[] usage = (this.certificate != null) ? this.certificate.GetExtension("2.5.29.15") : this.GetPendingExtension("2.5.29.15");
                    return KeyCertificateCodec.DecodeKeyUsageFlags(usage).ToString();
                }
                if (this.certificate != null)
                {
                    // The editable flag is saved and forced on for the edit, and the finally block
                    // restores the saved value even if SetKeyUsageFlags throws.
                    bool editable = this.certificate.IsEditable();
                    try
                    {
                        this.certificate.SetEditable(true);
                        this.certificate.SetKeyUsageFlags(entry.AsInt());
                    }
                    finally
                    {
                        this.certificate.SetEditable(editable);
                    }
                }
                else
                {
                    byte[] encoded = null;
                    // A zero value leaves encoded null, so SetPendingExtension drops an existing
                    // pending key usage entry instead of storing an empty one.
                    if (entry.AsInt() != 0)
                    {
                        Asn1BitString2 bits = new Asn1BitString2();
                        // The flags go through BigEndianBytes with a width of two bytes and become
                        // the content of an Asn1BitString2, whose encoding is the pending value.
                        bits.Content = ByteArrayHelper.BigEndianBytes(entry.AsInt(), 2);
                        encoded = bits.GetEncoded();
                    }
                    this.SetPendingExtension("2.5.29.15", encoded);
                }
            }
            else if (entry.HasName("CertUsage"))
            {
                // Uses the same storage as CertUsageFlags in text form: a query formats the
                // decoded flags as names, and a set parses names into flags.
                if (entry.IsQuery())
                {
                    byte[] usage = (this.certificate != null) ? this.certificate.GetExtension("2.5.29.15") : this.GetPendingExtension("2.5.29.15");
                    return KeyCertificateCodec.FormatKeyUsageNames(KeyCertificateCodec.DecodeKeyUsageFlags(usage));
                }
                if (this.certificate != null)
                {
                    bool editable = this.certificate.IsEditable();
                    try
                    {
                        this.certificate.SetEditable(true);
                        this.certificate.SetKeyUsageText(entry.Value());
                    }
                    finally
                    {
                        this.certificate.SetEditable(editable);
                    }
                }
                else
                {
                    byte[] encoded = null;
                    int flags = KeyCertificateCodec.ParseKeyUsageNames(entry.Value());
                    // Text that parses to no flags is treated like a zero CertUsageFlags set and
                    // removes the pending entry.
                    if (flags != 0)
                    {
                        Asn1BitString2 bits = new Asn1BitString2();
                        bits.Content = ByteArrayHelper.BigEndianBytes(flags, 2);
                        encoded = bits.GetEncoded();
                    }
                    this.SetPendingExtension("2.5.29.15", encoded);
                }
            }
            else if (entry.HasName("SubjectAltNames") || entry.HasName("CertSubjectAltNames"))
            {
                if (entry.IsQuery())
                {
                    byte[] names = (this.certificate != null) ? this.certificate.GetExtension("2.5.29.17") : this.GetPendingExtension("2.5.29.17");
                    // An absent extension yields an empty string without calling
                    // FormatSubjectAltNames.
                    return (names == null) ? "" : KeyCertificateCodec.FormatSubjectAltNames(names);
                }
                if (this.certificate != null)
                {
                    bool editable = this.certificate.IsEditable();
                    try
                    {
                        this.certificate.SetEditable(true);
                        this.certificate.SetSubjectAltNames(entry.Value());
                    }
                    finally
                    {
                        this.certificate.SetEditable(editable);
                    }
                }
                else
                {
                    // Empty text removes the pending entry; any other text is parsed and its
                    // encoding stored.
                    byte[] encoded = ByteArrayHelper.IsEmptyText(entry.Value()) ? null : KeyCertificateCodec.ParseSubjectAltNames(entry.Value()).GetEncoded();
                    this.SetPendingExtension("2.5.29.17", encoded);
                }
            }
            else if (entry.HasName("CertExtendedKeyUsage"))
            {
                if (entry.IsQuery())
                {
                    byte[] usage = (this.certificate != null) ? this.certificate.GetExtension("2.5.29.37") : this.GetPendingExtension("2.5.29.37");
                    return KeyCertificateCodec.FormatExtendedKeyUsage(usage);
                }
                if (this.certificate != null)
                {
                    bool editable = this.certificate.IsEditable();
                    try
                    {
                        this.certificate.SetEditable(true);
                        this.certificate.SetExtendedKeyUsage(entry.Value());
                    }
                    finally
                    {
                        this.certificate.SetEditable(editable);
                    }
                }
                else
                {
                    byte[] encoded = ByteArrayHelper.IsEmptyText(entry.Value()) ? null : KeyCertificateCodec.EncodeExtendedKeyUsage(entry.Value());
                    this.SetPendingExtension("2.5.29.37", encoded);
                }
            }
            else if (entry.HasName("BasicConstraints"))
            {
                if (entry.IsQuery())
                {
                    byte[] constraints = (this.certificate != null) ? this.certificate.GetExtension("2.5.29.19") : this.GetPendingExtension("2.5.29.19");
                    string text;
                    if (constraints != null)
                    {
                        text = ByteArrayHelper.DecodeText(constraints) ?? "";
                    }
                    else
                    {
                        text = "";
                    }
                    return text;
                }
                if (this.certificate != null)
                {
                    bool editable = this.certificate.IsEditable();
                    try
                    {
                        this.certificate.SetEditable(true);
                        this.certificate.SetExtension("2.5.29.19", ByteArrayHelper.EncodeText(entry.Text()));
                    }
                    finally
                    {
                        this.certificate.SetEditable(editable);
                    }
                }
                else
                {
                    byte[] encoded = ByteArrayHelper.EncodeText(entry.Text());
                    this.SetPendingExtension("2.5.29.19", encoded);
                }
            }
            else if (entry.HasName("CertIsGenerated") && entry.IsQuery())
            {
                // True only when a certificate is set and it reports key information.
                return (this.certificate != null && this.certificate.HasKeyInformation()).ToString();
            }
            else if (entry.HasName("ExportedCert"))
            {
                // Answered for both queries and sets: binary content is first passed through
                // EncodeAs with mode 8, then the bytes are returned as Latin-1 text.
                return ByteArrayHelper.Latin1Text(ByteArrayHelper.IsBinary(this.exportedCert) ? ByteArrayHelper.EncodeAs(8, this.exportedCert) : this.exportedCert);
            }
            else if (entry.HasName("SavedCert") && entry.IsQuery())
            {
                return ByteArrayHelper.Latin1Text(ByteArrayHelper.IsBinary(this.exportedCert) ? ByteArrayHelper.EncodeAs(8, this.exportedCert) : this.exportedCert);
            }
            else if (entry.HasName("JWKAlgorithm"))
            {
                if (entry.IsQuery())
                {
                    // JWK values live in the certificate's store properties under fixed keys, so
                    // they travel with the certificate object; without a certificate a query
                    // returns an empty string.
                    return (this.certificate == null) ? "" : (string)ThreadWaiter.Lookup((IDictionary)this.certificate.GetStoreProperties(), (object)"JWK_2_alg");
                }
                // A set requires a certificate and otherwise throws CryptoException 202.
                if (this.certificate == null)
                {
                    throw new CryptoException(202, "Cert must be set before attempting to set this configuration setting.");
                }
                ThreadWaiter.Store(this.certificate.GetStoreProperties(), "JWK_2_alg", entry.Text());
            }
            else if (entry.HasName("JWKKeyId"))
            {
                if (entry.IsQuery())
                {
                    return (this.certificate == null) ? "" : (string)ThreadWaiter.Lookup((IDictionary)this.certificate.GetStoreProperties(), (object)"JWK_2_kid");
                }
                if (this.certificate == null)
                {
                    throw new CryptoException(202, "Cert must be set before attempting to set this configuration setting.");
                }
                ThreadWaiter.Store(this.certificate.GetStoreProperties(), "JWK_2_kid", entry.Text());
            }
            else if (entry.HasName("JWKKeyOps"))
            {
                if (entry.IsQuery())
                {
                    return (this.certificate == null) ? "" : (string)ThreadWaiter.Lookup((IDictionary)this.certificate.GetStoreProperties(), (object)"JWK_1_key_ops");
                }
                if (this.certificate == null)
                {
                    throw new CryptoException(202, "Cert must be set before attempting to set this configuration setting.");
                }
                ThreadWaiter.Store(this.certificate.GetStoreProperties(), "JWK_1_key_ops", entry.Text());
            }
            else if (entry.HasName("JWKUse"))
            {
                if (entry.IsQuery())
                {
                    return (this.certificate == null) ? "" : (string)ThreadWaiter.Lookup((IDictionary)this.certificate.GetStoreProperties(), (object)"JWK_2_use");
                }
                if (this.certificate == null)
                {
                    throw new CryptoException(202, "Cert must be set before attempting to set this configuration setting.");
                }
                ThreadWaiter.Store(this.certificate.GetStoreProperties(), "JWK_2_use", entry.Text());
            }
            else if (entry.HasName("JWKExportX5C"))
            {
                if (entry.IsQuery())
                {
                    return this.jwkExportX5C.ToString();
                }
                this.jwkExportX5C = entry.AsBool();
            }
            else if (entry.HasName("CACertFilePaths"))
            {
                if (entry.IsQuery())
                {
                    return this.caCertFilePaths;
                }
                this.caCertFilePaths = entry.Text();
            }
            else if (entry.HasName("ImportCertFormat") && entry.IsQuery())
            {
                return "";
            }
            else if (entry.HasName("CSRKey"))
            {
                if (entry.IsQuery())
                {
                    // The query exports the key stored under the name CSRKey as PEM, or returns an
                    // empty string when none is stored.
                    KeyContainer existing = this.keyStore.FindKey("CSRKey");
                    return (existing == null) ? "" : KeyCertificateCodec.ExportKeyPem(existing);
                }
                KeyContainer key = new KeyContainer();
                try
                {
                    // Any load failure is rethrown as CryptoException 202 carrying the original
                    // message.
                    KeyCertificateCodec.LoadKeyFromPem(key, entry.Text());
                }
                catch (Exception ex)
                {
                    throw new CryptoException(202, "Invalid key: " + CryptoException.ExceptionMessage(ex));
                }
                // A key that IsComplete rejects, which the error text describes as lacking the
                // private part, is refused before the key store is touched.
                if (!key.IsComplete())
                {
                    throw new CryptoException(202, "Invalid key. Private key is required.");
                }
                // The old CSRKey is removed only after the new key has passed both checks, so a
                // failed set keeps the previous key.
                this.keyStore.RemoveKey("CSRKey");
                key.SetKeyName("CSRKey");
                this.keyStore.AddKey(key);
            }
            else if (entry.HasName("CreatedKey") && entry.IsQuery())
            {
                // Returns an empty string unless HasEdKey is true. Otherwise it joins, with CRLF,
                // the ExportPkcs8Encrypted output (given an empty password string) and the
                // ExportPkcs8Unencrypted output of the same key material.
                if (!this.keyStore.HasEdKey())
                {
                    return "";
                }
                return KeyCertificateCodec.ExportPkcs8Encrypted(this.keyStore.GetKeyMaterial(), "") + "\r\n" + KeyCertificateCodec.ExportPkcs8Unencrypted(this.keyStore.GetKeyMaterial());
            }
            else if (entry.HasName("LogLevel"))
            {
                if (entry.IsQuery())
                {
                    return this.logLevel.ToString();
                }
                this.logLevel = entry.AsInt();
            }
            else if (entry.HasName("EncodeExportedCert"))
            {
                if (entry.IsQuery())
                {
                    return this.encodeExportedCert.ToString();
                }
                this.encodeExportedCert = entry.AsBool();
            }
            else if (entry.HasName("ImportCertStoreType"))
            {
                if (entry.IsQuery())
                {
                    return this.importCertStoreType.ToString();
                }
                this.importCertStoreType = entry.AsInt();
            }
            else if (entry.HasName("CertCustomExtensionCount"))
            {
                if (entry.IsQuery())
                {
                    return this.customExtensions.GetCount().ToString();
                }
                // A set discards every existing record, pending extensions included, and appends
                // that many empty Envelope records; AsInt is re-read on each loop test, and a zero
                // or negative count leaves the list empty.
                this.customExtensions.Clear();
                for (int index = 0; index < entry.AsInt(); index++)
                {
                    this.customExtensions.Add(new Envelope());
                }
            }
            else if (entry.HasName("CertCustomExtensionCritical"))
            {
                // The check uses >, so an index equal to the count passes it and reaches ItemAt.
                if (entry.Index() > this.customExtensions.GetCount())
                {
                    throw new CryptoException(202, "Index out of Extensions boundary");
                }
                Envelope record = (Envelope)this.customExtensions.ItemAt(entry.Index());
                if (entry.IsQuery())
                {
                    return record.IsEnabled().ToString();
                }
                record.SetEnabled(entry.AsBool());
            }
            else if (entry.HasName("CertCustomExtensionOID"))
            {
                if (entry.Index() > this.customExtensions.GetCount())
                {
                    throw new CryptoException(202, "Index out of Extensions boundary");
                }
                Envelope record = (Envelope)this.customExtensions.ItemAt(entry.Index());
                if (entry.IsQuery())
                {
                    return record.GetName();
                }
                record.SetName(entry.Text());
            }
            else if (entry.HasName("CertCustomExtensionValue"))
            {
                if (entry.Index() > this.customExtensions.GetCount())
                {
                    throw new CryptoException(202, "Index out of Extensions boundary");
                }
                Envelope record = (Envelope)this.customExtensions.ItemAt(entry.Index());
                if (entry.IsQuery())
                {
                    return ByteArrayHelper.DecodeText(record.GetData());
                }
                // Values are stored as EncodeText bytes and returned through DecodeText.
                record.SetData(ByteArrayHelper.EncodeText(entry.Text()));
            }
            else if (entry.HasName("X509Algorithm") && entry.IsQuery())
            {
                // The X509Algorithm query returns the issuer common name and
                // X509SignatureAlgorithm the subject common name; both return an empty string when
                // no certificate is set.
                if (this.certificate != null)
                {
                    return this.certificate.GetIssuerCommonName();
                }
            }
            else if (entry.HasName("X509SignatureAlgorithm") && entry.IsQuery())
            {
                if (this.certificate != null)
                {
                    return this.certificate.GetSubjectCommonName();
                }
            }
            else if (entry.HasName("SearchMachineStore"))
            {
                if (entry.IsQuery())
                {
                    return this.searchMachineStore.ToString();
                }
                this.searchMachineStore = entry.AsBool();
            }
            else if (CryptoBase.IsWindowsPlatform() && entry.HasName("PKCS11DllPath"))
            {
                // The provider is created on the first access, whether query or set, and shares
                // this object's SyncRoot.
                if (this.pkcs11 == null)
                {
                    this.pkcs11 = new Pkcs11Provider(null, SyncRoot);
                }
                if (entry.IsQuery())
                {
                    // The query returns the provider's IsAbsoluteTimeout result.
                    return this.pkcs11.IsAbsoluteTimeout();
                }
                this.pkcs11.SetDllPath(entry.Text());
            }
            else if (CryptoBase.IsWindowsPlatform() && entry.HasName("PKCS11ListSlots"))
            {
                // Returns an empty string when PKCS11DllPath was never accessed; otherwise the
                // slots are refreshed on every call, whether query or set.
                if (this.pkcs11 == null)
                {
                    return "";
                }
                this.pkcs11.RefreshSlots();
                string result = "";
                List<DeviceInfo> slots = this.pkcs11.GetCodePage();
                for (int index = 0; index < slots.Count; index++)
                {
                    DeviceInfo slot = slots[index];
                    // Each slot becomes one CRLF-terminated line of seven semicolon-separated
                    // fields: id, description, vendor, active flag, name, model and serial number.
                    result = result + slot.Id.ToString() + ";" + slot.Description + ";" + slot.Vendor + ";" + slot.IsActive.ToString() + ";" + slot.Name + ";" + slot.Model + ";" + slot.SerialNumber + "\r\n";
                }
                return result;
            }
            else if (CryptoBase.IsWindowsPlatform() && entry.HasName("PKCS11ParseStore"))
            {
                // The text is split at semicolons: the first part, as bytes, becomes the content
                // of a type 20 Certificate4 and the second its next constructor argument. The DLL
                // path and slot id read from the resulting store properties are returned as
                // "path;slot".
                string value = entry.Text();
                string[] parts = ByteArrayHelper.SplitAt(value, ";");
                Certificate4 store = new Certificate4(20, ByteArrayHelper.EncodeText(parts[0]), parts[1], "*");
                string dllPath = (string)ThreadWaiter.Lookup((IDictionary)store.GetStoreProperties(), (object)"PKCS11_DLL_PATH");
                int slotId = (int)ThreadWaiter.Lookup((IDictionary)store.GetStoreProperties(), (object)"PKCS11_SLOT_ID");
                return dllPath + ";" + slotId.ToString();
            }
            else if (CryptoBase.IsWindowsPlatform() && entry.HasName("PKCS11SlotId"))
            {
                if (entry.IsQuery())
                {
                    return this.pkcs11SlotId;
                }
                this.pkcs11SlotId = entry.Text();
            }
            else if (entry.HasName("HasOCSP") && entry.IsQuery())
            {
                // Without a certificate the answer is true; with one, it is true only when the
                // authority information access extension (1.3.6.1.5.5.7.1.1) is present and
                // non-empty.
                bool hasOcsp = this.certificate == null;
                if (this.certificate != null)
                {
                    byte[] access = this.certificate.GetExtension("1.3.6.1.5.5.7.1.1");
                    hasOcsp = access != null && access.Length != 0;
                }
                return hasOcsp.ToString();
            }
            else if (entry.HasName("HasCRL") && entry.IsQuery())
            {
                bool hasCrl = this.certificate == null;
                if (this.certificate != null)
                {
                    byte[] points = this.certificate.GetExtension("2.5.29.31");
                    hasCrl = points != null && points.Length != 0;
                }
                return hasCrl.ToString();
            }
            else if (entry.HasName("CheckOCSP"))
            {
                // Runs the check for both queries and sets and returns an empty string; any
                // exception from the validator propagates to the caller.
                this.CheckOcsp();
            }
            else if (entry.HasName("CheckCRL"))
            {
                this.CheckCrl();
            }
            else if (entry.HasName("CertValidateTimePoint"))
            {
                if (entry.IsQuery())
                {
                    return this.certValidateTimePoint;
                }
                this.certValidateTimePoint = entry.Text();
            }
            else if (entry.HasName("PFXKeyEncryptionAlgorithm"))
            {
                if (entry.IsQuery())
                {
                    return this.pfxKeyEncryptionAlgorithm;
                }
                // In FIPS mode a PBES1 name or OID is rejected with error 9999. Otherwise the text
                // is stored unchanged, so a friendly name is not converted to its OID here.
                if (CryptoBase.UseFipsCompliantApi && this.IsPbes1Algorithm(entry.Text()))
                {
                    throw new CryptoException(9999, "PBES1 Algorithm " + entry.Text() + " is not supported in FIPS mode.");
                }
                this.pfxKeyEncryptionAlgorithm = entry.Text();
            }
            else if (entry.HasName("PFXCertEncryptionAlgorithm"))
            {
                if (entry.IsQuery())
                {
                    return this.pfxCertEncryptionAlgorithm;
                }
                if (CryptoBase.UseFipsCompliantApi && this.IsPbes1Algorithm(entry.Text()))
                {
                    throw new CryptoException(9999, "PBES1 Algorithm " + entry.Text() + " is not supported in FIPS mode.");
                }
                this.pfxCertEncryptionAlgorithm = entry.Text();
            }
            else if (entry.HasName("TPMMigrationPassword"))
            {
                if (entry.IsQuery())
                {
                    return this.tpmMigrationPassword;
                }
                this.tpmMigrationPassword = entry.Text();
            }
            else if (entry.HasName("MaskSensitiveData") || entry.HasName("MaskSensitive"))
            {
                // Both names address the same flag.
                if (entry.IsQuery())
                {
                    return this.GetMaskSensitiveData().ToString();
                }
                this.SetMaskSensitiveData(entry.AsBool());
            }
            else
            {
                return base.ApplyConfigProperty(entry);
            }
            return "";
        }

        /// <summary>
        /// Restores defaults: no certificate, store type 0, the "MY" content, empty password and
        /// auxiliary text, key type 1, exponent 65537, and a label made from the current DateTime
        /// tick count.
        /// </summary>
        private void ResetState()
        {
            this.publicExponent = 65537;
            this.keyType = 1;
            this.SetCertificate((Certificate4)null);
            this.storeType = 0;
            this.storeContent = ByteArrayHelper.Utf8Bytes("MY");
            this.storePassword = "";
            this.auxiliaryText = "";
            this.SetLabel(DateTime.Now.Ticks.ToString());
            if (this.pkcs11 != null)
            {
                this.pkcs11.GetError();
            }
        }

        /// <summary>
        /// Lists current-user store names as lines of text, and other platforms get error 702. With
        /// native calls allowed, each name arrives through OnStoreEnumerated; otherwise the subkey
        /// names under Software\Microsoft\SystemCertificates in the current-user hive are written.
        /// </summary>
        internal string EnumerateCurrentUserStores()
        {
            if (!CryptoBase.IsWindowsPlatform())
            {
                throw new CryptoException(702, "Functionality not available on " + EnvironmentInfo.GetFrameworkName() + ".");
            }
            // A fresh writer for each call, so the result contains only this enumeration.
            this.outputWriter = new StringWriter();
            if (this.GetCodePage())
            {
                if (!NativeMethods.EnumSystemStores(65536, IntPtr.Zero, IntPtr.Zero, this.enumStoresCallback))
                {
                    // ThrowPendingErrors runs first; if it throws, that exception takes the place
                    // of the generic error 279 built from the last native error text.
                    ThrowPendingErrors();
                    string message = string.Format("Error enumerating certificate stores: {0}", (object)NativeMethods.GetLastErrorText());
                    throw new CryptoException(279, message);
                }
            }
            else
            {
                this.EnumerateRegistryStores(Registry.CurrentUser);
            }
            return this.outputWriter.ToString();
        }

        /// <summary>
        /// Same steps as EnumerateCurrentUserStores, differing only in the flag passed to
        /// EnumSystemStores and the registry hive used for the fallback.
        /// </summary>
        internal string EnumerateLocalMachineStores()
        {
            if (!CryptoBase.IsWindowsPlatform())
            {
                throw new CryptoException(702, "Functionality not available on " + EnvironmentInfo.GetFrameworkName() + ".");
            }
            this.outputWriter = new StringWriter();
            if (this.GetCodePage())
            {
                if (!NativeMethods.EnumSystemStores(131072, IntPtr.Zero, IntPtr.Zero, this.enumStoresCallback))
                {
                    ThrowPendingErrors();
                    string message = string.Format("Error enumerating certificate stores: {0}", (object)NativeMethods.GetLastErrorText());
                    throw new CryptoException(279, message);
                }
            }
            else
            {
                this.EnumerateRegistryStores(Registry.LocalMachine);
            }
            return this.outputWriter.ToString();
        }

        /// <summary>
        /// A missing SystemCertificates key writes nothing, so the listing is empty rather than an
        /// error.
        /// </summary>
        private void EnumerateRegistryStores(RegistryKey root)
        {
            RegistryKey certificates = root.OpenSubKey("Software\\Microsoft\\SystemCertificates");
            if (certificates != null)
            {
                string[] names = certificates.GetSubKeyNames();
                for (int index = 0; index < names.Length; index++)
                {
                    string name = names[index];
                    this.WriteStoreName(name);
                }
            }
        }

        /// <summary>
        /// Returns the certificates of the configured store as tab-separated lines, which are also
        /// raised as events. Store types 20 and 23 go through a PKCS#11 provider, on Windows only;
        /// every other type opens a store through OpenCertificateStore, which enumerates into this
        /// object.
        /// </summary>
        internal string ListStoreCertificates()
        {
            this.outputWriter = new StringWriter();
            if (this.storeType == 20 || this.storeType == 23)
            {
                if (CryptoBase.IsWindowsPlatform())
                {
                    // Uses a separate provider with its own lock object rather than the one
                    // PKCS11DllPath creates, and GetError is called on it in finally.
                    Pkcs11Provider provider = new Pkcs11Provider(null, new object());
                    try
                    {
                        // storeContent is read as UTF-8 text and passed together with pkcs11SlotId
                        // and the store password.
                        provider.ScanAllSlots(ByteArrayHelper.Utf8Text(this.storeContent), this.pkcs11SlotId, this.storePassword);
                        ObjectList certificates = provider.IsUseMasterThread();
                        for (int index = 0; index < certificates.GetCount(); index++)
                        {
                            Certificate4 cert = (Certificate4)certificates.ItemAt(index);
                            // Each certificate is reported through WriteEntry with its stored
                            // data, subject, issuer, signature algorithm and whether a key is
                            // stored.
                            this.WriteEntry(cert.GetStoreData(), cert.GetSubjectName(), cert.GetIssuerName(), cert.GetSignatureAlgorithm(), cert.IsKeyStored());
                        }
                    }
                    finally
                    {
                        provider.GetError();
                    }
                    return this.outputWriter.ToString();
                }
                throw new CryptoException(702, "PKCS11 is not supported in no-Windows platform.");
            }
            IClientConnection store = this.OpenCertificateStore();
            try
            {
                // The store receives this object, and CloseStore runs in finally even when
                // enumeration throws.
                store.EnumerateCertificates(this);
            }
            finally
            {
                store.CloseStore();
            }
            return this.outputWriter.ToString();
        }

        /// <summary>
        /// Chooses a store class by storeType in a fixed order. Types 11 and 12 always get
        /// Pkcs7CertificateStore; otherwise, when GetCodePage is true, every type gets SystemStore.
        /// Without native use, 0 and 1 get ManagedCertificateStore, 6 and above
        /// CertificateStoreBase2, 2 and 3 PkcsStoreProvider, and anything else, such as 4, 5 or a
        /// negative value, error 271. For example, type 7 gives SystemStore on Windows with native
        /// calls and CertificateStoreBase2 otherwise.
        /// </summary>
        private IClientConnection OpenCertificateStore()
        {
            // The password is shown as asterisks while maskSensitiveData is true, which is the
            // default.
            this.LogInfo("Opening certificate store: \nStore Type: " + KeyCertificateCodec.GetFormatName(this.storeType) + "\nPassword: " + (this.GetMaskSensitiveData() ? "******" : this.storePassword));
            this.LogStoreContent(this.storeContent, "Store content");
            IClientConnection store = null;
            if (this.storeType == 11 || this.storeType == 12)
            {
                store = new Pkcs7CertificateStore();
            }
            else if (this.GetCodePage())
            {
                store = new SystemStore();
            }
            else if (this.storeType == 0 || this.storeType == 1)
            {
                store = new ManagedCertificateStore();
            }
            else if (this.storeType >= 6)
            {
                store = new CertificateStoreBase2();
            }
            else if (this.storeType == 3 || this.storeType == 2)
            {
                store = new PkcsStoreProvider();
            }
            else
            {
                throw new CryptoException(271, "Store type not supported.");
            }
            // Opening happens only after a class is chosen, so an unsupported type fails before
            // any store is touched; the success message is logged only once OpenStore returns.
            store.OpenStore(this.storeType, this.storeContent, this.storePassword);
            this.LogInfo("Successfully opened certificate store.");
            return store;
        }

        /// <summary>
        /// Builds the chain for the current certificate with the CA bundle paths as extra
        /// certificate files, then checks CRLs at certValidateTimePoint; CheckOcsp does the same
        /// with OCSP.
        /// </summary>
        internal void CheckCrl()
        {
            CertificateChainValidator validator = new CertificateChainValidator();
            validator.SetExtraCertFile(this.caCertFilePaths);
            List<Certificate4> chain = validator.BuildChain(this.certificate);
            validator.CheckCrl(chain, true, this.certValidateTimePoint);
        }

        internal void CheckOcsp()
        {
            CertificateChainValidator validator = new CertificateChainValidator();
            validator.SetExtraCertFile(this.caCertFilePaths);
            List<Certificate4> chain = validator.BuildChain(this.certificate);
            validator.CheckOcsp(chain, true, this.certValidateTimePoint);
        }

        /// <summary>
        /// Native callback: writes each store name and returns whether Error is still null, which
        /// is the value handed back to the native enumerator.
        /// </summary>
        private bool OnStoreEnumerated(IntPtr storeName, uint flags, IntPtr storeInfo, IntPtr reserved, IntPtr argument)
        {
            this.WriteStoreName(Marshal.PtrToStringUni(storeName));
            return Error == null;
        }

        /// <summary>
        /// Every Write method follows the same order: raise the owner event, if any, then append a
        /// tab-separated line. Here both integers are formatted in hexadecimal, so 255 appears as
        /// ff.
        /// </summary>
        internal void WriteFullEntry(byte[] encoded, string subject, string issuer, string detail, int firstValue, int secondValue)
        {
            if (this.events != null)
            {
                this.events.WriteFile(encoded, subject, issuer, detail, firstValue, secondValue);
            }
            this.outputWriter.WriteLine("{0}\t{1}\t{2}\t{3:x}\t{4:x}", new object[] { subject, issuer, detail, firstValue, secondValue });
        }

        internal void WriteEntry(byte[] encoded, string subject, string issuer, string algorithm, bool hasKey)
        {
            if (this.events != null)
            {
                this.events.AppendFile(encoded, subject, issuer, algorithm, hasKey);
            }
            // hasKey is written as True or False by the default bool formatting.
            this.outputWriter.WriteLine("{0}\t{1}\t{2}\t{3}", new object[] { subject, issuer, algorithm, hasKey });
        }

        /// <summary>
        /// Writes the two integers in decimal, unlike WriteFullEntry.
        /// </summary>
        internal void WriteIntEntry(string name, int firstValue, string detail, int secondValue)
        {
            if (this.events != null)
            {
                this.events.ReportOperation(name, firstValue, detail, secondValue);
            }
            this.outputWriter.WriteLine("{0}\t{1}\t{2}\t{3}", new object[] { name, firstValue, detail, secondValue });
        }

        /// <summary>
        /// Errors go only to the owner event; nothing is written to outputWriter.
        /// </summary>
        public override void FireError(int code, string description)
        {
            if (this.events != null)
            {
                this.events.ReportError(code, description);
            }
        }

        /// <summary>
        /// Each store name becomes its own line and, when an owner is present, its own message
        /// event.
        /// </summary>
        internal void WriteStoreName(string name)
        {
            if (this.events != null)
            {
                this.events.ReportMessage(name);
            }
            this.outputWriter.WriteLine(name);
        }

        /// <summary>
        /// Without an owner the log message is dropped.
        /// </summary>
        internal void FireLogEvent(int level, string message, string logType)
        {
            if (this.events != null)
            {
                this.events.ReportLog(level, message, logType);
            }
        }

        /// <summary>
        /// Logs store content only when logLevel is 3 or higher. Content that, read as UTF-8 text,
        /// names an existing file is replaced by that file's bytes, and binary bytes go through
        /// EncodeAs with mode 1 before being logged as Latin-1 text.
        /// </summary>
        public void LogStoreContent(byte[] content, string title)
        {
            if (this.logLevel < 3)
            {
                return;
            }
            if (File.Exists(ByteArrayHelper.Utf8Text(content)))
            {
                content = KeyCertificateCodec.ReadFileFully(ByteArrayHelper.Utf8Text(content));
            }
            if (ByteArrayHelper.IsBinary(content))
            {
                content = ByteArrayHelper.EncodeAs(1, content);
            }
            this.LogMessage(3, title + ": \n" + ByteArrayHelper.Latin1Text(content), "Certificate Store");
        }

        /// <summary>
        /// Level 1, so it is reported at the default logLevel.
        /// </summary>
        public void LogInfo(string message)
        {
            this.LogMessage(1, message, "Info");
        }

        /// <summary>
        /// Drops messages above logLevel and removes one trailing CRLF; for example "done\r\n" is
        /// reported as "done", while a lone trailing LF is kept.
        /// </summary>
        public void LogMessage(int level, string message, string logType)
        {
            if (level <= this.logLevel)
            {
                if (message.EndsWith("\r\n", StringComparison.Ordinal))
                {
                    message = message.Substring(0, message.Length - 2);
                }
                this.FireLogEvent(level, message, logType);
            }
        }

        /// <summary>
        /// Maps the PBES names to their OIDs; any other text, including an OID, is returned
        /// unchanged.
        /// </summary>
        private string GetAlgorithmOid(string algorithm)
        {
            switch (algorithm)
            {
                case "PBES2-AES-256-CBC":
                    return "2.16.840.1.101.3.4.1.42";
                case "PBES2-AES-128-CBC":
                    return "2.16.840.1.101.3.4.1.2";
                case "PBES2-DES-EDE3-CBC":
                    return "1.2.840.113549.3.7";
                case "PBES1-RC4-128":
                    return "1.2.840.113549.1.12.1.1";
                case "PBES1-RC4-40":
                    return "1.2.840.113549.1.12.1.2";
                case "PBES1-3-KeyTripleDES-CBC":
                    return "1.2.840.113549.1.12.1.3";
                case "PBES1-2-KeyTripleDES-CBC":
                    return "1.2.840.113549.1.12.1.4";
                case "PBES1-RC2-128-CBC":
                    return "1.2.840.113549.1.12.1.5";
                case "PBES1-RC2-40-CBC":
                    return "1.2.840.113549.1.12.1.6";
                default:
                    return algorithm;
            }
        }

        /// <summary>
        /// True when the name or OID maps to one of the six PBES1 OIDs. For example, "PBES1-RC4-40"
        /// maps to 1.2.840.113549.1.12.1.2 and matches, while "PBES2-AES-128-CBC" maps to
        /// 2.16.840.1.101.3.4.1.2 and does not.
        /// </summary>
        private bool IsPbes1Algorithm(string algorithm)
        {
            string oid = this.GetAlgorithmOid(algorithm);
            return oid.Equals("1.2.840.113549.1.12.1.1")
                || oid.Equals("1.2.840.113549.1.12.1.2")
                || oid.Equals("1.2.840.113549.1.12.1.3")
                || oid.Equals("1.2.840.113549.1.12.1.4")
                || oid.Equals("1.2.840.113549.1.12.1.5")
                || oid.Equals("1.2.840.113549.1.12.1.6");
        }

        /// <summary>
        /// Updates the first pending record whose name equals oid: a null or empty value calls n on
        /// the list at that index, any other value replaces that record's data, and the method
        /// returns. When no record matches, a new Envelope holding the OID, the value and false is
        /// appended.
        /// </summary>
        private void SetPendingExtension(string oid, byte[] value)
        {
            for (int index = 0; index < this.customExtensions.GetCount(); index++)
            {
                Envelope record = (Envelope)this.customExtensions.W(index);
                if (oid.Equals(record.GetName()))
                {
                    if (value == null || value.Length == 0)
                    {
                        this.customExtensions.n(index);
                    }
                    else
                    {
                        ((Envelope)this.customExtensions.ItemAt(index)).SetData(value);
                    }
                    return;
                }
            }
            this.customExtensions.Add(new Envelope(oid, value, false));
        }

        /// <summary>
        /// Returns the data of the first record whose name equals oid, or null when no record
        /// matches.
        /// </summary>
        private byte[] GetPendingExtension(string oid)
        {
            for (int index = 0; index < this.customExtensions.GetCount(); index++)
            {
                Envelope record = (Envelope)this.customExtensions.ItemAt(index);
                if (oid.Equals(record.GetName()))
                {
                    return record.GetData();
                }
            }
            return null;
        }
    }
}
