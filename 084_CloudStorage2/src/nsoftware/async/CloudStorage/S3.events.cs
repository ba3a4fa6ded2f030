using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
  public partial class S3 {
    private EventHandler<S3FragmentCompleteEventArgs> fragmentCompleteHandler;
    [Description("This event fires after each part in an automatic multipart upload is complete.")]
    public event EventHandler<S3FragmentCompleteEventArgs> OnFragmentComplete {
      add { EventHandler<S3FragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<S3FragmentCompleteEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<S3FragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<S3FragmentCompleteEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
      if (fragmentCompleteHandler == null) return;
      S3FragmentCompleteEventArgs e = new S3FragmentCompleteEventArgs();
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

    private EventHandler<S3BucketListEventArgs> bucketListHandler;
    [Description("This event fires once for each bucket returned when listing buckets.")]
    public event EventHandler<S3BucketListEventArgs> OnBucketList {
      add { EventHandler<S3BucketListEventArgs> current = bucketListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref bucketListHandler, (EventHandler<S3BucketListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<S3BucketListEventArgs> current = bucketListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref bucketListHandler, (EventHandler<S3BucketListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
      if (bucketListHandler == null) return;
      S3BucketListEventArgs e = new S3BucketListEventArgs();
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

    private EventHandler<S3MetadataListEventArgs> metadataListHandler;
    [Description("This event fires once for each metadata item returned when object information and metadata are retrieved.")]
    public event EventHandler<S3MetadataListEventArgs> OnMetadataList {
      add { EventHandler<S3MetadataListEventArgs> current = metadataListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref metadataListHandler, (EventHandler<S3MetadataListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<S3MetadataListEventArgs> current = metadataListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref metadataListHandler, (EventHandler<S3MetadataListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireMetadataList(string name, string @value) {
      if (metadataListHandler == null) return;
      S3MetadataListEventArgs e = new S3MetadataListEventArgs();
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

    private EventHandler<S3ObjectListEventArgs> objectListHandler;
    [Description("This event fires once for each object, object version, or multipart upload returned when listing such items.")]
    public event EventHandler<S3ObjectListEventArgs> OnObjectList {
      add { EventHandler<S3ObjectListEventArgs> current = objectListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref objectListHandler, (EventHandler<S3ObjectListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<S3ObjectListEventArgs> current = objectListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref objectListHandler, (EventHandler<S3ObjectListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireObjectList(string bucketName, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
      if (objectListHandler == null) return;
      S3ObjectListEventArgs e = new S3ObjectListEventArgs();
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

    private EventHandler<S3PrefixListEventArgs> prefixListHandler;
    [Description("This event fires once for each common prefix returned when listing objects.")]
    public event EventHandler<S3PrefixListEventArgs> OnPrefixList {
      add { EventHandler<S3PrefixListEventArgs> current = prefixListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref prefixListHandler, (EventHandler<S3PrefixListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<S3PrefixListEventArgs> current = prefixListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref prefixListHandler, (EventHandler<S3PrefixListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePrefixList(string bucketName, string prefix) {
      if (prefixListHandler == null) return;
      S3PrefixListEventArgs e = new S3PrefixListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._BucketName = bucketName;
      e._Prefix = prefix;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(prefixListHandler, e);
        else prefixListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the PrefixList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<S3PartListEventArgs> partListHandler;
    [Description("This event fires once for every part returned when listing a multipart upload's parts.")]
    public event EventHandler<S3PartListEventArgs> OnPartList {
      add { EventHandler<S3PartListEventArgs> current = partListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref partListHandler, (EventHandler<S3PartListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<S3PartListEventArgs> current = partListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref partListHandler, (EventHandler<S3PartListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePartList(int partNumber, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName) {
      if (partListHandler == null) return;
      S3PartListEventArgs e = new S3PartListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._PartNumber = partNumber;
      e._ObjectName = objectName;
      e._LastModified = lastModified;
      e._Size = size;
      e._ETag = eTag;
      e._OwnerId = ownerId;
      e._OwnerName = ownerName;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(partListHandler, e);
        else partListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the PartList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<S3EndTransferEventArgs> endTransferHandler;
    [Description("This event fires when a document finishes transferring.")]
    public event EventHandler<S3EndTransferEventArgs> OnEndTransfer {
      add { EventHandler<S3EndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<S3EndTransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<S3EndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<S3EndTransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (endTransferHandler == null) return;
      S3EndTransferEventArgs e = new S3EndTransferEventArgs();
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

    private EventHandler<S3ErrorEventArgs> errorHandler;
    [Description("Fired when information is available about errors during data delivery.")]
    public event EventHandler<S3ErrorEventArgs> OnError {
      add { EventHandler<S3ErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<S3ErrorEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<S3ErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<S3ErrorEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (errorHandler == null) return;
      S3ErrorEventArgs e = new S3ErrorEventArgs();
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

    private EventHandler<S3HeaderEventArgs> headerHandler;
    [Description("Fired every time a header line comes in.")]
    public event EventHandler<S3HeaderEventArgs> OnHeader {
      add { EventHandler<S3HeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<S3HeaderEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<S3HeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<S3HeaderEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string @value) {
      if (headerHandler == null) return;
      S3HeaderEventArgs e = new S3HeaderEventArgs();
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

    private EventHandler<S3LogEventArgs> logHandler;
    [Description("Fired once for each log message.")]
    public event EventHandler<S3LogEventArgs> OnLog {
      add { EventHandler<S3LogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<S3LogEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<S3LogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<S3LogEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (logHandler == null) return;
      S3LogEventArgs e = new S3LogEventArgs();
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

    private EventHandler<S3ProgressEventArgs> progressHandler;
    [Description("This event fires during an upload or download to indicate transfer progress.")]
    public event EventHandler<S3ProgressEventArgs> OnProgress {
      add { EventHandler<S3ProgressEventArgs> current = progressHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref progressHandler, (EventHandler<S3ProgressEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<S3ProgressEventArgs> current = progressHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref progressHandler, (EventHandler<S3ProgressEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
      if (progressHandler == null) return;
      S3ProgressEventArgs e = new S3ProgressEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Direction = direction;
      e._BytesTransferred = bytesTransferred;
      e._TotalBytes = totalBytes;
      e._PercentDone = percentDone;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(progressHandler, e);
        else progressHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<S3StartTransferEventArgs> startTransferHandler;
    [Description("This event fires when a document starts transferring (after the headers).")]
    public event EventHandler<S3StartTransferEventArgs> OnStartTransfer {
      add { EventHandler<S3StartTransferEventArgs> current = startTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref startTransferHandler, (EventHandler<S3StartTransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<S3StartTransferEventArgs> current = startTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref startTransferHandler, (EventHandler<S3StartTransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction) {
      if (startTransferHandler == null) return;
      S3StartTransferEventArgs e = new S3StartTransferEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Direction = direction;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(startTransferHandler, e);
        else startTransferHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<S3TransferEventArgs> transferHandler;
    [Description("Fired while a document transfers (delivers document).")]
    public event EventHandler<S3TransferEventArgs> OnTransfer {
      add { EventHandler<S3TransferEventArgs> current = transferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref transferHandler, (EventHandler<S3TransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<S3TransferEventArgs> current = transferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref transferHandler, (EventHandler<S3TransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] textB) {
      if (transferHandler == null) return;
      S3TransferEventArgs e = new S3TransferEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Direction = direction;
      e._BytesTransferred = bytesTransferred;
      e._PercentDone = percentDone;
      e._TextB = textB;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(transferHandler, e);
        else transferHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<S3SSLStatusEventArgs> sslStatusHandler;
    [Description("Fired when secure connection progress messages are available.")]
    public event EventHandler<S3SSLStatusEventArgs> OnSSLStatus {
      add { EventHandler<S3SSLStatusEventArgs> current = sslStatusHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref sslStatusHandler, (EventHandler<S3SSLStatusEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<S3SSLStatusEventArgs> current = sslStatusHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref sslStatusHandler, (EventHandler<S3SSLStatusEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (sslStatusHandler == null) return;
      S3SSLStatusEventArgs e = new S3SSLStatusEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Message = message;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(sslStatusHandler, e);
        else sslStatusHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<S3SSLServerAuthenticationEventArgs> sslServerAuthenticationHandler;
    [Description("Fired after the server presents its certificate to the client.")]
    public event EventHandler<S3SSLServerAuthenticationEventArgs> OnSSLServerAuthentication {
      add { EventHandler<S3SSLServerAuthenticationEventArgs> current = sslServerAuthenticationHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref sslServerAuthenticationHandler, (EventHandler<S3SSLServerAuthenticationEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<S3SSLServerAuthenticationEventArgs> current = sslServerAuthenticationHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref sslServerAuthenticationHandler, (EventHandler<S3SSLServerAuthenticationEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncodedB, string certSubject, string certIssuer, string status, bool[] accept) {
      if (sslServerAuthenticationHandler == null) return;
      S3SSLServerAuthenticationEventArgs e = new S3SSLServerAuthenticationEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._CertEncodedB = certEncodedB;
      e._CertSubject = certSubject;
      e._CertIssuer = certIssuer;
      e._Status = status;
      e._Accept = accept[0];
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(sslServerAuthenticationHandler, e);
        else sslServerAuthenticationHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
      accept[0] = e._Accept;
    }

    /// <summary>Reports a handler's failure through the error event, on the current thread.</summary>
    private void ReportEventError(CodecException ce) {
      if (errorHandler != null) {
        S3ErrorEventArgs e = new S3ErrorEventArgs();
        e._ErrorCode = ce.GetCode();
        e._Description = ce.GetText();
        errorHandler(this, e);
      }
    }

    private SynchronizationContext invoker;

    [Browsable(true)]
    [DefaultValue(null)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    public SynchronizationContext InvokeThrough {
      get { return invoker; }
      set { invoker = value; }
    }

    /// <summary>Runs a handler on the invoker's context and waits until it has run.</summary>
    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
      lock (syncObj) {
        bool finished = false;
        System.Exception handlerError = null;
        invoker.Post(delegate(object state) {
          try {
            onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
          }
          catch (System.Exception ex)
          {
              handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
          }
          finally {
            finished = true;
          }
        }, null);
        while (!finished) {
          NetHelpers.DelayMilliseconds(syncObj, 10);
        }
        if (handlerError != null) throw handlerError;
      }
    }
  }
}
