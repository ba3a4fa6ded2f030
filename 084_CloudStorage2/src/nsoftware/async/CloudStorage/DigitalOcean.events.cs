using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
  public partial class DigitalOcean {
    private EventHandler<DigitalOceanFragmentCompleteEventArgs> fragmentCompleteHandler;
    [Description("Fires after each part in an automatic multipart upload is complete.")]
    public event EventHandler<DigitalOceanFragmentCompleteEventArgs> OnFragmentComplete {
      add { EventHandler<DigitalOceanFragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<DigitalOceanFragmentCompleteEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<DigitalOceanFragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<DigitalOceanFragmentCompleteEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
      if (fragmentCompleteHandler == null) return;
      DigitalOceanFragmentCompleteEventArgs e = new DigitalOceanFragmentCompleteEventArgs();
      e.Charset = ((CryptoProviderBase) obj).GetCharset();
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

    private EventHandler<DigitalOceanBucketListEventArgs> bucketListHandler;
    [Description("Fires once for each bucket returned when listing buckets.")]
    public event EventHandler<DigitalOceanBucketListEventArgs> OnBucketList {
      add { EventHandler<DigitalOceanBucketListEventArgs> current = bucketListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref bucketListHandler, (EventHandler<DigitalOceanBucketListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<DigitalOceanBucketListEventArgs> current = bucketListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref bucketListHandler, (EventHandler<DigitalOceanBucketListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
      if (bucketListHandler == null) return;
      DigitalOceanBucketListEventArgs e = new DigitalOceanBucketListEventArgs();
      e.Charset = ((CryptoProviderBase) obj).GetCharset();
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

    private EventHandler<DigitalOceanMetadataListEventArgs> metadataListHandler;
    [Description("Fires once for each metadata item returned when object information and metadata is retrieved.")]
    public event EventHandler<DigitalOceanMetadataListEventArgs> OnMetadataList {
      add { EventHandler<DigitalOceanMetadataListEventArgs> current = metadataListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref metadataListHandler, (EventHandler<DigitalOceanMetadataListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<DigitalOceanMetadataListEventArgs> current = metadataListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref metadataListHandler, (EventHandler<DigitalOceanMetadataListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireMetadataList(string name, string @value) {
      if (metadataListHandler == null) return;
      DigitalOceanMetadataListEventArgs e = new DigitalOceanMetadataListEventArgs();
      e.Charset = ((CryptoProviderBase) obj).GetCharset();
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

    private EventHandler<DigitalOceanObjectListEventArgs> objectListHandler;
    [Description("Fires once for each object, object version, or multipart upload returned when listing such items.")]
    public event EventHandler<DigitalOceanObjectListEventArgs> OnObjectList {
      add { EventHandler<DigitalOceanObjectListEventArgs> current = objectListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref objectListHandler, (EventHandler<DigitalOceanObjectListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<DigitalOceanObjectListEventArgs> current = objectListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref objectListHandler, (EventHandler<DigitalOceanObjectListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireObjectList(string bucketName, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
      if (objectListHandler == null) return;
      DigitalOceanObjectListEventArgs e = new DigitalOceanObjectListEventArgs();
      e.Charset = ((CryptoProviderBase) obj).GetCharset();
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

    private EventHandler<DigitalOceanEndTransferEventArgs> endTransferHandler;
    [Description("This event fires when a document finishes transferring.")]
    public event EventHandler<DigitalOceanEndTransferEventArgs> OnEndTransfer {
      add { EventHandler<DigitalOceanEndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<DigitalOceanEndTransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<DigitalOceanEndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<DigitalOceanEndTransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (endTransferHandler == null) return;
      DigitalOceanEndTransferEventArgs e = new DigitalOceanEndTransferEventArgs();
      e.Charset = ((CryptoProviderBase) obj).GetCharset();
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
    public event EventHandler<DigitalOceanErrorEventArgs> OnError {
      add { EventHandler<DigitalOceanErrorEventArgs> current = errorEvent, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorEvent, (EventHandler<DigitalOceanErrorEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<DigitalOceanErrorEventArgs> current = errorEvent, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorEvent, (EventHandler<DigitalOceanErrorEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (errorEvent == null) return;
      DigitalOceanErrorEventArgs e = new DigitalOceanErrorEventArgs();
      e.Charset = ((CryptoProviderBase) obj).GetCharset();
      e._ErrorCode = errorCode;
      e._Description = description;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(errorEvent, e);
        else errorEvent(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
        obj.SetError(ce);
      }
    }

    private EventHandler<DigitalOceanHeaderEventArgs> headerHandler;
    [Description("Fired every time a header line comes in.")]
    public event EventHandler<DigitalOceanHeaderEventArgs> OnHeader {
      add { EventHandler<DigitalOceanHeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<DigitalOceanHeaderEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<DigitalOceanHeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<DigitalOceanHeaderEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string @value) {
      if (headerHandler == null) return;
      DigitalOceanHeaderEventArgs e = new DigitalOceanHeaderEventArgs();
      e.Charset = ((CryptoProviderBase) obj).GetCharset();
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

    private EventHandler<DigitalOceanLogEventArgs> logHandler;
    [Description("Fired once for each log message.")]
    public event EventHandler<DigitalOceanLogEventArgs> OnLog {
      add { EventHandler<DigitalOceanLogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<DigitalOceanLogEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<DigitalOceanLogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<DigitalOceanLogEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (logHandler == null) return;
      DigitalOceanLogEventArgs e = new DigitalOceanLogEventArgs();
      e.Charset = ((CryptoProviderBase) obj).GetCharset();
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
