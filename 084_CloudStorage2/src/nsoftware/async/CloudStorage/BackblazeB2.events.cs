using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
  public partial class BackblazeB2 {
    private EventHandler<BackblazeB2EndTransferEventArgs> endTransferHandler;
    [Description("This event fires when a document finishes transferring.")]
    public event EventHandler<BackblazeB2EndTransferEventArgs> OnEndTransfer {
      add { EventHandler<BackblazeB2EndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<BackblazeB2EndTransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<BackblazeB2EndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<BackblazeB2EndTransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (endTransferHandler == null) return;
      BackblazeB2EndTransferEventArgs e = new BackblazeB2EndTransferEventArgs();
      e.Charset = ((CloudStorage2.CryptoProviderBase)obj).GetCharset();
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
    public event EventHandler<BackblazeB2ErrorEventArgs> OnError {
      add { EventHandler<BackblazeB2ErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<BackblazeB2ErrorEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<BackblazeB2ErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<BackblazeB2ErrorEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (errorHandler == null) return;
      BackblazeB2ErrorEventArgs e = new BackblazeB2ErrorEventArgs();
      e.Charset = ((CloudStorage2.CryptoProviderBase)obj).GetCharset();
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

    private EventHandler<BackblazeB2HeaderEventArgs> headerHandler;
    [Description("Fired every time a header line comes in.")]
    public event EventHandler<BackblazeB2HeaderEventArgs> OnHeader {
      add { EventHandler<BackblazeB2HeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<BackblazeB2HeaderEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<BackblazeB2HeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<BackblazeB2HeaderEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string @value) {
      if (headerHandler == null) return;
      BackblazeB2HeaderEventArgs e = new BackblazeB2HeaderEventArgs();
      e.Charset = ((CloudStorage2.CryptoProviderBase)obj).GetCharset();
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

    private EventHandler<BackblazeB2LogEventArgs> logHandler;
    [Description("Fired once for each log message.")]
    public event EventHandler<BackblazeB2LogEventArgs> OnLog {
      add { EventHandler<BackblazeB2LogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<BackblazeB2LogEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<BackblazeB2LogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<BackblazeB2LogEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (logHandler == null) return;
      BackblazeB2LogEventArgs e = new BackblazeB2LogEventArgs();
      e.Charset = ((CloudStorage2.CryptoProviderBase)obj).GetCharset();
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

    private EventHandler<BackblazeB2AppKeyListEventArgs> appKeyListHandler;
    [Description("Fires once for each application key returned when listing application keys.")]
    public event EventHandler<BackblazeB2AppKeyListEventArgs> OnAppKeyList {
      add { EventHandler<BackblazeB2AppKeyListEventArgs> current = appKeyListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref appKeyListHandler, (EventHandler<BackblazeB2AppKeyListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<BackblazeB2AppKeyListEventArgs> current = appKeyListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref appKeyListHandler, (EventHandler<BackblazeB2AppKeyListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireAppKeyList(string keyId, string keyName, string capabilities, string allowedBucketId, string allowedPrefix, long expirationTime) {
      if (appKeyListHandler == null) return;
      BackblazeB2AppKeyListEventArgs e = new BackblazeB2AppKeyListEventArgs();
      e.Charset = ((CloudStorage2.CryptoProviderBase)obj).GetCharset();
      e._KeyId = keyId;
      e._KeyName = keyName;
      e._Capabilities = capabilities;
      e._AllowedBucketId = allowedBucketId;
      e._AllowedPrefix = allowedPrefix;
      e._ExpirationTime = expirationTime;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(appKeyListHandler, e);
        else appKeyListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the AppKeyList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<BackblazeB2BucketListEventArgs> bucketListHandler;
    [Description("Fires once for each bucket returned when listing buckets.")]
    public event EventHandler<BackblazeB2BucketListEventArgs> OnBucketList {
      add { EventHandler<BackblazeB2BucketListEventArgs> current = bucketListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref bucketListHandler, (EventHandler<BackblazeB2BucketListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<BackblazeB2BucketListEventArgs> current = bucketListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref bucketListHandler, (EventHandler<BackblazeB2BucketListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireBucketList(string id, string name, string kind, long revision) {
      if (bucketListHandler == null) return;
      BackblazeB2BucketListEventArgs e = new BackblazeB2BucketListEventArgs();
      e.Charset = ((CloudStorage2.CryptoProviderBase)obj).GetCharset();
      e._Id = id;
      e._Name = name;
      e._Kind = kind;
      e._Revision = revision;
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

    private EventHandler<BackblazeB2FileListEventArgs> fileListHandler;
    [Description("Fires once for each file returned when listing files.")]
    public event EventHandler<BackblazeB2FileListEventArgs> OnFileList {
      add { EventHandler<BackblazeB2FileListEventArgs> current = fileListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fileListHandler, (EventHandler<BackblazeB2FileListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<BackblazeB2FileListEventArgs> current = fileListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fileListHandler, (EventHandler<BackblazeB2FileListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFileList(string id, string name, string bucketId, long size, string contentType, long createdTime, long modifiedTime, string kind, string sHA1Hash) {
      if (fileListHandler == null) return;
      BackblazeB2FileListEventArgs e = new BackblazeB2FileListEventArgs();
      e.Charset = ((CloudStorage2.CryptoProviderBase)obj).GetCharset();
      e._Id = id;
      e._Name = name;
      e._BucketId = bucketId;
      e._Size = size;
      e._ContentType = contentType;
      e._CreatedTime = createdTime;
      e._ModifiedTime = modifiedTime;
      e._Kind = kind;
      e._SHA1Hash = sHA1Hash;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(fileListHandler, e);
        else fileListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the FileList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }
  }
}
