/*
 * Exposes the settings of one storage client as designer-aware properties and adds convenience
 * async overloads that need no cancellation token. Every property getter and setter forwards
 * straight to the shared storageClient field, which holds the actual state. A CodecException
 * thrown by the client is rethrown as a CloudStorageException carrying the name "GoogleStorage",
 * so callers see a single exception type. The collection, certificate and proxy properties wrap
 * whatever the client returns in public wrapper types and unwrap them on the way back in. The
 * overloads at the end only supply CancellationToken.None to the token-taking methods declared
 * elsewhere in this partial class.
 */
using System;
using System.Dynamic;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;
using CloudStorage2;
using CertificateUITypeEditor = nsoftware.CloudStorage.CertificateUITypeEditor;

namespace nsoftware.async.CloudStorage {
	public partial class GoogleStorage : Component, CloudStorage2.IStorageService, CloudStorage2.ISslEvents, CloudStorage2.IProgressEvents, CloudStorage2.IFragmentListEvents, CloudStorage2.IObjectListEvents {
		/// <summary>
		/// The value lives in storageClient, not in this class, so reads after a write return
		/// whatever the client kept. DefaultValue only tells the designer what counts as unchanged;
		/// it does not initialise anything. Hidden and non-browsable means the property grid
		/// neither shows nor persists it, so it can only be set in code.
		/// </summary>
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The delimiter string to use when listing objects.")]
		[Category("GoogleStorage")]
		public string ObjectDelimiter {
			get {
				try {
					return storageClient.DelimiterSetting();
				}
				catch (CloudStorage2.CodecException _ex) {
					// Only CodecException is converted here; any other exception from the client,
					// including a failed cast, passes through unchanged.
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetDelimiterSetting( value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// This paging marker is stored apart from PartMarker and VersionMarker, so setting one
		/// leaves the other two as they were.
		/// </summary>
		[DefaultValue("")]
		[Browsable(false)]
		[Description("A marker indicating what page of objects to return next.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("GoogleStorage")]
		public string ObjectMarker {
			get {
				try {
					return storageClient.MarkerSetting();
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetMarkerSetting( value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// The getter reads through storageClient directly, while the setter reaches it through a
		/// cast.
		/// </summary>
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Category("GoogleStorage")]
		[Description("A prefix used to restrict the results returned when listing objects.")]
		public string ObjectPrefix {
			get {
				try {
					return storageClient.PrefixSetting();
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				// The cast to the ListingState interface happens inside the try, but an
				// InvalidCastException is not a CodecException, so it would escape unwrapped.
				try {
					((CloudStorage2.ListingState<CloudStorage2.TextRecord2,CloudStorage2.StorageObject,CloudStorage2.BlockEntry>)storageClient).SetPrefixSetting( value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Content visibility makes the designer serialize the members of the collection rather
		/// than the property itself. There is no setter; the list is changed through the returned
		/// object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		[Description("A collection of objects.")]
		[Category("GoogleStorage")]
		public S3ObjectList Objects {
			get {
				try {
					// A new S3ObjectList is built on every read, so two reads give distinct
					// objects; compare contents, not references.
					return new S3ObjectList(storageClient.G(), false);
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Stored as a single string in the client setting and returned exactly as the client holds
		/// it.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("Other headers as determined by the user (optional).")]
		public string OtherHeaders {
			get {
				try {
					return storageClient.OtherHeadersSetting();
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetOtherHeadersSetting( value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Browsable and Visible, so the designer shows this and writes it out whenever it differs
		/// from false.
		/// </summary>
		[Description("Determines if local files are overwritten.")]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[Category("GoogleStorage")]
		public bool Overwrite {
			get {
				try {
					return storageClient.GetOverwrite();
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetOverwrite( value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// A fresh HeaderList is built on each read from the client's current headers, so a saved
		/// reference keeps the value from the time it was read.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		[Category("GoogleStorage")]
		[Description("This property includes a collection of headers returned from the last request.")]
		public HeaderList ParsedHeaders {
			get {
				try {
					return new HeaderList(storageClient.GetHeaders(), true);
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// This marker is a separate client setting from ObjectMarker and VersionMarker.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("A marker indicating what page of parts to return next.")]
		public string PartMarker {
			get {
				try {
					return storageClient.PartMarkerSetting();
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetPartMarkerSetting( value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Each read wraps the client's current part data in a new S3PartList.
		/// </summary>
		[Category("GoogleStorage")]
		[Description("A collection of multipart upload parts.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		public S3PartList Parts {
			get {
				try {
					return new S3PartList(storageClient.ny(), true);
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// One of the few string settings the property grid shows and persists.
		/// </summary>
		[Category("GoogleStorage")]
		[Description("The Id of the project.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string ProjectId {
			get {
				try {
					return storageClient.ProjectIdSetting();
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetProjectIdSetting( value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Content visibility, together with ShouldSerializeProxy below, lets the designer write
		/// out the proxy's own fields.
		/// </summary>
		[Description("A set of properties related to proxy access.")]
		[Category("GoogleStorage")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public Proxy Proxy {
			get {
				try {
					CloudStorage2.ProxyAuthenticator _val = storageClient.GetProxy();
					// A null client proxy maps to a null property rather than to an empty wrapper.
					return _val == null ? null : new Proxy(_val);
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					// Passing null clears the client's proxy; otherwise the underlying object is
					// taken from the wrapper.
					storageClient.SetProxy((value == null ? null : value.Unwrap())) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// ComponentModel finds this method by name and calls it to decide whether to persist
		/// Proxy. It goes through the getter, so a CodecException here also arrives as a
		/// CloudStorageException.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			return Proxy != null;
		}

		/// <summary>
		/// Read-only property: parameters are added through the returned list or through
		/// AddQueryParam, not by assigning a new list.
		/// </summary>
		[Category("GoogleStorage")]
		[Description("Additional query parameters to be included in the request.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public QueryParamList QueryParams {
			get {
				try {
					return new QueryParamList(storageClient.QueryParamsSetting(), false);
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Passed through as text; this layer does not parse or check the format of the byte range.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("GoogleStorage")]
		[Description("The range of bytes to request.")]
		[DefaultValue("")]
		public string Range {
			get {
				try {
					return storageClient.RangeSetting();
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetRangeSetting( value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// The designer treats "us" as the unchanged value. The value actually in effect is
		/// whatever the client reports.
		/// </summary>
		[Category("GoogleStorage")]
		[Description("The location the component will create buckets in.")]
		[DefaultValue("us")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string Region {
			get {
				try {
					return storageClient.RegionSetting();
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetRegionSetting( value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// The getter reads GetLocalCertificate and the setter writes SetLocalCertificate on the
		/// client. The Editor attribute lets the property grid open the certificate editor.
		/// </summary>
		[Category("GoogleStorage")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					CloudStorage2.Certificate2 _val = storageClient.GetLocalCertificate();
					return _val == null ? null : new Certificate(_val);
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetLocalCertificate((value == null ? null : value.Unwrap())) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Persisted by the designer only when a certificate is set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return SSLAcceptServerCert != null;
		}

		/// <summary>
		/// Backed by the client's signing-certificate accessors; null in either direction means no
		/// certificate.
		/// </summary>
		[Browsable(true)]
		[Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("GoogleStorage")]
		[Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
		public Certificate SSLCert {
			get {
				try {
					CloudStorage2.Certificate2 _val = storageClient.GetSigningCertificate();
					return _val == null ? null : new Certificate(_val);
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetSigningCertificate((value == null ? null : value.Unwrap())) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Like the other ShouldSerialize methods, this calls the getter, so each check builds a
		/// new Certificate wrapper.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return SSLCert != null;
		}

		/// <summary>
		/// Converted to and from the client's int value by plain casts.
		/// </summary>
		[DefaultValue(GoogleStorageSSLProviders.sslpAutomatic)]
		[Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
		[Category("GoogleStorage")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public GoogleStorageSSLProviders SSLProvider {
			get {
				try {
					// A C# enum cast accepts any int, so a number the client returns that has no
					// named member still comes back as a GoogleStorageSSLProviders value without
					// an error.
					return (GoogleStorageSSLProviders)storageClient.GetSslProvider();
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetSslProvider((int)value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Read-only in the grid and with no setter. It reflects the client's
		/// GetCertificateOverride value.
		/// </summary>
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[Category("GoogleStorage")]
		[Description("The server certificate for the last established connection.")]
		public Certificate SSLServerCert {
			get {
				try {
					CloudStorage2.Certificate2 _val = storageClient.GetCertificateOverride();
					return _val == null ? null : new Certificate(_val);
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Returns false in every case, so the designer never writes out this read-only
		/// certificate.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			return false;
		}

		/// <summary>
		/// Hidden from the designer; it must be set in code before the transfer it applies to.
		/// </summary>
		[Category("GoogleStorage")]
		[Description("The byte offset from which to resume the download.")]
		[DefaultValue(0L)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public long StartByte {
			get {
				try {
					// The getter casts to TransferEngine, while the setter calls the client
					// directly; a failed cast is not wrapped.
					return ((CloudStorage2.TransferEngine)storageClient).GetStartByte();
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetStartByte( value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// The designer shows 60 as the unchanged value. Reads and writes go through two different
		/// client members, so the value read back is what the client reports, not necessarily what
		/// was last assigned.
		/// </summary>
		[Description("The timeout for the component.")]
		[DefaultValue(60)]
		[Category("GoogleStorage")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int Timeout {
			get {
				try {
					// Read through the ITimeoutSettings interface; as with the other casts, an
					// InvalidCastException passes through the catch.
					return ((CloudStorage2.ITimeoutSettings)storageClient).M();
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetBlockingTimeout( value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Hidden and not browsable, so the designer never writes it even when it differs from
		/// true.
		/// </summary>
		[Description("Whether to use SSL/TLS when connecting.")]
		[DefaultValue(true)]
		[Browsable(false)]
		[Category("GoogleStorage")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseSSL {
			get {
				try {
					return storageClient.UseSslSetting();
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetUseSslSetting( value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Also hidden, so it must be set in code if something other than the client's current
		/// value is needed.
		/// </summary>
		[Description("Determines which style request to use.")]
		[DefaultValue(true)]
		[Category("GoogleStorage")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool UseVirtualHosting {
			get {
				try {
					return storageClient.UseVirtualHostingSetting();
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetUseVirtualHostingSetting( value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Passed through as text to the client setting; an empty value is stored like any other
		/// string.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("The object version to make requests against.")]
		public string VersionId {
			get {
				try {
					return storageClient.VersionIdSetting();
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetVersionIdSetting( value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// This marker is a separate client setting from ObjectMarker and PartMarker.
		/// </summary>
		[Description("A marker indicating what page of object versions to return next.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DefaultValue("")]
		[Category("GoogleStorage")]
		public string VersionMarker {
			get {
				try {
					return storageClient.VersionMarkerSetting();
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetVersionMarkerSetting( value) ;
				}
				catch (CloudStorage2.CodecException _ex) {
					throw new CloudStorageException(_ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// This and each overload below returns the Task from the matching overload that takes a
		/// CancellationToken, passing CancellationToken.None, so the operation cannot be cancelled
		/// through a token. No await is used, so exceptions surface wherever that overload raises
		/// them.
		/// </summary>
		public Task AbortMultipartUpload(string objectName, string uploadId) {
			return AbortMultipartUpload(objectName, uploadId, CancellationToken.None);
		}

		public Task AddMetadata(string name, string value) {
			return AddMetadata(name, value, CancellationToken.None);
		}

		public Task AddQueryParam(string name, string value) {
			return AddQueryParam(name, value, CancellationToken.None);
		}

		public Task Authorize() {
			return Authorize(CancellationToken.None);
		}

		/// <summary>
		/// The bool result comes from the token-taking overload unchanged.
		/// </summary>
		public Task<bool> BucketExists() {
			return BucketExists(CancellationToken.None);
		}

		public Task CalcAuthorization() {
			return CalcAuthorization(CancellationToken.None);
		}

		public Task<bool> CheckVersioningEnabled() {
			return CheckVersioningEnabled(CancellationToken.None);
		}

		public Task CompleteMultipartUpload(string objectName, string uploadId) {
			return CompleteMultipartUpload(objectName, uploadId, CancellationToken.None);
		}

		public Task ComposeObjects(string composedObjectName) {
			return ComposeObjects(composedObjectName, CancellationToken.None);
		}

		/// <summary>
		/// Returns the string produced by the token-taking Config overload, without changing it.
		/// </summary>
		public Task<string> Config(string configurationString) {
			return Config(configurationString, CancellationToken.None);
		}

		public Task CopyObject(string srcObjectName, string destBucket, string destObjectName) {
			return CopyObject(srcObjectName, destBucket, destObjectName, CancellationToken.None);
		}

		public Task CreateBucket() {
			return CreateBucket(CancellationToken.None);
		}

		public Task CreateObject(string objectName) {
			return CreateObject(objectName, CancellationToken.None);
		}

		public Task DeleteBucket() {
			return DeleteBucket(CancellationToken.None);
		}

		public Task DeleteObject(string objectName) {
			return DeleteObject(objectName, CancellationToken.None);
		}

		public Task DisableVersioning() {
			return DisableVersioning(CancellationToken.None);
		}

		/// <summary>
		/// Forwards to the overload that takes a token, like the rest.
		/// </summary>
		public Task DoEvents() {
			return DoEvents(CancellationToken.None);
		}

		public Task EnableVersioning() {
			return EnableVersioning(CancellationToken.None);
		}

		/// <summary>
		/// The location string comes back exactly as the token-taking overload returns it.
		/// </summary>
		public Task<string> GetBucketLocation() {
			return GetBucketLocation(CancellationToken.None);
		}
	}
}
