/*
 * Connects the BackblazeB2 component's events and properties to an inner engine held in obj. Each
 * Fire method builds an event-args object, stamps it with the engine's charset, and calls the
 * matching handler. It calls the handler directly, or through InvokeEvent when InvokeThrough names
 * a SynchronizationContext other than the current one. An exception from a handler is wrapped in a
 * CodecException with code -1, sent to the Error handler by ReportEventError and then to
 * obj.FireError, rather than rethrown by the Fire method. Properties and SetFileData forward to
 * obj and rethrow any CodecException as a CloudStorageException tagged "BackblazeB2".
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
	public partial class BackblazeB2 : System.ComponentModel.Component, CloudStorage2.IApiEvents, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents
	{
		#region Fire___ methods
		/// <summary>
		/// Builds the args object only when a handler is attached, so with no subscriber the call
		/// costs a single null check.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireMetadataList(System.String bucketId, System.String fileId, System.String name, System.String value)
		{
			if (metadataListHandler != null) {
				BackblazeB2MetadataListEventArgs e = new BackblazeB2MetadataListEventArgs();
				// The cast to CryptoProviderBase sits outside the try below, so if obj were not of
				// that type the InvalidCastException would leave this method instead of reaching
				// the Error handler.
				e.Charset = ((CloudStorage2.CryptoProviderBase)obj).GetCharset();
				e._BucketId = bucketId;
				e._FileId = fileId;
				e._Name = name;
				e._Value = value;
				try {
					// A handler is marshalled only when InvokeThrough is set and differs from
					// SynchronizationContext.Current. If InvokeThrough is null, or this call
					// already runs on that context, the handler is called on the current thread,
					// which avoids posting to and then waiting on the very context this thread
					// would need to run the posted work.
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(metadataListHandler, e);
					} else {
						metadataListHandler(this, e);
					}
				} catch (Exception ex) {
					// Any exception from the handler, including one that InvokeEvent rethrows from
					// the other thread, is wrapped with code -1 and the handler's message
					// appended.
					CloudStorage2.CodecException ce = new CloudStorage2.CodecException(ex, -1, "An unhandled error occurred in the MetadataList event handler: " + ex.Message);
					// The component's own Error handler hears of the failure first, then the
					// engine through obj.FireError. If the Error handler throws, that exception
					// leaves this method and obj.FireError is not reached.
					ReportEventError(ce);
					obj.FireError(ce);
				}
			}
		}

		[Description("Fires once for each part returned when listing a multipart upload's parts.")]
		public event EventHandler<BackblazeB2PartListEventArgs> OnPartList
		{
			// The add and remove accessors update the same field FirePartList tests, so a handler
			// added here is the one invoked there.
			add { partListHandler += value; }
			remove { partListHandler -= value; }
		}

		/// <summary>
		/// Same dispatch pattern as FireMetadataList, carrying a part number, the multipart file
		/// id, size, created time and SHA1 hash.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePartList(System.Int32 partNumber, System.String multipartFileId, System.Int64 size, System.Int64 createdTime, System.String SHA1Hash)
		{
			if (partListHandler != null) {
				BackblazeB2PartListEventArgs e = new BackblazeB2PartListEventArgs();
				e.Charset = ((CloudStorage2.CryptoProviderBase)obj).GetCharset();
				e._PartNumber = partNumber;
				e._MultipartFileId = multipartFileId;
				e._Size = size;
				e._CreatedTime = createdTime;
				e._SHA1Hash = SHA1Hash;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(partListHandler, e);
					} else {
						partListHandler(this, e);
					}
				} catch (Exception ex) {
					CloudStorage2.CodecException ce = new CloudStorage2.CodecException(ex, -1, "An unhandled error occurred in the PartList event handler: " + ex.Message);
					ReportEventError(ce);
					obj.FireError(ce);
				}
			}
		}

		[Description("Fires during an upload or download to indicate transfer progress.")]
		public event EventHandler<BackblazeB2ProgressEventArgs> OnProgress
		{
			add { progressHandler += value; }
			remove { progressHandler -= value; }
		}

		/// <summary>
		/// Same dispatch pattern; the four values are passed to the args object unchanged, so any
		/// range checks on percentDone are the caller's.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(System.Int32 direction, System.Int64 bytesTransferred, System.Int64 totalBytes, System.Int32 percentDone)
		{
			if (progressHandler != null) {
				BackblazeB2ProgressEventArgs e = new BackblazeB2ProgressEventArgs();
				e.Charset = ((CloudStorage2.CryptoProviderBase)obj).GetCharset();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._TotalBytes = totalBytes;
				e._PercentDone = percentDone;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(progressHandler, e);
					} else {
						progressHandler(this, e);
					}
				} catch (Exception ex) {
					CloudStorage2.CodecException ce = new CloudStorage2.CodecException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
					ReportEventError(ce);
					obj.FireError(ce);
				}
			}
		}

		[Description("Fired after the server presents its certificate to the client.")]
		public event EventHandler<BackblazeB2SSLServerAuthenticationEventArgs> OnSSLServerAuthentication
		{
			add { sslServerAuthenticationHandler += value; }
			remove { sslServerAuthenticationHandler -= value; }
		}

		/// <summary>
		/// accept is an in/out slot. Element 0 carries the engine's verdict in and the handler's
		/// verdict back out, so the array must have at least one element or the read below throws
		/// before any handler runs.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(System.Byte[] certEncoded, System.String certSubject, System.String certIssuer, System.String status, System.Boolean[] accept)
		{
			if (sslServerAuthenticationHandler != null) {
				BackblazeB2SSLServerAuthenticationEventArgs e = new BackblazeB2SSLServerAuthenticationEventArgs();
				e.Charset = ((CloudStorage2.CryptoProviderBase)obj).GetCharset();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				// Seeding _Accept from accept[0] means a handler that ignores the property leaves
				// the engine's verdict unchanged.
				e._Accept = accept[0];
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(sslServerAuthenticationHandler, e);
					} else {
						sslServerAuthenticationHandler(this, e);
					}
				} catch (Exception ex) {
					CloudStorage2.CodecException ce = new CloudStorage2.CodecException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					ReportEventError(ce);
					obj.FireError(ce);
				}
				// This runs after the try/catch, so the value is written back even when the
				// handler throws. For example, accept[0] true in, a handler that sets Accept to
				// false and then throws, gives false back to the caller. In the marshalled case
				// InvokeEvent has already waited for the handler, so the value read here is the
				// one it set.
				accept[0] = e._Accept;
			}
		}

		[Description("Fired when secure connection progress messages are available.")]
		public event EventHandler<BackblazeB2SSLStatusEventArgs> OnSSLStatus
		{
			add { sslStatusHandler += value; }
			remove { sslStatusHandler -= value; }
		}

		/// <summary>
		/// Same dispatch pattern with a single message string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(System.String message)
		{
			if (sslStatusHandler != null) {
				BackblazeB2SSLStatusEventArgs e = new BackblazeB2SSLStatusEventArgs();
				e.Charset = ((CloudStorage2.CryptoProviderBase)obj).GetCharset();
				e._Message = message;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(sslStatusHandler, e);
					} else {
						sslStatusHandler(this, e);
					}
				} catch (Exception ex) {
					CloudStorage2.CodecException ce = new CloudStorage2.CodecException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(ce);
					obj.FireError(ce);
				}
			}
		}

		[Description("This event fires when a document starts transferring (after the headers).")]
		public event EventHandler<BackblazeB2StartTransferEventArgs> OnStartTransfer
		{
			add { startTransferHandler += value; }
			remove { startTransferHandler -= value; }
		}

		/// <summary>
		/// Same dispatch pattern with only the transfer direction.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(System.Int32 direction)
		{
			if (startTransferHandler != null) {
				BackblazeB2StartTransferEventArgs e = new BackblazeB2StartTransferEventArgs();
				e.Charset = ((CloudStorage2.CryptoProviderBase)obj).GetCharset();
				e._Direction = direction;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(startTransferHandler, e);
					} else {
						startTransferHandler(this, e);
					}
				} catch (Exception ex) {
					CloudStorage2.CodecException ce = new CloudStorage2.CodecException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
					ReportEventError(ce);
					obj.FireError(ce);
				}
			}
		}

		[Description("Fired while a document transfers (delivers document).")]
		public event EventHandler<BackblazeB2TransferEventArgs> OnTransfer
		{
			add { transferHandler += value; }
			remove { transferHandler -= value; }
		}

		/// <summary>
		/// Same dispatch pattern; text is handed to the args object as the raw byte array, with no
		/// charset decoding at this point.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(System.Int32 direction, System.Int64 bytesTransferred, System.Int32 percentDone, System.Byte[] text)
		{
			if (transferHandler != null) {
				BackblazeB2TransferEventArgs e = new BackblazeB2TransferEventArgs();
				e.Charset = ((CloudStorage2.CryptoProviderBase)obj).GetCharset();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				e._TextB = text;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(transferHandler, e);
					} else {
						transferHandler(this, e);
					}
				} catch (Exception ex) {
					CloudStorage2.CodecException ce = new CloudStorage2.CodecException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
					ReportEventError(ce);
					obj.FireError(ce);
				}
			}
		}

		/// <summary>
		/// Calls the Error handler directly on the current thread, without InvokeThrough and
		/// without its own try/catch. Does nothing when no Error handler is attached.
		/// </summary>
		private void ReportEventError(CloudStorage2.CodecException ce)
		{
			if (errorHandler != null) {
				BackblazeB2ErrorEventArgs e = new BackblazeB2ErrorEventArgs();
				e._ErrorCode = ce.GetCode();
				e._Description = ce.GetText();
				errorHandler(this, e);
			}
		}
		#endregion


	#region Public instance methods

		/// <summary>
		/// The Fire methods compare this context with SynchronizationContext.Current on every call,
		/// so it can be changed between events.
		/// </summary>
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[Browsable(true)]
		public System.Threading.SynchronizationContext InvokeThrough {
			get { return this.invoker; }
			set { this.invoker = value; }
		}

		/// <summary>
		/// Posts the handler call to the invoker context and blocks the calling thread until that
		/// call has finished. The lock on syncObj lets only one marshalled event be pending at a
		/// time.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			lock (syncObj) {
				bool finished = false;
				System.Exception handlerError = null;
				invoker.Post(delegate {
					try {
						// DynamicInvoke wraps a handler's exception in TargetInvocationException,
						// so the inner exception is unwrapped. The error message built in the Fire
						// method then shows the handler's own message.
						onEventDelegate.DynamicInvoke(new object[]{this, onEventArgs});
					} catch (System.Exception ex) { handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally {
						// Set in a finally block so that a handler which throws still releases the
						// waiting loop below. The exception is thrown again on the waiting thread
						// and reaches the catch in the Fire method.
						finished = true;
					}
				}, null);

				// Post returns without waiting, so completion is detected by polling the flag
				// after each 10 ms delay. A handler that takes 35 ms is seen as finished after
				// about four checks.
				while (!finished) {
					CloudStorage2.NetHelpers.DelayMilliseconds(syncObj, 10);
				}
				// The handler's exception is rethrown here on the waiting thread so the Fire
				// method's catch can report it as if the handler had run locally.
				if (handlerError != null) throw handlerError;
			}
		}
		#endregion

		/// <summary>
		/// Both accessors go straight to obj, so the component and its engine share one
		/// synchronization object.
		/// </summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot {
			get {
				return obj.GetSyncObject();
			}
			set {
				obj.SetSyncObject(value);
			}
		}

		/// <summary>
		/// Each read asks obj for fresh account data and builds a new B2Account around it; a null
		/// from the engine is passed through as null rather than as an empty wrapper.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("BackblazeB2")]
		[Description("Details about the account and restrictions associated with currently-authenticated application key.")]
		[Browsable(false)]
		[ReadOnly(true)]
		public B2Account Account
		{
			get
			{
				try
				{
					CloudStorage2.AccountInfo2 retVal = obj.GetAccount();
					return retVal == null ? null : new B2Account(retVal);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}

		/// <summary>
		/// Always false, so the designer never writes Account into generated code, matching its
		/// read-only role.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeAccount()
		{
			return false;
		}

		/// <summary>
		/// Pass-through to obj; the value is kept by the engine, not by this component.
		/// </summary>
		[Description("A marker indicating what page of application keys to return next.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.String AppKeyMarker
		{
			get
			{
				try
				{
					return obj.GetAppKeyMarker();
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
			set
			{
				try
				{
					obj.SetAppKeyMarker(value);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}

		/// <summary>
		/// Each read builds a new B2AppKeyList around what obj.GetAppKeys returns, so two reads
		/// give different wrapper objects.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("A collection of application keys.")]
		[Category("BackblazeB2")]
		[Browsable(false)]
		public B2AppKeyList AppKeys
		{
			get
			{
				try
				{
					return new B2AppKeyList(obj.GetAppKeys(), true);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}

		/// <summary>
		/// Stored only in the engine; reading it back returns whatever obj.GetApplicationKey
		/// reports.
		/// </summary>
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("The application key to use for authentication.")]
		[Category("BackblazeB2")]
		public System.String ApplicationKey
		{
			get
			{
				try
				{
					return obj.GetApplicationKey();
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
			set
			{
				try
				{
					obj.SetApplicationKey(value);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}

		[DefaultValue("")]
		[Browsable(true)]
		[Description("The application key Id to use for authentication.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("BackblazeB2")]
		public System.String ApplicationKeyId
		{
			get
			{
				try
				{
					return obj.GetApplicationKeyId();
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
			set
			{
				try
				{
					obj.SetApplicationKeyId(value);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}

		/// <summary>
		/// Same as AppKeys: a new B2BucketList wrapper on every read.
		/// </summary>
		[Category("BackblazeB2")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		[Description("A collection of buckets.")]
		public B2BucketList Buckets
		{
			get
			{
				try
				{
					return new B2BucketList(obj.GetBuckets(), true);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}

		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("The content type to send for a file.")]
		[Category("BackblazeB2")]
		public System.String ContentType
		{
			get
			{
				try
				{
					return obj.GetContentType();
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
			set
			{
				try
				{
					obj.SetContentType(value);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}

		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("BackblazeB2")]
		[Description("The delimiter string to use when listing files.")]
		public System.String Delimiter
		{
			get
			{
				try
				{
					return obj.GetDelimiter();
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
			set
			{
				try
				{
					obj.SetDelimiter(value);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}

		/// <summary>
		/// The getter casts an integer from the engine to the enum, and C# does not check such
		/// casts. An integer with no matching member still comes back as a
		/// BackblazeB2EncryptionAlgorithms value, so callers switching on it need a default case.
		/// </summary>
		[DefaultValue(BackblazeB2EncryptionAlgorithms.eaAES)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("BackblazeB2")]
		[Description("The encryption algorithm.")]
		[Browsable(true)]
		public BackblazeB2EncryptionAlgorithms EncryptionAlgorithm
		{
			get
			{
				try
				{
					return (BackblazeB2EncryptionAlgorithms) ((CloudStorage2.TransferEngine)obj).GetPostData();
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
			set
			{
				try
				{
					obj.SetEncryptionAlgorithm((int) value);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}

		[Category("BackblazeB2")]
		[DefaultValue("")]
		[Description("The encryption password.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.String EncryptionPassword
		{
			get
			{
				try
				{
					// The getter reads through a cast to TransferEngine; a failed cast throws
					// InvalidCastException, which the CodecException catch does not handle.
					return ((CloudStorage2.TransferEngine)obj).GetEncryptionPassword();
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
			set
			{
				try
				{
					obj.PutAsync(value);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}

		/// <summary>
		/// Raw-bytes view of the same engine data that FileData shows as text.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Category("BackblazeB2")]
		[Description("The data that was downloaded, or that should be uploaded.")]
		public byte[] FileDataB
		{
			get
			{
				try
				{
					return obj.GetFileData();
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
			set
			{
				try
				{
					// The setter clones the array, so later changes the caller makes to its own
					// array do not reach the stored data.
					obj.SetFileData(value == null ? null : (byte[])value.Clone());
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}

		/// <summary>
		/// String view of the file data, converted with the engine's charset in both directions.
		/// With a UTF-8 charset, for example, setting "é" stores two bytes, and reading them back
		/// yields "é" again.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Description("The data that was downloaded, or that should be uploaded.")]
		[Category("BackblazeB2")]
		[Browsable(false)]
		public System.String FileData
		{
			get
			{
				try
				{
					return CloudStorage2.TextEncoding.GetString(obj.GetFileData(), ((CloudStorage2.CryptoProviderBase)obj).GetCharset());
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
			set
			{
				try
				{
					obj.SetFileData(CloudStorage2.TextEncoding.GetBytes(value, ((CloudStorage2.CryptoProviderBase)obj).GetCharset()));
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}		
	
		/// <summary>
		/// Stores only the slice of value chosen by offset and length, as CopyBytes takes it,
		/// replacing any earlier file data.
		/// </summary>
		public void SetFileData(System.Byte[] value, int offset, int length)
		{
			try
			{
				obj.SetFileData(CloudStorage2.StringUtil.CopyBytes(value, offset, length));
			}
			catch(CloudStorage2.CodecException ex)
			{
				throw new CloudStorageException(ex, "BackblazeB2");
			}
		}

		/// <summary>
		/// Pass-through to obj, like AppKeyMarker.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Description("A marker indicating what page of files to return next.")]
		[Browsable(false)]
		[Category("BackblazeB2")]
		public System.String FileMarker
		{
			get
			{
				try
				{
					return obj.GetFileMarker();
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
			set
			{
				try
				{
					obj.SetFileMarker(value);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}

		/// <summary>
		/// Same as AppKeys: a new B2FileList wrapper on every read.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		[Category("BackblazeB2")]
		[Description("A collection of files.")]
		public B2FileList Files
		{
			get
			{
				try
				{
					return new B2FileList(obj.GetFiles(), true);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}

		/// <summary>
		/// The getter wraps the engine's FirewallSettings in a new Firewall object on each read;
		/// the setter hands the engine the unwrapped settings, or null to clear them.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[Description("A set of properties related to firewall access.")]
		[Category("BackblazeB2")]
		public Firewall Firewall
		{
			get
			{
				try
				{
					CloudStorage2.FirewallSettings retVal = obj.GetFirewall();
					return retVal == null ? null : new Firewall(retVal);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
			set
			{
				try
				{
					obj.SetFirewall(value == null ? null : value.Unwrap());
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}

		/// <summary>
		/// Reads Firewall through its getter, so it can throw CloudStorageException, and the
		/// designer persists the property only while the engine reports settings.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall()
		{
			return this.Firewall != null;
		}

		/// <summary>
		/// Read-only view of obj.IsIdle.
		/// </summary>
		[ReadOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("BackblazeB2")]
		[Description("The current status of the component.")]
		[DefaultValue(true)]
		public System.Boolean Idle
		{
			get
			{
				try
				{
					return obj.IsIdle();
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}
		
		[DefaultValue("")]
		[Category("BackblazeB2")]
		[Description("The location of the local file.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public System.String LocalFile
		{
			get
			{
				try
				{
					// The getter reads through a cast to TransferEngine, so as with
					// EncryptionPassword a wrong engine type throws outside the CodecException
					// handling.
					return ((CloudStorage2.TransferEngine)obj).GetLocalPath();
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
			set
			{
				try
				{
					obj.SetLocalFile(value);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}

		/// <summary>
		/// Pass-through to obj.
		/// </summary>
		[DefaultValue("")]
		[Category("BackblazeB2")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[Browsable(true)]
		public System.String LocalHost
		{
			get
			{
				try
				{
					return obj.GetLocalHost();
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
			set
			{
				try
				{
					obj.SetLocalHost(value);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}
		
		/// <summary>
		/// Builds a new B2MetadataList on every read. Unlike AppKeys, Buckets and Files, it passes
		/// false as the second argument.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		[Category("BackblazeB2")]
		[Description("A collection of metadata items.")]
		public B2MetadataList Metadata
		{
			get
			{
				try
				{
					return new B2MetadataList(obj.GetMetadata(), false);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}
		
		/// <summary>
		/// Pass-through to obj; the value is kept as one string by the engine.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Category("BackblazeB2")]
		[Description("Other headers as determined by the user (optional).")]
		[DefaultValue("")]
		public System.String OtherHeaders
		{
			get
			{
				try
				{
					return obj.GetOtherHeaders();
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
			set
			{
				try
				{
					obj.SetOtherHeaders(value);
				}
				catch(CloudStorage2.CodecException ex)
				{
					throw new CloudStorageException(ex, "BackblazeB2");
				}
			}
		}
	
	}
}
