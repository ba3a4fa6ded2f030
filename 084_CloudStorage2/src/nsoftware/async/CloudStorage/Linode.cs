/*
 * Wraps an object held in obj as a designer-visible component: it raises .NET events for listing,
 * transfer and TLS callbacks, and exposes settings as properties. Each Fire method builds an args
 * object, stamps it with obj's charset, and calls the handlers either directly or, when
 * InvokeThrough holds a different SynchronizationContext, through InvokeEvent, which posts to that
 * context and blocks until the handler finishes. A handler exception is wrapped in a
 * CodecException with code -1, raised through the Error event and stored on obj with SetError; it
 * does not leave the Fire method. Event subscription uses lock-free compare-and-swap loops.
 * Property accessors forward to obj and turn a CodecException into a CloudStorageException tagged
 * "Linode".
 */
using CloudStorage2;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Threading;

#pragma warning disable CS1591

namespace nsoftware.@async.CloudStorage {
	public partial class Linode : System.ComponentModel.Component, IChunkSink, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents {

		#region PartList Event
		/// <summary>
		/// Passes one listed part to the PartList subscribers; the seven arguments are copied into
		/// the args object unchanged.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePartList(int partNumber, String objectName, String lastModified, long size, String ETag, String ownerId, String ownerName) {
			// When nothing is subscribed, the method returns without building args or reading the
			// charset.
			if (partListEvent != null) {
				LinodePartListEventArgs e = new LinodePartListEventArgs();
				e._PartNumber = partNumber;
				e._ObjectName = objectName;
				e._LastModified = lastModified;
				e._Size = size;
				e._ETag = ETag;
				e._OwnerId = ownerId;
				e._OwnerName = ownerName;
				// The charset is read from obj at the moment of firing, so each args object
				// carries the value in force when it was raised.
				e.Charset = ((CryptoProviderBase)obj).GetCharset();
				try {
					// Handlers go through the context only when one is set and the firing thread
					// is not already running under it. A context that runs posted work on this
					// same thread could not run it while InvokeEvent waits here.
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						// Returns only after the handler has run on the context's thread, and
						// throws the handler's own exception, so the catch below handles both
						// dispatch paths the same way.
						InvokeEvent(partListEvent, e);
					} else {
						// With no context set, or when already on it, handlers run on the firing
						// thread before this call returns.
						partListEvent(this, e);
					}
				} catch (Exception ex) {
					// The message keeps the handler's own text: a handler throwing "disk full"
					// gives "An unhandled error occurred in the PartList event handler: disk full"
					// with code -1.
					CodecException ye = new CodecException(ex, -1, "An unhandled error occurred in the PartList event handler: " + ex.Message);
					// The Error event is raised on the firing thread, not through InvokeThrough.
					// An exception from an Error handler is not caught inside this catch block.
					ReportEventError(ye);
					// The failure is stored on obj and not rethrown, so the caller of FirePartList
					// continues as if the handler had returned.
					obj.SetError(ye);
				}

			}
		}
		#endregion

		#region PrefixList Event
		/// <summary>
		/// Fires once for each common prefix returned when listing objects.
		/// </summary>
		[System.ComponentModel.Description("Fires once for each common prefix returned when listing objects.")]
		public event System.EventHandler<LinodePrefixListEventArgs> OnPrefixList {
			// Lock-free subscribe: build a new combined delegate from the value last read and swap
			// it in only if the field still holds that value. If another thread changed the field
			// in between, CompareExchange returns the newer list and the loop retries with it, so
			// no concurrent subscription is lost.
			add {
				System.EventHandler<LinodePrefixListEventArgs> current = this.prefixListEvent;
				System.EventHandler<LinodePrefixListEventArgs> previous;
				do {
					previous = current;
					// Combining with a null field yields just the new handler. Subscribing the
					// same handler twice adds two entries, and it then runs twice per event.
					System.EventHandler<LinodePrefixListEventArgs> combined = (System.EventHandler<LinodePrefixListEventArgs>)System.Delegate.Combine(previous, value);
					// CompareExchange returns whatever the field held before the call, and the
					// swap happened only when that equals previous.
					current = System.Threading.Interlocked.CompareExchange(ref this.prefixListEvent, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			// Unsubscribe uses the same retry loop, so it cannot overwrite a concurrent add or
			// remove.
			remove {
				System.EventHandler<LinodePrefixListEventArgs> current = this.prefixListEvent;
				System.EventHandler<LinodePrefixListEventArgs> previous;
				do {
					previous = current;
					// Delegate.Remove drops the last matching entry only. Removing a handler that
					// is not subscribed leaves the list unchanged, and removing the final one
					// yields null, which the Fire method reads as no subscribers.
					System.EventHandler<LinodePrefixListEventArgs> updated = (System.EventHandler<LinodePrefixListEventArgs>)System.Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref this.prefixListEvent, updated, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Raises PrefixList once per call with the bucket name and prefix as given.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePrefixList(String bucketName, String prefix) {
			if (prefixListEvent != null) {
				LinodePrefixListEventArgs e = new LinodePrefixListEventArgs();
				e._BucketName = bucketName;
				e._Prefix = prefix;
				// Charset is taken from obj each time, as in every Fire method here.
				e.Charset = ((CryptoProviderBase)obj).GetCharset();
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						// Blocks until the handler on the context has returned.
						InvokeEvent(prefixListEvent, e);
					} else {
						prefixListEvent(this, e);
					}
				} catch (Exception ex) {
					CodecException ye = new CodecException(ex, -1, "An unhandled error occurred in the PrefixList event handler: " + ex.Message);
					ReportEventError(ye);
					// The error is stored on obj; FirePrefixList itself returns normally.
					obj.SetError(ye);
				}

			}
		}
		#endregion

		#region Progress Event
		/// <summary>
		/// Fires during an upload or download to indicate transfer progress.
		/// </summary>
		[System.ComponentModel.Description("Fires during an upload or download to indicate transfer progress.")]
		public event System.EventHandler<LinodeProgressEventArgs> OnProgress {
			// Same compare-and-swap subscription as the other events; a concurrent add is retried,
			// not lost.
			add {
				System.EventHandler<LinodeProgressEventArgs> current = this.progressEvent;
				System.EventHandler<LinodeProgressEventArgs> previous;
				do {
					previous = current;
					// A null current list plus value yields value alone.
					System.EventHandler<LinodeProgressEventArgs> combined = (System.EventHandler<LinodeProgressEventArgs>)System.Delegate.Combine(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref this.progressEvent, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			// Removal retries until the swap lands on the list it was computed from.
			remove {
				System.EventHandler<LinodeProgressEventArgs> current = this.progressEvent;
				System.EventHandler<LinodeProgressEventArgs> previous;
				do {
					previous = current;
					System.EventHandler<LinodeProgressEventArgs> updated = (System.EventHandler<LinodeProgressEventArgs>)System.Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref this.progressEvent, updated, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Passes direction, byte counts and percent through unchanged; no percentage is computed
		/// here, so a totalBytes of zero reaches handlers as given.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
			// Without subscribers no args object is built.
			if (progressEvent != null) {
				LinodeProgressEventArgs e = new LinodeProgressEventArgs();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._TotalBytes = totalBytes;
				e._PercentDone = percentDone;
				e.Charset = ((CryptoProviderBase)obj).GetCharset();
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						// The firing thread waits here for the handler on the context to finish.
						InvokeEvent(progressEvent, e);
					} else {
						progressEvent(this, e);
					}
				} catch (Exception ex) {
					CodecException ye = new CodecException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
					ReportEventError(ye);
					// The handler failure is recorded on obj instead of leaving FireProgress.
					obj.SetError(ye);
				}

			}
		}
		#endregion

		#region SSLServerAuthentication Event
		/// <summary>
		/// Fired after the server presents its certificate to the client.
		/// </summary>
		[System.ComponentModel.Description("Fired after the server presents its certificate to the client.")]
		public event System.EventHandler<LinodeSSLServerAuthenticationEventArgs> OnSSLServerAuthentication {
			// Same lock-free subscription loop as above.
			add {
				System.EventHandler<LinodeSSLServerAuthenticationEventArgs> current = this.sslServerAuthenticationEvent;
				System.EventHandler<LinodeSSLServerAuthenticationEventArgs> previous;
				do {
					previous = current;
					System.EventHandler<LinodeSSLServerAuthenticationEventArgs> combined = (System.EventHandler<LinodeSSLServerAuthenticationEventArgs>)System.Delegate.Combine(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref this.sslServerAuthenticationEvent, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			// Removing the last handler stores null, so FireSSLServerAuthentication then skips the
			// accept round-trip entirely.
			remove {
				System.EventHandler<LinodeSSLServerAuthenticationEventArgs> current = this.sslServerAuthenticationEvent;
				System.EventHandler<LinodeSSLServerAuthenticationEventArgs> previous;
				do {
					previous = current;
					System.EventHandler<LinodeSSLServerAuthenticationEventArgs> updated = (System.EventHandler<LinodeSSLServerAuthenticationEventArgs>)System.Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref this.sslServerAuthenticationEvent, updated, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Uses accept as a one-element in/out slot: the caller's current decision goes to the
		/// handler, and the handler's decision comes back in accept[0].
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept) {
			// With no subscribers, accept[0] is left exactly as the caller set it.
			if (sslServerAuthenticationEvent != null) {
				LinodeSSLServerAuthenticationEventArgs e = new LinodeSSLServerAuthenticationEventArgs();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				// accept must have at least one element whenever a handler is subscribed; an empty
				// array throws here, before the try, and that exception is not turned into an
				// Error event.
				e._Accept = accept[0];
				e.Charset = ((CryptoProviderBase)obj).GetCharset();
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						// Because InvokeEvent blocks until the handler returns, e._Accept holds
						// the handler's final choice once this line completes.
						InvokeEvent(sslServerAuthenticationEvent, e);
					} else {
						// Runs on the firing thread, so any change to the args is visible as soon
						// as the call returns.
						sslServerAuthenticationEvent(this, e);
					}
				} catch (Exception ex) {
					CodecException ye = new CodecException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					ReportEventError(ye);
					// The error is recorded, and execution still reaches the copy-back below.
					obj.SetError(ye);
				}

				// This runs after the try/catch, so it also runs when the handler threw. Example:
				// accept[0] is false, the handler sets the args to accept, then throws; accept[0]
				// becomes true and the failure is also stored on obj.
				accept[0] = e._Accept;
			}
		}
		#endregion

		#region SSLStatus Event
		/// <summary>
		/// Fired when secure connection progress messages are available.
		/// </summary>
		[System.ComponentModel.Description("Fired when secure connection progress messages are available.")]
		public event System.EventHandler<LinodeSSLStatusEventArgs> OnSSLStatus {
			// Same retrying compare-and-swap as the other add accessors.
			add {
				System.EventHandler<LinodeSSLStatusEventArgs> current = this.sslStatusEvent;
				System.EventHandler<LinodeSSLStatusEventArgs> previous;
				do {
					previous = current;
					System.EventHandler<LinodeSSLStatusEventArgs> combined = (System.EventHandler<LinodeSSLStatusEventArgs>)System.Delegate.Combine(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref this.sslStatusEvent, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			// Unsubscribing a handler that was never added leaves the list as it is.
			remove {
				System.EventHandler<LinodeSSLStatusEventArgs> current = this.sslStatusEvent;
				System.EventHandler<LinodeSSLStatusEventArgs> previous;
				do {
					previous = current;
					System.EventHandler<LinodeSSLStatusEventArgs> updated = (System.EventHandler<LinodeSSLStatusEventArgs>)System.Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref this.sslStatusEvent, updated, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Passes one status message to SSLStatus subscribers.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(String message) {
			if (sslStatusEvent != null) {
				LinodeSSLStatusEventArgs e = new LinodeSSLStatusEventArgs();
				// The message string is stored as given.
				e._Message = message;
				e.Charset = ((CryptoProviderBase)obj).GetCharset();
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						// Waits for the handler on the context before returning.
						InvokeEvent(sslStatusEvent, e);
					} else {
						sslStatusEvent(this, e);
					}
				} catch (Exception ex) {
					CodecException ye = new CodecException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(ye);
					// Stores the failure on obj; FireSSLStatus does not throw it.
					obj.SetError(ye);
				}

			}
		}
		#endregion

		#region StartTransfer Event
		/// <summary>
		/// This event fires when a document starts transferring (after the headers).
		/// </summary>
		[System.ComponentModel.Description("This event fires when a document starts transferring (after the headers).")]
		public event System.EventHandler<LinodeStartTransferEventArgs> OnStartTransfer {
			// Subscription retries until its swap succeeds against the list it read.
			add {
				System.EventHandler<LinodeStartTransferEventArgs> current = this.startTransferEvent;
				System.EventHandler<LinodeStartTransferEventArgs> previous;
				do {
					previous = current;
					System.EventHandler<LinodeStartTransferEventArgs> combined = (System.EventHandler<LinodeStartTransferEventArgs>)System.Delegate.Combine(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref this.startTransferEvent, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			// The remove loop mirrors add and stores null once empty.
			remove {
				System.EventHandler<LinodeStartTransferEventArgs> current = this.startTransferEvent;
				System.EventHandler<LinodeStartTransferEventArgs> previous;
				do {
					previous = current;
					System.EventHandler<LinodeStartTransferEventArgs> updated = (System.EventHandler<LinodeStartTransferEventArgs>)System.Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref this.startTransferEvent, updated, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Raises StartTransfer with only the transfer direction.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
			if (startTransferEvent != null) {
				LinodeStartTransferEventArgs e = new LinodeStartTransferEventArgs();
				e._Direction = direction;
				e.Charset = ((CryptoProviderBase)obj).GetCharset();
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						// Blocks until the handler has run on the context's thread.
						InvokeEvent(startTransferEvent, e);
					} else {
						startTransferEvent(this, e);
					}
				} catch (Exception ex) {
					CodecException ye = new CodecException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
					ReportEventError(ye);
					// The error goes to obj; the transfer code that called this is not interrupted
					// by an exception.
					obj.SetError(ye);
				}

			}
		}
		#endregion

		#region Transfer Event
		/// <summary>
		/// Fired while a document transfers (delivers document).
		/// </summary>
		[System.ComponentModel.Description("Fired while a document transfers (delivers document).")]
		public event System.EventHandler<LinodeTransferEventArgs> OnTransfer {
			// Same lock-free subscription as above.
			add {
				System.EventHandler<LinodeTransferEventArgs> current = this.transferEvent;
				System.EventHandler<LinodeTransferEventArgs> previous;
				do {
					previous = current;
					System.EventHandler<LinodeTransferEventArgs> combined = (System.EventHandler<LinodeTransferEventArgs>)System.Delegate.Combine(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref this.transferEvent, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			// Same lock-free removal as above.
			remove {
				System.EventHandler<LinodeTransferEventArgs> current = this.transferEvent;
				System.EventHandler<LinodeTransferEventArgs> previous;
				do {
					previous = current;
					System.EventHandler<LinodeTransferEventArgs> updated = (System.EventHandler<LinodeTransferEventArgs>)System.Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref this.transferEvent, updated, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Raises Transfer once per call with the direction, counts and raw data bytes for that
		/// call.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (transferEvent != null) {
				LinodeTransferEventArgs e = new LinodeTransferEventArgs();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				// The array reference is stored in the args as passed; the charset set next
				// travels with it.
				e._TextB = text;
				e.Charset = ((CryptoProviderBase)obj).GetCharset();
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						// The firing thread waits for the handler, so it does not go on while the
						// handler is still reading the args.
						InvokeEvent(transferEvent, e);
					} else {
						transferEvent(this, e);
					}
				} catch (Exception ex) {
					CodecException ye = new CodecException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
					ReportEventError(ye);
					// Stores the handler failure on obj without throwing it.
					obj.SetError(ye);
				}

			}
		}
		#endregion
	
		#region Event Handlers
		// Raises the Error event when an event handler throws.
		private void ReportEventError(CodecException ce) {
			// Without Error subscribers the failure is only kept by the SetError call that follows
			// in each Fire method.
			if (errorEvent != null) {
				LinodeErrorEventArgs ee = new LinodeErrorEventArgs();
				ee._ErrorCode = ce.GetCode();
				ee._Description = ce.GetText();
				// Called directly, with no try, on whatever thread is firing.
				errorEvent(this, ee);
			}
		}
		#endregion Event Handlers
		/// <summary>
		/// Each Fire method reads this value at the moment it fires, so setting it affects only
		/// events raised afterwards. Null, the default, runs every handler on the firing thread.
		/// </summary>
		[System.ComponentModel.DefaultValue((String)null)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("If set to a valid Control, all event calls are synchronized through it.")]
		public SynchronizationContext InvokeThrough {
			get {
				return invoker;
			}
			set {
				// Stored as given; no check is made here on which thread will use it.
				invoker = value;
			}
		}

		/// <summary>
		/// Runs one handler list on the invoker context and blocks the calling thread until it has
		/// finished. It needs invoker to be non-null, which each Fire method checks before calling
		/// it.
		/// </summary>
		private void InvokeEvent(System.Delegate onEventDelegate, Object onEventArgs) {
			// Holding syncObj serializes cross-thread dispatches, so at most one posted handler
			// from this component is awaited at a time.
			lock (syncObj) {
				bool finished = false;
				System.Exception handlerError = null;
				// The posted callback sets finished in a finally block, so the wait below ends
				// even when the handler throws; the handler's exception is then thrown again
				// here, and the catch in the Fire method sees it.
				invoker.Post(obj => { try { onEventDelegate.DynamicInvoke(this, onEventArgs);} catch (System.Exception ex) { handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally { finished = true; } }, null);
				// Polls in 10 ms steps; a handler that never returns keeps the firing thread here.
				while (!finished) {
					NetHelpers.DelayMilliseconds(syncObj, 10);
				}
				// Rethrows the handler's exception to the Fire method's catch, so both dispatch
				// paths fail the same way.
				if (handlerError != null) throw handlerError;
			}
		}
		/// <summary>
		/// Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			// Forwarded to obj with no CodecException translation, unlike the other properties.
			set { obj.SetSyncObject(value); }
			get { return obj.GetSyncObject(); }
		}

		/// <summary>
		/// The access key to use for authentication.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("The access key to use for authentication.")]
		[System.ComponentModel.DefaultValue("")]
		public String AccessKey {
			// Each accessor forwards to obj. A CodecException becomes a CloudStorageException
			// tagged "Linode", and other exception types pass through unchanged.
			get {
				try {
					return obj.AccessKeySetting();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					obj.SetAccessKeySetting(value);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// The canned access policy to apply to a bucket or object.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("The canned access policy to apply to a bucket or object.")]
		[System.ComponentModel.DefaultValue(LinodeAccessPolicies.ptPrivate)]
		public LinodeAccessPolicies AccessPolicy {
			// The int from obj is cast to the enum without a check, so a value that matches no
			// named member still comes back as that number.
			get {
				try {
					return (LinodeAccessPolicies) obj.AccessPolicySetting();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					// The enum's underlying integer is what obj stores.
					obj.SetAccessPolicySetting((int) value);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// Selects a bucket.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("Selects a bucket.")]
		[System.ComponentModel.DefaultValue("")]
		public String Bucket {
			// The bucket name is read from and stored in obj as given.
			get {
				try {
					return obj.BucketSetting();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					obj.SetBucketSetting(value);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// A collection of buckets.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("A collection of buckets.")]
		public S3BucketList Buckets {
			get {
				try {
					// Each read builds a new S3BucketList, so two reads return two distinct
					// wrapper instances.
					return new S3BucketList(obj.J(), true);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// Content disposition to send for an object.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("Content disposition to send for an object.")]
		[System.ComponentModel.DefaultValue("")]
		public String ContentDisposition {
			get {
				try {
					// Same forward-and-translate pattern as AccessKey.
					return obj.ContentDispositionSetting();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					obj.SetContentDispositionSetting(value);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// Content type to send for an object.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("Content type to send for an object.")]
		[System.ComponentModel.DefaultValue("")]
		public String ContentType {
			get {
				try {
					return obj.ContentTypeSetting();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					obj.SetContentTypeSetting(value);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// The encryption algorithm.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("The encryption algorithm.")]
		[System.ComponentModel.DefaultValue(LinodeEncryptionAlgorithms.eaAES)]
		public LinodeEncryptionAlgorithms EncryptionAlgorithm {
			get {
				try {
					// Cast from int without range checking, as with AccessPolicy.
					return (LinodeEncryptionAlgorithms) obj.GetEncryptionAlgorithm();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					obj.SetEncryptionAlgorithm((int) value);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// The encryption password.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("The encryption password.")]
		[System.ComponentModel.DefaultValue("")]
		public String EncryptionPassword {
			get {
				try {
					// obj is cast to TransferEngine; only a CodecException is translated here.
					return ((TransferEngine) obj).GetEncryptionPassword();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					((TransferEngine) obj).PutAsync(value);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// A set of properties related to firewall access.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Description("A set of properties related to firewall access.")]
		public Firewall Firewall {
			get {
				try {
					// A null from obj means no firewall settings, and the property then returns
					// null.
					FirewallSettings settings = obj.GetFirewall();
					// Each read wraps the settings in a new Firewall, so property changes go
					// through that wrapper.
					return (settings == null) ? null : new Firewall(settings);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					// Assigning null passes null to obj; otherwise the wrapper's inner settings
					// are stored.
					obj.SetFirewall((value == null) ? null : value.Unwrap());
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}
		
		/// <summary>
		/// The designer writes Firewall out only when this returns true; it reads the property and
		/// can throw a CloudStorageException.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() { return this.Firewall != null; }
		/// <summary>
		/// Determines what happens when the server issues a redirect.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("Determines what happens when the server issues a redirect.")]
		[System.ComponentModel.DefaultValue(LinodeFollowRedirects.frNever)]
		public LinodeFollowRedirects FollowRedirects {
			get {
				// This enum is read and stored through obj's follow-redirects accessors, so the enum's
				// integer values are what those accessors hold.
				try {
					return (LinodeFollowRedirects) obj.GetFollowRedirects();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					// Any enum value, named or not, is passed to obj as its integer.
					obj.SetFollowRedirects((int) value);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// The current status of the component.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Description("The current status of the component.")]
		[System.ComponentModel.DefaultValue(true)]
		public bool Idle {
			get {
				try {
					// Read-only: reports obj's state and cannot be set here.
					return obj.IsIdle();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// The location of the local file.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("The location of the local file.")]
		[System.ComponentModel.DefaultValue("")]
		public String LocalFile {
			get {
				try {
					// The path comes from obj cast to TransferEngine.
					return ((TransferEngine) obj).GetLocalPath();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					((TransferEngine) obj).SetLocalFile(value);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[System.ComponentModel.DefaultValue("")]
		public String LocalHost {
			get {
				try {
					// Same forward-and-translate pattern as AccessKey.
					return obj.GetLocalHost();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					obj.SetLocalHost(value);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// A collection of metadata items.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Description("A collection of metadata items.")]
		public S3MetadataList Metadata {
			get {
				try {
					// Each read creates a new S3MetadataList over obj's metadata setting.
					return new S3MetadataList(obj.MetadataSetting(), false);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// The data that was downloaded, or that should be uploaded.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("The data that was downloaded, or that should be uploaded.")]
		public byte[] ObjectDataB {
			get {
				try {
					// Returns whatever array obj holds, reading the same stored data as
					// ObjectData.
					return obj.ObjectDataBytes();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					// The array is cloned before storing, so later writes to the caller's array do
					// not change the stored data; null stays null.
					obj.SetObjectDataBytes((value == null) ? null : (byte[]) value.Clone());
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// The data that was downloaded, or that should be uploaded.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("The data that was downloaded, or that should be uploaded.")]
		[System.ComponentModel.DefaultValue("")]
		public String ObjectData {
			get {
				try {
					// Decodes the same bytes as ObjectDataB with obj's current charset, so setting
					// either property changes what the other returns.
					return TextEncoding.DecodeText(obj.ObjectDataBytes(), ((CryptoProviderBase)obj).GetCharset());
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					// Encoded with the charset in force now; changing the charset later does not
					// re-encode bytes already stored.
					obj.SetObjectDataBytes(TextEncoding.EncodeText(value, ((CryptoProviderBase)obj).GetCharset()));
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}
		
		/// <summary>
		/// Stores only a slice of value as the object data, without cloning the whole array first.
		/// </summary>
		public void SetObjectData(byte[] value, int offset, int length) {
			try {
				// The sliced bytes fully replace any object data stored before.
				obj.SetObjectDataBytes(StringUtil.SliceBytes(value, offset, length));
			} catch (CodecException ex) {
				throw new CloudStorageException(ex, "Linode");
			}
		}

		/// <summary>
		/// The delimiter string to use when listing objects.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("The delimiter string to use when listing objects.")]
		[System.ComponentModel.DefaultValue("")]
		public String ObjectDelimiter {
			get {
				try {
					// Listing setting read from and stored in obj unchanged.
					return obj.DelimiterSetting();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					obj.SetDelimiterSetting(value);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// A marker indicating what page of objects to return next.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("A marker indicating what page of objects to return next.")]
		[System.ComponentModel.DefaultValue("")]
		public String ObjectMarker {
			get {
				try {
					// The paging marker is forwarded as given; an empty value is the declared
					// default.
					return obj.MarkerSetting();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					obj.SetMarkerSetting(value);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// A prefix used to restrict the results returned when listing objects.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("A prefix used to restrict the results returned when listing objects.")]
		[System.ComponentModel.DefaultValue("")]
		public String ObjectPrefix {
			get {
				try {
					// The prefix filter is forwarded unchanged.
					return obj.PrefixSetting();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					obj.SetPrefixSetting(value);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// A collection of objects.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("A collection of objects.")]
		public S3ObjectList Objects {
			get {
				try {
					// Returns a new S3ObjectList wrapper on every read.
					return new S3ObjectList(obj.G(), true);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// Other headers as determined by the user (optional).
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("Other headers as determined by the user (optional).")]
		[System.ComponentModel.DefaultValue("")]
		public String OtherHeaders {
			get {
				try {
					// The headers string is stored and returned unchanged.
					return obj.OtherHeadersSetting();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					obj.SetOtherHeadersSetting(value);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

		/// <summary>
		/// Determines if local files are overwritten.
		/// </summary>
		[System.ComponentModel.Category("Linode")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("Determines if local files are overwritten.")]
		[System.ComponentModel.DefaultValue(false)]
		public bool Overwrite {
			get {
				try {
					// Overwrite is read from and stored in obj with the same translation pattern.
					return obj.GetOverwrite();
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
			
			set {
				try {
					obj.SetOverwrite(value);
				} catch (CodecException ex) {
					throw new CloudStorageException(ex, "Linode");
				}
			}
		}

	}
}
#pragma warning restore CS1591
