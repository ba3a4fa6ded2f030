using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Threading;
using System.Threading.Tasks;
using CloudStorage2;
using CertificateUITypeEditor = nsoftware.CloudStorage.CertificateUITypeEditor;

namespace nsoftware.@async.CloudStorage {
  public partial class DigitalOcean : Component, ICloudStorage2, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents {

    #region Properties

    /// <summary>
    /// A prefix used to restrict the results returned when listing objects.
    /// </summary>
    [Description("A prefix used to restrict the results returned when listing objects.")]
    [Category("DigitalOcean")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string ObjectPrefix {
      // Every accessor catches only CodecException and rethrows it as CloudStorageException tagged
      // "DigitalOcean", keeping the original as the inner exception. Other exception types pass
      // through unwrapped.
      get { try { return obj.PrefixSetting(); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
      // ObjectPrefix limits object listings until it is changed. The default empty string applies
      // no filter.
      set { try { obj.SetPrefixSetting(value); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// A collection of objects.
    /// </summary>
    [Description("A collection of objects.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(false)]
    public S3ObjectList Objects {
      // Each read creates a new S3ObjectList over the current inner list. Keeping a reference does
      // not take a snapshot, and comparing two reads by reference gives false.
      get { try { return new S3ObjectList(obj.G(), true); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// Other headers as determined by the user (optional).
    /// </summary>
    [Description("Other headers as determined by the user (optional).")]
    [Category("DigitalOcean")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string OtherHeaders {
      get { try { return obj.OtherHeadersSetting(); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
      // OtherHeaders is stored as one string on the inner object and sent with later requests.
      set { try { obj.SetOtherHeadersSetting(value); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// Determines if local files are overwritten.
    /// </summary>
    [Description("Determines if local files are overwritten.")]
    [Category("DigitalOcean")]
    [DefaultValue(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    public bool Overwrite {
      get { try { return obj.GetOverwrite(); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
      // Overwrite is read when downloads write to local files.
      set { try { obj.SetOverwrite(value); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// This property includes a collection of headers returned from the last request.
    /// </summary>
    [Description("This property includes a collection of headers returned from the last request.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(false)]
    public HeaderList ParsedHeaders {
      // Like Objects, this builds a fresh HeaderList on each read. The headers reflect only the
      // most recent request.
      get { try { return new HeaderList(obj.GetHeaders(), true); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// A marker indicating what page of parts to return next.
    /// </summary>
    [Description("A marker indicating what page of parts to return next.")]
    [Category("DigitalOcean")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string PartMarker {
      get { try { return obj.PartMarkerSetting(); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
      // PartMarker pages the Parts listing in the same way. An empty string starts from the first
      // page.
      set { try { obj.SetPartMarkerSetting(value); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// A collection of multipart upload parts.
    /// </summary>
    [Description("A collection of multipart upload parts.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(false)]
    public S3PartList Parts {
      // Each read builds a new S3PartList, and PartMarker drives the paging of the same results.
      get { try { return new S3PartList(obj.ny(), true); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// A set of properties related to proxy access.
    /// </summary>
    [Description("A set of properties related to proxy access.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    public nsoftware.async.CloudStorage.Proxy Proxy {
      // Designer serialization is Content here, so the designer writes the proxy's own members
      // rather than a new instance. That relies on the getter returning a wrapper over live state.
      get {
        try {
          CloudStorage2.ProxyAuthenticator authenticator = obj.GetProxy();
          // The getter builds a new wrapper on every read. It returns null when no authenticator
          // is set, so callers must check for null before touching proxy fields.
          return authenticator != null ? new nsoftware.async.CloudStorage.Proxy(authenticator) : null;
        } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); }
      }
      // Null maps to null on the inner object, so clearing the proxy never dereferences a missing
      // wrapper.
      set { try { obj.SetProxy(value != null ? value.Unwrap() : null); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// Additional query parameters to be included in the request.
    /// </summary>
    [Description("Additional query parameters to be included in the request.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    public QueryParamList QueryParams {
      // Unlike the other list wrappers, this one is built with false as its second argument.
      // Designer serialization is Content, so the designer writes the entries rather than
      // replacing the collection.
      get { try { return new QueryParamList(obj.QueryParamsSetting(), false); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// The range of bytes to request.
    /// </summary>
    [Description("The range of bytes to request.")]
    [Category("DigitalOcean")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string Range {
      get { try { return obj.RangeSetting(); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
      // A Range set here stays in force for later requests until it is cleared.
      set { try { obj.SetRangeSetting(value); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// The region the component will make requests against.
    /// </summary>
    [Description("The region the component will make requests against.")]
    [Category("DigitalOcean")]
    [DefaultValue("nyc3")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    public string Region {
      // Region and UseVirtualHosting both change how requests are addressed, so set both before
      // making any request.
      get { try { return obj.RegionSetting(); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
      set { try { obj.SetRegionSetting(value); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// The secret key to use for authentication.
    /// </summary>
    [Description("The secret key to use for authentication.")]
    [Category("DigitalOcean")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    public string SecretKey {
      get { try { return obj.SecretKeySetting(); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
      // The secret key is visible to the designer and will be written into generated designer code
      // if set at design time.
      set { try { obj.SetSecretKeySetting(value); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
    /// </summary>
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
    public Certificate SSLAcceptServerCert {
      get {
        try {
          // A null certificate from the inner object gives a null property value, not an empty
          // Certificate.
          CloudStorage2.Certificate2 certificate = obj.GetLocalCertificate();
          return certificate != null ? new Certificate(certificate) : null;
        } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); }
      }
      // A null certificate is passed through as null, so assigning null clears the accepted server
      // certificate instead of throwing when Unwrap would be called.
      set { try { obj.SetLocalCertificate(value != null ? value.Unwrap() : null); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// The designer calls this by name to decide whether to write SSLAcceptServerCert into
    /// generated code. A null certificate is left out, because it has no DefaultValue attribute to
    /// compare against.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }

    /// <summary>
    /// The certificate to be used during Secure Sockets Layer (SSL) negotiation.
    /// </summary>
    [Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
    public Certificate SSLCert {
      get {
        try {
          // Same null mapping as SSLAcceptServerCert. Null means no client certificate is
          // configured.
          CloudStorage2.Certificate2 certificate = obj.GetSigningCertificate();
          return certificate != null ? new Certificate(certificate) : null;
        } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); }
      }
      // Assigning null removes the client certificate.
      set { try { obj.SetSigningCertificate(value != null ? value.Unwrap() : null); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// As with SSLAcceptServerCert, only a non-null certificate is serialized by the designer.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() { return SSLCert != null; }

    /// <summary>
    /// The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.
    /// </summary>
    [Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
    [Category("DigitalOcean")]
    [DefaultValue(DigitalOceanSSLProviders.sslpAutomatic)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    public DigitalOceanSSLProviders SSLProvider {
      // The enum is cast to and from int, so the numeric values of DigitalOceanSSLProviders must
      // match the integers the inner object uses. An unknown int read back becomes an unnamed enum
      // value rather than an error.
      get { try { return (DigitalOceanSSLProviders) obj.GetSslProvider(); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
      // Any int-backed value of the enum is forwarded as is. No range check is made here.
      set { try { obj.SetSslProvider((int) value); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// The server certificate for the last established connection.
    /// </summary>
    [Description("The server certificate for the last established connection.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [ReadOnly(true)]
    public Certificate SSLServerCert {
      get {
        try {
          // The value is read-only and reflects only the last established connection. Before any
          // connection it may be null.
          CloudStorage2.Certificate2 certificate = obj.GetCertificateOverride();
          return certificate != null ? new Certificate(certificate) : null;
        } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); }
      }
    }

    /// <summary>
    /// This always returns false, so the read-only certificate from the last connection is never
    /// written into designer code. Restoring it at load time would have no meaning.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() { return false; }

    /// <summary>
    /// The byte offset from which to resume the upload or download.
    /// </summary>
    [Description("The byte offset from which to resume the upload or download.")]
    [Category("DigitalOcean")]
    [DefaultValue(0L)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public long StartByte {
      // GetStartByte is reached through a cast to TransferEngine, so this getter throws
      // InvalidCastException, not CloudStorageException, if the inner object is not a
      // TransferEngine. The setter makes no such cast.
      get { try { return ((TransferEngine) obj).GetStartByte(); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
      set { try { obj.SetStartByte(value); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// The timeout for the component.
    /// </summary>
    [Description("The timeout for the component.")]
    [Category("DigitalOcean")]
    [DefaultValue(60)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    public int Timeout {
      // The read goes through the ITimeoutSettings interface, while the write calls SetBlockingTimeout directly.
      // Both sides must stay paired with the same underlying setting.
      get { try { return ((ITimeoutSettings) obj).M(); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
      set { try { obj.SetBlockingTimeout(value); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// Determines which style request to use.
    /// </summary>
    [Description("Determines which style request to use.")]
    [Category("DigitalOcean")]
    [DefaultValue(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool UseVirtualHosting {
      get { try { return obj.UseVirtualHostingSetting(); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
      set { try { obj.SetUseVirtualHostingSetting(value); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// The object version to make requests against.
    /// </summary>
    [Description("The object version to make requests against.")]
    [Category("DigitalOcean")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string VersionId {
      get { try { return obj.VersionIdSetting(); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
      // VersionId likewise persists across calls and applies to every later object request until
      // it is reset.
      set { try { obj.SetVersionIdSetting(value); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    /// <summary>
    /// A marker indicating what page of object versions to return next.
    /// </summary>
    [Description("A marker indicating what page of object versions to return next.")]
    [Category("DigitalOcean")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string VersionMarker {
      get { try { return obj.VersionMarkerSetting(); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
      // Set VersionMarker from the previous page to continue a listing. An empty marker starts
      // from the beginning.
      set { try { obj.SetVersionMarkerSetting(value); } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } }
    }

    #endregion // Properties

    #region Methods

    /// <summary>
    /// Aborts a multipart upload operation.
    /// </summary>
    public Task AbortMultipartUpload(string objectName, string uploadId) {
      // A new CancellationToken(false) is never signalled, so this overload cannot be cancelled.
      // The same pattern is used by every short overload below.
      return AbortMultipartUpload(objectName, uploadId, new CancellationToken(false));
    }



    /// <summary>
    /// The designer finds this method by name even though it sits among the methods. It keeps a
    /// null Proxy out of generated code.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() { return this.Proxy != null; }

    /// <summary>
    /// Adds a metadata name-value pair to the metadata collection.
    /// </summary>
    public Task AddMetadata(string name, string value) {
      return AddMetadata(name, value, new CancellationToken(false));
    }


    /// <summary>
    /// Adds a name-value pair to the QueryParams collection.
    /// </summary>
    public Task AddQueryParam(string name, string value) {
      return AddQueryParam(name, value, new CancellationToken(false));
    }


    /// <summary>
    /// Checks if the bucket exists.
    /// </summary>
    public Task<bool> BucketExists() {
      return BucketExists(new CancellationToken(false));
    }


    /// <summary>
    /// Checks if versioning is enabled.
    /// </summary>
    public Task<bool> CheckVersioningEnabled() {
      return CheckVersioningEnabled(new CancellationToken(false));
    }


    /// <summary>
    /// Completes a multipart upload operation.
    /// </summary>
    public Task CompleteMultipartUpload(string objectName, string uploadId) {
      return CompleteMultipartUpload(objectName, uploadId, new CancellationToken(false));
    }


    /// <summary>
    /// Sets or retrieves a configuration setting.
    /// </summary>
    public Task<string> Config(string configurationString) {
      return Config(configurationString, new CancellationToken(false));
    }

    public Task<string> Config(string configurationString, CancellationToken cancellationToken) {
      return ConfigAsync(configurationString, cancellationToken);
    }

    /// <summary>
    /// Copies an object from one location to another.
    /// </summary>
    public Task CopyObject(string srcObjectName, string destBucket, string destObjectName) {
      return CopyObject(srcObjectName, destBucket, destObjectName, new CancellationToken(false));
    }

    public Task CopyObject(string srcObjectName, string destBucket, string destObjectName, CancellationToken cancellationToken) {
      return CopyObjectAsync(srcObjectName, destBucket, destObjectName, cancellationToken);
    }

    /// <summary>
    /// Copies a part from a given object.
    /// </summary>
    public Task CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) {
      return CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId, new CancellationToken(false));
    }

    public Task CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId, CancellationToken cancellationToken) {
      return CopyPartAsync(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId, cancellationToken);
    }

    /// <summary>
    /// Creates a bucket in the service.
    /// </summary>
    public Task CreateBucket() {
      return CreateBucket(new CancellationToken(false));
    }

    public Task CreateBucket(CancellationToken cancellationToken) {
      return CreateBucketAsync(cancellationToken);
    }

    /// <summary>
    /// Creates an object.
    /// </summary>
    public Task CreateObject(string objectName) {
      return CreateObject(objectName, new CancellationToken(false));
    }

    public Task CreateObject(string objectName, CancellationToken cancellationToken) {
      return CreateObjectAsync(objectName, cancellationToken);
    }

    /// <summary>
    /// Deletes the bucket in the service.
    /// </summary>
    public Task DeleteBucket() {
      return DeleteBucket(new CancellationToken(false));
    }

    public Task DeleteBucket(CancellationToken cancellationToken) {
      return DeleteBucketAsync(cancellationToken);
    }

    /// <summary>
    /// Deletes an object.
    /// </summary>
    public Task DeleteObject(string objectName) {
      return DeleteObject(objectName, new CancellationToken(false));
    }

    public Task DeleteObject(string objectName, CancellationToken cancellationToken) {
      return DeleteObjectAsync(objectName, cancellationToken);
    }

    /// <summary>
    /// Disables versioning.
    /// </summary>
    public Task DisableVersioning() {
      return DisableVersioning(new CancellationToken(false));
    }

    public Task DisableVersioning(CancellationToken cancellationToken) {
      return DisableVersioningAsync(cancellationToken);
    }

    /// <summary>
    /// Processes events from the internal message queue.
    /// </summary>
    public Task DoEvents() {
      return DoEvents(new CancellationToken(false));
    }

    public Task DoEvents(CancellationToken cancellationToken) {
      return DoEventsAsync(cancellationToken);
    }

    /// <summary>
    /// Enables versioning.
    /// </summary>
    public Task EnableVersioning() {
      return EnableVersioning(new CancellationToken(false));
    }

    public Task EnableVersioning(CancellationToken cancellationToken) {
      return EnableVersioningAsync(cancellationToken);
    }

    /// <summary>
    /// Determines the geographical location of the bucket.
    /// </summary>
    public Task<string> GetBucketLocation() {
      return GetBucketLocation(new CancellationToken(false));
    }

    public Task<string> GetBucketLocation(CancellationToken cancellationToken) {
      return GetBucketLocationAsync(cancellationToken);
    }

    /// <summary>
    /// Retrieves a link valid for a specified amount of time.
    /// </summary>
    public Task<string> GetLink(string objectName, int expires) {
      return GetLink(objectName, expires, new CancellationToken(false));
    }

    public Task<string> GetLink(string objectName, int expires, CancellationToken cancellationToken) {
      return GetLinkAsync(objectName, expires, cancellationToken);
    }

    /// <summary>
    /// Downloads an object and stores it in LocalFile or Stream.
    /// </summary>
    public Task GetObject(string objectName) {
      return GetObject(objectName, new CancellationToken(false));
    }

    public Task GetObject(string objectName, CancellationToken cancellationToken) {
      return GetObjectAsync(objectName, cancellationToken);
    }

    /// <summary>
    /// Gets information about an object.
    /// </summary>
    public Task GetObjectInfo(string objectName) {
      return GetObjectInfo(objectName, new CancellationToken(false));
    }

    public Task GetObjectInfo(string objectName, CancellationToken cancellationToken) {
      return GetObjectInfoAsync(objectName, cancellationToken);
    }

    /// <summary>
    /// Interrupts the current operation.
    /// </summary>
    public Task Interrupt() {
      // Interrupt uses a never-signalled token like the other short overloads.
      return Interrupt(new CancellationToken(false));
    }

    #endregion // Methods

  }
}
