using CloudStorage2;
using CertificateUITypeEditor = nsoftware.CloudStorage.CertificateUITypeEditor;
using nsoftware.async.CloudStorage;
using System;
using System.Security;
using System.ComponentModel;
using System.Drawing.Design;
using System.Threading;
using System.Threading.Tasks;

namespace nsoftware.async.CloudStorage {
	/// <summary>
  /// The Async version of the component.
	/// </summary>
	public partial class Linode : System.ComponentModel.Component, IChunkSink, ISslEvents, IObjectListEvents, IFragmentListEvents, IProgressEvents


	{
    #region Properties
		/// <summary>
		/// This property includes a collection of headers returned from the last request.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Linode")]
		[Description("This property includes a collection of headers returned from the last request.")]
		public HeaderList ParsedHeaders
		{
			// Each read builds a new HeaderList over the current headers. A CodecException from
			// the inner object is rethrown as CloudStorageException tagged "Linode", the same way
			// as in every other accessor here.
			get { try { return new HeaderList(obj.GetHeaders(), true);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}

		/// <summary>
		/// A marker indicating what page of parts to return next.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Linode")]
		[Description("A marker indicating what page of parts to return next.")]
		[DefaultValue("")]
		public string PartMarker
		{
			get { try {return obj.PartMarkerSetting();} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
			set { try { obj.SetPartMarkerSetting(value);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}

		/// <summary>
		/// A collection of multipart upload parts.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Linode")]
		[Description("A collection of multipart upload parts.")]
		public S3PartList Parts
		{
			get { try { return new S3PartList(obj.ny(), true);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}

		/// <summary>
		/// A set of properties related to proxy access.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Linode")]
		[Description("A set of properties related to proxy access.")]
		public Proxy Proxy
		{
			// A null proxy comes back as null instead of a wrapper around nothing, so callers can
			// test Proxy for null.
			get { try { ProxyAuthenticator temp = obj.GetProxy(); return (temp==null)?null:new Proxy(temp);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
			// A null value is passed through as null rather than unwrapped, which would throw a
			// NullReferenceException.
			set { try { obj.SetProxy(((value == null) ? null : value.Unwrap()));} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}
		/// <summary>
		/// The designer calls this by naming convention, so it must stay private with this exact
		/// name.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy()
		{
			// The designer writes Proxy into generated code only when one is set. Each read of
			// Proxy builds a new wrapper.
			return (Proxy != null);
		}
		/// <summary>
		/// Additional query parameters to be included in the request.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Linode")]
		[Description("Additional query parameters to be included in the request.")]
		public QueryParamList QueryParams
		{
			// This wrapper is built with false, while ParsedHeaders and Parts pass true. The flag
			// differs by design of the list type, so keep it as shown.
			get { try { return new QueryParamList(obj.QueryParamsSetting(), false);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}

		/// <summary>
		/// The range of bytes to request.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Linode")]
		[Description("The range of bytes to request.")]
		[DefaultValue("")]
		public string Range
		{
			get { try {return obj.RangeSetting();} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
			set { try { obj.SetRangeSetting(value);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}

		/// <summary>
		/// The region the component will make requests against.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Linode")]
		[Description("The region the component will make requests against.")]
		[DefaultValue("us-east-1")]
		public string Region
		{
			get { try {return obj.RegionSetting();} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
			set { try { obj.SetRegionSetting(value);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}

		/// <summary>
		/// The secret key to use for authentication.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Linode")]
		[Description("The secret key to use for authentication.")]
		[DefaultValue("")]
		public string SecretKey
		{
			get { try { return obj.SecretKeySetting();} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
			set { try { obj.SetSecretKeySetting(value);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}

		/// <summary>
		/// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Linode")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]

		public Certificate SSLAcceptServerCert
		{
			// A null certificate is returned as null rather than wrapped.
			get { try { Certificate2 temp = obj.GetLocalCertificate(); return (temp==null)?null:new Certificate(temp);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
			// A null value clears the accepted certificate without calling Unwrap on null.
			set { try { obj.SetLocalCertificate(((value == null) ? null : value.Unwrap()));} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert()
		{
			// Only a set certificate is written into designer code.
			return (SSLAcceptServerCert != null);
		}

		/// <summary>
		/// The certificate to be used during Secure Sockets Layer (SSL) negotiation.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Linode")]
		[Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]

		public Certificate SSLCert
		{
			get { try { Certificate2 temp = obj.GetSigningCertificate(); return (temp==null)?null:new Certificate(temp);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
			set { try { obj.SetSigningCertificate(((value == null) ? null : value.Unwrap()));} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert()
		{
			// Only a set certificate is written into designer code.
			return (SSLCert != null);
		}
		/// <summary>
		/// The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Linode")]
		[Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
	    [DefaultValue(LinodeSSLProviders.sslpAutomatic)]
		public LinodeSSLProviders SSLProvider
		{
			// The enum goes to and from the inner object as an int. The LinodeSSLProviders values
			// must keep the same integer codes.
			get { try { return (LinodeSSLProviders) obj.GetSslProvider();} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
			set { try { obj.SetSslProvider((int) value);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}

		/// <summary>
		/// The server certificate for the last established connection.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Linode")]
		[Description("The server certificate for the last established connection.")]
		[ReadOnly(true)]
		public Certificate SSLServerCert
		{
			// The server certificate reflects the last connection, so it is only read here.
			get { try { Certificate2 temp = obj.GetCertificateOverride(); return (temp==null)?null:new Certificate(temp);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert()
		{
			// This always returns false, because a value from a past connection must never be
			// written into designer code.
			return false;
		}

		/// <summary>
		/// The byte offset from which to resume the upload or download.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Linode")]
		[Description("The byte offset from which to resume the upload or download.")]
		[DefaultValue(0L)]
		public long StartByte
		{
			// The getter goes through the TransferEngine view of the inner object, while the
			// setter calls it directly. Keep the cast so the right GetStartByte is chosen.
			get { try { return ((TransferEngine)obj).GetStartByte();} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
			set { try { obj.SetStartByte(value);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}

		/// <summary>
		/// The timeout for the component.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Linode")]
		[Description("The timeout for the component.")]
		[DefaultValue(60)]
		public int Timeout
		{
			// The timeout is read through the ITimeoutSettings view. The setter uses a separate
			// member on the inner object.
			get { try { return ((ITimeoutSettings)obj).M();} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
			set { try { obj.SetBlockingTimeout(value);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}

		/// <summary>
		/// Determines which style request to use.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Linode")]
		[Description("Determines which style request to use.")]
		[DefaultValue(true)]
		public bool UseVirtualHosting
		{
			get { try {return obj.UseVirtualHostingSetting();} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
			set { try { obj.SetUseVirtualHostingSetting(value);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}

		/// <summary>
		/// The object version to make requests against.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Linode")]
		[Description("The object version to make requests against.")]
		[DefaultValue("")]
		public string VersionId
		{
			get { try {return obj.VersionIdSetting();} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
			set { try { obj.SetVersionIdSetting(value);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}

		/// <summary>
		/// A marker indicating what page of object versions to return next.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Linode")]
		[Description("A marker indicating what page of object versions to return next.")]
		[DefaultValue("")]
		public string VersionMarker
		{
			get { try {return obj.VersionMarkerSetting();} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
			set { try { obj.SetVersionMarkerSetting(value);} catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "Linode");} }
		}
		#endregion


		#region Methods


		/// <summary>
		///  Aborts a multipart upload to Linode.		
		/// </summary>
		/// <param name="objectName">The name of the object being created.</param>
		/// <param name="uploadId">The identifier for the multipart upload being aborted.</param>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task AbortMultipartUpload(string objectName, string uploadId)
		{
			// The overload without a token forwards CancellationToken.None. Every short overload
			// below follows the same pattern.
			return AbortMultipartUpload(objectName, uploadId, CancellationToken.None);
		}


		/// <summary>
		///  Adds a metadata entry to be sent with requests.		
		/// </summary>
		/// <param name="name">The name of the metadata entry.</param>
		/// <param name="value">The metadata entry's value.</param>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task AddMetadata(string name, string value)
		{
			return AddMetadata(name, value, CancellationToken.None);
		}


		/// <summary>
		///  Adds a query parameter to be included in the request.		
		/// </summary>
		/// <param name="name">The query parameter name.</param>
		/// <param name="value">The query parameter value.</param>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task AddQueryParam(string name, string value)
		{
			return AddQueryParam(name, value, CancellationToken.None);
		}


		/// <summary>
		///  Checks whether or not a bucket exists.		
		/// </summary>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task<bool> BucketExists()
		{
			return BucketExists(CancellationToken.None);
		}
		/// <summary>
		///  Checks whether or not a bucket exists.		
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public async Task<bool> BucketExists(CancellationToken cancellationToken)
		{
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await BucketExistsGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				return await obj.BucketExistsAsync();
			} catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Linode");
			} finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) BucketExistsGuard.Release();
			}
		}

		/// <summary>
		///  Checks if versioning is enabled.		
		/// </summary>
		/// <returns>A task whose result will be true if versioning is enabled, otherwise false.</returns>
		public Task<bool> CheckVersioningEnabled()
		{
			return CheckVersioningEnabled(CancellationToken.None);
		}


		/// <summary>
		///  Completes a multipart upload to Linode.		
		/// </summary>
		/// <param name="objectName">The name of the object being created.</param>
		/// <param name="uploadId">The identifier for the multipart upload being completed.</param>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task CompleteMultipartUpload(string objectName, string uploadId)
		{
			return CompleteMultipartUpload(objectName, uploadId, CancellationToken.None);
		}


		/// <summary>
		///  Sets a configuration setting for the component.		
		/// </summary>
		/// <param name="configurationString">A newline separated list of config name and values.</param>
		/// <returns>A task whose result is where configuration result</returns>
		public Task<string> Config(string configurationString)
		{
			return Config(configurationString, CancellationToken.None);
		}


		/// <summary>
		///  Copies an object between locations in Linode.		
		/// </summary>
		/// <param name="srcObjectName">The name of the object being copied.</param>
		/// <param name="destBucket">The name of the bucket where the object will be copied.</param>
		/// <param name="destObjectName">The name of the object being created by the copy.</param>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task CopyObject(string srcObjectName, string destBucket, string destObjectName)
		{
			return CopyObject(srcObjectName, destBucket, destObjectName, CancellationToken.None);
		}
		/// <summary>
		///  Copies an object between locations in Linode.		
		/// </summary>
		/// <param name="srcObjectName">The name of the object being copied.</param>
		/// <param name="destBucket">The name of the bucket where the object will be copied.</param>
		/// <param name="destObjectName">The name of the object being created by the copy.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public async Task CopyObject(string srcObjectName, string destBucket, string destObjectName, CancellationToken cancellationToken)
		{
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await CopyObjectGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.CopyObjectAsync(srcObjectName, destBucket, destObjectName);
			} catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Linode");
			} finally {
				if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) CopyObjectGuard.Release();
			}
		}

		/// <summary>
		///  Copies a part from an existing object to a multipart upload.		
		/// </summary>
		/// <param name="srcObjectName">The name of the object being copied from.</param>
		/// <param name="destBucket">The name of the bucket being copied into.</param>
		/// <param name="destObjectName">The name of the object being copied into.</param>
		/// <param name="destPartNumber">The number of the part being copied to.</param>
		/// <param name="destUploadId">The uploadId for the multipart upload being copied to.</param>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId)
		{
			return CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId, CancellationToken.None);
		}
		/// <summary>
		///  Copies a part from an existing object to a multipart upload.		
		/// </summary>
		/// <param name="srcObjectName">The name of the object being copied from.</param>
		/// <param name="destBucket">The name of the bucket being copied into.</param>
		/// <param name="destObjectName">The name of the object being copied into.</param>
		/// <param name="destPartNumber">The number of the part being copied to.</param>
		/// <param name="destUploadId">The uploadId for the multipart upload being copied to.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId, CancellationToken cancellationToken)
		{
			return CopyObjectPartAsync(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId, cancellationToken);
		}

		/// <summary>
		///  Creates a bucket in Linode.		
		/// </summary>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task CreateBucket()
		{
			return CreateBucket(CancellationToken.None);
		}
		/// <summary>
		///  Creates a bucket in Linode.		
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task CreateBucket(CancellationToken cancellationToken)
		{
			return CreateBucketAsync(cancellationToken);
		}

		/// <summary>
		///  Creates an object in Linode.		
		/// </summary>
		/// <param name="objectName">The name of the object being created.</param>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task CreateObject(string objectName)
		{
			return CreateObject(objectName, CancellationToken.None);
		}
		/// <summary>
		///  Creates an object in Linode.		
		/// </summary>
		/// <param name="objectName">The name of the object being created.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task CreateObject(string objectName, CancellationToken cancellationToken)
		{
			return CreateObjectAsync(objectName, cancellationToken);
		}

		/// <summary>
		///  Deletes a bucket from Linode.		
		/// </summary>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task DeleteBucket()
		{
			return DeleteBucket(CancellationToken.None);
		}
		/// <summary>
		///  Deletes a bucket from Linode.		
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task DeleteBucket(CancellationToken cancellationToken)
		{
			return DeleteBucketAsync(cancellationToken);
		}

		/// <summary>
		///  Deletes an object in Linode.		
		/// </summary>
		/// <param name="objectName">The name of the object to be deleted.</param>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task DeleteObject(string objectName)
		{
			return DeleteObject(objectName, CancellationToken.None);
		}
		/// <summary>
		///  Deletes an object in Linode.		
		/// </summary>
		/// <param name="objectName">The name of the object to be deleted.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task DeleteObject(string objectName, CancellationToken cancellationToken)
		{
			return DeleteObjectAsync(objectName, cancellationToken);
		}

		/// <summary>
		///  Disables versioning for a bucket.		
		/// </summary>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task DisableVersioning()
		{
			return DisableVersioning(CancellationToken.None);
		}
		/// <summary>
		///  Disables versioning for a bucket.		
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task DisableVersioning(CancellationToken cancellationToken)
		{
			return DisableVersioningAsync(cancellationToken);
		}

		/// <summary>
		///  Processes events from the internal message queue.		
		/// </summary>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task DoEvents()
		{
			return DoEvents(CancellationToken.None);
		}
		/// <summary>
		///  Processes events from the internal message queue.		
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task DoEvents(CancellationToken cancellationToken)
		{
			return DoEventsAsync(cancellationToken);
		}

		/// <summary>
		///  Enables versioning for a bucket.		
		/// </summary>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task EnableVersioning()
		{
			return EnableVersioning(CancellationToken.None);
		}
		/// <summary>
		///  Enables versioning for a bucket.		
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task EnableVersioning(CancellationToken cancellationToken)
		{
			return EnableVersioningAsync(cancellationToken);
		}

		/// <summary>
		///  Gets the location of the bucket.
		/// </summary>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task<string> GetBucketLocation()
		{
			return GetBucketLocation(CancellationToken.None);
		}
		/// <summary>
		///  Gets the location of the bucket.
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task<string> GetBucketLocation(CancellationToken cancellationToken)
		{
			return GetBucketLocationAsync(cancellationToken);
		}

		/// <summary>
		///  Generates a link to an object which can be used to retrieve the object.
		/// </summary>
		/// <param name="objectName">The name of the object.</param>
		/// <param name="expires">The lifespan of the link in minutes.</param>
		/// <returns>A task whose result is a string that links to the object</returns>
		public Task<string> GetLink(string objectName, int expires)
		{
			return GetLink(objectName, expires, CancellationToken.None);
		}
		/// <summary>
		///  Generates a link to an object which can be used to retrieve the object.
		/// </summary>
		/// <param name="objectName">The name of the object.</param>
		/// <param name="expires">The lifespan of the link in minutes.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task whose result is a string that links to the object</returns>		
		public Task<string> GetLink(string objectName, int expires, CancellationToken cancellationToken)
		{
			return GetLinkAsync(objectName, expires, cancellationToken);
		}

		/// <summary>
		///  Retrieves an object and related metadata.		
		/// </summary>
		/// <param name="objectName">The name of the object.</param>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task GetObject(string objectName)
		{
			return GetObject(objectName, CancellationToken.None);
		}
		/// <summary>
		///  Retrieves an object and related metadata.		
		/// </summary>
		/// <param name="objectName">The name of the object.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task GetObject(string objectName, CancellationToken cancellationToken)
		{
			return GetObjectAsync(objectName, cancellationToken);
		}

		/// <summary>
		///  Retrieves metadata for an object in Linode.		
		/// </summary>
		/// <param name="objectName">The name of the object.</param>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task GetObjectInfo(string objectName)
		{
			return GetObjectInfo(objectName, CancellationToken.None);
		}
		/// <summary>
		///  Retrieves metadata for an object in Linode.		
		/// </summary>
		/// <param name="objectName">The name of the object.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task GetObjectInfo(string objectName, CancellationToken cancellationToken)
		{
			return GetObjectInfoAsync(objectName, cancellationToken);
		}

		/// <summary>
		///  Interrupt an action in process.		
		/// </summary>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task Interrupt()
		{
			return Interrupt(CancellationToken.None);
		}
		/// <summary>
		///  Interrupt an action in process.		
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task Interrupt(CancellationToken cancellationToken)
		{
			return InterruptAsync(cancellationToken);
		}

		/// <summary>
		///  Lists the buckets in the service.
		/// </summary>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task ListBuckets()
		{
			return ListBuckets(CancellationToken.None);
		}
		/// <summary>
		///  Lists the buckets in the service.
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task ListBuckets(CancellationToken cancellationToken)
		{
			return ListBucketsAsync(cancellationToken);
		}

		/// <summary>
		///  Lists the in-progress multipart uploads for a bucket.		
		/// </summary>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task ListMultipartUploads()
		{
			return ListMultipartUploads(CancellationToken.None);
		}
		/// <summary>
		///  Lists the in-progress multipart uploads for a bucket.		
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task ListMultipartUploads(CancellationToken cancellationToken)
		{
			return ListMultipartUploadsAsync(cancellationToken);
		}

		/// <summary>
		///  Lists the objects in the bucket.		
		/// </summary>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task ListObjects()
		{
			return ListObjects(CancellationToken.None);
		}
		/// <summary>
		///  Lists the objects in the bucket.		
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task ListObjects(CancellationToken cancellationToken)
		{
			return ListObjectsAsync(cancellationToken);
		}

		/// <summary>
		///  Lists the parts associated with a specified multipart upload.		
		/// </summary>
		/// <param name="objectName">The name of the object being created.</param>
		/// <param name="uploadId">The identifier for the multipart upload being listed.</param>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task ListParts(string objectName, string uploadId)
		{
			return ListParts(objectName, uploadId, CancellationToken.None);
		}
		/// <summary>
		///  Lists the parts associated with a specified multipart upload.		
		/// </summary>
		/// <param name="objectName">The name of the object being created.</param>
		/// <param name="uploadId">The identifier for the multipart upload being listed.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task ListParts(string objectName, string uploadId, CancellationToken cancellationToken)
		{
			return ListPartsAsync(objectName, uploadId, cancellationToken);
		}

		/// <summary>
		///  Lists the versions of objects within the bucket.		
		/// </summary>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task ListVersions()
		{
			return ListVersions(CancellationToken.None);
		}
		/// <summary>
		///  Lists the versions of objects within the bucket.		
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A task representing the asynchronous operation.</returns>		
		public Task ListVersions(CancellationToken cancellationToken)
		{
			return ListVersionsAsync(cancellationToken);
		}

		/// <summary>
		///  Resets the state of the control.		
		/// </summary>
		/// <returns>A task representing the asynchronous operation.</returns>
		public Task Reset()
		{
			// Reset forwards CancellationToken.None to the overload that takes a token, like the
			// other short overloads.
			return Reset(CancellationToken.None);
		}
#endregion
	}
}
