using System;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;

using CloudStorage2;

namespace nsoftware.@async.CloudStorage {

  public partial class IBMStorage : Component, CloudStorage2.IBlockSink, CloudStorage2.IFragmentListEvents, CloudStorage2.IObjectListEvents, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents {

    /// <summary>
    /// Turns a handler failure into an error event. This does nothing when no error handler is
    /// attached, in which case the failure is only recorded by the SetError call that follows.
    /// </summary>
    private void ReportEventError(CodecException ce) {
      if (errorHandler != null) {
        IBMStorageErrorEventArgs ea = new IBMStorageErrorEventArgs();
        ea._ErrorCode = ce.GetCode();
        ea._Description = ce.GetText();
        
		errorHandler(this, ea);
      }
    }

    [Description("Fires once for every part returned when listing a multipart upload's parts.")]
    public event EventHandler<IBMStoragePartListEventArgs> OnPartList {
      // Delegate.Combine lets several handlers subscribe. Delegate.Remove leaves the list
      // unchanged when the handler was never added, and returns null once the last one is removed,
      // which is what the null checks in the Fire methods rely on.
      add { partListHandler = (EventHandler<IBMStoragePartListEventArgs>)Delegate.Combine(partListHandler, value); }
      remove { partListHandler = (EventHandler<IBMStoragePartListEventArgs>)Delegate.Remove(partListHandler, value); }
    }
    [EditorBrowsableAttribute(EditorBrowsableState.Never)] // This attribute prevents the event from being shown in the Visual Studio IDE.
    public void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName)
    {
      if (partListHandler != null) {
        IBMStoragePartListEventArgs ea = new IBMStoragePartListEventArgs();
        // The charset is read each time an event fires, so string views of byte fields in the args
        // decode with the charset in effect at that moment.
        ea.Charset = ((CryptoProviderBase)obj).GetCharset();
        ea._PartNumber = partNumber;
        ea._ObjectName = objectName;
        ea._LastModified = lastModified;
        ea._Size = size;
        ea._ETag = ETag;
        ea._OwnerId = ownerId;
        ea._OwnerName = ownerName;
        try {
          // Marshal only when a context is set and the current thread is not already running under
          // it. Otherwise call the handler directly, because posting to the context the caller is
          // blocking would never complete.
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(partListHandler,  ea);
          }
          else {
            partListHandler(this, ea);
          }
        }
        catch (Exception e) {
          CodecException ce = new CodecException(e, -1, "An unhandled error occurred in the PartList event handler: " + e.Message);
          ReportEventError(ce);

          obj.SetError(ce);
        }
      }
    }

    [Description("Fires once for each common prefix returned when listing objects.")]
    public event EventHandler<IBMStoragePrefixListEventArgs> OnPrefixList {
      add { prefixListHandler = (EventHandler<IBMStoragePrefixListEventArgs>)Delegate.Combine(prefixListHandler, value); }
      remove { prefixListHandler = (EventHandler<IBMStoragePrefixListEventArgs>)Delegate.Remove(prefixListHandler, value); }
    }
    [EditorBrowsableAttribute(EditorBrowsableState.Never)] // This attribute prevents the event from being shown in the Visual Studio IDE.
    public void FirePrefixList(string bucketName, string prefix)
    {
      if (prefixListHandler != null) {
        IBMStoragePrefixListEventArgs ea = new IBMStoragePrefixListEventArgs();
        ea.Charset = ((CryptoProviderBase)obj).GetCharset();
        ea._BucketName = bucketName;
        ea._Prefix = prefix;
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(prefixListHandler,  ea);
          }
          else {
            prefixListHandler(this, ea);
          }
        }
        catch (Exception e) {
          CodecException ce = new CodecException(e, -1, "An unhandled error occurred in the PrefixList event handler: " + e.Message);
          ReportEventError(ce);

          obj.SetError(ce);
        }
      }
    }

    [Description("Fires during an upload or download to indicate transfer progress.")]
    public event EventHandler<IBMStorageProgressEventArgs> OnProgress {
      add { progressHandler = (EventHandler<IBMStorageProgressEventArgs>)Delegate.Combine(progressHandler, value); }
      remove { progressHandler = (EventHandler<IBMStorageProgressEventArgs>)Delegate.Remove(progressHandler, value); }
    }
    [EditorBrowsableAttribute(EditorBrowsableState.Never)] // This attribute prevents the event from being shown in the Visual Studio IDE.
    public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone)
    {
      if (progressHandler != null) {
        IBMStorageProgressEventArgs ea = new IBMStorageProgressEventArgs();
        ea.Charset = ((CryptoProviderBase)obj).GetCharset();
        ea._Direction = direction;
        ea._BytesTransferred = bytesTransferred;
        ea._TotalBytes = totalBytes;
        ea._PercentDone = percentDone;
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(progressHandler,  ea);
          }
          else {
            progressHandler(this, ea);
          }
        }
        catch (Exception e) {
          CodecException ce = new CodecException(e, -1, "An unhandled error occurred in the Progress event handler: " + e.Message);
          ReportEventError(ce);

          obj.SetError(ce);
        }
      }
    }

    [Description("Fired after the server presents its certificate to the client.")]
    public event EventHandler<IBMStorageSSLServerAuthenticationEventArgs> OnSSLServerAuthentication {
      add { sslServerAuthHandler = (EventHandler<IBMStorageSSLServerAuthenticationEventArgs>)Delegate.Combine(sslServerAuthHandler, value); }
      remove { sslServerAuthHandler = (EventHandler<IBMStorageSSLServerAuthenticationEventArgs>)Delegate.Remove(sslServerAuthHandler, value); }
    }
    [EditorBrowsableAttribute(EditorBrowsableState.Never)] // This attribute prevents the event from being shown in the Visual Studio IDE.
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
    {
      if (sslServerAuthHandler != null) {
        IBMStorageSSLServerAuthenticationEventArgs ea = new IBMStorageSSLServerAuthenticationEventArgs();
        ea.Charset = ((CryptoProviderBase)obj).GetCharset();
        ea._CertEncodedB = certEncoded;
        ea._CertSubject = certSubject;
        ea._CertIssuer = certIssuer;
        ea._Status = status;
        // Only element 0 is read, so the array must hold at least one element.
        ea._Accept = accept[0];
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(sslServerAuthHandler,  ea);
          }
          else {
            sslServerAuthHandler(this, ea);
          }
        }
        catch (Exception e) {
          CodecException ce = new CodecException(e, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + e.Message);
          ReportEventError(ce);

          obj.SetError(ce);
        }
        // The copy-back runs after the catch block as well, so if a handler throws after changing
        // Accept, that change is still returned.
        accept[0] = ea._Accept;
      }
    }

    [Description("Fired when secure connection progress messages are available.")]
    public event EventHandler<IBMStorageSSLStatusEventArgs> OnSSLStatus {
      add { sslStatusHandler = (EventHandler<IBMStorageSSLStatusEventArgs>)Delegate.Combine(sslStatusHandler, value); }
      remove { sslStatusHandler = (EventHandler<IBMStorageSSLStatusEventArgs>)Delegate.Remove(sslStatusHandler, value); }
    }
    [EditorBrowsableAttribute(EditorBrowsableState.Never)] // This attribute prevents the event from being shown in the Visual Studio IDE.
    public void FireSSLStatus(string message)
    {
      if (sslStatusHandler != null) {
        IBMStorageSSLStatusEventArgs ea = new IBMStorageSSLStatusEventArgs();
        ea.Charset = ((CryptoProviderBase)obj).GetCharset();
        ea._Message = message;
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(sslStatusHandler,  ea);
          }
          else {
            sslStatusHandler(this, ea);
          }
        }
        catch (Exception e) {
          CodecException ce = new CodecException(e, -1, "An unhandled error occurred in the SSLStatus event handler: " + e.Message);
          ReportEventError(ce);

          obj.SetError(ce);
        }
      }
    }

    [Description("This event fires when a document starts transferring (after the headers).")]
    public event EventHandler<IBMStorageStartTransferEventArgs> OnStartTransfer {
      add { startTransferHandler = (EventHandler<IBMStorageStartTransferEventArgs>)Delegate.Combine(startTransferHandler, value); }
      remove { startTransferHandler = (EventHandler<IBMStorageStartTransferEventArgs>)Delegate.Remove(startTransferHandler, value); }
    }
    [EditorBrowsableAttribute(EditorBrowsableState.Never)] // This attribute prevents the event from being shown in the Visual Studio IDE.
    public void FireStartTransfer(int direction)
    {
      if (startTransferHandler != null) {
        IBMStorageStartTransferEventArgs ea = new IBMStorageStartTransferEventArgs();
        ea.Charset = ((CryptoProviderBase)obj).GetCharset();
        ea._Direction = direction;
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(startTransferHandler,  ea);
          }
          else {
            startTransferHandler(this, ea);
          }
        }
        catch (Exception e) {
          CodecException ce = new CodecException(e, -1, "An unhandled error occurred in the StartTransfer event handler: " + e.Message);
          ReportEventError(ce);

          obj.SetError(ce);
        }
      }
    }

    [Description("Fired while a document transfers (delivers document).")]
    public event EventHandler<IBMStorageTransferEventArgs> OnTransfer {
      add { transferHandler = (EventHandler<IBMStorageTransferEventArgs>)Delegate.Combine(transferHandler, value); }
      remove { transferHandler = (EventHandler<IBMStorageTransferEventArgs>)Delegate.Remove(transferHandler, value); }
    }
    [EditorBrowsableAttribute(EditorBrowsableState.Never)] // This attribute prevents the event from being shown in the Visual Studio IDE.
    public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text)
    {
      if (transferHandler != null) {
        IBMStorageTransferEventArgs ea = new IBMStorageTransferEventArgs();
        ea.Charset = ((CryptoProviderBase)obj).GetCharset();
        ea._Direction = direction;
        ea._BytesTransferred = bytesTransferred;
        ea._PercentDone = percentDone;
        // The byte array is handed to the args as is, without a copy, so the handler sees the same
        // buffer the engine passed in.
        ea._TextB = text;
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(transferHandler,  ea);
          }
          else {
            transferHandler(this, ea);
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
    /// When this is null, every event fires on whichever thread raises it.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(null)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    public SynchronizationContext InvokeThrough {
      // The context is read on every Fire call, so changing it takes effect for the next event.
      get { return this.invoker; }
      set { this.invoker = value; }
    }
    /// <summary>
    /// Runs an event handler on the InvokeThrough context and blocks the raising thread until that
    /// handler has finished. Because of this, the Fire methods stay synchronous from the engine's
    /// point of view, and any values a handler writes back into its event args (such as Accept) are
    /// already set when this returns. Holding syncObj makes concurrent Fire calls from several
    /// threads wait their turn, so only one marshalled handler runs at a time.
    /// </summary>
    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
      lock(syncObj) {
        bool finished = false;
        System.Exception handlerError = null;
        // Post is asynchronous, so the callback sets a flag that the loop below polls. The
        // callback ignores its state argument and uses the captured delegate and args instead, so
        // null is passed as state.
        this.invoker.Post(new System.Threading.SendOrPostCallback((object obj) => {
          try {
            onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs});
          }
          catch (System.Exception ex)
          {
              handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
          }
          finally {
            // This is set in a finally block so that the wait below also ends when the handler
            // throws. That exception is passed back to this method and thrown again, so it
            // reaches the catch block in the Fire method.
            finished = true;
          }
        }), null);

        // Polls every 10 ms until the posted callback has run. The context must be pumped by a
        // thread other than the one waiting here, or this loop never ends. The check at the Fire
        // call sites covers the case where the current thread is already in that context.
        while (!finished) {
          NetHelpers.DelayMilliseconds(syncObj, 10);
        }
        if (handlerError != null) throw handlerError;
      }
    }

    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot {
      // Both reading and writing pass straight through to the engine, so locking on this object
      // locks on the same object the engine reports.
      get { return obj.GetSyncObject(); }
      set { obj.SetSyncObject(value); }
    }

    /// <summary>
    /// The access key to use for authentication.
    /// </summary>
    /// <remarks>
	/// This value MUST be set prior to authenticating with IBM Cloud. This property should contain your IBM Cloud Object Storage instance's <a href="https://cloud.ibm.com/docs/cloud-object-storage?topic=cloud-object-storage-service-credentials#service-credentials-hmac">HMAC Key's</a> Access Key.
    /// </remarks>
    [Category("IBMStorage")]
    [DefaultValue("")]
    [Description("The access key to use for authentication.")]
    [Browsable(true)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
    public string AccessKey {
      // Every accessor below converts CodecException into CloudStorageException tagged with the
      // component name. Callers therefore only ever see the public exception type. Other exception
      // types pass through unchanged.
      get {
        try {
          return obj.GetAccessKey();
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
      set {
        try {
          obj.SetAccessKey(value);
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }

    /// <summary>
    /// The canned access policy to apply to a bucket or object.
    /// </summary>
    /// <remarks>
    /// When uploading a file, use the AccessPolicy property to optionally set an access policy for the object from the IBMStorageAccessPolicies.
    /// </remarks>
    [Category("IBMStorage")]
    [DefaultValue(IBMStorageAccessPolicies.ptPrivate)]
    [Description("The canned access policy to apply to a bucket or object.")]
    [Browsable(true)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
    public IBMStorageAccessPolicies AccessPolicy {
      get {
        try {
          // The integer from the engine is cast without a range check, so a value outside the
          // defined enum members comes back as an unnamed enum value.
          return ((IBMStorageAccessPolicies)(obj.GetAccessPolicy()));
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
      set {
        try {
          // The enum is sent to the engine as its underlying integer, so the numeric values of the
          // enum members must match what the engine expects.
          obj.SetAccessPolicy(((int)(value)));
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }

    /// <summary>
    /// Selects a bucket.
    /// </summary>
    /// <remarks>
    /// This property sets the default bucket name for all operations where required. When CreateBucket or ListBuckets are executed, the
    /// value held by this property is ignored. When GetObject, PutObject, DeleteObject, or ListObjects are executed, the bucket specified by
    /// this property will be the target of the request.
    /// </remarks>
    [Category("IBMStorage")]
    [DefaultValue("")]
    [Description("Selects a bucket.")]
    [Browsable(true)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
    public string Bucket {
      get {
        try {
          return obj.GetBucket();
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
      set {
        try {
          obj.SetBucket(value);
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }

    /// <summary>
    /// A collection of buckets.
    /// </summary>
    /// <remarks>
    /// The Buckets collection allows the user to access the results of a ListBuckets request without having to fan through events. Use
    /// this collection to iterate the results of a ListBucket request or to read the properties of a specific bucket when the index is
    /// known. Each item in the collection holds information about its self. The properties available when iterating buckets are:
    /// 
    /// BucketName: The name of the bucket being iterated.
    /// 
    /// CreationDate: The date that the bucket was created.
    /// </remarks>
    [Category("IBMStorage")]
    [Description("A collection of buckets.")]
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
    public S3BucketList Buckets {
      get {
        try {
          // Each read wraps the engine's current list in a new S3BucketList, so a reference kept
          // from an earlier read is a separate wrapper object.
          return new S3BucketList(obj.GetBuckets(), true);
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }

    /// <summary>
    /// Content disposition to send for an object.
    /// </summary>
    [Browsable(false)]
    [Category("IBMStorage")]
    [DefaultValue("")]
    [Description("Content disposition to send for an object.")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public string ContentDisposition {
      get {
        try {
          return obj.GetContentDisposition();
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
      set {
        try {
          obj.SetContentDisposition(value);
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }

    /// <summary>
    /// Content type to send for an object.
    /// </summary>
    /// <remarks>
    /// Setting this will set the Content-Type header while uploading a file. This allows setting the MIME type to send in the Content-Type HTTP header.
    /// </remarks>
    [Browsable(false)]
    [Category("IBMStorage")]
    [DefaultValue("")]
    [Description("Content type to send for an object.")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public string ContentType {
      get {
        try {
          return obj.GetContentType();
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
      set {
        try {
          obj.SetContentType(value);
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }

    /// <summary>
    /// The encryption algorithm.
    /// </summary>
    [Category("IBMStorage")]
    [DefaultValue(IBMStorageEncryptionAlgorithms.eaAES)]
    [Description("The encryption algorithm.")]
    [Browsable(true)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
    public IBMStorageEncryptionAlgorithms EncryptionAlgorithm {
      get {
        try {
          // As with AccessPolicy, the engine's integer is cast straight to the enum without any
          // range check.
          return ((IBMStorageEncryptionAlgorithms)(obj.GetEncryptionAlgorithm()));
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
      set {
        try {
          obj.SetEncryptionAlgorithm(((int)(value)));
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }

    /// <summary>
    /// The encryption password.
    /// </summary>
    /// <remarks>
    /// The password used to encrypt or decrypt the object data.
    /// </remarks>
    [Category("IBMStorage")]
    [DefaultValue("")]
    [Description("The encryption password.")]
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public string EncryptionPassword {
      get {
        try {
          return ((TransferEngine)(obj)).GetEncryptionPassword();
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
      set {
        try {
          ((TransferEngine)(obj)).PutAsync(value);
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }

    /// <summary>
    /// A set of properties related to firewall access.
    /// </summary>
    [Category("IBMStorage")]
    [Description("A set of properties related to firewall access.")]
    [Browsable(true)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
    public Firewall Firewall {
      get {
        try {
          CloudStorage2.FirewallSettings ret = obj.GetFirewall();
          // A null value from the engine is returned as null instead of an empty Firewall wrapper.
          return (ret != null) ? new Firewall(ret) : null;
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
      set {
        try {
          // Setting null passes null through to the engine rather than an empty settings object.
          obj.SetFirewall((value != null) ? value.Unwrap() : null);
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }
    /// <summary>
    /// The designer calls this by name and writes Firewall into generated code only when it is not
    /// null, since a null value has no content to serialize.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)] 
    private bool ShouldSerializeFirewall() { return (Firewall != null); }

    /// <summary>
    /// Determines what happens when the server issues a redirect.
    /// </summary>
    /// <remarks>
    /// Use this property to determine what happens when the server issues a redirect.
    /// </remarks>
    [Category("IBMStorage")]
    [DefaultValue(IBMStorageFollowRedirects.frNever)]
    [Description("Determines what happens when the server issues a redirect.")]
    [Browsable(true)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
    public IBMStorageFollowRedirects FollowRedirects {
      get {
        try {
          return ((IBMStorageFollowRedirects)(obj.GetFollowRedirects()));
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
      set {
        try {
          obj.SetFollowRedirects(((int)(value)));
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }

    /// <summary>
    /// The current status of the component.
    /// </summary>
    [Category("IBMStorage")]
    [DefaultValue(true)]
    [Description("The current status of the component.")]
    [Browsable(true)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [ReadOnlyAttribute(true)]
    public bool Idle {
      get {
        try {
          // Read-only state taken directly from the engine. Its designer default of true describes
          // a component with no operation in progress.
          return obj.IsIdle();
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }

    /// <summary>
    /// The location of the local file.
    /// </summary>
    [Category("IBMStorage")]
    [DefaultValue("")]
    [Description("The location of the local file.")]
    [Browsable(true)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
    public string LocalFile {
      get {
        try {
          return ((TransferEngine)(obj)).GetLocalPath();
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
      set {
        try {
          ((TransferEngine)(obj)).SetLocalFile(value);
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }

    /// <summary>
    /// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
    /// </summary>
    /// <remarks>
    /// Use this setting to specify the local IP interface through which connections are initiated or accepted. The local network interface is specified by providing either an IP address or an Internet host name.
    /// If this property is left at its default value, the local interface is selected automatically by the underlying network stack. The network interface may also be changed after the component is connected (but this will have no effect).
    /// </remarks>
    [DefaultValue("")]
    [Category("IBMStorage")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [Browsable(true)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public string LocalHost {
      get {
        try {
          return obj.GetLocalHost();
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
      set {
        try {
          obj.SetLocalHost(value);
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }

    /// <summary>
    /// A collection of metadata items.
    /// </summary>
    /// <remarks>
    /// The Metadata collection allows the user to access the metadata related to an object. The properties available when iterating metadata items are:
    /// 
    /// Name: Specifies the metadata item's name.
    /// 
    /// Value: The value of the metadata item.
    /// </remarks>
    [Category("IBMStorage")]
    [Description("A collection of metadata items.")]
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
    public S3MetadataList Metadata {
      get {
        try {
          // Each read builds a new wrapper around the engine's metadata list, in the same way
          // Buckets does.
          return new S3MetadataList(obj.GetMetadata(), false);
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }

    /// <summary>
    /// The data that was downloaded, or that should be uploaded.
    /// </summary>
    /// <remarks>
    /// This property may be used to supply an object's data directly. The property can be used as an upload method when setting this property and pushing to IBM Cloud without a LocalFile set. The contents of the ObjectData property will be uploaded.
    /// 
    /// Read this property to get an object's data directly from IBM Cloud. The property can also be used as a download method when fetching an object without a set LocalFile.
    /// </remarks>
    [Category("IBMStorage")]
    [Description("The data that was downloaded, or that should be uploaded.")]
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public byte[] ObjectDataB {
      get {
        try {
          return obj.GetObjectData();
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
      set {
        try {
          // The setter stores a clone, so later changes to the caller's array do not alter the
          // data queued for upload. Null is passed through as null.
          obj.SetObjectData((value != null) ? ((byte[])(value.Clone())) : null);
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }
    [DefaultValue("")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Category("IBMStorage")]
    [Description("The data that was downloaded, or that should be uploaded.")]
    public string ObjectData {
      get {
        try {
          // The string form decodes the raw object bytes with the engine's current charset. The
          // setter encodes with that same charset, so a round trip through this property keeps the
          // text as long as the charset is not changed in between.
          return TextEncoding.GetString(obj.GetObjectData(), ((CryptoProviderBase)obj).GetCharset());
        } catch (CodecException ce) {
          throw new CloudStorageException(ce, "IBMStorage");
        }
      }
      set {
        try {
          obj.SetObjectData(TextEncoding.GetBytes(value, ((CryptoProviderBase)obj).GetCharset()));
        } catch (CodecException ce) {
          throw new CloudStorageException(ce, "IBMStorage");
        }
      }
    }
    /// <summary>
    /// Stores a copy of only the requested slice. For example, offset 4 and length 10 on a 20-byte
    /// array store the 10 bytes at positions 4 through 13, and later changes to the source array
    /// have no effect on them.
    /// </summary>
    public void SetObjectData(byte[] value, int offset, int length) {
      try {
        obj.SetObjectData(StringUtil.CopyBytes(value, offset, length));
      } catch (CodecException ce) {
        throw new CloudStorageException(ce, "IBMStorage");
      }
    }

    /// <summary>
    /// The delimiter string to use when listing objects.
    /// </summary>
    /// <remarks>
    /// When a ListObjects request is sent, this property can be set to a delimiter which the IBM Cloud Object Storage service will use to
    /// group similarly named objects. This delimiter is used when listings of objects are used to represent directories, where common
    /// prefixes will be returned to represent files found within a subdirectory. For example, using a delimiter of /, a key of my/subdir/myfile.txt
    /// and a prefix of my/ will show up as a ListedObject with an ObjectName of subdir/, which can be used to get subsequent sublistings.
    /// </remarks>
    [DefaultValue("")]
    [Category("IBMStorage")]
    [Description("The delimiter string to use when listing objects.")]
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public string ObjectDelimiter {
      get {
        try {
          return obj.GetObjectDelimiter();
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
      set {
        try {
          obj.SetObjectDelimiter(value);
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }

    /// <summary>
    /// A marker indicating what page of objects to return next.
    /// </summary>
    /// <remarks>
    /// This property can be used after a call to ListObjects to specify the next marker, returned after IsTruncated was true after a previous 
    /// truncated ListObjects call.
    /// </remarks>
    [Category("IBMStorage")]
    [DefaultValue("")]
    [Description("A marker indicating what page of objects to return next.")]
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public string ObjectMarker {
      get {
        try {
          return obj.GetObjectMarker();
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
      set {
        try {
          obj.SetObjectMarker(value);
        }
        catch (CodecException ce) { throw new CloudStorageException(ce, "IBMStorage"); }
      }
    }
  }

}
