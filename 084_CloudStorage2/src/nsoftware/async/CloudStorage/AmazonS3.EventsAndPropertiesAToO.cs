/*
 * Defines the AmazonS3 component's part-list, prefix-list, progress, SSL and transfer events, the
 * Fire methods that raise them, and the property wrappers from AccessKey through ObjectMarker.
 * Each Fire method returns at once when nobody has subscribed. Otherwise it builds an args object
 * stamped with the charset from the inner obj. It then calls the handlers either on the firing
 * thread or, through InvokeEvent, on the SynchronizationContext stored in InvokeThrough. A handler
 * exception becomes a CodecException that is raised through the Error event and recorded with
 * obj.SetError. The properties forward to obj and rethrow each CodecException as a
 * CloudStorageException tagged "AmazonS3".
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace nsoftware.async.CloudStorage {
  using CloudStorage2;
  
  public partial class AmazonS3 : Component, ICloudStorageClient, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents {
    
    /// <summary>
    /// Fires once for every part returned when listing a multipart upload's parts.
    /// </summary>
    [Description("Fires once for every part returned when listing a multipart upload's parts.")]
    public event EventHandler<AmazonS3PartListEventArgs> OnPartList {
      // Subscribes without a lock using a compare-and-swap loop. It snapshots the field, builds
      // the combined delegate, and swaps it in only if the field still holds the snapshot. If
      // another thread changed the field in between, CompareExchange returns that newer value,
      // which no longer equals prev, so the loop repeats with it as the base. For example, when
      // threads A and B both read null and B swaps first, A's exchange fails, and A retries by
      // combining onto B's handler, so neither subscription is lost.
      add {
		EventHandler<AmazonS3PartListEventArgs> handler = this.partListHandler;
        EventHandler<AmazonS3PartListEventArgs> prev;
        do {
          prev = handler;
          EventHandler<AmazonS3PartListEventArgs> newHandler = (EventHandler<AmazonS3PartListEventArgs>) System.Delegate.Combine(prev, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<AmazonS3PartListEventArgs>>(ref this.partListHandler, newHandler, prev);
        } while (handler != prev);
      }
      // Unsubscribes with the same compare-and-swap retry. Delegate.Remove drops the last
      // occurrence of value from the invocation list and returns the list unchanged when value is
      // absent, so an unknown handler leaves the event as it was. Removing the only handler sets
      // the field back to null, which is what makes FirePartList skip its work.
      remove {
		EventHandler<AmazonS3PartListEventArgs> handler = this.partListHandler;
        EventHandler<AmazonS3PartListEventArgs> prev;
        do {
          prev = handler;
          EventHandler<AmazonS3PartListEventArgs> newHandler = (EventHandler<AmazonS3PartListEventArgs>) System.Delegate.Remove(prev, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<AmazonS3PartListEventArgs>>(ref this.partListHandler, newHandler, prev);
        } while (handler != prev);
      }
    }
    /// <summary>
    /// Fires once for each common prefix returned when listing objects.
    /// </summary>
    [Description("Fires once for each common prefix returned when listing objects.")]
    public event EventHandler<AmazonS3PrefixListEventArgs> OnPrefixList {
      // Same lock-free compare-and-swap subscription as OnPartList, applied to prefixListHandler.
      add {
		EventHandler<AmazonS3PrefixListEventArgs> handler = this.prefixListHandler;
        EventHandler<AmazonS3PrefixListEventArgs> prev;
        do {
          prev = handler;
          EventHandler<AmazonS3PrefixListEventArgs> newHandler = (EventHandler<AmazonS3PrefixListEventArgs>) System.Delegate.Combine(prev, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<AmazonS3PrefixListEventArgs>>(ref this.prefixListHandler, newHandler, prev);
        } while (handler != prev);
      }
      // Retry loop for removal. Removing a handler that was never added leaves prefixListHandler
      // unchanged.
      remove {
		EventHandler<AmazonS3PrefixListEventArgs> handler = this.prefixListHandler;
        EventHandler<AmazonS3PrefixListEventArgs> prev;
        do {
          prev = handler;
          EventHandler<AmazonS3PrefixListEventArgs> newHandler = (EventHandler<AmazonS3PrefixListEventArgs>) System.Delegate.Remove(prev, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<AmazonS3PrefixListEventArgs>>(ref this.prefixListHandler, newHandler, prev);
        } while (handler != prev);
      }
    }
    /// <summary>
    /// Fires during an upload or download to indicate transfer progress.
    /// </summary>
    [Description("Fires during an upload or download to indicate transfer progress.")]
    public event EventHandler<AmazonS3ProgressEventArgs> OnProgress {
      // Lock-free subscription for progress handlers. Concurrent adds are retried until the
      // exchange sees the value it read.
      add {
		EventHandler<AmazonS3ProgressEventArgs> handler = this.progressHandler;
        EventHandler<AmazonS3ProgressEventArgs> prev;
        do {
          prev = handler;
          EventHandler<AmazonS3ProgressEventArgs> newHandler = (EventHandler<AmazonS3ProgressEventArgs>) System.Delegate.Combine(prev, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<AmazonS3ProgressEventArgs>>(ref this.progressHandler, newHandler, prev);
        } while (handler != prev);
      }
      // Lock-free removal. Once the last progress handler is gone the field is null and
      // FireProgress does nothing.
      remove {
		EventHandler<AmazonS3ProgressEventArgs> handler = this.progressHandler;
        EventHandler<AmazonS3ProgressEventArgs> prev;
        do {
          prev = handler;
          EventHandler<AmazonS3ProgressEventArgs> newHandler = (EventHandler<AmazonS3ProgressEventArgs>) System.Delegate.Remove(prev, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<AmazonS3ProgressEventArgs>>(ref this.progressHandler, newHandler, prev);
        } while (handler != prev);
      }
    }
    /// <summary>
    /// Fired after the server presents its certificate to the client.
    /// </summary>
    [Description("Fired after the server presents its certificate to the client.")]
    public event EventHandler<AmazonS3SSLServerAuthenticationEventArgs> OnSSLServerAuthentication {
      // Same compare-and-swap add loop for the certificate-check handlers.
      add {
		EventHandler<AmazonS3SSLServerAuthenticationEventArgs> handler = this.sslServerAuthenticationHandler;
        EventHandler<AmazonS3SSLServerAuthenticationEventArgs> prev;
        do {
          prev = handler;
          EventHandler<AmazonS3SSLServerAuthenticationEventArgs> newHandler = (EventHandler<AmazonS3SSLServerAuthenticationEventArgs>) System.Delegate.Combine(prev, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<AmazonS3SSLServerAuthenticationEventArgs>>(ref this.sslServerAuthenticationHandler, newHandler, prev);
        } while (handler != prev);
      }
      // Same compare-and-swap remove loop. With no handler left, FireSSLServerAuthentication
      // leaves the caller's accept flag untouched.
      remove {
		EventHandler<AmazonS3SSLServerAuthenticationEventArgs> handler = this.sslServerAuthenticationHandler;
        EventHandler<AmazonS3SSLServerAuthenticationEventArgs> prev;
        do {
          prev = handler;
          EventHandler<AmazonS3SSLServerAuthenticationEventArgs> newHandler = (EventHandler<AmazonS3SSLServerAuthenticationEventArgs>) System.Delegate.Remove(prev, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<AmazonS3SSLServerAuthenticationEventArgs>>(ref this.sslServerAuthenticationHandler, newHandler, prev);
        } while (handler != prev);
      }
    }
    /// <summary>
    /// Fired when secure connection progress messages are available.
    /// </summary>
    [Description("Fired when secure connection progress messages are available.")]
    public event EventHandler<AmazonS3SSLStatusEventArgs> OnSSLStatus {
      // Lock-free add for SSL status handlers.
      add {
		EventHandler<AmazonS3SSLStatusEventArgs> handler = this.sslStatusHandler;
        EventHandler<AmazonS3SSLStatusEventArgs> prev;
        do {
          prev = handler;
          EventHandler<AmazonS3SSLStatusEventArgs> newHandler = (EventHandler<AmazonS3SSLStatusEventArgs>) System.Delegate.Combine(prev, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<AmazonS3SSLStatusEventArgs>>(ref this.sslStatusHandler, newHandler, prev);
        } while (handler != prev);
      }
      // Lock-free remove for SSL status handlers.
      remove {
		EventHandler<AmazonS3SSLStatusEventArgs> handler = this.sslStatusHandler;
        EventHandler<AmazonS3SSLStatusEventArgs> prev;
        do {
          prev = handler;
          EventHandler<AmazonS3SSLStatusEventArgs> newHandler = (EventHandler<AmazonS3SSLStatusEventArgs>) System.Delegate.Remove(prev, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<AmazonS3SSLStatusEventArgs>>(ref this.sslStatusHandler, newHandler, prev);
        } while (handler != prev);
      }
    }
    /// <summary>
    /// This event fires when a document starts transferring (after the headers).
    /// </summary>
    [Description("This event fires when a document starts transferring (after the headers).")]
    public event EventHandler<AmazonS3StartTransferEventArgs> OnStartTransfer {
      // Lock-free add for start-of-transfer handlers.
      add {
		EventHandler<AmazonS3StartTransferEventArgs> handler = this.startTransferHandler;
        EventHandler<AmazonS3StartTransferEventArgs> prev;
        do {
          prev = handler;
          EventHandler<AmazonS3StartTransferEventArgs> newHandler = (EventHandler<AmazonS3StartTransferEventArgs>) System.Delegate.Combine(prev, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<AmazonS3StartTransferEventArgs>>(ref this.startTransferHandler, newHandler, prev);
        } while (handler != prev);
      }
      // Lock-free remove for start-of-transfer handlers.
      remove {
		EventHandler<AmazonS3StartTransferEventArgs> handler = this.startTransferHandler;
        EventHandler<AmazonS3StartTransferEventArgs> prev;
        do {
          prev = handler;
          EventHandler<AmazonS3StartTransferEventArgs> newHandler = (EventHandler<AmazonS3StartTransferEventArgs>) System.Delegate.Remove(prev, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<AmazonS3StartTransferEventArgs>>(ref this.startTransferHandler, newHandler, prev);
        } while (handler != prev);
      }
    }
    /// <summary>
    /// Fired while a document transfers (delivers document).
    /// </summary>
    [Description("Fired while a document transfers (delivers document).")]
    public event EventHandler<AmazonS3TransferEventArgs> OnTransfer {
      // Lock-free add for transfer handlers.
      add {
		EventHandler<AmazonS3TransferEventArgs> handler = this.transferHandler;
        EventHandler<AmazonS3TransferEventArgs> prev;
        do {
          prev = handler;
          EventHandler<AmazonS3TransferEventArgs> newHandler = (EventHandler<AmazonS3TransferEventArgs>) System.Delegate.Combine(prev, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<AmazonS3TransferEventArgs>>(ref this.transferHandler, newHandler, prev);
        } while (handler != prev);
      }
      // Lock-free remove for transfer handlers. When the field reaches null, FireTransfer skips
      // building args around the data buffer.
      remove {
		EventHandler<AmazonS3TransferEventArgs> handler = this.transferHandler;
        EventHandler<AmazonS3TransferEventArgs> prev;
        do {
          prev = handler;
          EventHandler<AmazonS3TransferEventArgs> newHandler = (EventHandler<AmazonS3TransferEventArgs>) System.Delegate.Remove(prev, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<AmazonS3TransferEventArgs>>(ref this.transferHandler, newHandler, prev);
        } while (handler != prev);
      }
    }
    /// <summary>
    /// Fires once for every part returned when listing a multipart upload's parts.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName) {
      // Nothing is allocated or dispatched when no handler is attached.
      if (partListHandler != null) {
        AmazonS3PartListEventArgs e = new AmazonS3PartListEventArgs();
        
        // Copies the component's current charset into the args, so the event data and the
        // component use the same charset.
        e.Charset = obj.GetCharset();
        e._PartNumber = partNumber;
        e._ObjectName = objectName;
        e._LastModified = lastModified;
        e._Size = size;
        e._ETag = ETag;
        e._OwnerId = ownerId;
        e._OwnerName = ownerName;
        try {
          // Marshals through InvokeEvent only when a context has been set and the current thread
          // is not already running under that same context. Calling directly in the second case
          // avoids posting work to a context that the caller would then block while waiting for.
          if (invoker != null && (object)invoker != (object)SynchronizationContext.Current) {
            InvokeEvent(partListHandler, e);
            
          } else {
            partListHandler(this, e);
            
          }
        } catch (System.Exception ex) {
          // A handler exception is not rethrown to the caller of FirePartList. It is wrapped with
          // code -1 and a message naming the event, reported through the Error event, and stored
          // with obj.SetError.
          CodecException ue = new CodecException(ex, -1, "An unhandled error occurred in the PartList event handler: " + ex.Message);
          ReportEventError(ue);
          obj.SetError(ue);
        }
        
      }
    }
    
    /// <summary>
    /// Fires once for each common prefix returned when listing objects.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePrefixList(string bucketName, string prefix) {
      // Skips all work when no prefix-list handler is subscribed.
      if (prefixListHandler != null) {
        AmazonS3PrefixListEventArgs e = new AmazonS3PrefixListEventArgs();
        
        e.Charset = obj.GetCharset();
        e._BucketName = bucketName;
        e._Prefix = prefix;
        try {
          // Same dispatch rule as FirePartList: post through the context only when one is set and
          // differs from the current one.
          if (invoker != null && (object)invoker != (object)SynchronizationContext.Current) {
            InvokeEvent(prefixListHandler, e);
            
          } else {
            prefixListHandler(this, e);
            
          }
        } catch (System.Exception ex) {
          // Handler failures are converted, reported and recorded in the same way as in
          // FirePartList.
          CodecException ue = new CodecException(ex, -1, "An unhandled error occurred in the PrefixList event handler: " + ex.Message);
          ReportEventError(ue);
          obj.SetError(ue);
        }
        
      }
    }
    
    /// <summary>
    /// Fires during an upload or download to indicate transfer progress.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
      // With no progress subscribers the numbers are simply discarded.
      if (progressHandler != null) {
        AmazonS3ProgressEventArgs e = new AmazonS3ProgressEventArgs();
        
        e.Charset = obj.GetCharset();
        e._Direction = direction;
        e._BytesTransferred = bytesTransferred;
        e._TotalBytes = totalBytes;
        e._PercentDone = percentDone;
        try {
          // Progress handlers run either on the component's thread or on the InvokeThrough
          // context. When they are marshalled, InvokeEvent blocks the transfer until the handler
          // has returned.
          if (invoker != null && (object)invoker != (object)SynchronizationContext.Current) {
            InvokeEvent(progressHandler, e);
            
          } else {
            progressHandler(this, e);
            
          }
        } catch (System.Exception ex) {
          // A failing progress handler is reported as "An unhandled error occurred in the Progress
          // event handler: " followed by the original message.
          CodecException ue = new CodecException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
          ReportEventError(ue);
          obj.SetError(ue);
        }
        
      }
    }
    
    /// <summary>
    /// Fired after the server presents its certificate to the client.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      // With no handler attached, accept[0] keeps whatever value the caller put there.
      if (sslServerAuthenticationHandler != null) {
        AmazonS3SSLServerAuthenticationEventArgs e = new AmazonS3SSLServerAuthenticationEventArgs();
        
        e.Charset = obj.GetCharset();
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        // accept serves as an in/out parameter. Its first element seeds the args, and the caller
        // must pass an array with at least one element, otherwise indexing it throws before any
        // handler runs.
        e._Accept = accept[0];
        try {
          if (invoker != null && (object)invoker != (object)SynchronizationContext.Current) {
            InvokeEvent(sslServerAuthenticationHandler, e);
            
          } else {
            sslServerAuthenticationHandler(this, e);
            
          }
        } catch (System.Exception ex) {
          // Certificate-handler failures go through the same CodecException reporting as the other
          // events.
          CodecException ue = new CodecException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
          ReportEventError(ue);
          obj.SetError(ue);
        }
        // Copies the handler's decision back to the caller. This runs after the try/catch, so it
        // also happens when the handler threw, and it then carries whatever _Accept held at that
        // moment.
        accept[0] = e._Accept;
      }
    }
    
    /// <summary>
    /// Fired when secure connection progress messages are available.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      // Status messages are dropped when no one is listening.
      if (sslStatusHandler != null) {
        AmazonS3SSLStatusEventArgs e = new AmazonS3SSLStatusEventArgs();
        
        e.Charset = obj.GetCharset();
        e._Message = message;
        try {
          // Same context check as the other Fire methods.
          if (invoker != null && (object)invoker != (object)SynchronizationContext.Current) {
            InvokeEvent(sslStatusHandler, e);
            
          } else {
            sslStatusHandler(this, e);
            
          }
        } catch (System.Exception ex) {
          // Status-handler failures are reported and recorded rather than propagated.
          CodecException ue = new CodecException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
          ReportEventError(ue);
          obj.SetError(ue);
        }
        
      }
    }
    
    /// <summary>
    /// This event fires when a document starts transferring (after the headers).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction) {
      // Nothing is built when no start-transfer handler exists.
      if (startTransferHandler != null) {
        AmazonS3StartTransferEventArgs e = new AmazonS3StartTransferEventArgs();
        
        e.Charset = obj.GetCharset();
        e._Direction = direction;
        try {
          // Dispatch follows the same invoker rule as the other events.
          if (invoker != null && (object)invoker != (object)SynchronizationContext.Current) {
            InvokeEvent(startTransferHandler, e);
            
          } else {
            startTransferHandler(this, e);
            
          }
        } catch (System.Exception ex) {
          // A failure in the start-transfer handler is reported, not thrown.
          CodecException ue = new CodecException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
          ReportEventError(ue);
          obj.SetError(ue);
        }
        
      }
    }
    
    /// <summary>
    /// Fired while a document transfers (delivers document).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
      // Skips the args entirely when no transfer handler is present.
      if (transferHandler != null) {
        AmazonS3TransferEventArgs e = new AmazonS3TransferEventArgs();
        
        e.Charset = obj.GetCharset();
        e._Direction = direction;
        e._BytesTransferred = bytesTransferred;
        e._PercentDone = percentDone;
        // The byte array is stored as given, with no copy, so handlers see the same buffer
        // instance the caller passed in.
        e._TextB = text;
        try {
          if (invoker != null && (object)invoker != (object)SynchronizationContext.Current) {
            // When marshalled, the firing thread waits here until the handler has finished with
            // the buffer.
            InvokeEvent(transferHandler, e);
            
          } else {
            transferHandler(this, e);
            
          }
        } catch (System.Exception ex) {
          // A transfer-handler exception is converted and recorded like the others.
          CodecException ue = new CodecException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
          ReportEventError(ue);
          obj.SetError(ue);
        }
        
      }
    }
    
    /// <summary>
    /// Raises the Error event for a handler failure, using the code and text taken from the
    /// CodecException. If there are no Error subscribers it does nothing. It calls errorHandler
    /// directly on the current thread rather than through InvokeEvent, and without a try, so an
    /// exception thrown by an Error handler propagates out of the Fire method's catch block to its
    /// caller.
    /// </summary>
    private void ReportEventError(CodecException ce)
    {
      if (errorHandler != null)
      {
		AmazonS3ErrorEventArgs e = new AmazonS3ErrorEventArgs();
        e._ErrorCode = ce.GetCode();
        e._Description = ce.GetText();
        errorHandler(this, e);
      }
    }
    
    /// <summary>
    /// When left null, every event handler runs on the thread that fires it. When set, the Fire
    /// methods post handlers to this context unless they are already running on it.
    /// </summary>
    [Browsable(true)]
	[DefaultValue(null)]
	[Description("If set to a valid Control, all event calls are synchronized through it.")]
    public SynchronizationContext InvokeThrough {
      get { return invoker; }
      set { invoker = value; }
    }
    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
      lock (syncObj) {
        bool finished = false;
        System.Exception handlerError = null;

        // Post is asynchronous and returns before the handler runs; the wait loop below is what
        // makes the whole call blocking.
        invoker.Post(delegate(object obj) {
          try {
            onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
          }
          catch (System.Exception ex)
          {
              // DynamicInvoke wraps handler exceptions in TargetInvocationException. Unwrapping
              // here means the Fire method reports the handler's own message.
              handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
          }
          finally {
            // Setting the flag in finally guarantees the wait loop ends even when the handler
            // throws.
            finished = true;
          }
        }, null);

        // Polls in 10 ms steps, so each marshalled event costs at least one polling interval after
        // the handler finishes.
        while (!finished) {
          NetHelpers.DelayMilliseconds(syncObj, 10);
        }
        // Hands the captured handler exception back to the calling Fire method, whose catch turns
        // it into a CodecException.
        if (handlerError != null) throw handlerError;
      }
    }

    /// <summary>
    /// Gets or sets an object that can be used to synchronize access to this component.
    /// </summary>
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object SyncRoot {
      // Storage of the sync object belongs to obj; this property only forwards.
      set { obj.SetSyncObject(value); }
      get { return obj.GetSyncObject(); }
    }
    
    /// <summary>
    /// The access key to use for authentication.
    /// </summary>
    [Browsable(true)]
	[DefaultValue("")]
    [Category("AmazonS3")]
    [Description("The access key to use for authentication.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string AccessKey {
      // Every property accessor here follows the same pattern: forward to obj and rethrow any
      // CodecException as a CloudStorageException tagged "AmazonS3". Exceptions of any other type
      // pass through unchanged.
      get {
        try {
          return obj.GetAccessKey();
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
      set {
        try {
          obj.SetAccessKey(value);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// The canned access policy to apply to a bucket or object.
    /// </summary>
    [Browsable(true)]
	[DefaultValue(AmazonS3AccessPolicies.ptPrivate)]
    [Category("AmazonS3")]
    [Description("The canned access policy to apply to a bucket or object.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public AmazonS3AccessPolicies AccessPolicy {
      get {
        try {
          // The int from obj is cast to the enum without a range check, so an undefined number
          // comes back as an unnamed enum value.
          return (AmazonS3AccessPolicies) obj.GetAccessPolicy();
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
      set {
        try {
          // The enum is passed to obj as its underlying int.
          obj.SetAccessPolicy((int) value);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// Selects a bucket.
    /// </summary>
    [Browsable(true)]
	[DefaultValue("")]
    [Category("AmazonS3")]
    [Description("Selects a bucket.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Bucket {
      get {
        try {
          // Forwards to obj.GetBucket().
          return obj.GetBucket();
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
      set {
        try {
          // Forwards to obj.SetBucket().
          obj.SetBucket(value);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// A collection of buckets.
    /// </summary>
    [Browsable(false)]
    [Category("AmazonS3")]
    [Description("A collection of buckets.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public S3BucketList Buckets
    {
      get
      {
        try {
          // There is no setter. Each read wraps the result of obj.GetBuckets() in a new
          // S3BucketList, passing true as the second argument, whereas Metadata passes false.
          return new S3BucketList(obj.GetBuckets(), true);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// Content disposition to send for an object.
    /// </summary>
    [Browsable(false)]
	[DefaultValue("")]
    [Category("AmazonS3")]
    [Description("Content disposition to send for an object.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string ContentDisposition {
      get {
        try {
          // Forwards to obj.GetContentDisposition().
          return obj.GetContentDisposition();
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
      set {
        try {
          obj.SetContentDisposition(value);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// Content type to send for an object.
    /// </summary>
    [Browsable(false)]
	[DefaultValue("")]
    [Category("AmazonS3")]
    [Description("Content type to send for an object.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string ContentType {
      get {
        try {
          // Forwards to obj.GetContentType().
          return obj.GetContentType();
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
      set {
        try {
          obj.SetContentType(value);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// The encryption algorithm.
    /// </summary>
    [Browsable(true)]
	[DefaultValue(AmazonS3EncryptionAlgorithms.eaAES)]
    [Category("AmazonS3")]
    [Description("The encryption algorithm.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public AmazonS3EncryptionAlgorithms EncryptionAlgorithm {
      get {
        try {
          // Cast from the stored int, unchecked, in the same way as AccessPolicy.
          return (AmazonS3EncryptionAlgorithms) obj.GetEncryptionAlgorithm();
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
      set {
        try {
          // Stored in obj as the enum's int value.
          obj.SetEncryptionAlgorithm((int) value);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// The encryption password.
    /// </summary>
    [Browsable(false)]
	[DefaultValue("")]
    [Category("AmazonS3")]
    [Description("The encryption password.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string EncryptionPassword {
      get {
        try {
          // Requires obj to be a TransferEngine. Otherwise the cast throws InvalidCastException,
          // which the CodecException handler does not catch.
          return ((TransferEngine) obj).GetEncryptionPassword();
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
      set {
        try {
          ((TransferEngine) obj).PutAsync(value);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// A set of properties related to firewall access.
    /// </summary>
    [Browsable(true)]
    [Category("AmazonS3")]
    [Description("A set of properties related to firewall access.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Firewall Firewall
    {
      get
      {
        try {
          FirewallSettings nativeObject = obj.GetFirewall();
          // A null native firewall maps to null. Otherwise each read builds a new Firewall wrapper
          // around the native settings.
          return (nativeObject == null) ? null : new Firewall(nativeObject);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
      set
      {
        try {
          // Passes the settings unwrapped from value, or null when the property is assigned null.
          obj.SetFirewall((value == null) ? null : value.Unwrap());
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// Called by the designer's ShouldSerialize naming convention to decide whether Firewall is
    /// persisted. Because the getter returns a wrapper whenever obj has settings, it is true
    /// exactly when obj.GetFirewall() returns non-null.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall()
    {
      return (this.Firewall != null);
    }
 
    /// <summary>
    /// Determines what happens when the server issues a redirect.
    /// </summary>
    [Browsable(true)]
	[DefaultValue(AmazonS3FollowRedirects.frNever)]
    [Category("AmazonS3")]
    [Description("Determines what happens when the server issues a redirect.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public AmazonS3FollowRedirects FollowRedirects {
      get {
        try {
          // Same unchecked int-to-enum cast as the other enum properties.
          return (AmazonS3FollowRedirects) obj.GetFollowRedirects();
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
      set {
        try {
          // Stored in obj as an int.
          obj.SetFollowRedirects((int) value);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// The current status of the component.
    /// </summary>
    [Browsable(true)]
	[DefaultValue(true)]
    [Category("AmazonS3")]
    [Description("The current status of the component.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    public bool Idle {
      get {
        try {
          // Read-only view of obj.IsIdle(); there is no setter.
          return obj.IsIdle();
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// The location of the local file.
    /// </summary>
    [Browsable(true)]
	[DefaultValue("")]
    [Category("AmazonS3")]
    [Description("The location of the local file.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string LocalFile {
      get {
        try {
          // Like EncryptionPassword, this requires obj to be a TransferEngine for both get and
          // set.
          return ((TransferEngine) obj).GetLocalPath();
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
      set {
        try {
          ((TransferEngine) obj).SetLocalFile(value);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
    /// </summary>
    [Browsable(true)]
	[DefaultValue("")]
    [Category("AmazonS3")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string LocalHost {
      get {
        try {
          // Forwards to obj.GetLocalHost().
          return obj.GetLocalHost();
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
      set {
        try {
          // The value goes to obj unchanged; the wrapper performs no validation.
          obj.SetLocalHost(value);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// A collection of metadata items.
    /// </summary>
    [Browsable(false)]
    [Category("AmazonS3")]
    [Description("A collection of metadata items.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public S3MetadataList Metadata
    {
      get
      {
        try {
          // Read-only; each access wraps obj.GetMetadata() in a new S3MetadataList.
          return new S3MetadataList(obj.GetMetadata(), false);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// The data that was downloaded, or that should be uploaded.
    /// </summary>
    [Browsable(false)]
    [Category("AmazonS3")]
    [Description("The data that was downloaded, or that should be uploaded.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public byte[] ObjectDataB {
      get {
        try {
          // Returns the result of obj.GetObjectData(), the same byte store that ObjectData
          // decodes.
          return obj.GetObjectData();
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
      set {
        try {
          // Clones the caller's array before storing it, so later edits to that array do not
          // change the stored data. A null value is passed through as null.
          obj.SetObjectData((value != null) ? (byte[]) value.Clone() : null);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// The data that was downloaded, or that should be uploaded.
    /// </summary>
    [Browsable(false)]
	[DefaultValue("")]
    [Category("AmazonS3")]
    [Description("The data that was downloaded, or that should be uploaded.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string ObjectData {
      get {
        try {
          // A string view of the same bytes as ObjectDataB, decoded with the component charset.
          // Setting either property replaces the data read by the other.
          return TextEncoding.GetString(obj.GetObjectData(), obj.GetCharset());
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
      set {
        try {
          // Encodes with the component charset, so the byte length depends on it. For example,
          // under UTF-8 the string "é" stores two bytes.
          obj.SetObjectData(TextEncoding.GetBytes(value, obj.GetCharset()));
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    /// <summary>
    /// Stores only the part of value selected by offset and length, as returned by
    /// StringUtil.CopyRange. The result replaces the whole object data, which is shared with
    /// ObjectData and ObjectDataB.
    /// </summary>
    public void SetObjectData(byte[] value, int offset, int length) {
      try {
        // Any exception from CopyRange that is not a CodecException reaches the caller unwrapped.
        obj.SetObjectData(StringUtil.CopyRange(value, offset, length));
      } catch (CodecException ex) {
        throw new CloudStorageException(ex, "AmazonS3");
      }
    }
    
    /// <summary>
    /// The delimiter string to use when listing objects.
    /// </summary>
    [Browsable(false)]
	[DefaultValue("")]
    [Category("AmazonS3")]
    [Description("The delimiter string to use when listing objects.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string ObjectDelimiter {
      get {
        try {
          // Forwards to obj.GetObjectDelimiter().
          return obj.GetObjectDelimiter();
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
      set {
        try {
          // Passed to obj unchanged; the wrapper does no checking.
          obj.SetObjectDelimiter(value);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
    /// <summary>
    /// A marker indicating what page of objects to return next.
    /// </summary>
    [Browsable(false)]
	[DefaultValue("")]
    [Category("AmazonS3")]
    [Description("A marker indicating what page of objects to return next.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string ObjectMarker {
      get {
        try {
          // Forwards to obj.GetObjectMarker().
          return obj.GetObjectMarker();
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
      set {
        try {
          // Stored in obj as given; the wrapper does not check or change it.
          obj.SetObjectMarker(value);
        } catch (CodecException ex) {
          throw new CloudStorageException(ex, "AmazonS3");
        }
      }
    }
    
  }
}
