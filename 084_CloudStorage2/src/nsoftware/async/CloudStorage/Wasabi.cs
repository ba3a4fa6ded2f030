/*
 * Exposes Wasabi storage settings and events as a component by forwarding each property to the
 * backing object `obj`, and turns its callbacks into .NET events. Each Fire method builds event
 * args only when a handler is subscribed, stamps them with the charset read from `obj`, copies in
 * its parameters, and then either marshals the call through `InvokeEvent` to the `InvokeThrough`
 * context or calls the handler directly. A handler exception is never rethrown: it becomes a
 * CodecException, is reported through the error handler, and is recorded on `obj` with SetError.
 * Property accessors translate any CodecException from `obj` into a CloudStorageException tagged
 * "Wasabi". The shared state is `obj`, `invoker`, `syncObj` and the private handler delegates.
 */
using CloudStorage2;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Threading;

namespace nsoftware.@async.CloudStorage {
  /// <summary>The Wasabi component is used to access Wasabi Cloud Storage.</summary>
  public partial class Wasabi : System.ComponentModel.Component, CloudStorage2.IStorageProvider2, CloudStorage2.IFragmentListEvents, CloudStorage2.IObjectListEvents, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents {
    //GEN-BEGIN:TYPES

    #region Event Handling

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireObjectList(string bucketName, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
      // The null check skips building the args entirely when nobody listens, so an unsubscribed
      // event costs only this test.
      if (objectListHandler != null) {
        WasabiObjectListEventArgs args = new WasabiObjectListEventArgs();
        // The charset comes from `obj` cast to CryptoProviderBase. If `obj` were of another type,
        // the cast would throw InvalidCastException here, before the try block.
        args.Charset = ((CryptoProviderBase)obj).GetCharset();
        args._BucketName = bucketName;
        args._ObjectName = objectName;
        args._LastModified = lastModified;
        args._Size = size;
        args._ETag = ETag;
        args._OwnerId = ownerId;
        args._OwnerName = ownerName;
        args._UploadId = uploadId;
        args._VersionId = versionId;
        args._LatestVersion = latestVersion;
        args._Deleted = deleted;
        try {
          // Marshals only when a context is set and differs from the one the firing thread runs
          // on. Otherwise the handler runs inline. If the firing thread is already on that
          // context, posting and then waiting could never finish when that context runs its
          // callbacks on the waiting thread.
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(objectListHandler, args);
          }
          else {
            objectListHandler(this, args);
          }
        }
        catch (Exception e) {
          // Wraps the handler's exception with code -1 and a message naming the event, keeping the
          // original as the inner cause.
          CodecException ce = new CodecException(e, -1, "An unhandled error occurred in the ObjectList event handler: " + e.Message);
          // The error event runs first and then the error is stored on `obj`. The exception is not
          // rethrown, so FireObjectList returns normally and the listing goes on.
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Fires once for every part returned when listing a multipart upload's parts.
    /// </summary>
    [Description("Fires once for every part returned when listing a multipart upload's parts.")]
    public event EventHandler<WasabiPartListEventArgs> OnPartList {
      // The custom accessors store subscribers in the private `partListHandler` field, which
      // FirePartList reads.
      add { partListHandler += value; }
      remove { partListHandler -= value; }
    }

    /// <summary>
    /// Public so other code can raise the event, but hidden from IntelliSense by
    /// EditorBrowsable(Never).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName) {
      // As in every Fire method, nothing happens unless at least one handler is attached.
      if (partListHandler != null) {
        WasabiPartListEventArgs args = new WasabiPartListEventArgs();
        args.Charset = ((CryptoProviderBase)obj).GetCharset();
        args._PartNumber = partNumber;
        args._ObjectName = objectName;
        args._LastModified = lastModified;
        args._Size = size;
        args._ETag = ETag;
        args._OwnerId = ownerId;
        args._OwnerName = ownerName;
        try {
          // Same dispatch rule as the other events: it posts to `invoker` only when that is set
          // and is not the current context.
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(partListHandler, args);
          }
          else {
            partListHandler(this, args);
          }
        }
        catch (Exception e) {
          // Handler failures are reported and stored the same way as in FireObjectList, with code
          // -1 and the event name in the message.
          CodecException ce = new CodecException(e, -1, "An unhandled error occurred in the PartList event handler: " + e.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Fires once for each common prefix returned when listing objects.
    /// </summary>
    [Description("Fires once for each common prefix returned when listing objects.")]
    public event EventHandler<WasabiPrefixListEventArgs> OnPrefixList {
      add { prefixListHandler += value; }
      remove { prefixListHandler -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePrefixList(string bucketName, string prefix) {
      // Fires once per call, carrying one bucket name and one prefix. Repeated listing calls give
      // repeated events.
      if (prefixListHandler != null) {
        WasabiPrefixListEventArgs args = new WasabiPrefixListEventArgs();
        args.Charset = ((CryptoProviderBase)obj).GetCharset();
        args._BucketName = bucketName;
        args._Prefix = prefix;
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(prefixListHandler, args);
          }
          else {
            prefixListHandler(this, args);
          }
        }
        catch (Exception e) {
          CodecException ce = new CodecException(e, -1, "An unhandled error occurred in the PrefixList event handler: " + e.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Fires during an upload or download to indicate transfer progress.
    /// </summary>
    [Description("Fires during an upload or download to indicate transfer progress.")]
    public event EventHandler<WasabiProgressEventArgs> OnProgress {
      add { progressHandler += value; }
      remove { progressHandler -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
      // FireProgress passes the counts through unchanged. This code does not check that
      // `percentDone` is consistent with `bytesTransferred` and `totalBytes`, for example 50 for
      // 512 of 1024.
      if (progressHandler != null) {
        WasabiProgressEventArgs args = new WasabiProgressEventArgs();
        args.Charset = ((CryptoProviderBase)obj).GetCharset();
        args._Direction = direction;
        args._BytesTransferred = bytesTransferred;
        args._TotalBytes = totalBytes;
        args._PercentDone = percentDone;
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(progressHandler, args);
          }
          else {
            progressHandler(this, args);
          }
        }
        catch (Exception e) {
          // A throwing progress handler does not stop the transfer at this level; the error is
          // only reported and recorded on `obj`.
          CodecException ce = new CodecException(e, -1, "An unhandled error occurred in the Progress event handler: " + e.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>Fired after the server presents its certificate to the client.</summary>
    [Description("Fired after the server presents its certificate to the client.")]
    public event EventHandler<WasabiSSLServerAuthenticationEventArgs> OnSSLServerAuthentication {
      add { sslServerAuthHandler += value; }
      remove { sslServerAuthHandler -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      // `accept` is a one-element array used as an in/out slot. An empty array would throw
      // IndexOutOfRangeException at the read of `accept[0]`, before any handler runs.
      if (sslServerAuthHandler != null) {
        WasabiSSLServerAuthenticationEventArgs args = new WasabiSSLServerAuthenticationEventArgs();
        args.Charset = ((CryptoProviderBase)obj).GetCharset();
        args._CertEncodedB = certEncoded;
        args._CertSubject = certSubject;
        args._CertIssuer = certIssuer;
        args._Status = status;
        // The handler sees the caller's current decision and may change it through Accept.
        args._Accept = accept[0];
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(sslServerAuthHandler, args);
          }
          else {
            sslServerAuthHandler(this, args);
          }
        }
        catch (Exception e) {
          CodecException ce = new CodecException(e, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + e.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
        // This line sits after the catch, so the handler's decision is copied back even if the
        // handler threw after setting Accept. For example, `accept[0]` false and a handler that
        // sets Accept to true leaves `accept[0]` true.
        accept[0] = args._Accept;
      }
    }

    /// <summary>Fired when secure connection progress messages are available.</summary>
    [Description("Fired when secure connection progress messages are available.")]
    public event EventHandler<WasabiSSLStatusEventArgs> OnSSLStatus {
      add { sslStatusHandler += value; }
      remove { sslStatusHandler -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      // Status text is passed through unchanged, one event per message.
      if (sslStatusHandler != null) {
        WasabiSSLStatusEventArgs args = new WasabiSSLStatusEventArgs();
        args.Charset = ((CryptoProviderBase)obj).GetCharset();
        args._Message = message;
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(sslStatusHandler, args);
          }
          else {
            sslStatusHandler(this, args);
          }
        }
        catch (Exception e) {
          CodecException ce = new CodecException(e, -1, "An unhandled error occurred in the SSLStatus event handler: " + e.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// This event fires when a document starts transferring (after the headers).
    /// </summary>
    [Description("This event fires when a document starts transferring (after the headers).")]
    public event EventHandler<WasabiStartTransferEventArgs> OnStartTransfer {
      add { startTransferHandler += value; }
      remove { startTransferHandler -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction) {
      // Signals the start of a transfer in the given direction, an int passed as received.
      if (startTransferHandler != null) {
        WasabiStartTransferEventArgs args = new WasabiStartTransferEventArgs();
        args.Charset = ((CryptoProviderBase)obj).GetCharset();
        args._Direction = direction;
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(startTransferHandler, args);
          }
          else {
            startTransferHandler(this, args);
          }
        }
        catch (Exception e) {
          CodecException ce = new CodecException(e, -1, "An unhandled error occurred in the StartTransfer event handler: " + e.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Fired while a document transfers (delivers document).
    /// </summary>
    [Description("Fired while a document transfers (delivers document).")]
    public event EventHandler<WasabiTransferEventArgs> OnTransfer {
      add { transferHandler += value; }
      remove { transferHandler -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
      // The payload stays raw bytes in `_TextB`; the args also carry the charset read from `obj`.
      if (transferHandler != null) {
        WasabiTransferEventArgs args = new WasabiTransferEventArgs();
        args.Charset = ((CryptoProviderBase)obj).GetCharset();
        args._Direction = direction;
        args._BytesTransferred = bytesTransferred;
        args._PercentDone = percentDone;
        // The array reference is handed to the args as is, without a copy in this method.
        args._TextB = text;
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(transferHandler, args);
          }
          else {
            transferHandler(this, args);
          }
        }
        catch (Exception e) {
          CodecException ce = new CodecException(e, -1, "An unhandled error occurred in the Transfer event handler: " + e.Message);
          ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Fires an ErrorEvent event with the given error code and description.
    /// </summary>
    /// <param name="ce">The error whose code and description are reported.</param>
    private void ReportEventError(CodecException ce) {
      // Runs on the current thread rather than through `InvokeEvent`, even when `InvokeThrough` is
      // set. If the error handler itself throws, that exception leaves the Fire method's catch
      // block and the following `obj.SetError` call is skipped.
      if (errorHandler != null) {
        WasabiErrorEventArgs args = new WasabiErrorEventArgs();
        // Code and text come from the CodecException, so handler failures reach the error event
        // with code -1.
        args._ErrorCode = ce.GetCode();
        args._Description = ce.GetText();
        errorHandler(this, args);
      }
    }
    #endregion

    /// <include file="CloudStorage.xml" path="csdocs/CloudStoragecs.xml" region="ComponentInvokeThru*"/>
    [Browsable(true)]
    [DefaultValue(null)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    public SynchronizationContext InvokeThrough {
      // Null, the default, means every handler runs on whichever thread fires the event.
      get { return invoker; }
      set { invoker = value; }
    }

    /// <summary>
    /// Runs a handler on the `invoker` context and blocks the firing thread until it finishes, so
    /// the caller sees the result of the handler, for example a changed Accept flag, before it
    /// continues.
    /// </summary>
    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
      // The lock on `syncObj` means only one marshaled event is in flight at a time; a second
      // firing thread waits here.
      lock (syncObj) {
      bool finished = false;
      System.Exception handlerError = null;
      // Post queues the callback asynchronously; completion is tracked through the captured
      // `finished` and `handlerError` locals.
      invoker.Post(delegate(object obj) {
        try {
          // DynamicInvoke passes this component as sender together with the prepared args.
          onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
        }
        catch (System.Exception ex)
        {
            // DynamicInvoke wraps handler exceptions in TargetInvocationException, so the inner
            // exception is kept to give the caller the handler's own error.
            handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
        }
        finally {
          // Set in finally so that the wait loop ends whether the handler succeeds or throws.
          finished = true;
        }
      }, null);
      // Polls in 10 ms steps through NetHelpers.DelayMilliseconds with `syncObj`. A handler that
      // takes 35 ms therefore leaves the firing thread waiting about 40 ms.
      while (!finished) {
        NetHelpers.DelayMilliseconds(syncObj, 10);
      }
      // The handler's error is rethrown on the firing thread, where the calling Fire method's
      // catch turns it into a reported CodecException.
      if (handlerError != null) throw handlerError;
}
    }


    /// <summary>
    /// Reads and writes go straight to `obj`'s sync object; this class keeps no copy of it.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot { set { obj.SetSyncObject(value); } get { return obj.GetSyncObject(); } }

    /// <summary>
    /// Like every property here, failures from `obj` surface as CloudStorageException tagged
    /// "Wasabi", not as CodecException.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("The access key to use for authentication.")]
    public string AccessKey {
      get {
        try {
          // The getter reads through `obj` cast to ListingState<TextRecord2, StorageObject,
          // BlockEntry>, while the setter calls `obj` directly.
          return ((ListingState<TextRecord2, StorageObject, BlockEntry>)obj).AccessKeySetting();
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
      set {
        try {
          obj.SetAccessKeySetting(value);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(WasabiAccessPolicies.ptPrivate)]
    [Category("Wasabi")]
    [Description("The canned access policy to apply to a bucket or object.")]
    public WasabiAccessPolicies AccessPolicy {
      get {
        try {
          // The stored int is cast to the enum without checking it against defined members, so an
          // unexpected number would come back as an unnamed enum value.
          return (WasabiAccessPolicies) ((ListingState<TextRecord2, StorageObject, BlockEntry>)obj).AccessPolicySetting();
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
      set {
        try {
          // The enum goes to `obj` as its underlying int; no range check is made in this setter.
          obj.SetAccessPolicySetting((int) value);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("Selects a bucket.")]
    public string Bucket {
      get {
        try {
          // Bucket is a plain string pass-through; empty and null are handed to `obj` as given.
          return obj.BucketSetting();
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
      set {
        try {
          obj.SetBucketSetting(value);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Wasabi")]
    [Description("Represents a bucket's compliance settings.")]
    public WasabiBucketCompliance BucketCompliance {
      get {
        try {
          // A null record from `obj` yields null rather than an empty wrapper, so callers must
          // check for null.
          Record retval = obj.y();
          return (retval == null) ? null : new WasabiBucketCompliance(retval);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
      set {
        try {
          // Assigning null passes null on to `obj`; otherwise the wrapper's underlying record is
          // handed over through Unwrap.
          obj.AssignBucketCompliance((value != null) ? value.Unwrap() : null);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeBucketCompliance() {
      return (this.BucketCompliance != null);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(false)]
    [Category("Wasabi")]
    [Description("A collection of buckets.")]
    public S3BucketList Buckets {
      get {
        try {
          // Each read builds a new S3BucketList around `obj.J()`, so two reads give two distinct
          // wrapper instances.
          return new S3BucketList(obj.J(), true);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("Content disposition to send for an object.")]
    public string ContentDisposition {
      get {
        try {
          // ContentDisposition is hidden from the property grid but otherwise a direct
          // pass-through to `obj`.
          return obj.ContentDispositionSetting();
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
      set {
        try {
          obj.SetContentDispositionSetting(value);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("Content type to send for an object.")]
    public string ContentType {
      get {
        try {
          // The value is read and written on `obj` unchanged; this code does no validation of the
          // MIME text.
          return obj.ContentTypeSetting();
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
      set {
        try {
          obj.SetContentTypeSetting(value);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(WasabiEncryptionAlgorithms.eaAES)]
    [Category("Wasabi")]
    [Description("The encryption algorithm.")]
    public WasabiEncryptionAlgorithms EncryptionAlgorithm {
      get {
        try {
          // The algorithm is stored as an int on `obj` and cast to the enum, as with AccessPolicy.
          return (WasabiEncryptionAlgorithms) obj.GetEncryptionAlgorithm();
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
      set {
        try {
          // The enum is sent to `obj` as its underlying int with no range check here.
          obj.SetEncryptionAlgorithm((int) value);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("The encryption password.")]
    public string EncryptionPassword {
      get {
        try {
          // The getter reads through `obj` cast to TransferEngine; the property is hidden from the
          // designer grid and is not serialized.
          return ((TransferEngine)obj).GetEncryptionPassword();
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
      set {
        try {
          ((TransferEngine)obj).PutAsync(value);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Wasabi")]
    [Description("A set of properties related to firewall access.")]
    public Firewall Firewall {
      get {
        try {
          // A null FirewallSettings from `obj` maps to a null Firewall; otherwise it is wrapped in
          // a new Firewall each time.
          FirewallSettings retval = obj.GetFirewall();
          return (retval == null) ? null : new Firewall(retval);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
      set {
        try {
          // Null clears by passing null; otherwise the unwrapped settings object is handed to
          // `obj`.
          obj.SetFirewall((value != null) ? value.Unwrap() : null);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() {
      return (this.Firewall != null);
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(WasabiFollowRedirects.frNever)]
    [Category("Wasabi")]
    [Description("Determines what happens when the server issues a redirect.")]
    public WasabiFollowRedirects FollowRedirects {
      get {
        try {
          // The redirect mode is stored and read through GetFollowRedirects and SetFollowRedirects, cast to
          // and from the enum.
          return (WasabiFollowRedirects) obj.GetFollowRedirects();
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
      set {
        try {
          // The enum reaches `obj` as its underlying int.
          obj.SetFollowRedirects((int) value);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [ReadOnly(true)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Wasabi")]
    [Description("The current status of the component.")]
    [DefaultValue(true)]
    public bool Idle {
      get {
        try {
          // Idle is read-only; the designer shows it but cannot set it.
          return obj.IsIdle();
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("The location of the local file.")]
    public string LocalFile {
      get {
        try {
          // Both accessors go through `obj` cast to TransferEngine.
          return ((TransferEngine)obj).GetLocalPath();
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
      set {
        try {
          ((TransferEngine)obj).SetLocalFile(value);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("Wasabi")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    public string LocalHost {
      get {
        try {
          // The value is passed through as text; this code does not resolve it or check it as an
          // address.
          return obj.GetLocalHost();
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
      set {
        try {
          obj.SetLocalHost(value);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(false)]
    [Category("Wasabi")]
    [Description("A collection of metadata items.")]
    public S3MetadataList Metadata {
      get {
        try {
          // Each read builds a new S3MetadataList around `obj`'s metadata, created with false
          // where Buckets passes true.
          return new S3MetadataList(obj.MetadataSetting(), false);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Wasabi")]
    [Description("Represents an object's compliance settings.")]
    public WasabiObjectCompliance ObjectCompliance {
      get {
        try {
          // Same null rule as BucketCompliance: a null record from `obj.H()` gives a null
          // ObjectCompliance.
          Quartet retval = obj.H();
          return (retval == null) ? null : new WasabiObjectCompliance(retval);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
      set {
        try {
          // Null passes through to `obj`; otherwise the wrapper's record is handed over through
          // Unwrap.
          obj.AssignObjectCompliance((value != null) ? value.Unwrap() : null);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeObjectCompliance() {
      // Written by the designer only when an ObjectCompliance exists.
      return (this.ObjectCompliance != null);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Category("Wasabi")]
    [Description("The data that was downloaded, or that should be uploaded.")]
    public byte[] ObjectDataB {
      get {
        try {
          // The getter returns `obj.ObjectDataBytes()` as is; only the setter makes its own copy
          // here.
          return obj.ObjectDataBytes();
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
      set {
        try {
          // The setter clones the array, so later changes to the caller's array do not reach
          // `obj`. Null is passed through as null.
          obj.SetObjectDataBytes((value != null) ? (byte[]) value.Clone() : null);
        }
        catch (CodecException e) {
          throw new CloudStorageException(e, "Wasabi");
        }
      }
    }
    //GEN-END:TYPES
  }
}
