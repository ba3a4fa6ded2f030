/*
 * Exposes an S3-compatible object storage client as a component by forwarding every property read
 * and write to the engine held in obj. Any CodecException from the engine is rethrown as a
 * CloudStorageException tagged "DigitalOcean". The engine reports activity by calling the public
 * Fire methods. Each Fire method builds an event-args object, stamps it with the engine's charset,
 * and runs the handlers either directly or marshalled through the InvokeThrough
 * SynchronizationContext. Handler exceptions are kept from the engine: they are passed to the
 * error event and recorded with obj.SetError. Subscriptions use lock-free compare-and-swap loops,
 * so handlers can be added or removed from any thread.
 */
namespace nsoftware.@async.CloudStorage {
  using System;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.Threading;
  using System.Threading.Tasks;

  using CloudStorage2;

  /// <summary>
  ///   The CloudStorage component implements a client for DigitalOcean or other object
  ///   storage services compatible with the S3 API.
  /// </summary>
  public partial class DigitalOcean : Component, CloudStorage2.ICloudStorage2, CloudStorage2.IFragmentListEvents, CloudStorage2.IObjectListEvents, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents
  {

    /// <summary>
    /// Lock-free subscribe loop. It reads the field, builds a combined delegate, and stores it only
    /// if the field still holds the value it read. If another thread changed the field in between,
    /// CompareExchange returns that newer value, and the loop retries against it. Example: two
    /// threads both read null. One stores its handler. The other gets back a value that differs
    /// from null, so it loops and combines with the winner's delegate, and neither subscriber is
    /// lost.
    /// </summary>
    private static void AddHandler<T>(ref EventHandler<T> handlers, EventHandler<T> value) {
      EventHandler<T> current = handlers;
      EventHandler<T> previous;
      do {
        previous = current;
        // Delegate.Combine builds a new invocation list rather than changing the old one, so a
        // Fire method that already read the field keeps a consistent list.
        current = Interlocked.CompareExchange(ref handlers, (EventHandler<T>)Delegate.Combine(previous, value), previous);
      } while (current != previous);
    }

    /// <summary>
    /// Mirror of AddHandler using Delegate.Remove. Removing a handler that is not subscribed leaves
    /// the list as it was, so the first compare-and-swap succeeds without changing anything.
    /// Removing the last handler leaves null, which makes the matching Fire method skip all its
    /// work.
    /// </summary>
    private static void RemoveHandler<T>(ref EventHandler<T> handlers, EventHandler<T> value) {
      EventHandler<T> current = handlers;
      EventHandler<T> previous;
      do {
        previous = current;
        current = Interlocked.CompareExchange(ref handlers, (EventHandler<T>)Delegate.Remove(previous, value), previous);
      } while (current != previous);
    }

    /// <summary>
    /// Custom add/remove accessors send subscriptions through the compare-and-swap helpers instead
    /// of the compiler-generated event accessors.
    /// </summary>
    [Description("Fires once for every part returned when listing a multipart upload's parts.")]
    public event EventHandler<DigitalOceanPartListEventArgs> OnPartList {
      add { AddHandler(ref partListEvent, value); }
      remove { RemoveHandler(ref partListEvent, value); }
    }
    /// <summary>
    /// Entry point the engine calls once per listed part; it is hidden from IntelliSense. Args are
    /// built only when at least one handler is attached, so listing with no subscribers costs
    /// nothing here.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName) {
      if (partListEvent != null) {
        DigitalOceanPartListEventArgs e = new DigitalOceanPartListEventArgs();
        // The args carry the engine's current charset, so any text they expose is converted the
        // same way as the component's own text properties.
        e.Charset = ((CryptoProviderBase) obj).GetCharset();
        e._PartNumber = partNumber;
        e._ObjectName = objectName;
        e._LastModified = lastModified;
        e._Size = size;
        e._ETag = ETag;
        e._OwnerId = ownerId;
        e._OwnerName = ownerName;
        try {
          // Dispatch rule shared by every Fire method. The call is marshalled only when a context
          // was set through InvokeThrough and the calling thread is not already running in it.
          // Otherwise the handlers run inline on the engine's thread. Calling inline when already
          // on the context avoids posting work to the very thread that InvokeEvent would then make
          // wait.
          if (this.invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(partListEvent, e);
          }
          else {
            partListEvent(this, e);
          }

        }
        catch (System.Exception ex) {
          // An exception from a handler never reaches the engine's caller through this method. It
          // is wrapped with code -1 and a message naming the event, passed to the error event, and
          // then stored on the engine with SetError.
          CloudStorage2.CodecException ye = new CloudStorage2.CodecException(ex, -1, "An unhandled error occurred in the PartList event handler: " + ex.Message);
          this.ReportEventError(ye);
          obj.SetError(ye);
        }

      }
    }

    [Description("Fires once for each common prefix returned when listing objects.")]
    public event EventHandler<DigitalOceanPrefixListEventArgs> OnPrefixList {
      add { AddHandler(ref prefixListEvent, value); }
      remove { RemoveHandler(ref prefixListEvent, value); }
    }
    /// <summary>
    /// Called once per common prefix during an object listing; it passes only the bucket name and
    /// prefix.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePrefixList(string bucketName, string prefix) {
      if (prefixListEvent != null) {
        DigitalOceanPrefixListEventArgs e = new DigitalOceanPrefixListEventArgs();
        e.Charset = ((CryptoProviderBase) obj).GetCharset();
        e._BucketName = bucketName;
        e._Prefix = prefix;
        try {
          if (this.invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(prefixListEvent, e);
          }
          else {
            prefixListEvent(this, e);
          }

        }
        catch (System.Exception ex) {
          CloudStorage2.CodecException ye = new CloudStorage2.CodecException(ex, -1, "An unhandled error occurred in the PrefixList event handler: " + ex.Message);
          this.ReportEventError(ye);
          obj.SetError(ye);
        }

      }
    }

    [Description("Fires during an upload or download to indicate transfer progress.")]
    public event EventHandler<DigitalOceanProgressEventArgs> OnProgress {
      add { AddHandler(ref progressEvent, value); }
      remove { RemoveHandler(ref progressEvent, value); }
    }
    /// <summary>
    /// Values from the engine are copied into the args as they are, with no range check here, so
    /// percentDone is whatever the engine computed.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
      if (progressEvent != null) {
        DigitalOceanProgressEventArgs e = new DigitalOceanProgressEventArgs();
        e.Charset = ((CryptoProviderBase) obj).GetCharset();
        e._Direction = direction;
        e._BytesTransferred = bytesTransferred;
        e._TotalBytes = totalBytes;
        e._PercentDone = percentDone;
        try {
          if (this.invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(progressEvent, e);
          }
          else {
            progressEvent(this, e);
          }

        }
        catch (System.Exception ex) {
          CloudStorage2.CodecException ye = new CloudStorage2.CodecException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
          this.ReportEventError(ye);
          obj.SetError(ye);
        }

      }
    }

    [Description("Fired after the server presents its certificate to the client.")]
    public event EventHandler<DigitalOceanSSLServerAuthenticationEventArgs> OnSSLServerAuthentication {
      add { AddHandler(ref sslServerAuthenticationEvent, value); }
      remove { RemoveHandler(ref sslServerAuthenticationEvent, value); }
    }
    /// <summary>
    /// The accept argument is an in/out parameter: element 0 carries the engine's initial decision
    /// to the handlers and their final decision back. Element 0 is read before the try block, so a
    /// null or empty array throws before any handler runs, and that exception is not turned into a
    /// CodecException.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (sslServerAuthenticationEvent != null) {
        DigitalOceanSSLServerAuthenticationEventArgs e = new DigitalOceanSSLServerAuthenticationEventArgs();
        e.Charset = ((CryptoProviderBase) obj).GetCharset();
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        e._Accept = accept[0];
        try {
          if (this.invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(sslServerAuthenticationEvent, e);
          }
          else {
            sslServerAuthenticationEvent(this, e);
          }

        }
        catch (System.Exception ex) {
          CloudStorage2.CodecException ye = new CloudStorage2.CodecException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
          this.ReportEventError(ye);
          obj.SetError(ye);
        }

        // This write-back runs after the catch, so it also happens when a handler threw. Any
        // change a handler made to the accept value before failing is still returned to the
        // engine. Example: the engine passes {false}, a handler flips the value to true and then
        // throws, and accept[0] ends up true.
        accept[0] = e._Accept;
      }
    }

    [Description("Fired when secure connection progress messages are available.")]
    public event EventHandler<DigitalOceanSSLStatusEventArgs> OnSSLStatus {
      add { AddHandler(ref sslStatusEvent, value); }
      remove { RemoveHandler(ref sslStatusEvent, value); }
    }
    /// <summary>
    /// Forwards one secure-connection status message to subscribers. This method adds no filtering
    /// or formatting.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (sslStatusEvent != null) {
        DigitalOceanSSLStatusEventArgs e = new DigitalOceanSSLStatusEventArgs();
        e.Charset = ((CryptoProviderBase) obj).GetCharset();
        e._Message = message;
        try {
          if (this.invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(sslStatusEvent, e);
          }
          else {
            sslStatusEvent(this, e);
          }

        }
        catch (System.Exception ex) {
          CloudStorage2.CodecException ye = new CloudStorage2.CodecException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
          this.ReportEventError(ye);
          obj.SetError(ye);
        }

      }
    }

    [Description("This event fires when a document starts transferring (after the headers).")]
    public event EventHandler<DigitalOceanStartTransferEventArgs> OnStartTransfer {
      add { AddHandler(ref startTransferEvent, value); }
      remove { RemoveHandler(ref startTransferEvent, value); }
    }
    /// <summary>
    /// Passes only the transfer direction, before any body bytes are reported through FireTransfer.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction) {
      if (startTransferEvent != null) {
        DigitalOceanStartTransferEventArgs e = new DigitalOceanStartTransferEventArgs();
        e.Charset = ((CryptoProviderBase) obj).GetCharset();
        e._Direction = direction;
        try {
          if (this.invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(startTransferEvent, e);
          }
          else {
            startTransferEvent(this, e);
          }

        }
        catch (System.Exception ex) {
          CloudStorage2.CodecException ye = new CloudStorage2.CodecException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
          this.ReportEventError(ye);
          obj.SetError(ye);
        }

      }
    }

    /// <summary>
    ///   Fired while a document transfers (delivers document).
    /// </summary>
    [Description("Fired while a document transfers (delivers document).")]
    public event EventHandler<DigitalOceanTransferEventArgs> OnTransfer {
      add { AddHandler(ref transferEvent, value); }
      remove { RemoveHandler(ref transferEvent, value); }
    }
    /// <summary>
    /// The text array is stored by reference, not copied. Handlers see the engine's own buffer,
    /// unlike the ObjectDataB setter, which clones.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
      if (transferEvent != null) {
        DigitalOceanTransferEventArgs e = new DigitalOceanTransferEventArgs();
        e.Charset = ((CryptoProviderBase) obj).GetCharset();
        e._Direction = direction;
        e._BytesTransferred = bytesTransferred;
        e._PercentDone = percentDone;
        e._TextB = text;
        try {
          if (this.invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(transferEvent, e);
          }
          else {
            transferEvent(this, e);
          }

        }
        catch (System.Exception ex) {
          CloudStorage2.CodecException ye = new CloudStorage2.CodecException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
          this.ReportEventError(ye);
          obj.SetError(ye);
        }

      }
    }

    /// <summary>
    /// Raises errorEvent directly on the current thread, not through InvokeThrough. The code and
    /// text come from the CodecException built in the Fire method. This call is not inside a try
    /// block, so an exception thrown by an error handler leaves the Fire method's catch block.
    /// </summary>
    private void ReportEventError(CodecException ce) {
      if (errorEvent != null) {
        DigitalOceanErrorEventArgs e = new DigitalOceanErrorEventArgs();
        e._ErrorCode = ce.GetCode();
        e._Description = ce.GetText();
        errorEvent(this, e);
      }
    }

    /// <summary>
    /// If set to a valid Control, all event calls are synchronized through it.
    /// </summary>
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    [Browsable(true)]
    [DefaultValue(null)]
    public SynchronizationContext InvokeThrough {
      // A null context turns marshalling off, and every Fire method then calls handlers inline.
      get { return invoker; }
      set { invoker = value; }
    }

    /// <summary>
    /// Invokes the event handler through the given synchronization target.
    /// </summary>
    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
    {
        // Holding syncObj while waiting means only one marshalled event per component is
        // outstanding at a time. A second Fire call from another thread blocks here until the
        // first handler has finished.
        lock(syncObj)
        {
            // Both locals are captured by the anonymous method. The context thread writes them,
            // and this thread reads them after the wait.
            bool finished = false;
            System.Exception handlerError = null;
            // Post is asynchronous. The wait loop below makes the call behave synchronously, which
            // the Fire methods depend on because they read results back once InvokeEvent returns
            // (for example, accept[0] in FireSSLServerAuthentication).
            invoker.Post(delegate(object obj)
            {
                try
                {
                    // DynamicInvoke wraps any exception from the handler in a
                    // TargetInvocationException. It is unwrapped and thrown again on the waiting
                    // thread, so the Fire method's catch block sees it.
                    onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
                }
                catch (System.Exception ex)
                {
                    // Keeping the inner exception means the message built in the Fire method's
                    // catch block is the handler's own message, not the reflection wrapper's.
                    handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                }
                finally
                {
                    // Setting the flag in finally ends the wait loop whether the handler succeeded
                    // or threw.
                    finished = true;
                }
            }, null);

            // Polls every 10 ms, passing syncObj to the delay helper. This method returns only
            // after the context has actually run the posted callback.
            while (!finished)
                NetHelpers.DelayMilliseconds(syncObj, 10);
            if (handlerError != null) throw handlerError;
        }
    }

    /// <summary>
    ///   Gets or sets an object that can be used to synchronize access to this component.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot {
      // The sync object is stored on the engine, not on the component, so both share one lock
      // target.
      get { return obj.GetSyncObject(); }
      set { obj.SetSyncObject(value); }
    }

    /// <summary>
    ///   The access key to use for authentication.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("The access key to use for authentication.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
    public string AccessKey {
      // Pattern used by every property accessor below. The value lives in the engine, and only
      // CodecException is translated into CloudStorageException. Any other exception type passes
      // through unchanged.
      get {
        try {
          return obj.AccessKeySetting();
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
      set {
        try {
          obj.SetAccessKeySetting(value);
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    ///   The canned access policy to apply to a bucket or object.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(DigitalOceanAccessPolicies.ptPrivate)]
    [Description("The canned access policy to apply to a bucket or object.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
    public DigitalOceanAccessPolicies AccessPolicy {
      get {
        try {
          // The engine stores the policy as an int, so it is cast back to the enum. A C# enum cast
          // does not check range, so an undefined int comes through as an unnamed enum value.
          return (DigitalOceanAccessPolicies)obj.AccessPolicySetting();
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
      set {
        try {
          // The enum is sent as its underlying int. Nothing here checks the value against the
          // defined members.
          obj.SetAccessPolicySetting((int)value);
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    ///   Selects a bucket.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("Selects a bucket.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
    public string Bucket {
      get {
        try {
          return obj.BucketSetting();
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
      set {
        try {
          obj.SetBucketSetting(value);
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    ///   A collection of buckets.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
    [Description("A collection of buckets.")]
    [Category("DigitalOcean")]
    public S3BucketList Buckets {
      get {
        try {
          // Each read builds a new S3BucketList over the engine's data. Keep one reference when
          // iterating rather than reading the property repeatedly.
          return new S3BucketList(obj.J(), true);
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    ///   Content disposition to send for an object.
    /// </summary>
    [Browsable(false)]
    [DefaultValue("")]
    [Description("Content disposition to send for an object.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public string ContentDisposition {
      get {
        try {
          return obj.ContentDispositionSetting();
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
      set {
        try {
          obj.SetContentDispositionSetting(value);
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    ///   Content type to send for an object.
    /// </summary>
    [Browsable(false)]
    [DefaultValue("")]
    [Description("Content type to send for an object.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public string ContentType {
      get {
        try {
          return obj.ContentTypeSetting();
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
      set {
        try {
          obj.SetContentTypeSetting(value);
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    ///   The encryption algorithm.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(DigitalOceanEncryptionAlgorithms.eaAES)]
    [Description("The encryption algorithm.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
    public DigitalOceanEncryptionAlgorithms EncryptionAlgorithm {
      get {
        try {
          // The engine's int is cast to the enum without a range check, the same way as the other
          // enum properties.
          return (DigitalOceanEncryptionAlgorithms)obj.GetPostData();
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
      set {
        try {
          obj.SetEncryptionAlgorithm((int)value);
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    ///   The encryption password.
    /// </summary>
    [Browsable(false)]
    [DefaultValue("")]
    [Description("The encryption password.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public string EncryptionPassword {
      get {
        try {
          // The engine is cast to TransferEngine here. A failed cast would raise
          // InvalidCastException, which this catch does not translate.
          return ((TransferEngine) obj).GetEncryptionPassword();
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
      set {
        try {
          ((TransferEngine) obj).PutAsync(value);
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    ///   A set of properties related to firewall access.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
    [Description("A set of properties related to firewall access.")]
    [Category("DigitalOcean")]
    public Firewall Firewall {
      get {
        try {
          // The engine's FirewallSettings is wrapped in a new Firewall on every read. A null from
          // the engine is returned as null.
          FirewallSettings ret = obj.GetFirewall();
          return ret != null ? new Firewall(ret) : null;
        }
        catch (CodecException ex) {
          throw new CloudStorageException(ex, "DigitalOcean");
        }
      }
      set {
        try {
          // The setter unwraps the settings object before handing it to the engine. Assigning null
          // passes null straight through.
          obj.SetFirewall(value != null ? value.Unwrap() : null);
        }
        catch (CodecException ex) {
          throw new CloudStorageException(ex, "DigitalOcean");
        }
      }
    }
    /// <summary>
    /// Designer hook found by the ShouldSerialize naming convention: Firewall is written to
    /// designer code only when the getter returns a non-null value. It calls the getter, so an
    /// engine error surfaces here as CloudStorageException.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() {
      return Firewall != null;
    }

    /// <summary>
    ///   Determines what happens when the server issues a redirect.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(DigitalOceanFollowRedirects.frNever)]
    [Description("Determines what happens when the server issues a redirect.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
    public DigitalOceanFollowRedirects FollowRedirects {
      get {
        try {
          // The redirect policy is stored as an int in the engine and cast to the enum, unchecked.
          return (DigitalOceanFollowRedirects)obj.GetFollowRedirects();
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
      set {
        try {
          obj.SetFollowRedirects((int)value);
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    ///   The current status of the component.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(true)]
    [Description("The current status of the component.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    public bool Idle {
      get {
        try {
          // Read-only: the component exposes no setter, and the value comes from the engine on
          // every read.
          return obj.IsIdle();
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    ///   The location of the local file.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("The location of the local file.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
    public string LocalFile {
      get {
        try {
          // The engine is cast to TransferEngine, as with the encryption password. The path is
          // returned exactly as the engine holds it.
          return ((TransferEngine) obj).GetLocalPath();
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
      set {
        try {
          ((TransferEngine) obj).SetLocalFile(value);
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    ///   The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public string LocalHost {
      get {
        try {
          // Passed straight through to the engine with no validation here.
          return obj.GetLocalHost();
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
      set {
        try {
          obj.SetLocalHost(value);
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    ///   A collection of metadata items.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
    [Description("A collection of metadata items.")]
    [Category("DigitalOcean")]
    public S3MetadataList Metadata {
      get {

        try {
          // Like Buckets, each read builds a new wrapper over the engine's metadata storage, with
          // the flag set to false instead of true.
          return new S3MetadataList(obj.MetadataSetting(), false);
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    ///   The data that was downloaded, or that should be uploaded.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [Description("The data that was downloaded, or that should be uploaded.")]
    [Category("DigitalOcean")]
    public byte[] ObjectDataB {
      get {
        try {
          // The getter returns what the engine hands back. This accessor adds no copy of its own.
          return (byte[])obj.ObjectDataBytes();
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
      set {
        try {
          // The setter clones, so later changes to the caller's array do not alter the data held
          // for upload. Example: after ObjectDataB = buf, setting buf[0] = 1 leaves the stored
          // bytes unchanged. Null is passed as null.
          obj.SetObjectDataBytes(value != null ? (byte[])value.Clone() : null);
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    ///   The data that was downloaded, or that should be uploaded.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Description("The data that was downloaded, or that should be uploaded.")]
    [Category("DigitalOcean")]
    public string ObjectData {
      get {
        try {
          // This is a text view of the same bytes as ObjectDataB, decoded with the engine's
          // charset. Setting either property replaces what the other returns.
          return CloudStorage2.TextEncoding.DecodeText(obj.ObjectDataBytes(), ((CryptoProviderBase) obj).GetCharset());
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
      set {
        try {
          // Text is encoded with the engine's charset before storing, so the stored byte length
          // depends on that charset as well as on the character count.
          obj.SetObjectDataBytes(CloudStorage2.TextEncoding.EncodeText(value, ((CryptoProviderBase) obj).GetCharset()));
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    /// Stores only a slice of the caller's buffer. Example: a 10-byte array with offset 2 and
    /// length 4 stores the bytes at indexes 2 through 5. The slice helper chooses what to store,
    /// and no clone of the whole array is made here.
    /// </summary>
    public void SetObjectData(byte[] value, int offset, int length) {
      try {
        obj.SetObjectDataBytes(CloudStorage2.StringUtil.SliceBytes(value, offset, length));
      }
      catch (CloudStorage2.CodecException ye) {
        throw new CloudStorageException(ye, "DigitalOcean");
      }
    }


    /// <summary>
    ///   The delimiter string to use when listing objects.
    /// </summary>
    [Browsable(false)]
    [DefaultValue("")]
    [Description("The delimiter string to use when listing objects.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public string ObjectDelimiter {
      get {
        try {
          // The delimiter is kept in the engine and used by later object listings.
          return obj.DelimiterSetting();
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
      set {
        try {
          obj.SetDelimiterSetting(value);
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }


    /// <summary>
    ///   A marker indicating what page of objects to return next.
    /// </summary>
    [Browsable(false)]
    [DefaultValue("")]
    [Description("A marker indicating what page of objects to return next.")]
    [Category("DigitalOcean")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public string ObjectMarker {
      get {
        try {
          // The paging marker lives in the engine, so it persists between listing calls until it
          // is set again.
          return obj.MarkerSetting();
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
      set {
        try {
          obj.SetMarkerSetting(value);
        }
        catch (CloudStorage2.CodecException ye) {
          throw new CloudStorageException(ye, "DigitalOcean");
        }
      }
    }

  }
}
