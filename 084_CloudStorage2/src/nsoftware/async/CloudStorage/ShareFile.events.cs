using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
  public partial class ShareFile {
    private EventHandler<ShareFileFragmentCompleteEventArgs> fragmentCompleteHandler;
    [Description("Fires after each fragment of a resumable upload is completed.")]
    public event EventHandler<ShareFileFragmentCompleteEventArgs> OnFragmentComplete {
      add { EventHandler<ShareFileFragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<ShareFileFragmentCompleteEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<ShareFileFragmentCompleteEventArgs> current = fragmentCompleteHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref fragmentCompleteHandler, (EventHandler<ShareFileFragmentCompleteEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
      if (fragmentCompleteHandler == null) return;
      ShareFileFragmentCompleteEventArgs e = new ShareFileFragmentCompleteEventArgs();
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

    private EventHandler<ShareFileItemListEventArgs> itemListHandler;
    [Description("This event fires once for each item returned when either ListItems , ListLinkItems or GetItemInfo is called.")]
    public event EventHandler<ShareFileItemListEventArgs> OnItemList {
      add { EventHandler<ShareFileItemListEventArgs> current = itemListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref itemListHandler, (EventHandler<ShareFileItemListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<ShareFileItemListEventArgs> current = itemListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref itemListHandler, (EventHandler<ShareFileItemListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireItemList(string id, string name, string path, string creatorFirstName, string creatorLastName, int itemType, string parentId, string description, string expirationDate, string creationDate, long size) {
      if (itemListHandler == null) return;
      ShareFileItemListEventArgs e = new ShareFileItemListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Id = id;
      e._Name = name;
      e._Path = path;
      e._CreatorFirstName = creatorFirstName;
      e._CreatorLastName = creatorLastName;
      e._ItemType = itemType;
      e._ParentId = parentId;
      e._Description = description;
      e._ExpirationDate = expirationDate;
      e._CreationDate = creationDate;
      e._Size = size;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(itemListHandler, e);
        else itemListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the ItemList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<ShareFileLinkListEventArgs> linkListHandler;
    [Description("This event fires once for each link returned when ListLinks or GetLinkInfo is called.")]
    public event EventHandler<ShareFileLinkListEventArgs> OnLinkList {
      add { EventHandler<ShareFileLinkListEventArgs> current = linkListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref linkListHandler, (EventHandler<ShareFileLinkListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<ShareFileLinkListEventArgs> current = linkListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref linkListHandler, (EventHandler<ShareFileLinkListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLinkList(string id, string title, string uRL, int linkType, int accessLevel, string expirationDate, string creationDate, bool isViewOnly, int maxDownloads, int totalDownloads, bool notifyOnAccess) {
      if (linkListHandler == null) return;
      ShareFileLinkListEventArgs e = new ShareFileLinkListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Id = id;
      e._Title = title;
      e._URL = uRL;
      e._LinkType = linkType;
      e._AccessLevel = accessLevel;
      e._ExpirationDate = expirationDate;
      e._CreationDate = creationDate;
      e._IsViewOnly = isViewOnly;
      e._MaxDownloads = maxDownloads;
      e._TotalDownloads = totalDownloads;
      e._NotifyOnAccess = notifyOnAccess;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(linkListHandler, e);
        else linkListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the LinkList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<ShareFilePermissionListEventArgs> permissionListHandler;
    [Description("This event fires once for each permission returned when ListPermissions or GetPermissionInfo is called.")]
    public event EventHandler<ShareFilePermissionListEventArgs> OnPermissionList {
      add { EventHandler<ShareFilePermissionListEventArgs> current = permissionListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref permissionListHandler, (EventHandler<ShareFilePermissionListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<ShareFilePermissionListEventArgs> current = permissionListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref permissionListHandler, (EventHandler<ShareFilePermissionListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePermissionList(string folderId, string userId, bool canDelete, bool canDownload, bool canManagePermissions, bool canUpload, bool canView, bool isOwner, bool notifyOnDownload, bool notifyOnUpload) {
      if (permissionListHandler == null) return;
      ShareFilePermissionListEventArgs e = new ShareFilePermissionListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._FolderId = folderId;
      e._UserId = userId;
      e._CanDelete = canDelete;
      e._CanDownload = canDownload;
      e._CanManagePermissions = canManagePermissions;
      e._CanUpload = canUpload;
      e._CanView = canView;
      e._IsOwner = isOwner;
      e._NotifyOnDownload = notifyOnDownload;
      e._NotifyOnUpload = notifyOnUpload;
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

    private EventHandler<ShareFileUserListEventArgs> userListHandler;
    [Description("This event fires once for each user returned when ListUsers or GetUserInfo is called.")]
    public event EventHandler<ShareFileUserListEventArgs> OnUserList {
      add { EventHandler<ShareFileUserListEventArgs> current = userListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref userListHandler, (EventHandler<ShareFileUserListEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<ShareFileUserListEventArgs> current = userListHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref userListHandler, (EventHandler<ShareFileUserListEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireUserList(string id, string firstName, string lastName, string company, string email, string creationDate) {
      if (userListHandler == null) return;
      ShareFileUserListEventArgs e = new ShareFileUserListEventArgs();
      e.Charset = ((CryptoProviderBase)obj).GetCharset();
      e._Id = id;
      e._FirstName = firstName;
      e._LastName = lastName;
      e._Company = company;
      e._Email = email;
      e._CreationDate = creationDate;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) InvokeEvent(userListHandler, e);
        else userListHandler(this, e);
      }
      catch (Exception ex) {
        CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the UserList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }

    private EventHandler<ShareFileEndTransferEventArgs> endTransferHandler;
    [Description("This event fires when a document finishes transferring.")]
    public event EventHandler<ShareFileEndTransferEventArgs> OnEndTransfer {
      add { EventHandler<ShareFileEndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<ShareFileEndTransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<ShareFileEndTransferEventArgs> current = endTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref endTransferHandler, (EventHandler<ShareFileEndTransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (endTransferHandler == null) return;
      ShareFileEndTransferEventArgs e = new ShareFileEndTransferEventArgs();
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

    private EventHandler<ShareFileErrorEventArgs> errorHandler;
    [Description("Fired when information is available about errors during data delivery.")]
    public event EventHandler<ShareFileErrorEventArgs> OnError {
      add { EventHandler<ShareFileErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<ShareFileErrorEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<ShareFileErrorEventArgs> current = errorHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref errorHandler, (EventHandler<ShareFileErrorEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (errorHandler == null) return;
      ShareFileErrorEventArgs e = new ShareFileErrorEventArgs();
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

    private EventHandler<ShareFileHeaderEventArgs> headerHandler;
    [Description("Fired every time a header line comes in.")]
    public event EventHandler<ShareFileHeaderEventArgs> OnHeader {
      add { EventHandler<ShareFileHeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<ShareFileHeaderEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<ShareFileHeaderEventArgs> current = headerHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref headerHandler, (EventHandler<ShareFileHeaderEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string @value) {
      if (headerHandler == null) return;
      ShareFileHeaderEventArgs e = new ShareFileHeaderEventArgs();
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

    private EventHandler<ShareFileLogEventArgs> logHandler;
    [Description("Fired once for each log message.")]
    public event EventHandler<ShareFileLogEventArgs> OnLog {
      add { EventHandler<ShareFileLogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<ShareFileLogEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<ShareFileLogEventArgs> current = logHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref logHandler, (EventHandler<ShareFileLogEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (logHandler == null) return;
      ShareFileLogEventArgs e = new ShareFileLogEventArgs();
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

    private EventHandler<ShareFileProgressEventArgs> progressHandler;
    [Description("Fires during an upload or download to indicate transfer progress.")]
    public event EventHandler<ShareFileProgressEventArgs> OnProgress {
      add { EventHandler<ShareFileProgressEventArgs> current = progressHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref progressHandler, (EventHandler<ShareFileProgressEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<ShareFileProgressEventArgs> current = progressHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref progressHandler, (EventHandler<ShareFileProgressEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
      if (progressHandler == null) return;
      ShareFileProgressEventArgs e = new ShareFileProgressEventArgs();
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

    private EventHandler<ShareFileStartTransferEventArgs> startTransferHandler;
    [Description("This event fires when a document starts transferring (after the headers).")]
    public event EventHandler<ShareFileStartTransferEventArgs> OnStartTransfer {
      add { EventHandler<ShareFileStartTransferEventArgs> current = startTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref startTransferHandler, (EventHandler<ShareFileStartTransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<ShareFileStartTransferEventArgs> current = startTransferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref startTransferHandler, (EventHandler<ShareFileStartTransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction) {
      if (startTransferHandler == null) return;
      ShareFileStartTransferEventArgs e = new ShareFileStartTransferEventArgs();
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

    private EventHandler<ShareFileTransferEventArgs> transferHandler;
    [Description("Fired while a document transfers (delivers document).")]
    public event EventHandler<ShareFileTransferEventArgs> OnTransfer {
      add { EventHandler<ShareFileTransferEventArgs> current = transferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref transferHandler, (EventHandler<ShareFileTransferEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<ShareFileTransferEventArgs> current = transferHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref transferHandler, (EventHandler<ShareFileTransferEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] textB) {
      if (transferHandler == null) return;
      ShareFileTransferEventArgs e = new ShareFileTransferEventArgs();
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

    private EventHandler<ShareFileSSLStatusEventArgs> sslStatusHandler;
    [Description("Fired when secure connection progress messages are available.")]
    public event EventHandler<ShareFileSSLStatusEventArgs> OnSSLStatus {
      add { EventHandler<ShareFileSSLStatusEventArgs> current = sslStatusHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref sslStatusHandler, (EventHandler<ShareFileSSLStatusEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<ShareFileSSLStatusEventArgs> current = sslStatusHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref sslStatusHandler, (EventHandler<ShareFileSSLStatusEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (sslStatusHandler == null) return;
      ShareFileSSLStatusEventArgs e = new ShareFileSSLStatusEventArgs();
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

    private EventHandler<ShareFileSSLServerAuthenticationEventArgs> sslServerAuthenticationHandler;
    [Description("Fired after the server presents its certificate to the client.")]
    public event EventHandler<ShareFileSSLServerAuthenticationEventArgs> OnSSLServerAuthentication {
      add { EventHandler<ShareFileSSLServerAuthenticationEventArgs> current = sslServerAuthenticationHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref sslServerAuthenticationHandler, (EventHandler<ShareFileSSLServerAuthenticationEventArgs>)Delegate.Combine(seen, value), seen); } while (current != seen); }
      remove { EventHandler<ShareFileSSLServerAuthenticationEventArgs> current = sslServerAuthenticationHandler, seen; do { seen = current; current = Interlocked.CompareExchange(ref sslServerAuthenticationHandler, (EventHandler<ShareFileSSLServerAuthenticationEventArgs>)Delegate.Remove(seen, value), seen); } while (current != seen); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncodedB, string certSubject, string certIssuer, string status, bool[] accept) {
      if (sslServerAuthenticationHandler == null) return;
      ShareFileSSLServerAuthenticationEventArgs e = new ShareFileSSLServerAuthenticationEventArgs();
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
        ShareFileErrorEventArgs e = new ShareFileErrorEventArgs();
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
