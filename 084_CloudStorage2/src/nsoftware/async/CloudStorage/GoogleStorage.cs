/*
 * Exposes a Google Storage component as a WinForms-designable Component whose properties, events
 * and event dispatch all delegate to an underlying storageClient object. Each property getter and
 * setter forwards to a storageClient accessor, sometimes through a cast to TransferEngine,
 * ListingState or CryptoProviderBase. Most of them turn any CodecException into a
 * CloudStorageException tagged "GoogleStorage". The storage client raises notifications by calling
 * the public Fire methods. These build event-args objects carrying the client's charset and hand
 * them to subscribers either directly or, when InvokeThrough names another SynchronizationContext,
 * through InvokeEvent, which blocks until the posted call finishes. Handler exceptions are caught
 * in each Fire method, passed to the error event and recorded on the client rather than escaping
 * into the client's own call.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using CloudStorage2;
using nsoftware.CloudStorage;

namespace nsoftware.@async.CloudStorage {
	public partial class GoogleStorage : Component, CloudStorage2.IStorageService, CloudStorage2.IFragmentListEvents, CloudStorage2.IObjectListEvents, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents {
		#region Properties

		// Properties unique to GoogleStorage

		/// <summary>The canned access policy to apply to a bucket or object.</summary>
		[DefaultValue(GoogleStorageAccessPolicies.ptPrivate)]
		[Category("GoogleStorage")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("The canned access policy to apply to a bucket or object.")]
		public GoogleStorageAccessPolicies AccessPolicy {
			get {
				try {
					// The client returns a number that is cast straight to the enum. C# allows
					// that cast even when the number matches no defined member, so an unexpected
					// value comes back as an unnamed enum value rather than as an error.
					return (GoogleStorageAccessPolicies) ((int) storageClient.AccessPolicySetting());
				}
				catch (CodecException ex) {
					// Callers of these accessors see CloudStorageException instead of
					// CodecException, and the original exception is kept as the inner cause.
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
			set {
				try {
					// The enum is stored as its underlying int, the same form the getter casts
					// back from, so a set followed by a get returns the same member.
					storageClient.SetAccessPolicySetting((int) value);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>OAuth 2.0 Authorization Token.</summary>
		[Category("GoogleStorage")]
		[DefaultValue("")]
		[Description("OAuth 2.0 Authorization Token.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String Authorization {
			get {
				try {
					return storageClient.GetAuthorization();
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
			set {
				try {
					// The token is handed over unchanged, including null or empty values, because
					// this wrapper does no checking of its own.
					storageClient.SetAuthorizationHeader(value);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>Selects a bucket.</summary>
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("GoogleStorage")]
		[Description("Selects a bucket.")]
		public String Bucket {
			get {
				try {
					return storageClient.BucketSetting();
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetBucketSetting(value);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>A collection of buckets.</summary>
		[Description("A collection of buckets.")]
		[Category("GoogleStorage")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		public S3BucketList Buckets {
			get {
				try {
					// Each read builds a new S3BucketList wrapper around the listing returned by
					// J, so two reads of Buckets give two distinct wrapper objects. The cast
					// selects the ListingState view of the client that exposes that listing.
					return new S3BucketList(((ListingState<TextRecord2, StorageObject, BlockEntry>) storageClient).J(), true);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>Content disposition to send for an object.</summary>
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("GoogleStorage")]
		[Description("Content disposition to send for an object.")]
		public String ContentDisposition {
			get {
				try {
					return storageClient.ContentDispositionSetting();
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetContentDispositionSetting(value);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>Content type to send for an object.</summary>
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("GoogleStorage")]
		[Description("Content type to send for an object.")]
		public String ContentType {
			get {
				try {
					return storageClient.ContentTypeSetting();
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetContentTypeSetting(value);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>The encryption algorithm.</summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(GoogleStorageEncryptionAlgorithms.eaAES)]
		[Category("GoogleStorage")]
		[Description("The encryption algorithm.")]
		public GoogleStorageEncryptionAlgorithms EncryptionAlgorithm {
			get {
				try {
					// As with AccessPolicy, the int from the client is cast directly to the enum
					// with no range check.
					return (GoogleStorageEncryptionAlgorithms) ((int) storageClient.GetPostData());
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetEncryptionAlgorithm((int) value);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>The encryption password.</summary>
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("GoogleStorage")]
		[Description("The encryption password.")]
		public String EncryptionPassword {
			get {
				try {
					// Password access goes through the TransferEngine view of the client, the same
					// cast that LocalFile uses.
					return ((TransferEngine) storageClient).GetEncryptionPassword();
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
			set {
				try {
					((TransferEngine) storageClient).PutAsync(value);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>A set of properties related to firewall access.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[Category("GoogleStorage")]
		[Description("A set of properties related to firewall access.")]
		public Firewall Firewall {
			get {
				try {
					FirewallSettings cfg = storageClient.GetFirewall();
					// A null configuration from the client yields a null Firewall. Otherwise a
					// fresh Firewall wrapper is built on every read.
					return (cfg != null ? new Firewall(cfg) : null);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
			set {
				try {
					// Null is passed on as null. Otherwise the wrapper's underlying
					// FirewallSettings is handed to the client via Unwrap.
					storageClient.SetFirewall(value != null ? value.Unwrap() : null);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Follows the designer's ShouldSerialize naming pattern. Firewall is written into designer
		/// code only when the getter returns non-null, which is whenever the client reports a
		/// firewall configuration.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() { return Firewall != null; }

		/// <summary>Determines what happens when the server issues a redirect.</summary>
		[DefaultValue(GoogleStorageFollowRedirects.frNever)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("GoogleStorage")]
		[Description("Determines what happens when the server issues a redirect.")]
		public GoogleStorageFollowRedirects FollowRedirects {
			get {
				try {
					// Cast from the client's int without range checking, like the other enum
					// properties.
					return (GoogleStorageFollowRedirects) ((int) storageClient.GetFollowRedirects());
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetFollowRedirects((int) value);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>The current status of the component.</summary>
		[Description("The current status of the component.")]
		[Category("GoogleStorage")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[DefaultValue(true)]
		public bool Idle {
			get {
				try {
					// There is no setter and nothing is cached here, so each read asks the client
					// again.
					return storageClient.IsIdle();
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>The location of the local file.</summary>
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("GoogleStorage")]
		[Description("The location of the local file.")]
		public String LocalFile {
			get {
				try {
					// The path is kept on the TransferEngine view of the client, and this wrapper
					// does not check that the file exists.
					return ((TransferEngine) storageClient).GetLocalPath();
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
			set {
				try {
					((TransferEngine) storageClient).SetLocalFile(value);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary>
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("GoogleStorage")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		public String LocalHost {
			get {
				try {
					// Passed through without checks. An empty string is the designer default.
					return storageClient.GetLocalHost();
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
			set {
				try {
					storageClient.SetLocalHost(value);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>A collection of metadata items.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		[Category("GoogleStorage")]
		[Description("A collection of metadata items.")]
		public S3MetadataList Metadata {
			get {
				try {
					// Each read builds a new S3MetadataList around whatever MetadataSetting
					// returns, and the property has no setter.
					return new S3MetadataList(storageClient.MetadataSetting(), false);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>This property holds the OAuth Settings.</summary> 
		[Category("GoogleStorage")]
		[Description("This property holds the OAuth Settings.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public OAuthSettings OAuth {
			get {
				try {
					AuthorizationRequest2 cfg = storageClient.GetConfig();
					// Same null handling as Firewall: a missing configuration reads as null, and
					// otherwise a new OAuthSettings wrapper is made per read.
					return (cfg != null ? new OAuthSettings(cfg) : null);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Returning false keeps the designer from ever writing OAuth into generated code,
		/// consistent with its Hidden visibility and read-only marking.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeOAuth() { return false; }

		/// <summary>The data that was downloaded, or that should be uploaded.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("GoogleStorage")]
		[Description("The data that was downloaded, or that should be uploaded.")]
		public byte[] ObjectDataB {
			get {
				try {
					// This getter makes no copy of its own and returns whatever array
					// ObjectDataBytes gives.
					return ((ListingState<TextRecord2, StorageObject, BlockEntry>) storageClient).ObjectDataBytes();
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
			set {
				try {
					// The setter clones the caller's array, so later edits to that array do not
					// alter the data given to the client. Null is passed on as null.
					storageClient.SetObjectDataBytes(value != null ? (byte[]) value.Clone() : null);
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>The data that was downloaded, or that should be uploaded.</summary>
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("GoogleStorage")]
		[Browsable(false)]
		[Description("The data that was downloaded, or that should be uploaded.")]
		public String ObjectData {
			get {
				try {
					// Decodes the same bytes that ObjectDataB exposes, using the charset the
					// client reports. ObjectData and ObjectDataB are therefore two views of one
					// stored value, and a different charset changes how the same bytes read as
					// text.
					return TextEncoding.DecodeText(((ListingState<TextRecord2, StorageObject, BlockEntry>) storageClient).ObjectDataBytes(), ((CryptoProviderBase) storageClient).GetCharset());
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
			set {
				try {
					// Encodes with the current charset before storing, so setting the text
					// replaces any bytes set earlier through ObjectDataB or SetObjectData.
					storageClient.SetObjectDataBytes(TextEncoding.EncodeText(value, ((CryptoProviderBase) storageClient).GetCharset()));
				}
				catch (CodecException ex) {
					throw new CloudStorageException(ex, "GoogleStorage");
				}
			}
		}

		/// <summary>
		/// Lets callers supply part of a larger buffer. SliceBytes is given the array with offset
		/// and length, and its result replaces the object data. Unlike the ObjectDataB setter,
		/// there is no Clone call here, and offset and length are not checked in this method.
		/// </summary>
		public void SetObjectData(byte[] value, int offset, int length) {
			try {
				storageClient.SetObjectDataBytes(StringUtil.SliceBytes(value, offset, length));
			}
			catch (CodecException ex) {
				throw new CloudStorageException(ex, "GoogleStorage");
			}
		}

		#endregion

		#region OnPartList

		/// <summary>Fires once for every part returned when listing a multipart upload's parts.</summary>
		[Description("Fires once for every part returned when listing a multipart upload's parts.")]
		public event EventHandler<GoogleStoragePartListEventArgs> OnPartList {
			// Delegate.Combine with a null field returns the new handler alone, and removing the
			// last subscriber leaves the field null. FirePartList relies on that null to skip all
			// work when nobody listens.
			add { partListHandler = (EventHandler<GoogleStoragePartListEventArgs>)System.Delegate.Combine(partListHandler, value); }
			remove { partListHandler = (EventHandler<GoogleStoragePartListEventArgs>)System.Delegate.Remove(partListHandler, value); }
		}

		/// <summary>This event is fired once for every part returned when listing parts for a multipart upload.
		///   </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName) {
			if (partListHandler != null) {
				GoogleStoragePartListEventArgs e = new GoogleStoragePartListEventArgs();
				// The args carry the charset in effect at the moment the event fires, together
				// with the raw values from the client.
				e.Charset = ((CryptoProviderBase) storageClient).GetCharset();
				e._PartNumber = partNumber;
				e._ObjectName = objectName;
				e._LastModified = lastModified;
				e._Size = size;
				e._ETag = ETag;
				e._OwnerId = ownerId;
				e._OwnerName = ownerName;
				try {
					// Marshal only when a target context is set and the caller is not already
					// running in it. Otherwise the handler runs synchronously on the raising
					// thread. This also keeps InvokeEvent from waiting on a post to the very
					// context it is blocking.
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(partListHandler, e);
					} else {
						partListHandler(this , e);
					}
				}
				catch (Exception ex) {
					// Any handler exception is wrapped with code -1 and a message naming the
					// event. That includes one rethrown by InvokeEvent from the target context.
					CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the PartList event handler: " + ex.Message);
					// The error event is told first. The same exception is then recorded on the
					// client with SetError instead of being thrown back into the client's call
					// stack.
					ReportEventError(ce);
					storageClient.SetError(ce);
				}
			}
		}

		#endregion

		#region OnPrefixList

		/// <summary>Fires once for each common prefix returned when listing objects.</summary>
		[Description("Fires once for each common prefix returned when listing objects.")]
		public event EventHandler<GoogleStoragePrefixListEventArgs> OnPrefixList {
			add { prefixListHandler = (EventHandler<GoogleStoragePrefixListEventArgs>)System.Delegate.Combine(prefixListHandler, value); }
			remove { prefixListHandler = (EventHandler<GoogleStoragePrefixListEventArgs>)System.Delegate.Remove(prefixListHandler, value); }
		}

		/// <summary>This event will be fired once for each common prefix returned when listing
		///   the contents of a bucket.
		///   </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePrefixList(string bucketName, string prefix) {
			// Same dispatch and error handling as FirePartList, carrying only the bucket name and
			// prefix.
			if (prefixListHandler != null) {
				GoogleStoragePrefixListEventArgs e = new GoogleStoragePrefixListEventArgs();
				e.Charset = ((CryptoProviderBase) storageClient).GetCharset();
				e._BucketName = bucketName;
				e._Prefix = prefix;
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(prefixListHandler, e);
					} else {
						prefixListHandler(this , e);
					}
				}
				catch (Exception ex) {
					CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the PrefixList event handler: " + ex.Message);
					ReportEventError(ce);
					storageClient.SetError(ce);
				}
			}
		}

		#endregion

		#region OnProgress

		/// <summary>Fires during an upload or download to indicate transfer progress.</summary>
		[Description("Fires during an upload or download to indicate transfer progress.")]
		public event EventHandler<GoogleStorageProgressEventArgs> OnProgress {
			add { progressHandler = (EventHandler<GoogleStorageProgressEventArgs>)System.Delegate.Combine(progressHandler, value); }
			remove { progressHandler = (EventHandler<GoogleStorageProgressEventArgs>)System.Delegate.Remove(progressHandler, value); }
		}

		/// <summary>This event is fired intermittently during an upload or download operation.
		///   </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
			// The values are copied into the args exactly as the client passed them. No percentage
			// or total is computed here.
			if (progressHandler != null) {
				GoogleStorageProgressEventArgs e = new GoogleStorageProgressEventArgs();
				e.Charset = ((CryptoProviderBase) storageClient).GetCharset();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._TotalBytes = totalBytes;
				e._PercentDone = percentDone;
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(progressHandler, e);
					} else {
						progressHandler(this , e);
					}
				}
				catch (Exception ex) {
					CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
					ReportEventError(ce);
					storageClient.SetError(ce);
				}
			}
		}

		#endregion

		#region OnSSLServerAuthentication

		/// <summary>Fired after the server presents its certificate to the client.</summary>
		[Description("Fired after the server presents its certificate to the client.")]
		public event EventHandler<GoogleStorageSSLServerAuthenticationEventArgs> OnSSLServerAuthentication {
			add { sslServerAuthenticationHandler = (EventHandler<GoogleStorageSSLServerAuthenticationEventArgs>)System.Delegate.Combine(sslServerAuthenticationHandler, value); }
			remove { sslServerAuthenticationHandler = (EventHandler<GoogleStorageSSLServerAuthenticationEventArgs>)System.Delegate.Remove(sslServerAuthenticationHandler, value); }
		}

		/// <summary>This event fires after the server presents its certificate during the secure handshake.
		///   </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			// The accept argument is a one-element array used as an in-out flag. Element 0 seeds
			// the args and is written back afterwards, so the caller must pass a non-null array
			// with at least one element. With no subscriber, the array is left untouched.
			if (sslServerAuthenticationHandler != null) {
				GoogleStorageSSLServerAuthenticationEventArgs e = new GoogleStorageSSLServerAuthenticationEventArgs();
				e.Charset = ((CryptoProviderBase) storageClient).GetCharset();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(sslServerAuthenticationHandler, e);
					} else {
						sslServerAuthenticationHandler(this , e);
					}
				}
				catch (Exception ex) {
					CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					ReportEventError(ce);
					storageClient.SetError(ce);
				}
				// This write-back sits outside the try, so it happens even when the handler threw,
				// keeping whatever Accept value the handler had set before failing. InvokeEvent
				// waits for the posted call, so a handler on another context has finished before
				// this line reads Accept.
				accept[0] = e._Accept;
			}
		}

		#endregion

		#region OnSSLStatus

		/// <summary>Fired when secure connection progress messages are available.</summary>
		[Description("Fired when secure connection progress messages are available.")]
		public event EventHandler<GoogleStorageSSLStatusEventArgs> OnSSLStatus {
			add { sslStatusHandler = (EventHandler<GoogleStorageSSLStatusEventArgs>)System.Delegate.Combine(sslStatusHandler, value); }
			remove { sslStatusHandler = (EventHandler<GoogleStorageSSLStatusEventArgs>)System.Delegate.Remove(sslStatusHandler, value); }
		}

		/// <summary>This event fires when the SSL subsystem is emitting progress messages.
		///   </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			// Same pattern as the other Fire methods, carrying only the message text.
			if (sslStatusHandler != null) {
				GoogleStorageSSLStatusEventArgs e = new GoogleStorageSSLStatusEventArgs();
				e.Charset = ((CryptoProviderBase) storageClient).GetCharset();
				e._Message = message;
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(sslStatusHandler, e);
					} else {
						sslStatusHandler(this , e);
					}
				}
				catch (Exception ex) {
					CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(ce);
					storageClient.SetError(ce);
				}
			}
		}

		#endregion

		#region OnStartTransfer

		/// <summary>This event fires when a document starts transferring (after the headers).</summary>
		[Description("This event fires when a document starts transferring (after the headers).")]
		public event EventHandler<GoogleStorageStartTransferEventArgs> OnStartTransfer {
			add { startTransferHandler = (EventHandler<GoogleStorageStartTransferEventArgs>)System.Delegate.Combine(startTransferHandler, value); }
			remove { startTransferHandler = (EventHandler<GoogleStorageStartTransferEventArgs>)System.Delegate.Remove(startTransferHandler, value); }
		}

		/// <summary>This event fires when a document starts transferring (after the headers).</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
			// The direction value is passed through as given by the client.
			if (startTransferHandler != null) {
				GoogleStorageStartTransferEventArgs e = new GoogleStorageStartTransferEventArgs();
				e.Charset = ((CryptoProviderBase) storageClient).GetCharset();
				e._Direction = direction;
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(startTransferHandler, e);
					} else {
						startTransferHandler(this , e);
					}
				}
				catch (Exception ex) {
					CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
					ReportEventError(ce);
					storageClient.SetError(ce);
				}
			}
		}

		#endregion

		#region OnTransfer

		/// <summary>Fired while a document transfers (delivers document).</summary>
		[Description("Fired while a document transfers (delivers document).")]
		public event EventHandler<GoogleStorageTransferEventArgs> OnTransfer {
			add { transferHandler = (EventHandler<GoogleStorageTransferEventArgs>)System.Delegate.Combine(transferHandler, value); }
			remove { transferHandler = (EventHandler<GoogleStorageTransferEventArgs>)System.Delegate.Remove(transferHandler, value); }
		}

		/// <summary>This event is fired intermittently after the headers are transferred and while
		///   the document content being streamed in or out.
		///   </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, Byte[] text) {
			if (transferHandler != null) {
				GoogleStorageTransferEventArgs e = new GoogleStorageTransferEventArgs();
				e.Charset = ((CryptoProviderBase) storageClient).GetCharset();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				// The chunk array is stored in the args as is, with no copy made here.
				e._TextB = text;
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(transferHandler, e);
					} else {
						transferHandler(this , e);
					}
				}
				catch (Exception ex) {
					CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
					ReportEventError(ce);
					storageClient.SetError(ce);
				}
			}
		}

		#endregion


		/// <summary>If set to a valid Control, all event calls are synchronized through it.</summary>
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[Browsable(true)]
		public SynchronizationContext InvokeThrough {
			// Null, the default, makes every Fire method call its handlers directly on the thread
			// that raised the event.
			get { return invoker; }
			set { invoker = value; }
		}

		/// <summary>
		/// Runs a handler on the invoker context and blocks the raising thread until it finishes.
		/// Post is asynchronous, so the finished flag is polled with 10 millisecond delays. The
		/// lambda sets the flag in finally, so the loop ends whether the handler returned or threw.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			lock (syncObj) {
				bool finished = false;
				System.Exception handlerError = null;
				// DynamicInvoke wraps handler exceptions in TargetInvocationException. The inner
				// exception is unwrapped so the Fire method reports the handler's own error and
				// message.
				invoker.Post(delegate(object state) { try { onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs }); } catch (System.Exception ex) { handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally { finished = true; } }, null);
				while (!finished) NetHelpers.DelayMilliseconds(syncObj, 10);
				// Rethrowing on the raising thread sends the handler's error into the calling Fire
				// method's catch, the same path a directly called handler takes.
				if (handlerError != null) throw handlerError;
			}
		}

		/// <summary>Gets or sets an object that can be used to synchronize access to this component.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			// Unlike the other accessors, these calls are not wrapped, so any CodecException from
			// the client reaches the caller unchanged.
			get { return storageClient.GetSyncObject(); }
			set { storageClient.SetSyncObject(value); }
		}

		private void ReportEventError(CodecException ce) {
			// The handler is copied to a local before the null check. An unsubscribe on another
			// thread between the check and the call therefore cannot leave a null delegate to
			// invoke. The error handler runs directly without InvokeThrough, and an exception it
			// throws is not caught here, so it leaves the Fire method's catch block.
			EventHandler<GoogleStorageErrorEventArgs> ss = errorHandler; if (ss != null) {
				GoogleStorageErrorEventArgs e = new GoogleStorageErrorEventArgs();
				// For the Fire methods' callers, the code is -1 and the text is the event-specific
				// message built there, which ends with the handler's own message.
				e._ErrorCode = ce.GetCode();
				e._Description = ce.GetText();
				ss(this , e);
			}
		}
	}
}
