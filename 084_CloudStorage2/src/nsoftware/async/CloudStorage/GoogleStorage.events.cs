using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
  public partial class GoogleStorage {
    private EventHandler<GoogleStorageFragmentCompleteEventArgs> fragmentCompleteHandler;
    [Description("Fires after each part in an automatic multipart upload is complete.")]
    public event EventHandler<GoogleStorageFragmentCompleteEventArgs> OnFragmentComplete {
      add { EventHandler<GoogleStorageFragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<GoogleStorageFragmentCompleteEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleStorageFragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<GoogleStorageFragmentCompleteEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
      if (fragmentCompleteHandler == null) return;
      GoogleStorageFragmentCompleteEventArgs e = new GoogleStorageFragmentCompleteEventArgs();
      e.Charset = ((CryptoProviderBase) storageClient).GetCharset();
      e._FragmentNumber = fragmentNumber;
      e._FragmentCount = fragmentCount;
      e._Interrupt = interrupt[0];
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(fragmentCompleteHandler, e);
        else fragmentCompleteHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ex.Message);
        ReportEventError(ce);
        storageClient.SetError(ce);
      }
      interrupt[0] = e._Interrupt;
    }

    private EventHandler<GoogleStorageBucketListEventArgs> bucketListHandler;
    [Description("Fires once for each bucket returned when listing buckets.")]
    public event EventHandler<GoogleStorageBucketListEventArgs> OnBucketList {
      add { EventHandler<GoogleStorageBucketListEventArgs> current = bucketListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref bucketListHandler, (EventHandler<GoogleStorageBucketListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleStorageBucketListEventArgs> current = bucketListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref bucketListHandler, (EventHandler<GoogleStorageBucketListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
      if (bucketListHandler == null) return;
      GoogleStorageBucketListEventArgs e = new GoogleStorageBucketListEventArgs();
      e.Charset = ((CryptoProviderBase) storageClient).GetCharset();
      e._BucketName = bucketName;
      e._CreationDate = creationDate;
      e._OwnerId = ownerId;
      e._OwnerName = ownerName;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(bucketListHandler, e);
        else bucketListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the BucketList event handler: " + ex.Message);
        ReportEventError(ce);
        storageClient.SetError(ce);
      }
    }

    private EventHandler<GoogleStorageMetadataListEventArgs> metadataListHandler;
    [Description("Fires once for each metadata item returned when object information and metadata is retrieved.")]
    public event EventHandler<GoogleStorageMetadataListEventArgs> OnMetadataList {
      add { EventHandler<GoogleStorageMetadataListEventArgs> current = metadataListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref metadataListHandler, (EventHandler<GoogleStorageMetadataListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleStorageMetadataListEventArgs> current = metadataListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref metadataListHandler, (EventHandler<GoogleStorageMetadataListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireMetadataList(string name, string @value) {
      if (metadataListHandler == null) return;
      GoogleStorageMetadataListEventArgs e = new GoogleStorageMetadataListEventArgs();
      e.Charset = ((CryptoProviderBase) storageClient).GetCharset();
      e._Name = name;
      e._Value = @value;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(metadataListHandler, e);
        else metadataListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the MetadataList event handler: " + ex.Message);
        ReportEventError(ce);
        storageClient.SetError(ce);
      }
    }

    private EventHandler<GoogleStorageObjectListEventArgs> objectListHandler;
    [Description("Fires once for each object, object version, or multipart upload returned when listing such items.")]
    public event EventHandler<GoogleStorageObjectListEventArgs> OnObjectList {
      add { EventHandler<GoogleStorageObjectListEventArgs> current = objectListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref objectListHandler, (EventHandler<GoogleStorageObjectListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleStorageObjectListEventArgs> current = objectListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref objectListHandler, (EventHandler<GoogleStorageObjectListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireObjectList(string bucketName, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
      if (objectListHandler == null) return;
      GoogleStorageObjectListEventArgs e = new GoogleStorageObjectListEventArgs();
      e.Charset = ((CryptoProviderBase) storageClient).GetCharset();
      e._BucketName = bucketName;
      e._ObjectName = objectName;
      e._LastModified = lastModified;
      e._Size = size;
      e._ETag = eTag;
      e._OwnerId = ownerId;
      e._OwnerName = ownerName;
      e._UploadId = uploadId;
      e._VersionId = versionId;
      e._LatestVersion = latestVersion;
      e._Deleted = deleted;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(objectListHandler, e);
        else objectListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the ObjectList event handler: " + ex.Message);
        ReportEventError(ce);
        storageClient.SetError(ce);
      }
    }

    private EventHandler<GoogleStorageEndTransferEventArgs> endTransferHandler;
    [Description("This event fires when a document finishes transferring.")]
    public event EventHandler<GoogleStorageEndTransferEventArgs> OnEndTransfer {
      add { EventHandler<GoogleStorageEndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<GoogleStorageEndTransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleStorageEndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<GoogleStorageEndTransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (endTransferHandler == null) return;
      GoogleStorageEndTransferEventArgs e = new GoogleStorageEndTransferEventArgs();
      e.Charset = ((CryptoProviderBase) storageClient).GetCharset();
      e._Direction = direction;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(endTransferHandler, e);
        else endTransferHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
        ReportEventError(ce);
        storageClient.SetError(ce);
      }
    }

    [Description("Fired when information is available about errors during data delivery.")]
    public event EventHandler<GoogleStorageErrorEventArgs> OnError {
      add { EventHandler<GoogleStorageErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<GoogleStorageErrorEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleStorageErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<GoogleStorageErrorEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (errorHandler == null) return;
      GoogleStorageErrorEventArgs e = new GoogleStorageErrorEventArgs();
      e.Charset = ((CryptoProviderBase) storageClient).GetCharset();
      e._ErrorCode = errorCode;
      e._Description = description;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(errorHandler, e);
        else errorHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
        storageClient.SetError(ce);
      }
    }

    private EventHandler<GoogleStorageHeaderEventArgs> headerHandler;
    [Description("Fired every time a header line comes in.")]
    public event EventHandler<GoogleStorageHeaderEventArgs> OnHeader {
      add { EventHandler<GoogleStorageHeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<GoogleStorageHeaderEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleStorageHeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<GoogleStorageHeaderEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string @value) {
      if (headerHandler == null) return;
      GoogleStorageHeaderEventArgs e = new GoogleStorageHeaderEventArgs();
      e.Charset = ((CryptoProviderBase) storageClient).GetCharset();
      e._Field = field;
      e._Value = @value;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(headerHandler, e);
        else headerHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
        ReportEventError(ce);
        storageClient.SetError(ce);
      }
    }

    private EventHandler<GoogleStorageLogEventArgs> logHandler;
    [Description("Fired once for each log message.")]
    public event EventHandler<GoogleStorageLogEventArgs> OnLog {
      add { EventHandler<GoogleStorageLogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<GoogleStorageLogEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleStorageLogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<GoogleStorageLogEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (logHandler == null) return;
      GoogleStorageLogEventArgs e = new GoogleStorageLogEventArgs();
      e.Charset = ((CryptoProviderBase) storageClient).GetCharset();
      e._LogLevel = logLevel;
      e._Message = message;
      e._LogType = logType;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(logHandler, e);
        else logHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
        ReportEventError(ce);
        storageClient.SetError(ce);
      }
    }
  }
}
