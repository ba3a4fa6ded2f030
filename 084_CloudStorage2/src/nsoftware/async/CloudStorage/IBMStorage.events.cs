using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
  public partial class IBMStorage {
    private EventHandler<IBMStorageFragmentCompleteEventArgs> fragmentCompleteHandler;
    [Description("Fires after each part in an automatic multipart upload is complete.")]
    public event EventHandler<IBMStorageFragmentCompleteEventArgs> OnFragmentComplete {
      add { EventHandler<IBMStorageFragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<IBMStorageFragmentCompleteEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<IBMStorageFragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<IBMStorageFragmentCompleteEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
      if (fragmentCompleteHandler == null) return;
      IBMStorageFragmentCompleteEventArgs e = new IBMStorageFragmentCompleteEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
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
        obj.SetError(ce);
      }
      interrupt[0] = e._Interrupt;
    }

    private EventHandler<IBMStorageBucketListEventArgs> bucketListHandler;
    [Description("Fires once for each bucket returned when listing buckets.")]
    public event EventHandler<IBMStorageBucketListEventArgs> OnBucketList {
      add { EventHandler<IBMStorageBucketListEventArgs> current = bucketListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref bucketListHandler, (EventHandler<IBMStorageBucketListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<IBMStorageBucketListEventArgs> current = bucketListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref bucketListHandler, (EventHandler<IBMStorageBucketListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
      if (bucketListHandler == null) return;
      IBMStorageBucketListEventArgs e = new IBMStorageBucketListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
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
        obj.SetError(ce);
      }
    }

    private EventHandler<IBMStorageMetadataListEventArgs> metadataListHandler;
    [Description("Fires once for each metadata item returned when object information and metadata is retrieved.")]
    public event EventHandler<IBMStorageMetadataListEventArgs> OnMetadataList {
      add { EventHandler<IBMStorageMetadataListEventArgs> current = metadataListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref metadataListHandler, (EventHandler<IBMStorageMetadataListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<IBMStorageMetadataListEventArgs> current = metadataListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref metadataListHandler, (EventHandler<IBMStorageMetadataListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireMetadataList(string name, string @value) {
      if (metadataListHandler == null) return;
      IBMStorageMetadataListEventArgs e = new IBMStorageMetadataListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Name = name;
      e._Value = @value;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(metadataListHandler, e);
        else metadataListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the MetadataList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<IBMStorageObjectListEventArgs> objectListHandler;
    [Description("Fires once for each object, object version, or multipart upload returned when listing such items.")]
    public event EventHandler<IBMStorageObjectListEventArgs> OnObjectList {
      add { EventHandler<IBMStorageObjectListEventArgs> current = objectListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref objectListHandler, (EventHandler<IBMStorageObjectListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<IBMStorageObjectListEventArgs> current = objectListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref objectListHandler, (EventHandler<IBMStorageObjectListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireObjectList(string bucketName, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
      if (objectListHandler == null) return;
      IBMStorageObjectListEventArgs e = new IBMStorageObjectListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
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
        obj.SetError(ce);
      }
    }

    private EventHandler<IBMStorageEndTransferEventArgs> endTransferHandler;
    [Description("This event fires when a document finishes transferring.")]
    public event EventHandler<IBMStorageEndTransferEventArgs> OnEndTransfer {
      add { EventHandler<IBMStorageEndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<IBMStorageEndTransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<IBMStorageEndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<IBMStorageEndTransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (endTransferHandler == null) return;
      IBMStorageEndTransferEventArgs e = new IBMStorageEndTransferEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Direction = direction;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(endTransferHandler, e);
        else endTransferHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    [Description("Fired when information is available about errors during data delivery.")]
    public event EventHandler<IBMStorageErrorEventArgs> OnError {
      add { EventHandler<IBMStorageErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<IBMStorageErrorEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<IBMStorageErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<IBMStorageErrorEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (errorHandler == null) return;
      IBMStorageErrorEventArgs e = new IBMStorageErrorEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._ErrorCode = errorCode;
      e._Description = description;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(errorHandler, e);
        else errorHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
        obj.SetError(ce);
      }
    }

    private EventHandler<IBMStorageHeaderEventArgs> headerHandler;
    [Description("Fired every time a header line comes in.")]
    public event EventHandler<IBMStorageHeaderEventArgs> OnHeader {
      add { EventHandler<IBMStorageHeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<IBMStorageHeaderEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<IBMStorageHeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<IBMStorageHeaderEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string @value) {
      if (headerHandler == null) return;
      IBMStorageHeaderEventArgs e = new IBMStorageHeaderEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Field = field;
      e._Value = @value;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(headerHandler, e);
        else headerHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<IBMStorageLogEventArgs> logHandler;
    [Description("Fired once for each log message.")]
    public event EventHandler<IBMStorageLogEventArgs> OnLog {
      add { EventHandler<IBMStorageLogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<IBMStorageLogEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<IBMStorageLogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<IBMStorageLogEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (logHandler == null) return;
      IBMStorageLogEventArgs e = new IBMStorageLogEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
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
        obj.SetError(ce);
      }
    }
  }
}
