using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
  public partial class AzureBlob {
    private EventHandler<AzureBlobEndTransferEventArgs> endTransferHandler;
    [Description("This event fires when a document finishes transferring.")]
    public event EventHandler<AzureBlobEndTransferEventArgs> OnEndTransfer {
      add { EventHandler<AzureBlobEndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<AzureBlobEndTransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AzureBlobEndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<AzureBlobEndTransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (endTransferHandler == null) return;
      AzureBlobEndTransferEventArgs e = new AzureBlobEndTransferEventArgs();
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
    public event EventHandler<AzureBlobErrorEventArgs> OnError {
      add { EventHandler<AzureBlobErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<AzureBlobErrorEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AzureBlobErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<AzureBlobErrorEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (errorHandler == null) return;
      AzureBlobErrorEventArgs e = new AzureBlobErrorEventArgs();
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

    private EventHandler<AzureBlobHeaderEventArgs> headerHandler;
    [Description("Fired every time a header line comes in.")]
    public event EventHandler<AzureBlobHeaderEventArgs> OnHeader {
      add { EventHandler<AzureBlobHeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<AzureBlobHeaderEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AzureBlobHeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<AzureBlobHeaderEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string @value) {
      if (headerHandler == null) return;
      AzureBlobHeaderEventArgs e = new AzureBlobHeaderEventArgs();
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

    private EventHandler<AzureBlobLogEventArgs> logHandler;
    [Description("Fired once for each log message.")]
    public event EventHandler<AzureBlobLogEventArgs> OnLog {
      add { EventHandler<AzureBlobLogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<AzureBlobLogEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AzureBlobLogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<AzureBlobLogEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (logHandler == null) return;
      AzureBlobLogEventArgs e = new AzureBlobLogEventArgs();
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

    private EventHandler<AzureBlobBlobListEventArgs> blobListHandler;
    public event EventHandler<AzureBlobBlobListEventArgs> OnBlobList {
      add { EventHandler<AzureBlobBlobListEventArgs> current = blobListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref blobListHandler, (EventHandler<AzureBlobBlobListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AzureBlobBlobListEventArgs> current = blobListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref blobListHandler, (EventHandler<AzureBlobBlobListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireBlobList(string name, string container, int blobType, string snapshot, long contentLength, string contentType, string createdTime, string modifiedTime, string eTag, bool softDeleted, bool isLeased, int leaseState) {
      if (blobListHandler == null) return;
      AzureBlobBlobListEventArgs e = new AzureBlobBlobListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Name = name;
      e._Container = container;
      e._BlobType = blobType;
      e._Snapshot = snapshot;
      e._ContentLength = contentLength;
      e._ContentType = contentType;
      e._CreatedTime = createdTime;
      e._ModifiedTime = modifiedTime;
      e._ETag = eTag;
      e._SoftDeleted = softDeleted;
      e._IsLeased = isLeased;
      e._LeaseState = leaseState;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(blobListHandler, e);
        else blobListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the BlobList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<AzureBlobBlockListEventArgs> blockListHandler;
    public event EventHandler<AzureBlobBlockListEventArgs> OnBlockList {
      add { EventHandler<AzureBlobBlockListEventArgs> current = blockListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref blockListHandler, (EventHandler<AzureBlobBlockListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AzureBlobBlockListEventArgs> current = blockListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref blockListHandler, (EventHandler<AzureBlobBlockListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireBlockList(string id, int blockType, int size) {
      if (blockListHandler == null) return;
      AzureBlobBlockListEventArgs e = new AzureBlobBlockListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Id = id;
      e._BlockType = blockType;
      e._Size = size;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(blockListHandler, e);
        else blockListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the BlockList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<AzureBlobContainerListEventArgs> containerListHandler;
    public event EventHandler<AzureBlobContainerListEventArgs> OnContainerList {
      add { EventHandler<AzureBlobContainerListEventArgs> current = containerListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref containerListHandler, (EventHandler<AzureBlobContainerListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AzureBlobContainerListEventArgs> current = containerListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref containerListHandler, (EventHandler<AzureBlobContainerListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireContainerList(string name, string modifiedTime, string eTag, bool isLeased, int leaseState) {
      if (containerListHandler == null) return;
      AzureBlobContainerListEventArgs e = new AzureBlobContainerListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Name = name;
      e._ModifiedTime = modifiedTime;
      e._ETag = eTag;
      e._IsLeased = isLeased;
      e._LeaseState = leaseState;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(containerListHandler, e);
        else containerListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the ContainerList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<AzureBlobFragmentCompleteEventArgs> fragmentCompleteHandler;
    [Description("Fires after each fragment of a resumable upload is completed.")]
    public event EventHandler<AzureBlobFragmentCompleteEventArgs> OnFragmentComplete {
      add { EventHandler<AzureBlobFragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<AzureBlobFragmentCompleteEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<AzureBlobFragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<AzureBlobFragmentCompleteEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
      if (fragmentCompleteHandler == null) return;
      AzureBlobFragmentCompleteEventArgs e = new AzureBlobFragmentCompleteEventArgs();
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
  }
}
