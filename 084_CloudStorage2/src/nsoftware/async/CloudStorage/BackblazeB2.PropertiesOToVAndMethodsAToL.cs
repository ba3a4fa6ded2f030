/*
 * Exposes part of the BackblazeB2 component's settings and asynchronous operations as thin
 * wrappers over the engine object held in obj. Most property accessors forward to a matching get
 * or set call on obj and rethrow any CodecException as a CloudStorageException tagged
 * "BackblazeB2". Certificate, proxy and list values are wrapped in new public objects on read and
 * unwrapped on write. Each async method registers an optional cancellation callback that asks obj
 * to cancel only while it reports busy, awaits the engine's matching async call, converts
 * CodecException the same way, and disposes the registration in a finally block.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Threading;
using System.Runtime.CompilerServices;

using CloudStorage2;
using CertificateUITypeEditor = nsoftware.CloudStorage.CertificateUITypeEditor;

namespace nsoftware.@async.CloudStorage {
	public partial class BackblazeB2 : System.ComponentModel.Component, CloudStorage2.IApiEvents, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents {

		/// <summary>
		/// The attributes only shape the designer's property grid and generated code;
		/// DefaultValue(false) tells the designer which value needs no persisting and does not
		/// itself set anything on the engine.
		/// </summary>
		[Description("Determines if local files are overwritten.")]
		[Category("BackblazeB2")]
		[Browsable(true)]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Overwrite {
			get {
				CloudStorage2.TransferEngine val;
				try {
					// Only the cast sits inside the try; GetOverwrite runs after it, so anything
					// that call throws reaches the caller as is rather than as a
					// CloudStorageException.
					val = (CloudStorage2.TransferEngine) obj;
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}

				return val.GetOverwrite();
			}

			set {
				try {
					// The value goes straight to the engine with no check at this layer.
					obj.SetOverwrite(value);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}
			}
			
		}

		/// <summary>
		/// Read-only from this side: there is no setter, so callers work with the returned
		/// collection rather than replacing it.
		/// </summary>
		[Description("This property includes a collection of headers returned from the last request.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[Browsable(false) ]
		[Category("BackblazeB2") ]
		public HeaderList ParsedHeaders {
			get {
				try {
					// A new HeaderList is built over the engine's headers on every read, so two
					// reads return different wrapper objects.
					return new HeaderList(obj.GetHeaders(), true);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}
			}

		}

		/// <summary>
		/// Hidden serialization keeps this paging marker out of designer-generated code, since it
		/// only has meaning between successive list calls at run time.
		/// </summary>
		[Description("A marker indicating what page of parts to return next.")]
		[Browsable(false)]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string PartMarker {
			get {
				string result;
				try {
					result = obj.GetPartMarker();
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}

				return result;
			}

			set {
				try {
					obj.SetPartMarker(value);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}
			}
			
		}

		/// <summary>
		/// Like ParsedHeaders, this has no setter and is hidden from the property grid.
		/// </summary>
		[Description("A collection of multipart upload parts.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[Browsable(false) ]
		[Category("BackblazeB2") ]
		public B2PartList Parts {
			get {
				try {
					// Each read wraps the engine's part collection in a new B2PartList, passing
					// true as the second argument.
					return new B2PartList(obj.GetParts(), true);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}
			}

		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Category("BackblazeB2")]
		[Description("A prefix used to restrict the results returned when listing files.")]
		public string Prefix {
			get {
				string result;
				try {
					// The public name Prefix is stored on the engine as its name prefix.
					result = obj.GetNamePrefix();
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}

				return result;
			}

			set {
				try {
					obj.SetNamePrefix(value);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}
			}
			
		}

		/// <summary>
		/// Content visibility makes the designer serialize the proxy's own properties instead of
		/// assigning a whole new Proxy object.
		/// </summary>
		[Browsable(true) ]
		[Category("BackblazeB2") ]
		[Description("A set of properties related to proxy access.") ]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content) ]
		public Proxy Proxy {
			get {
				Proxy result;
				CloudStorage2.ProxyAuthenticator prox;
	
				try {
					prox = obj.GetProxy();
					// A null engine proxy stays null; otherwise a fresh Proxy wrapper is created
					// on every read.
					result = (prox == null) ? null : new Proxy(prox);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}

				return result;
			}

			set {
				try {
					// Assigning null clears the engine's proxy; any other value is unwrapped so
					// the engine receives its own underlying object.
					obj.SetProxy(value != null ? value.Unwrap() : null);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}
			}
			
		}		
		
		/// <summary>
		/// The component model finds this method by name through reflection; returning false when
		/// no proxy is set keeps the designer from writing it out. It reads through the getter, so
		/// an engine failure surfaces here as a CloudStorageException.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			return this.Proxy != null;
		}

		/// <summary>
		/// Content visibility lets the designer persist entries added to the collection even though
		/// the property itself has no setter.
		/// </summary>
		[Browsable(true) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		[Category("BackblazeB2") ]
		[Description("Additional query parameters to be included in the request.") ]
		public QueryParamList QueryParams {
			get {
				try {
					// Built over the engine's GetRetentionList with false as the second argument,
					// unlike ParsedHeaders and Parts, which pass true.
					return new QueryParamList(obj.GetRetentionList(), false);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}
			}

		}

		/// <summary>
		/// The range travels as plain text in both directions; no parsing or validation happens
		/// here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("The range of bytes to request.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string Range {
			get {
				string result;
				try {
					result = obj.GetRangeText();
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}

				return result;
			}

			set {
				try {
					obj.SetRangeText(value);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}
			}
			
		}

		/// <summary>
		/// The Editor attribute lets the designer pick a certificate through
		/// CertificateUITypeEditor.
		/// </summary>
		[Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor) )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.") ]
		[Category("BackblazeB2") ]
		[Browsable(true) ]
		public Certificate SSLAcceptServerCert {
			get {
				Certificate result;
				CloudStorage2.Certificate2 cert;

				try {
					cert = obj.GetLocalCertificate();
					// Backed by the engine's GetLocalCertificate; a null result is returned as
					// null rather than as an empty wrapper.
					result = (cert == null) ? null : new Certificate(cert);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}
				return result;
			}

			set {
				try {
					// Null clears the stored certificate; otherwise the wrapper is unwrapped
					// before it is passed on.
					obj.SetLocalCertificate(value != null ? value.Unwrap() : null);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}
			}
			
		}
		
		/// <summary>
		/// Persisted by the designer only when a certificate is present.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return SSLAcceptServerCert != null;
		}
		
		[Browsable(true) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		[Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor) )]
		[Category("BackblazeB2") ]
		[Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.") ]
		public Certificate SSLCert {
			get {
				Certificate result;
				CloudStorage2.Certificate2 cert;

				try {
					cert = obj.GetSigningCertificate();
					result = (cert == null) ? null : new Certificate(cert);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}

				return result;
			}

			set {
				try {
					obj.SetSigningCertificate(value != null ? value.Unwrap() : null);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}
			}
			
		}
		
		/// <summary>
		/// Same null test as the other certificate properties, so an unset certificate writes
		/// nothing.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return SSLCert != null;
		}

		[Category("BackblazeB2") ]
		[DefaultValue(BackblazeB2SSLProviders.sslpAutomatic) ]
		[Browsable(true) ]
		[Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public BackblazeB2SSLProviders SSLProvider {
			get {
				BackblazeB2SSLProviders result;
				try {
					// The engine value is cast to int and then to the enum, with no range check:
					// an integer with no matching member yields an undefined enum value instead of
					// an error. The enum's numeric values must therefore match what the engine
					// uses.
					result = (BackblazeB2SSLProviders) (int) obj.GetSslProvider();
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}

				return result;
			}

			set {
				try {
					// The enum goes to the engine as its raw integer.
					obj.SetSslProvider((int) value);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}
			}
			
		}

		/// <summary>
		/// ReadOnly(true) shows the value greyed out in the grid, and there is no setter.
		/// </summary>
		[Description("The server certificate for the last established connection.")]
		[ReadOnly(true) ]
		[Browsable(true) ]
		[Category("BackblazeB2") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public Certificate SSLServerCert {
			get {
				Certificate result;
				CloudStorage2.Certificate2 cert;

				try {
					// Taken from the engine's GetCertificateOverride; null is passed through
					// unchanged.
					cert = obj.GetCertificateOverride();
					result = (cert == null) ? null : new Certificate(cert);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}

				return result;
			}

		}

		/// <summary>
		/// Always false, so although visibility is Content the designer never writes the server
		/// certificate into code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			return false;
		}

		/// <summary>
		/// DefaultValue uses the long literal 0L because the designer compares the boxed default
		/// with the boxed property value; an int 0 would not equal a long 0, and the property would
		/// always look changed.
		/// </summary>
		[Description("The byte offset from which to resume the upload or download.")]
		[DefaultValue(0L)]
		[Category("BackblazeB2") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false) ]
		public long StartByte {
			get {
				CloudStorage2.TransferEngine val;
				try {
					// Same split as Overwrite: the cast is guarded, but GetStartByte below runs
					// outside the try.
					val = (CloudStorage2.TransferEngine) obj;
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}

				return val.GetStartByte();
			}

			set {
				try {
					obj.SetStartByte(value);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}
			}
			
		}

		/// <summary>
		/// DefaultValue(60) is an int to match the property type, and it only affects the designer;
		/// the engine's actual starting timeout is set elsewhere.
		/// </summary>
		[Browsable(true) ]
		[DefaultValue(60)]
		[Description("The timeout for the component.") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[Category("BackblazeB2") ]
		public int Timeout {
			get {
				CloudStorage2.ITimeoutSettings val;
				try {
					// The engine is read through its ITimeoutSettings view; as with StartByte,
					// GetTimeout runs after the try block.
					val = (CloudStorage2.ITimeoutSettings) obj;
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}

				return val.GetTimeout();
			}

			set {
				try {
					obj.SetTimeout(value);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}
			}
			
		}

		/// <summary>
		/// The public paging marker is stored in the engine's idempotency-key slot, and both
		/// accessors go through that pair of calls.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Category("BackblazeB2")]
		[Description("A marker indicating what page of file versions to return next.")]
		public string VersionMarker {
			get {
				string result;
				try {
					result = obj.GetIdempotencyKey();
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}

				return result;
			}

			set {
				try {
					obj.SetIdempotencyKey(value);
				}
				catch (CodecException __ex) {
					throw new CloudStorageException(__ex, "BackblazeB2");
				}
			}
			
		}

	
		/// <summary>
		/// Same flow as every async operation below: optionally hook the token, await the engine
		/// call, translate CodecException, then release the hook. Exceptions of other types pass
		/// through unchanged.
		/// </summary>
		public async Task AbortMultipartUpload(string multipartFileId, CancellationToken cancellationToken) {
			// A default registration is a valid no-op to dispose, so the finally block needs no
			// null or flag check when no callback was registered.
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				// The callback only cancels while the engine reports busy and swallows every
				// exception, so a late or failing cancel cannot crash the cancelling thread.
				// useSynchronizationContext: false runs it on that thread instead of posting to a
				// captured context. If the token is already cancelled, Register runs the callback
				// at once, before the operation has started.
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.AbortMultipartUploadAsync(@multipartFileId);
			}
			catch (CodecException e)
			{
				// The original CodecException is handed to CloudStorageException along with the
				// component name.
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				// Disposing the registration after the await stops a later cancellation from
				// calling CancelOperation on whatever operation the engine runs next.
				ctr.Dispose();
			}
		}
	
		/// <summary>
		/// The @ prefixes on the arguments are verbatim-identifier syntax and change nothing; name
		/// and value reach the engine as given.
		/// </summary>
		public async Task AddMetadata(string name, string value, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.AddMetadataAsync(@name, @value);
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}
	
		/// <summary>
		/// Awaiting the engine call keeps exceptions inside the try, so engine failures are
		/// converted even though the method is async.
		/// </summary>
		public async Task AddQueryParam(string name, string value, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.AddQueryParamAsync(@name, @value);
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}
	
		/// <summary>
		/// Takes no arguments; any credentials must already be on the engine when this runs.
		/// </summary>
		public async Task Authorize(CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.AuthorizeAsync();
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}
	
		/// <summary>
		/// Uses the same multipart file id that AbortMultipartUpload accepts.
		/// </summary>
		public async Task CompleteMultipartUpload(string multipartFileId, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.CompleteMultipartUploadAsync(@multipartFileId);
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}
	

	
		/// <summary>
		/// The string returned by the engine's CopyFileAsync is passed back unchanged.
		/// </summary>
		public async Task<string> CopyFile(string srcFileId, string destBucketId, string destFileName, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				string returnValue = await this.obj.CopyFileAsync(@srcFileId, @destBucketId, @destFileName);
				return returnValue;
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}
	
		/// <summary>
		/// The part number goes to the engine as is; there is no range check here.
		/// </summary>
		public async Task CopyPart(string srcFileId, string multipartFileId, int partNumber, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.CopyPartAsync(@srcFileId, @multipartFileId, @partNumber);
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		/// <summary>
		/// CancellationToken.None has CanBeCanceled false, so the overload below registers no
		/// callback and the call cannot be cancelled through a token.
		/// </summary>
		public Task<string> CreateAppKey(string keyName, string capabilities, string allowedBucketId, string allowedPrefix, long validityDuration) {
			return CreateAppKey(keyName, capabilities, allowedBucketId, allowedPrefix, validityDuration, CancellationToken.None);
		}	
		/// <summary>
		/// validityDuration is a long here, whereas GetDownloadAuthToken takes an int for its
		/// duration.
		/// </summary>
		public async Task<string> CreateAppKey(string keyName, string capabilities, string allowedBucketId, string allowedPrefix, long validityDuration, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				string returnValue = await this.obj.CreateAppKeyAsync(@keyName, @capabilities, @allowedBucketId, @allowedPrefix, @validityDuration);
				return returnValue;
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		public Task<string> CreateBucket(string bucketName, string kind) {
			return CreateBucket(bucketName, kind, CancellationToken.None);
		}	
		/// <summary>
		/// Returns whatever string the engine's CreateBucketAsync produces, unchanged.
		/// </summary>
		public async Task<string> CreateBucket(string bucketName, string kind, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				string returnValue = await this.obj.CreateBucketAsync(@bucketName, @kind);
				return returnValue;
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		public Task DeleteAppKey(string keyId) {
			return DeleteAppKey(keyId, CancellationToken.None);
		}	
		/// <summary>
		/// Forwards the key id and produces no value.
		/// </summary>
		public async Task DeleteAppKey(string keyId, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.DeleteAppKeyAsync(@keyId);
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		public Task DeleteBucket(string bucketId) {
			return DeleteBucket(bucketId, CancellationToken.None);
		}	
		/// <summary>
		/// Unlike DownloadFile, this identifies the bucket by id rather than by name.
		/// </summary>
		public async Task DeleteBucket(string bucketId, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.DeleteBucketAsync(@bucketId);
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		public Task DeleteFile(string bucketId, string fileName) {
			return DeleteFile(bucketId, fileName, CancellationToken.None);
		}	
		/// <summary>
		/// Targets a file by bucket id plus name, whereas DeleteFileVersion below needs only a file
		/// id.
		/// </summary>
		public async Task DeleteFile(string bucketId, string fileName, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.DeleteFileAsync(@bucketId, @fileName);
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		public Task DeleteFileVersion(string fileId) {
			return DeleteFileVersion(fileId, CancellationToken.None);
		}	
		public async Task DeleteFileVersion(string fileId, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.DeleteFileVersionAsync(@fileId);
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		public Task DownloadFile(string bucketName, string fileName) {
			return DownloadFile(bucketName, fileName, CancellationToken.None);
		}	
		/// <summary>
		/// The bucket is given by name here, not by id as in DeleteFile and ListFiles.
		/// </summary>
		public async Task DownloadFile(string bucketName, string fileName, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.DownloadFileAsync(@bucketName, @fileName);
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		public Task DownloadFileById(string fileId) {
			return DownloadFileById(fileId, CancellationToken.None);
		}	
		/// <summary>
		/// The file is addressed by id alone, with no bucket argument.
		/// </summary>
		public async Task DownloadFileById(string fileId, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.DownloadFileByIdAsync(@fileId);
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		public Task GetBucketInfo(string bucketId) {
			return GetBucketInfo(bucketId, CancellationToken.None);
		}	
		/// <summary>
		/// The task carries no value, so callers see nothing from the await itself.
		/// </summary>
		public async Task GetBucketInfo(string bucketId, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.GetBucketInfoAsync(@bucketId);
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		public Task<string> GetDownloadAuthToken(string allowedBucketId, string allowedPrefix, int validityDuration) {
			return GetDownloadAuthToken(allowedBucketId, allowedPrefix, validityDuration, CancellationToken.None);
		}	
		/// <summary>
		/// Returns the engine's string result unchanged.
		/// </summary>
		public async Task<string> GetDownloadAuthToken(string allowedBucketId, string allowedPrefix, int validityDuration, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				string returnValue = await this.obj.GetDownloadAuthTokenAsync(@allowedBucketId, @allowedPrefix, @validityDuration);
				return returnValue;
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		public Task GetFileInfo(string fileId) {
			return GetFileInfo(fileId, CancellationToken.None);
		}	
		/// <summary>
		/// Like GetBucketInfo, this completes without a return value.
		/// </summary>
		public async Task GetFileInfo(string fileId, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.GetFileInfoAsync(@fileId);
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		public Task<string> HideFile(string bucketId, string fileName) {
			return HideFile(bucketId, fileName, CancellationToken.None);
		}	
		/// <summary>
		/// Returns the string from the engine's HideFileAsync as is.
		/// </summary>
		public async Task<string> HideFile(string bucketId, string fileName, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				string returnValue = await this.obj.HideFileAsync(@bucketId, @fileName);
				return returnValue;
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		public Task Interrupt() {
			return Interrupt(CancellationToken.None);
		}	
		/// <summary>
		/// Interrupt runs through the same wrapper, so its own token can also trigger
		/// CancelOperation while the engine reports busy.
		/// </summary>
		public async Task Interrupt(CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.InterruptAsync();
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		public Task ListAppKeys() {
			return ListAppKeys(CancellationToken.None);
		}	
		/// <summary>
		/// Completes without a value, like the other List methods in this file.
		/// </summary>
		public async Task ListAppKeys(CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.ListAppKeysAsync();
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		public Task ListBuckets() {
			return ListBuckets(CancellationToken.None);
		}	
		/// <summary>
		/// Takes no arguments and yields no value.
		/// </summary>
		public async Task ListBuckets(CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.ListBucketsAsync();
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		public Task ListFiles(string bucketId) {
			return ListFiles(bucketId, CancellationToken.None);
		}	
		/// <summary>
		/// Forwards only the bucket id; settings such as Prefix are not passed here.
		/// </summary>
		public async Task ListFiles(string bucketId, CancellationToken cancellationToken) {
			CancellationTokenRegistration ctr = default(CancellationTokenRegistration);
			if (cancellationToken.CanBeCanceled) {
				ctr = cancellationToken.Register(() => { try { if (this.obj.IsBusy()) this.obj.CancelOperation(); } catch {} }, useSynchronizationContext: false);
			}
			try { 
				await this.obj.ListFilesAsync(@bucketId);
			}
			catch (CodecException e)
			{
				throw new CloudStorageException(e, "BackblazeB2");
			}
			finally {
				ctr.Dispose();
			}
		}

		/// <summary>
		/// Supplies CancellationToken.None to the two-argument overload, so no cancellation
		/// callback is registered.
		/// </summary>
		public Task ListFileVersions(string bucketId) {
			return ListFileVersions(bucketId, CancellationToken.None);
		}
	}
}
