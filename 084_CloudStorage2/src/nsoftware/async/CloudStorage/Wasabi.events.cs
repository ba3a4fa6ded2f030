using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
  public partial class Wasabi {
    private EventHandler<WasabiFragmentCompleteEventArgs> fragmentCompleteHandler;
    [Description("Fires after each part in an automatic multipart upload is complete.")]
    public event EventHandler<WasabiFragmentCompleteEventArgs> OnFragmentComplete {
      add { EventHandler<WasabiFragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<WasabiFragmentCompleteEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<WasabiFragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<WasabiFragmentCompleteEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
      if (fragmentCompleteHandler == null) return;
      WasabiFragmentCompleteEventArgs e = new WasabiFragmentCompleteEventArgs();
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

    private EventHandler<WasabiBucketListEventArgs> bucketListHandler;
    [Description("Fires once for each bucket returned when listing buckets.")]
    public event EventHandler<WasabiBucketListEventArgs> OnBucketList {
      add { EventHandler<WasabiBucketListEventArgs> current = bucketListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref bucketListHandler, (EventHandler<WasabiBucketListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<WasabiBucketListEventArgs> current = bucketListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref bucketListHandler, (EventHandler<WasabiBucketListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
      if (bucketListHandler == null) return;
      WasabiBucketListEventArgs e = new WasabiBucketListEventArgs();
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

    private EventHandler<WasabiMetadataListEventArgs> metadataListHandler;
    [Description("Fires once for each metadata item returned when object information and metadata is retrieved.")]
    public event EventHandler<WasabiMetadataListEventArgs> OnMetadataList {
      add { EventHandler<WasabiMetadataListEventArgs> current = metadataListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref metadataListHandler, (EventHandler<WasabiMetadataListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<WasabiMetadataListEventArgs> current = metadataListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref metadataListHandler, (EventHandler<WasabiMetadataListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireMetadataList(string name, string @value) {
      if (metadataListHandler == null) return;
      WasabiMetadataListEventArgs e = new WasabiMetadataListEventArgs();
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

    private EventHandler<WasabiEndTransferEventArgs> endTransferHandler;
    [Description("This event fires when a document finishes transferring.")]
    public event EventHandler<WasabiEndTransferEventArgs> OnEndTransfer {
      add { EventHandler<WasabiEndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<WasabiEndTransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<WasabiEndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<WasabiEndTransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (endTransferHandler == null) return;
      WasabiEndTransferEventArgs e = new WasabiEndTransferEventArgs();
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
    public event EventHandler<WasabiErrorEventArgs> OnError {
      add { EventHandler<WasabiErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<WasabiErrorEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<WasabiErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<WasabiErrorEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (errorHandler == null) return;
      WasabiErrorEventArgs e = new WasabiErrorEventArgs();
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

    private EventHandler<WasabiHeaderEventArgs> headerHandler;
    [Description("Fired every time a header line comes in.")]
    public event EventHandler<WasabiHeaderEventArgs> OnHeader {
      add { EventHandler<WasabiHeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<WasabiHeaderEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<WasabiHeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<WasabiHeaderEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string @value) {
      if (headerHandler == null) return;
      WasabiHeaderEventArgs e = new WasabiHeaderEventArgs();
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

    private EventHandler<WasabiLogEventArgs> logHandler;
    [Description("Fired once for each log message.")]
    public event EventHandler<WasabiLogEventArgs> OnLog {
      add { EventHandler<WasabiLogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<WasabiLogEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<WasabiLogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<WasabiLogEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (logHandler == null) return;
      WasabiLogEventArgs e = new WasabiLogEventArgs();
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
