using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
  public partial class AmazonS3 {
    private EventHandler<AmazonS3FragmentCompleteEventArgs> fragmentCompleteHandler;
    [Description("Fires after each fragment of a resumable upload is completed.")]
    public event EventHandler<AmazonS3FragmentCompleteEventArgs> OnFragmentComplete {
      add { EventHandler<AmazonS3FragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<AmazonS3FragmentCompleteEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AmazonS3FragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<AmazonS3FragmentCompleteEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
      if (fragmentCompleteHandler == null) return;
      AmazonS3FragmentCompleteEventArgs e = new AmazonS3FragmentCompleteEventArgs();
      e.Charset = obj.GetCharset();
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

    private EventHandler<AmazonS3BucketListEventArgs> bucketListHandler;
    [Description("Fires once for each bucket returned when listing buckets.")]
    public event EventHandler<AmazonS3BucketListEventArgs> OnBucketList {
      add { EventHandler<AmazonS3BucketListEventArgs> current = bucketListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref bucketListHandler, (EventHandler<AmazonS3BucketListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AmazonS3BucketListEventArgs> current = bucketListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref bucketListHandler, (EventHandler<AmazonS3BucketListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
      if (bucketListHandler == null) return;
      AmazonS3BucketListEventArgs e = new AmazonS3BucketListEventArgs();
      e.Charset = obj.GetCharset();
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

    private EventHandler<AmazonS3MetadataListEventArgs> metadataListHandler;
    [Description("Fires once for each metadata item returned when object information and metadata is retrieved.")]
    public event EventHandler<AmazonS3MetadataListEventArgs> OnMetadataList {
      add { EventHandler<AmazonS3MetadataListEventArgs> current = metadataListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref metadataListHandler, (EventHandler<AmazonS3MetadataListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AmazonS3MetadataListEventArgs> current = metadataListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref metadataListHandler, (EventHandler<AmazonS3MetadataListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireMetadataList(string name, string @value) {
      if (metadataListHandler == null) return;
      AmazonS3MetadataListEventArgs e = new AmazonS3MetadataListEventArgs();
      e.Charset = obj.GetCharset();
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

    private EventHandler<AmazonS3ObjectListEventArgs> objectListHandler;
    [Description("Fires once for each object, object version, or multipart upload returned when listing such items.")]
    public event EventHandler<AmazonS3ObjectListEventArgs> OnObjectList {
      add { EventHandler<AmazonS3ObjectListEventArgs> current = objectListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref objectListHandler, (EventHandler<AmazonS3ObjectListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AmazonS3ObjectListEventArgs> current = objectListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref objectListHandler, (EventHandler<AmazonS3ObjectListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireObjectList(string bucketName, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
      if (objectListHandler == null) return;
      AmazonS3ObjectListEventArgs e = new AmazonS3ObjectListEventArgs();
      e.Charset = obj.GetCharset();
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

    private EventHandler<AmazonS3EndTransferEventArgs> endTransferHandler;
    [Description("This event fires when a document finishes transferring.")]
    public event EventHandler<AmazonS3EndTransferEventArgs> OnEndTransfer {
      add { EventHandler<AmazonS3EndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<AmazonS3EndTransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AmazonS3EndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<AmazonS3EndTransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (endTransferHandler == null) return;
      AmazonS3EndTransferEventArgs e = new AmazonS3EndTransferEventArgs();
      e.Charset = obj.GetCharset();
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
    public event EventHandler<AmazonS3ErrorEventArgs> OnError {
      add { EventHandler<AmazonS3ErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<AmazonS3ErrorEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AmazonS3ErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<AmazonS3ErrorEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (errorHandler == null) return;
      AmazonS3ErrorEventArgs e = new AmazonS3ErrorEventArgs();
      e.Charset = obj.GetCharset();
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

    private EventHandler<AmazonS3HeaderEventArgs> headerHandler;
    [Description("Fired every time a header line comes in.")]
    public event EventHandler<AmazonS3HeaderEventArgs> OnHeader {
      add { EventHandler<AmazonS3HeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<AmazonS3HeaderEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AmazonS3HeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<AmazonS3HeaderEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string @value) {
      if (headerHandler == null) return;
      AmazonS3HeaderEventArgs e = new AmazonS3HeaderEventArgs();
      e.Charset = obj.GetCharset();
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

    private EventHandler<AmazonS3LogEventArgs> logHandler;
    [Description("Fired once for each log message.")]
    public event EventHandler<AmazonS3LogEventArgs> OnLog {
      add { EventHandler<AmazonS3LogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<AmazonS3LogEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AmazonS3LogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<AmazonS3LogEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (logHandler == null) return;
      AmazonS3LogEventArgs e = new AmazonS3LogEventArgs();
      e.Charset = obj.GetCharset();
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
