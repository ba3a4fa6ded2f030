/*
 * Exposes the Wasabi component's settings as properties and a first group of its operations as
 * awaitable methods, all of which forward to the shared obj instance that holds the real state.
 * Each property getter or setter makes one call on obj, and each method awaits one asynchronous
 * call on obj, so values set through these properties are what later operations on the same
 * instance find in obj. In every member a QCHTTP.CodecException is caught and rethrown as a
 * CloudStorageException labelled "Wasabi", while exceptions of any other type pass through
 * untouched. Every operation comes as a pair: a plain overload that supplies
 * CancellationToken.None, and a token overload that maps cancellation to obj.InterruptListing()
 * only while its await is running.
 */
namespace nsoftware.@async.CloudStorage {
  using System;
  using QCHTTP = CloudStorage2;
  using CertificateUITypeEditor = nsoftware.CloudStorage.CertificateUITypeEditor;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Windows.Forms;
  using System.Threading;
  using System.Threading.Tasks;
  using System.ComponentModel;

  public partial class Wasabi : Component, QCHTTP.IStorageProvider2, QCHTTP.IFragmentListEvents, QCHTTP.IObjectListEvents, QCHTTP.IProgressEvents, QCHTTP.ISslEvents {
    /// <summary>
    /// The Hidden and Browsable(false) attributes keep this property out of the property grid and
    /// out of designer-generated code, so it can only be read or set at run time; the string is a
    /// text view of the same bytes that SetObjectData fills.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [DefaultValue("")]
    [Description("The data that was downloaded, or that should be uploaded.")]
    [Category("Wasabi")]
    public String ObjectData {
      // Reads the stored bytes and decodes them with the charset obj reports at the moment of the
      // read, so changing that charset between a set and a get changes the text returned for the
      // same bytes.
      get {
        try {
          return QCHTTP.TextEncoding.DecodeText(obj.ObjectDataBytes(), ((QCHTTP.CryptoProviderBase)obj).GetCharset());
        }
        catch(QCHTTP.CodecException ex) {
          // Callers see a CloudStorageException built from the CodecException and the component
          // name, not the library's own exception type; the same translation appears in every
          // member below.
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      // Encodes with the same charset source the getter uses, so as long as the charset is
      // unchanged the getter decodes exactly the bytes this setter stored.
      set {
        try {
          obj.SetObjectDataBytes(QCHTTP.TextEncoding.EncodeText(value, ((QCHTTP.CryptoProviderBase)obj).GetCharset()));
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>The byte data (optional).</summary>
    public void SetObjectData(byte[] value, int offset, int length) {
      // This is the byte path for the data the ObjectData string property encodes. The array,
      // offset and length all go to SliceBytes, and whatever it returns replaces the stored object
      // data.
      try {
        obj.SetObjectDataBytes(QCHTTP.StringUtil.SliceBytes(value, offset, length));
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
    }
    /// <summary>
    /// The delimiter string to use when listing objects.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("The delimiter string to use when listing objects.")]
    public String ObjectDelimiter {
      // This is a plain pass-through with nothing cached here, so any change that reaches obj by
      // another route shows up on the next read.
      get {
        try {
          return obj.DelimiterSetting();
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetDelimiterSetting(value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// A marker indicating what page of objects to return next.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("A marker indicating what page of objects to return next.")]
    public String ObjectMarker {
      // Both accessors go straight to obj's marker setting. The attributes keep it out of designer
      // code, so it is only ever set at run time.
      get {
        try {
          return obj.MarkerSetting();
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetMarkerSetting(value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// A prefix used to restrict the results returned when listing objects.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("A prefix used to restrict the results returned when listing objects.")]
    public String ObjectPrefix {
      // The getter calls obj directly, while the setter reaches SetPrefixSetting through a cast to
      // the generic ListingState type. An InvalidCastException from that cast is not a
      // CodecException, so it would escape without being wrapped.
      get {
        try {
          return obj.PrefixSetting();
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          ((QCHTTP.ListingState<QCHTTP.TextRecord2,QCHTTP.StorageObject,QCHTTP.BlockEntry>)obj).SetPrefixSetting(value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// Content serialization makes the designer write the collection's contents rather than assign
    /// the property. Each read builds a new S3ObjectList over obj.G(), so two reads give different
    /// wrapper instances even when nothing has changed.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(false)]
    [Category("Wasabi")]
    [Description("A collection of objects.")]
    public S3ObjectList Objects {
      get {
        try {
          return new S3ObjectList(obj.G(), false);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// Other headers as determined by the user (optional).
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("Other headers as determined by the user (optional).")]
    public String OtherHeaders {
      // This is a pass-through to obj. With the empty-string default, the designer writes nothing
      // for it, and it is hidden from designer code anyway.
      get {
        try {
          return obj.OtherHeadersSetting();
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetOtherHeadersSetting(value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// Determines if local files are overwritten.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(false)]
    [Category("Wasabi")]
    [Description("Determines if local files are overwritten.")]
    public bool Overwrite {
      // Unlike most neighbours, this setting is visible to the designer. Because of
      // DefaultValue(false), the designer writes Overwrite into generated code only when it is
      // true. DefaultValue does not set the starting value at run time; that comes from obj.
      get {
        try {
          return obj.GetOverwrite();
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetOverwrite(value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// This property includes a collection of headers returned from the last request.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(false)]
    [Category("Wasabi")]
    [Description("This property includes a collection of headers returned from the last request.")]
    public HeaderList ParsedHeaders {
      // Each read wraps obj.GetHeaders() in a fresh HeaderList, so a list read before a later
      // request does not update itself; read the property again after the request whose headers
      // are wanted. The second constructor argument is true here, whereas Objects and QueryParams
      // pass false.
      get {
        try {
          return new HeaderList(obj.GetHeaders(), true);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// A marker indicating what page of parts to return next.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("A marker indicating what page of parts to return next.")]
    public String PartMarker {
      // This is a pass-through to obj's part-marker setting, hidden from the designer like the
      // other paging markers in this class.
      get {
        try {
          return obj.PartMarkerSetting();
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetPartMarkerSetting(value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// The property has no setter. The list comes from obj.ny(), wrapped anew in an S3PartList on
    /// every read.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(false)]
    [Category("Wasabi")]
    [Description("A collection of multipart upload parts.")]
    public S3PartList Parts {
      get {
        try {
          return new S3PartList(obj.ny(), true);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// The designer writes the proxy's contents into generated code only while ShouldSerializeProxy
    /// below returns true.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Category("Wasabi")]
    [Description("A set of properties related to proxy access.")]
    public Proxy Proxy {
      get {
        try {
          QCHTTP.ProxyAuthenticator val = obj.GetProxy();
          // A null from obj stays null instead of becoming an empty wrapper. Otherwise a new Proxy
          // is built around the same ProxyAuthenticator on each read.
          return val != null ? new Proxy(val) : null;
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          // Unwrap hands obj the underlying ProxyAuthenticator, and a null value passes straight
          // through to SetProxy as null.
          obj.SetProxy((value != null) ? value.Unwrap() : null);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// The designer finds this method through the ShouldSerialize naming pattern. Because it calls
    /// the Proxy getter, it can raise the same CloudStorageException that the getter raises.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    bool ShouldSerializeProxy()
    {
       return Proxy != null;
    }
    /// <summary>
    /// Additional query parameters to be included in the request.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Category("Wasabi")]
    [Description("Additional query parameters to be included in the request.")]
    public QueryParamList QueryParams {
      // With no setter, the list itself cannot be reassigned. Each read builds a new
      // QueryParamList over obj's setting, and AddQueryParam below is the method in this class
      // that forwards new entries to obj.
      get {
        try {
          return new QueryParamList(obj.QueryParamsSetting(), false);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// The range of bytes to request.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("The range of bytes to request.")]
    public String Range {
      // The string goes to obj without parsing or validation here, so any malformed range is only
      // caught, if at all, inside obj.
      get {
        try {
          return obj.RangeSetting();
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetRangeSetting(value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// The region the component will make requests against.
    /// Default value is "us-east-1", can be changed as needed.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("us-east-1")]
    [Category("Wasabi")]
    [Description("The region the component will make requests against.")]
    public String Region {
      // Because of DefaultValue("us-east-1"), the designer writes Region into generated code only
      // when the value differs from that string.
      get {
        try {
          return obj.RegionSetting();
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetRegionSetting(value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// The secret key to use for authentication.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("The secret key to use for authentication.")]
    public String SecretKey {
      // With Visible serialization and an empty default, any non-empty value assigned in the
      // designer is written into the generated code as a string literal.
      get {
        try {
          return obj.SecretKeySetting();
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetSecretKeySetting(value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
    /// </summary>
    [Browsable(true)]
    [Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Wasabi")]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    public Certificate SSLAcceptServerCert {
      // Reads obj.GetLocalCertificate() and maps null to null; otherwise it wraps the result in a
      // new Certificate on every read.
      get {
        try {
          QCHTTP.Certificate2 val = obj.GetLocalCertificate();
          return val != null ? new Certificate(val) : null;
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          // The setter passes the unwrapped Certificate2, or null, to SetLocalCertificate,
          // mirroring the getter.
          obj.SetLocalCertificate((value != null) ? value.Unwrap() : null);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// Lets the designer skip this property entirely while no certificate is set; a non-null getter
    /// result makes it serialize the certificate's contents.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    bool ShouldSerializeSSLAcceptServerCert()
    {
       return SSLAcceptServerCert != null;
    }
    /// <summary>
    /// The certificate to be used during Secure Sockets Layer (SSL) negotiation.
    /// </summary>
    [Browsable(true)]
    [Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Wasabi")]
    [Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
    public Certificate SSLCert {
      // Same null-mapping pattern as SSLAcceptServerCert, backed by obj's signing-certificate get
      // and set pair.
      get {
        try {
          QCHTTP.Certificate2 val = obj.GetSigningCertificate();
          return val != null ? new Certificate(val) : null;
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetSigningCertificate((value != null) ? value.Unwrap() : null);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// The designer serializes the certificate only while SSLCert returns a non-null value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    bool ShouldSerializeSSLCert()
    {
       return SSLCert != null;
    }
    /// <summary>
    /// The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(WasabiSSLProviders.sslpAutomatic)]
    [Category("Wasabi")]
    [Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
    public WasabiSSLProviders SSLProvider {
      get {
        try {
          // The int from obj is cast straight to WasabiSSLProviders with no range check, so a
          // number that has no named member still comes back as that number. The setter sends the
          // enum's underlying int.
          return (WasabiSSLProviders)(obj.GetSslProvider());
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetSslProvider((int)value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// The server certificate for the last established connection.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [ReadOnly(true)]
    [Category("Wasabi")]
    [Description("The server certificate for the last established connection.")]
    public Certificate SSLServerCert {
      // This certificate is read-only: there is no setter, and the ReadOnly attribute greys it out
      // in the property grid. A null from obj is returned as null.
      get {
        try {
          QCHTTP.Certificate2 val = obj.GetCertificateOverride();
          return val != null ? new Certificate(val) : null;
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    bool ShouldSerializeSSLServerCert()
    {
       // Always false, because the property has no setter and designer code that assigned it could
       // not compile.
       return false;
    }
    /// <summary>
    /// The byte offset from which to resume the upload or download.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(0L)]
    [Category("Wasabi")]
    [Description("The byte offset from which to resume the upload or download.")]
    public long StartByte {
      // The getter reads through a cast to TransferEngine, while the setter calls SetStartByte on
      // obj directly. The long type lets offsets beyond the int range be expressed.
      get {
        try {
          return ((QCHTTP.TransferEngine)obj).GetStartByte();
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetStartByte(value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// The timeout for the component.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(60 )]
    [Category("Wasabi")]
    [Description("The timeout for the component.")]
    public int Timeout {
      // The getter reads through the ITimeoutSettings interface, and the setter writes through
      // SetBlockingTimeout. DefaultValue(60) only decides that the designer writes Timeout when it
      // differs from 60; it does not set the run-time starting value.
      get {
        try {
          return ((QCHTTP.ITimeoutSettings)obj).M();
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetBlockingTimeout(value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// Whether to use SSL/TLS when connecting.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(true)]
    [Category("Wasabi")]
    [Description("Whether to use SSL/TLS when connecting.")]
    public bool UseSSL {
      // This is a pass-through to obj. It is hidden from the designer, so a value other than the
      // default can only be set in code.
      get {
        try {
          return obj.UseSslSetting();
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetUseSslSetting(value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// Determines which style request to use.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(true)]
    [Category("Wasabi")]
    [Description("Determines which style request to use.")]
    public bool UseVirtualHosting {
      // Same pass-through and designer hiding as UseSSL, including the true default.
      get {
        try {
          return obj.UseVirtualHostingSetting();
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetUseVirtualHostingSetting(value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// The object version to make requests against.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("The object version to make requests against.")]
    public String VersionId {
      // This is a pass-through to obj. An empty string is the designer default, and the setting is
      // held on obj for later requests.
      get {
        try {
          return obj.VersionIdSetting();
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetVersionIdSetting(value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }
    /// <summary>
    /// This is a pass-through to obj for the version paging marker, kept out of the property grid
    /// and designer code like the other markers.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("A marker indicating what page of object versions to return next.")]
    public String VersionMarker {
      get {
        try {
          return obj.VersionMarkerSetting();
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
      set {
        try {
          obj.SetVersionMarkerSetting(value);
        }
        catch(QCHTTP.CodecException ex) {
          throw new CloudStorageException(ex, "Wasabi");
        }
      }
    }

    /// <summary>
    /// Returns the token overload's task directly without awaiting it, so this overload adds no
    /// state machine of its own, and any failure surfaces when the returned task is awaited. Every
    /// plain overload below follows the same shape.
    /// </summary>
    public Task AbortMultipartUpload(String objectName, String uploadId) {
      return AbortMultipartUpload(objectName, uploadId, CancellationToken.None);
    }

    public async Task AbortMultipartUpload(String objectName, String uploadId,
      CancellationToken cancellationToken) {
      // Cancelling the token runs obj.InterruptListing(). If the token is already cancelled,
      // Register runs the callback immediately, before the request below has started.
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // The token is not checked here. After an interrupt, the outcome is whatever
        // AbortMultipartUploadAsync completes with, and only a CodecException is translated.
        await obj.AbortMultipartUploadAsync(objectName, uploadId);
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        // Disposing in finally unhooks the callback once this call ends on any path. Without it,
        // cancelling the token later could interrupt a different operation that has since started
        // on the same shared obj.
        cancellationTokenRegistration.Dispose();
      }
    }

    /// <param name="name">The name of the header to be sent in any requests to the service.</param>
    /// <param name="value">The value of the header.</param>
    public Task AddMetadata(String name, String value) {
      return AddMetadata(name, value, CancellationToken.None);
    }

    public async Task AddMetadata(String name, String value,
      CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // Name and value reach obj exactly as given. No check for empty or null is done here.
        await obj.AddMetadataAsync(name, value);
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

    /// <param name="name">The name of the query parameter to be sent in the URL in any requests to the service.</param>
    /// <param name="value">The value of the query parameter.</param>
    public Task AddQueryParam(String name, String value) {
      return AddQueryParam(name, value, CancellationToken.None);
    }

    public async Task AddQueryParam(String name, String value,
      CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // Name and value go to obj as given. The QueryParams collection above is built from obj's
        // query-parameter setting.
        await obj.AddQueryParamAsync(name, value);
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

    /// <summary>
    /// Appends an object.
    /// </summary>
    /// <param name="objectName">The object to be appended.</param>
    public Task AppendObject(String objectName) {
      return AppendObject(objectName, CancellationToken.None);
    }

    public async Task AppendObject(String objectName,
      CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // Only the object name is passed in the call; cancellation and error translation follow
        // the same pattern as AbortMultipartUpload.
        await obj.AppendObjectAsync(objectName);
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

    /// <summary>
    /// Checks if a bucket exists and you have permissions to access it.
    /// </summary>
    public Task<bool> BucketExists() {
      return BucketExists(CancellationToken.None);
    }

    public async Task<bool> BucketExists(CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // The bool is passed through as obj produces it. A failure that obj raises as a
        // CodecException becomes a CloudStorageException rather than a false result.
        return await obj.BucketExistsAsync();
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

    public Task<bool> CheckVersioningEnabled() {
      return CheckVersioningEnabled(CancellationToken.None);
    }

    public async Task<bool> CheckVersioningEnabled(CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // As with BucketExists, the result is passed through unchanged, and a CodecException
        // surfaces as an exception rather than as false.
        return await obj.CheckVersioningEnabledAsync();
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

    public Task CompleteMultipartUpload(String objectName, String uploadId) {
      return CompleteMultipartUpload(objectName, uploadId, CancellationToken.None);
    }

    public async Task CompleteMultipartUpload(String objectName, String uploadId,
      CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // Takes the same objectName and uploadId pair as AbortMultipartUpload, handed unchanged to
        // obj.
        await obj.CompleteMultipartUploadAsync(objectName, uploadId);
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

    public Task ComposeObjects(String composedObjectName) {
      return ComposeObjects(composedObjectName, CancellationToken.None);
    }

    public async Task ComposeObjects(String composedObjectName,
      CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // Only the name of the composed object is passed in this call; nothing else is supplied
        // from here.
        await obj.ComposeObjectAsync(composedObjectName);
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

    /// <summary>
    /// Set or retrieve configuration settings.
    /// </summary>
    /// <param name="configurationString">The configuration being set or queried.</param>
    public Task<String> Config(String configurationString) {
      return Config(configurationString, CancellationToken.None);
    }

    public async Task<String> Config(String configurationString,
      CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // The task's result is the text SendConfigAsync yields, returned unchanged.
        return await obj.SendConfigAsync(configurationString);
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

    /// <param name="srcObjectName">The source object to be copied.</param>
    /// <param name="destBucket">The bucket information for the destination object.</param>
    /// <param name="destObjectName">The name of the destination object.</param>
    public Task CopyObject(String srcObjectName, String destBucket,
      String destObjectName) {
      return CopyObject(srcObjectName, destBucket, destObjectName, CancellationToken.None);
    }

    public async Task CopyObject(String srcObjectName, String destBucket,
      String destObjectName, CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // All three arguments are strings, so swapping them still compiles; the order passed to
        // obj is source name, destination bucket, destination name.
        await obj.CopyObjectAsync(srcObjectName, destBucket, destObjectName);
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

    /// <param name="srcObjectName">The source object to be copied.</param>
    /// <param name="destBucket">The bucket information for the destination object.</param>
    /// <param name="destObjectName">The name of the destination object.</param>
    /// <param name="destPartNumber">The part number of the object being a part of a multipart upload.</param>
    /// <param name="destUploadId">The unique identifier of the upload the object is part of.</param>
    public Task CopyPart(String srcObjectName, String destBucket, String destObjectName,
      int destPartNumber, String destUploadId) {
      return CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber,
        destUploadId, CancellationToken.None);
    }

    public async Task CopyPart(String srcObjectName, String destBucket,
      String destObjectName, int destPartNumber, String destUploadId,
      CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // destPartNumber is an int passed through without a range check here; zero or a negative
        // number reaches obj as given.
        await obj.CopyPartAsync(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

    /// <summary>
    /// Creates a new bucket.
    /// </summary>
    public Task CreateBucket() {
      return CreateBucket(CancellationToken.None);
    }

    public async Task CreateBucket(CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // No arguments are passed, so the request relies entirely on settings already held by obj.
        await obj.CreateBucketAsync();
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

    /// <summary>
    /// Creates a new object.
    /// </summary>
    /// <param name="objectName">The object to be created.</param>
    public Task CreateObject(String objectName) {
      return CreateObject(objectName, CancellationToken.None);
    }

    public async Task CreateObject(String objectName,
      CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // Only the name is passed in this call; any other settings the request uses are whatever
        // obj holds at that moment.
        await obj.CreateObjectAsync(objectName);
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

    /// <summary>
    /// Deletes an empty bucket.
    /// </summary>
    public Task DeleteBucket() {
      return DeleteBucket(CancellationToken.None);
    }

    public async Task DeleteBucket(CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // Like CreateBucket, it passes no arguments and relies on the state held by obj.
        await obj.DeleteBucketAsync();
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

    /// <summary>
    /// Deletes an object.
    /// </summary>
    /// <param name="objectName">The object to be deleted.</param>
    public Task DeleteObject(String objectName) {
      return DeleteObject(objectName, CancellationToken.None);
    }

    public async Task DeleteObject(String objectName,
      CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // Only the object name is passed here; other settings, such as VersionId above, stay on
        // obj and are not passed in this call.
        await obj.DeleteObjectAsync(objectName);
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

    public Task DisableVersioning() {
      return DisableVersioning(CancellationToken.None);
    }

    public async Task DisableVersioning(CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // Pairs with CheckVersioningEnabled above. It passes no arguments, and cancellation also
        // routes to obj.InterruptListing().
        await obj.DisableVersioningAsync();
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

    /// <summary>
    /// Processes events from the internal message queue.
    /// </summary>
    public Task DoEvents() {
      return DoEvents(CancellationToken.None);
    }

    public async Task DoEvents(CancellationToken cancellationToken) {
      CancellationTokenRegistration cancellationTokenRegistration =
        cancellationToken.Register(() => { obj.InterruptListing(); });
      try {
        // Awaits obj.YieldAsync(). As with every method here, cancelling the token while it runs
        // calls obj.InterruptListing().
        await obj.YieldAsync();
      }
      catch(QCHTTP.CodecException ex) {
        throw new CloudStorageException(ex, "Wasabi");
      }
      finally {
        cancellationTokenRegistration.Dispose();
      }
    }

  }
}
