using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
  public partial class GoogleDrive {
    private EventHandler<GoogleDriveChangeListEventArgs> changeListHandler;
    [Description("Fires once for each change when ListChanges is called.")]
    public event EventHandler<GoogleDriveChangeListEventArgs> OnChangeList {
      add { EventHandler<GoogleDriveChangeListEventArgs> current = changeListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref changeListHandler, (EventHandler<GoogleDriveChangeListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleDriveChangeListEventArgs> current = changeListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref changeListHandler, (EventHandler<GoogleDriveChangeListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireChangeList(string resourceId, string sharedDriveId, bool removed, string time, int changeType) {
      if (changeListHandler == null) return;
      GoogleDriveChangeListEventArgs e = new GoogleDriveChangeListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._ResourceId = resourceId;
      e._SharedDriveId = sharedDriveId;
      e._Removed = removed;
      e._Time = time;
      e._ChangeType = changeType;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(changeListHandler, e);
        else changeListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the ChangeList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<GoogleDriveFragmentCompleteEventArgs> fragmentCompleteHandler;
    [Description("Fires after each fragment of a resumable upload is completed.")]
    public event EventHandler<GoogleDriveFragmentCompleteEventArgs> OnFragmentComplete {
      add { EventHandler<GoogleDriveFragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<GoogleDriveFragmentCompleteEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleDriveFragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<GoogleDriveFragmentCompleteEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
      if (fragmentCompleteHandler == null) return;
      GoogleDriveFragmentCompleteEventArgs e = new GoogleDriveFragmentCompleteEventArgs();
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

    private EventHandler<GoogleDrivePermissionListEventArgs> permissionListHandler;
    [Description("This event fires once for each permission returned when listing permissions.")]
    public event EventHandler<GoogleDrivePermissionListEventArgs> OnPermissionList {
      add { EventHandler<GoogleDrivePermissionListEventArgs> current = permissionListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref permissionListHandler, (EventHandler<GoogleDrivePermissionListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleDrivePermissionListEventArgs> current = permissionListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref permissionListHandler, (EventHandler<GoogleDrivePermissionListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePermissionList(string id, int role, int permissionType, string email, string domain, bool allowFileDiscovery) {
      if (permissionListHandler == null) return;
      GoogleDrivePermissionListEventArgs e = new GoogleDrivePermissionListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Id = id;
      e._Role = role;
      e._PermissionType = permissionType;
      e._Email = email;
      e._Domain = domain;
      e._AllowFileDiscovery = allowFileDiscovery;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(permissionListHandler, e);
        else permissionListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the PermissionList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<GoogleDriveResourceListEventArgs> resourceListHandler;
    [Description("Fires once for each resource returned when listing resources.")]
    public event EventHandler<GoogleDriveResourceListEventArgs> OnResourceList {
      add { EventHandler<GoogleDriveResourceListEventArgs> current = resourceListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref resourceListHandler, (EventHandler<GoogleDriveResourceListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleDriveResourceListEventArgs> current = resourceListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref resourceListHandler, (EventHandler<GoogleDriveResourceListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireResourceList(string id, string name, string extension, string description, int resourceType, string sharedDriveId, string createdTime, string modifiedTime, long size, bool trashed) {
      if (resourceListHandler == null) return;
      GoogleDriveResourceListEventArgs e = new GoogleDriveResourceListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Id = id;
      e._Name = name;
      e._Extension = extension;
      e._Description = description;
      e._ResourceType = resourceType;
      e._SharedDriveId = sharedDriveId;
      e._CreatedTime = createdTime;
      e._ModifiedTime = modifiedTime;
      e._Size = size;
      e._Trashed = trashed;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(resourceListHandler, e);
        else resourceListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the ResourceList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<GoogleDriveSharedDriveListEventArgs> sharedDriveListHandler;
    [Description("Fires once for each shared drive returned when listing shared drives.")]
    public event EventHandler<GoogleDriveSharedDriveListEventArgs> OnSharedDriveList {
      add { EventHandler<GoogleDriveSharedDriveListEventArgs> current = sharedDriveListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref sharedDriveListHandler, (EventHandler<GoogleDriveSharedDriveListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleDriveSharedDriveListEventArgs> current = sharedDriveListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref sharedDriveListHandler, (EventHandler<GoogleDriveSharedDriveListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSharedDriveList(string id, string name, string createdTime, bool hidden, int capabilities, int restrictions) {
      if (sharedDriveListHandler == null) return;
      GoogleDriveSharedDriveListEventArgs e = new GoogleDriveSharedDriveListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Id = id;
      e._Name = name;
      e._CreatedTime = createdTime;
      e._Hidden = hidden;
      e._Capabilities = capabilities;
      e._Restrictions = restrictions;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(sharedDriveListHandler, e);
        else sharedDriveListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the SharedDriveList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<GoogleDriveEndTransferEventArgs> endTransferHandler;
    [Description("This event fires when a document finishes transferring.")]
    public event EventHandler<GoogleDriveEndTransferEventArgs> OnEndTransfer {
      add { EventHandler<GoogleDriveEndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<GoogleDriveEndTransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleDriveEndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<GoogleDriveEndTransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (endTransferHandler == null) return;
      GoogleDriveEndTransferEventArgs e = new GoogleDriveEndTransferEventArgs();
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

    private EventHandler<GoogleDriveErrorEventArgs> errorHandler;
    [Description("Fired when information is available about errors during data delivery.")]
    public event EventHandler<GoogleDriveErrorEventArgs> OnError {
      add { EventHandler<GoogleDriveErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<GoogleDriveErrorEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleDriveErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<GoogleDriveErrorEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (errorHandler == null) return;
      GoogleDriveErrorEventArgs e = new GoogleDriveErrorEventArgs();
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

    private EventHandler<GoogleDriveHeaderEventArgs> headerHandler;
    [Description("Fired every time a header line comes in.")]
    public event EventHandler<GoogleDriveHeaderEventArgs> OnHeader {
      add { EventHandler<GoogleDriveHeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<GoogleDriveHeaderEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleDriveHeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<GoogleDriveHeaderEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string @value) {
      if (headerHandler == null) return;
      GoogleDriveHeaderEventArgs e = new GoogleDriveHeaderEventArgs();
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

    private EventHandler<GoogleDriveLogEventArgs> logHandler;
    [Description("Fired once for each log message.")]
    public event EventHandler<GoogleDriveLogEventArgs> OnLog {
      add { EventHandler<GoogleDriveLogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<GoogleDriveLogEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleDriveLogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<GoogleDriveLogEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (logHandler == null) return;
      GoogleDriveLogEventArgs e = new GoogleDriveLogEventArgs();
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

    private EventHandler<GoogleDriveProgressEventArgs> progressHandler;
    [Description("Fires during an upload or download to indicate transfer progress.")]
    public event EventHandler<GoogleDriveProgressEventArgs> OnProgress {
      add { EventHandler<GoogleDriveProgressEventArgs> current = progressHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref progressHandler, (EventHandler<GoogleDriveProgressEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleDriveProgressEventArgs> current = progressHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref progressHandler, (EventHandler<GoogleDriveProgressEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
      if (progressHandler == null) return;
      GoogleDriveProgressEventArgs e = new GoogleDriveProgressEventArgs();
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

    private EventHandler<GoogleDriveStartTransferEventArgs> startTransferHandler;
    [Description("This event fires when a document starts transferring (after the headers).")]
    public event EventHandler<GoogleDriveStartTransferEventArgs> OnStartTransfer {
      add { EventHandler<GoogleDriveStartTransferEventArgs> current = startTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref startTransferHandler, (EventHandler<GoogleDriveStartTransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleDriveStartTransferEventArgs> current = startTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref startTransferHandler, (EventHandler<GoogleDriveStartTransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction) {
      if (startTransferHandler == null) return;
      GoogleDriveStartTransferEventArgs e = new GoogleDriveStartTransferEventArgs();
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

    private EventHandler<GoogleDriveTransferEventArgs> transferHandler;
    [Description("Fired while a document transfers (delivers document).")]
    public event EventHandler<GoogleDriveTransferEventArgs> OnTransfer {
      add { EventHandler<GoogleDriveTransferEventArgs> current = transferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref transferHandler, (EventHandler<GoogleDriveTransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleDriveTransferEventArgs> current = transferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref transferHandler, (EventHandler<GoogleDriveTransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] textB) {
      if (transferHandler == null) return;
      GoogleDriveTransferEventArgs e = new GoogleDriveTransferEventArgs();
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

    private EventHandler<GoogleDriveSSLStatusEventArgs> sslStatusHandler;
    [Description("Fired when secure connection progress messages are available.")]
    public event EventHandler<GoogleDriveSSLStatusEventArgs> OnSSLStatus {
      add { EventHandler<GoogleDriveSSLStatusEventArgs> current = sslStatusHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref sslStatusHandler, (EventHandler<GoogleDriveSSLStatusEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleDriveSSLStatusEventArgs> current = sslStatusHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref sslStatusHandler, (EventHandler<GoogleDriveSSLStatusEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (sslStatusHandler == null) return;
      GoogleDriveSSLStatusEventArgs e = new GoogleDriveSSLStatusEventArgs();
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

    private EventHandler<GoogleDriveSSLServerAuthenticationEventArgs> sslServerAuthenticationHandler;
    [Description("Fired after the server presents its certificate to the client.")]
    public event EventHandler<GoogleDriveSSLServerAuthenticationEventArgs> OnSSLServerAuthentication {
      add { EventHandler<GoogleDriveSSLServerAuthenticationEventArgs> current = sslServerAuthenticationHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref sslServerAuthenticationHandler, (EventHandler<GoogleDriveSSLServerAuthenticationEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<GoogleDriveSSLServerAuthenticationEventArgs> current = sslServerAuthenticationHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref sslServerAuthenticationHandler, (EventHandler<GoogleDriveSSLServerAuthenticationEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncodedB, string certSubject, string certIssuer, string status, bool[] accept) {
      if (sslServerAuthenticationHandler == null) return;
      GoogleDriveSSLServerAuthenticationEventArgs e = new GoogleDriveSSLServerAuthenticationEventArgs();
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
        GoogleDriveErrorEventArgs e = new GoogleDriveErrorEventArgs();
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
