/*
 * Exposes a cloud file-transfer client as a designer-friendly Component. Every property and method
 * forwards to one internal CloudTransferClient, rethrowing its CryptoException as
 * CloudStorageException. The client is created with a reference back to this object and reports
 * activity through the public Fire* methods. Each Fire* method builds the matching event-args
 * object and raises the event, either directly or marshalled onto the InvokeThrough
 * SynchronizationContext. A license check runs in the constructor and again before the first
 * operation or configuration call.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using IPWorksInternal = CloudStorage2;

namespace nsoftware.CloudStorage {
  /// <summary>
  /// DefaultEvent names the event a designer opens when the component is double-clicked.
  /// LicenseProvider makes LicenseManager.Validate(typeof(CloudFiles), ...) consult
  /// CloudFilesExtraValues.
  /// </summary>
  [DefaultEvent("OnTransfer"),
  LicenseProvider(typeof(CloudFilesExtraValues))]
  public class CloudFiles : System.ComponentModel.Component , IPWorksInternal.IDirListEvents, IPWorksInternal.ISslEventSink {
  /// <summary>
  /// Key passed to both LicenseManager.LockContext and UnlockContext; the two calls must use this
  /// same object, or the process-wide license context is never unlocked.
  /// </summary>
  private readonly static object licenseManagerLock = new object();
  /// <summary>
  /// Cached context value read by GetHttpContext; it is declared null here.
  /// </summary>
  private static object httpCtx = null;
    /// <summary>
    /// Returns the cached context object if there is one, otherwise whatever GetHttpContextBase
    /// yields. Any exception is swallowed and turned into null, so the constructor's check never
    /// throws from here.
    /// </summary>
    private static object GetHttpContext()
    {
      try {
        object ret = httpCtx;
        return ret == null ? GetHttpContextBase() : ret;
      } catch(Exception) {
        return null;
      }
    }

    /// <summary>
    /// Fallback for GetHttpContext; as written it returns null.
    /// </summary>
    private static object GetHttpContextBase() { 
      return null;
    }

    /// <summary>
    /// The parameterless, key-only and container-only constructors all funnel into the two-argument
    /// constructor with null for whatever is not supplied.
    /// </summary>
    public CloudFiles()
      : this((System.ComponentModel.IContainer) null, (string) null) {
    }

    public CloudFiles(string rtk)
      : this((System.ComponentModel.IContainer) null, rtk) {
    }

    public CloudFiles(System.ComponentModel.IContainer container)
      : this(container, (string) null) {
    }

    /// <summary>
    /// Set by RTKCheck after LicenseHelper2.G has returned, so the runtime-key check runs at most
    /// once per instance after it succeeds.
    /// </summary>
    private bool rtk_pass = false;
    /// <summary>
    /// Builds the client and applies start values first, then runs licensing. A non-null rtk takes
    /// the explicit-key path. Otherwise validation goes through LicenseManager, and the License it
    /// returns is kept in lob so Dispose can release it.
    /// </summary>
    public CloudFiles(System.ComponentModel.IContainer container, string rtk) {
      // Registering with a container lets the container dispose this component along with its
      // other members.
      if( container != null ) container.Add(this);
      try {
        // Lock object created before the client, because the client receives it and InvokeEvent
        // also locks and waits on it.
        syncObj = new object();
        // Passing this gives the client the IDirListEvents and ISslEventSink callbacks, which
        // reach the Fire* methods below.
        obj=new IPWorksInternal.CloudTransferClient(this, syncObj);
        ((IPWorksInternal.CryptoBase) (this.obj)).SetLabel("CloudStorage");
        this.obj.SetDescription("9046");
        // These calls match the property setters: GetStringLength is what Authorization's setter
        // calls, SetTransferMode is EncryptionAlgorithm's, SetThreadCulture is LocalFile's, and so
        // on through Timeout. A new instance therefore starts as if Authorization, LocalFile,
        // RemoteFile and RemotePath were set to "", EncryptionAlgorithm and SSLProvider to 0, and
        // Overwrite to false.
        this.obj.GetStringLength("");
        this.obj.SetTransferMode(0);
        this.obj.SetThreadCulture("");
        this.obj.SetOverwrite(false);
        this.obj.SetRemoteFilePath("");
        this.obj.ChangeDirectory("");
        this.obj.SetTransferBufferSize(0);
        // 60 here matches the DefaultValue(60) on Timeout, so the designer treats a fresh instance
        // as unchanged. A CryptoException anywhere in this setup is swallowed and construction
        // continues into licensing.
        this.obj.SetTimeoutSeconds((int) (60));
      } catch(IPWorksInternal.CryptoException) { }
// Three licensing paths. An explicit key is stored and checked immediately. If a context object
// exists and the LicenseManager is in runtime mode, validation runs under a temporary runtime
// context with failures ignored. In every other case Validate runs normally, and a failure
// propagates out of the constructor.
if (rtk is object)
{ this.rtk = rtk; RTKCheck(); } else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        // LicenseManager.CurrentContext is process-wide, so the swap below is serialized on the
        // LicenseManager type object.
        lock (typeof(System.ComponentModel.LicenseManager)) {
          // Saved so the finally block can put the caller's context back whatever Validate does.
          System.ComponentModel.LicenseContext savedLicCtx = System.ComponentModel.LicenseManager.CurrentContext;
          try {
            System.ComponentModel.LicenseManager.CurrentContext = new IPWorksInternal.RuntimeLicenseContext();
            // LockContext stops other code from replacing CurrentContext until UnlockContext is
            // called with the same key.
            System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
            // The returned License is not stored on this path, so lob stays null and MyDispose has
            // nothing to release for it.
            System.ComponentModel.LicenseManager.Validate(typeof(CloudFiles), this);
          }
          catch (Exception) { }
          finally {
            // Unlock happens before the restore, because setting CurrentContext while it is locked
            // with another key would fail.
            System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.CurrentContext = savedLicCtx;
          }
        }
      } else lob = System.ComponentModel.LicenseManager.Validate(typeof(CloudFiles), this);
    }

#region Properties
    /// <summary>
    /// Display-only property: the getter returns a fixed build string and the setter discards any
    /// value, so the designer can show it without persisting anything.
    /// </summary>
    [Description("Information about the component. Click to visit the product web page."),
    DefaultValue("Cloud Storage 2024 - www.storagevendor.example"),
    System.ComponentModel.ParenthesizePropertyName(true),
    Editor(typeof(AboutCloudFilesTypeEditor), typeof(UITypeEditor))]
    public string About {
      get { return "Cloud Storage 2024 [Build 9046]"; }
      set { }
    }

    /// <summary>
    /// Hidden from the property grid. Content serialization still lets the designer write the key
    /// into generated code.
    /// </summary>
    [Description("Runtime license key (derived automatically from the development license)."), Category("CloudFiles"), DefaultValue(""),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(false)]
    public string RuntimeLicense {
      // A non-empty stored key is returned as is. Otherwise a key is requested from LicenseHelper2
      // and cached in rtk, with exceptions ignored. Null is reported as "", so callers never
      // receive null.
      get {
      if (rtk is object && rtk.Length > 0) return rtk; else {
        try {
          int ret_code = 0;
          rtk = IPWorksInternal.LicenseHelper2.C((int) (30),typeof(CloudFiles), ref ret_code);
        }
        catch(Exception) { }
        // If LicenseHelper2.C threw or returned null, rtk stays null and "" is returned; the next
        // read tries again.
        return rtk != null ? rtk : "";
      }
      }
      // Null or "" leaves the stored key unchanged. Any other text replaces it. The value "-" is
      // stored by the first test and then cleared to null by the second, so assigning "-" forgets
      // the key and makes the getter request one again.
      set {
        if (value is object && value.Length > 0) { rtk = value; }
                        if(value == "-") rtk = null;
      }
    }

    /// <summary>
    /// Runs LicenseHelper2.G once with the current key. Because rtk_pass is set only after G
    /// returns, a throwing check is retried on the next operation.
    /// </summary>
    private void RTKCheck() {
      if( !rtk_pass ) {
        IPWorksInternal.LicenseHelper2.G((int) (30),typeof(CloudFiles), rtk);
        rtk_pass = true;
      }
    }

    /// <summary>
    /// Releases the License obtained in the constructor and then the client. lob is nulled so a
    /// second Dispose does not release it twice.
    /// </summary>
    private void MyDispose()
    {
      if (lob != null)
      {
        lob.Dispose();
        lob = null;
      }
      if(obj != null) obj.Dispose();
    }

    /// <summary>
    /// The finally block makes sure Component's own disposal runs even if releasing the license or
    /// the client throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try {
        MyDispose();
      } finally {
        base.Dispose(disposing);
      }
    }

    #endregion
    #region Events

    /// <summary>
    /// Each event below keeps its own private delegate field. add and remove combine and remove
    /// delegates on that field, and Fire* reads it.
    /// </summary>
    public delegate void OnDirListHandler(object sender, CloudFilesDirListEventArgs e);
    [Description("Fired when a directory entry is received.")]
    public event OnDirListHandler OnDirList {
      add { dirListHandler = (OnDirListHandler) System.Delegate.Combine(dirListHandler, value); }
      remove { dirListHandler = (OnDirListHandler) System.Delegate.Remove(dirListHandler, value); }
    }
    OnDirListHandler dirListHandler;

    /// <summary>
    /// Called by the client for every directory entry. The args object is built only when a handler
    /// is attached, so an unhandled event costs nothing.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDirList(string fileName, bool isDir, long fileSize, string fileTime) {
      if (dirListHandler != null)
      {
        CloudFilesDirListEventArgs e = new CloudFilesDirListEventArgs();
        // Charset comes from the client at fire time, so the args reflect whatever charset the
        // client is currently using.
        e.Charset = ((IPWorksInternal.CryptoBase) (this.obj)).GetCharsetName();
        e._FileName = fileName;
        e._IsDir = isDir;
        e._FileSize = fileSize;
        e._FileTime = fileTime;
        // When InvokeThrough is set and the caller is not already on that context, the handler
        // runs there through InvokeEvent. Otherwise it runs on the calling thread. A handler
        // exception is wrapped with code -1, reported to OnError and recorded on the client with
        // SetError instead of escaping into the client.
        try {if (invoker is object && invoker != System.Threading.SynchronizationContext.Current){InvokeEvent(dirListHandler, e);}else dirListHandler(this, e);} catch(Exception ex) {IPWorksInternal.CryptoException ce = new IPWorksInternal.CryptoException(ex, -1, "An unhandled error occurred in the DirList event handler: " + ex.Message);ReportEventError(ce);this.obj.SetError(ce); }
      }
    }

    public delegate void OnEndTransferHandler(object sender, CloudFilesEndTransferEventArgs e);
    [Description("This event fires when a document finishes transferring.")]
    public event OnEndTransferHandler OnEndTransfer {
      add { endTransferHandler = (OnEndTransferHandler) System.Delegate.Combine(endTransferHandler, value); }
      remove { endTransferHandler = (OnEndTransferHandler) System.Delegate.Remove(endTransferHandler, value); }
    }
    OnEndTransferHandler endTransferHandler;

    /// <summary>
    /// Fired once a document has finished, with the direction value the client supplies.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (endTransferHandler != null)
      {
        CloudFilesEndTransferEventArgs e = new CloudFilesEndTransferEventArgs();
        e.Charset = ((IPWorksInternal.CryptoBase) (this.obj)).GetCharsetName();
        e._Direction = direction;
        // Same dispatch and error path as FireDirList: marshal when needed, then report any
        // handler exception through OnError and SetError.
        try {if (invoker is object && invoker != System.Threading.SynchronizationContext.Current){InvokeEvent(endTransferHandler, e);}else endTransferHandler(this, e);} catch(Exception ex) {IPWorksInternal.CryptoException ce = new IPWorksInternal.CryptoException(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);ReportEventError(ce);this.obj.SetError(ce); }
      }
    }

    public delegate void OnErrorHandler(object sender, CloudFilesErrorEventArgs e);
    [Description("Fired when information is available about errors during data delivery.")]
    public event OnErrorHandler OnError {
      add { errorHandler = (OnErrorHandler) System.Delegate.Combine(errorHandler, value); }
      remove { errorHandler = (OnErrorHandler) System.Delegate.Remove(errorHandler, value); }
    }
    OnErrorHandler errorHandler;

    /// <summary>
    /// Raised by the client for errors during delivery; also the target of ReportEventError for
    /// failures in the other handlers.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (errorHandler != null)
      {
        CloudFilesErrorEventArgs e = new CloudFilesErrorEventArgs();
        e.Charset = ((IPWorksInternal.CryptoBase) (this.obj)).GetCharsetName();
        e._ErrorCode = errorCode;
        e._Description = description;
        // Unlike the other Fire* methods, this one does not call ReportEventError. A throwing
        // Error handler is therefore not re-entered; its exception is only recorded with SetError.
        try {if (invoker is object && invoker != System.Threading.SynchronizationContext.Current){InvokeEvent(errorHandler, e);}else errorHandler(this, e);} catch(Exception ex) {IPWorksInternal.CryptoException ce = new IPWorksInternal.CryptoException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);this.obj.SetError(ce); }
      }
    }

    public delegate void OnLogHandler(object sender, CloudFilesLogEventArgs e);
    [Description("Fired once for each log message.")]
    public event OnLogHandler OnLog {
      add { logHandler = (OnLogHandler) System.Delegate.Combine(logHandler, value); }
      remove { logHandler = (OnLogHandler) System.Delegate.Remove(logHandler, value); }
    }
    OnLogHandler logHandler;

    /// <summary>
    /// One call per log message. Level, message and type are copied into the args unchanged.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (logHandler != null)
      {
        CloudFilesLogEventArgs e = new CloudFilesLogEventArgs();
        e.Charset = ((IPWorksInternal.CryptoBase) (this.obj)).GetCharsetName();
        e._LogLevel = logLevel;
        e._Message = message;
        e._LogType = logType;
        // Handler failures are reported like the other events. If an Error handler writes to a log
        // that raises OnLog again, the two handlers can call each other.
        try {if (invoker is object && invoker != System.Threading.SynchronizationContext.Current){InvokeEvent(logHandler, e);}else logHandler(this, e);} catch(Exception ex) {IPWorksInternal.CryptoException ce = new IPWorksInternal.CryptoException(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);ReportEventError(ce);this.obj.SetError(ce); }
      }
    }

    public delegate void OnProgressHandler(object sender, CloudFilesProgressEventArgs e);
    [Description("Fires during an upload or download to indicate transfer progress.")]
    public event OnProgressHandler OnProgress {
      add { progressHandler = (OnProgressHandler) System.Delegate.Combine(progressHandler, value); }
      remove { progressHandler = (OnProgressHandler) System.Delegate.Remove(progressHandler, value); }
    }
    OnProgressHandler progressHandler;

    /// <summary>
    /// Progress carries both bytesTransferred and totalBytes next to percentDone. The percentage
    /// arrives already computed and is copied here, not derived.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
      if (progressHandler != null)
      {
        CloudFilesProgressEventArgs e = new CloudFilesProgressEventArgs();
        e.Charset = ((IPWorksInternal.CryptoBase) (this.obj)).GetCharsetName();
        e._Direction = direction;
        e._BytesTransferred = bytesTransferred;
        e._TotalBytes = totalBytes;
        e._PercentDone = percentDone;
        // Dispatch and error reporting are the same as in the other Fire* methods.
        try {if (invoker is object && invoker != System.Threading.SynchronizationContext.Current){InvokeEvent(progressHandler, e);}else progressHandler(this, e);} catch(Exception ex) {IPWorksInternal.CryptoException ce = new IPWorksInternal.CryptoException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);ReportEventError(ce);this.obj.SetError(ce); }
      }
    }

    public delegate void OnSSLServerAuthenticationHandler(object sender, CloudFilesSSLServerAuthenticationEventArgs e);
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
      add { sslServerAuthenticationHandler = (OnSSLServerAuthenticationHandler) System.Delegate.Combine(sslServerAuthenticationHandler, value); }
      remove { sslServerAuthenticationHandler = (OnSSLServerAuthenticationHandler) System.Delegate.Remove(sslServerAuthenticationHandler, value); }
    }
    OnSSLServerAuthenticationHandler sslServerAuthenticationHandler;

    /// <summary>
    /// accept is a one-element array used as an in/out flag. The client's current decision is
    /// copied into the args, the handler may change e._Accept, and the result is written back to
    /// accept[0] for the client to read.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (sslServerAuthenticationHandler != null)
      {
        CloudFilesSSLServerAuthenticationEventArgs e = new CloudFilesSSLServerAuthenticationEventArgs();
        e.Charset = ((IPWorksInternal.CryptoBase) (this.obj)).GetCharsetName();
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        // Only element 0 is read or written, so the client must pass an array of at least one
        // element.
        e._Accept = accept[0];
        try {if (invoker is object && invoker != System.Threading.SynchronizationContext.Current){InvokeEvent(sslServerAuthenticationHandler, e);}else sslServerAuthenticationHandler(this, e);} catch(Exception ex) {IPWorksInternal.CryptoException ce = new IPWorksInternal.CryptoException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);ReportEventError(ce);this.obj.SetError(ce); }
        // This runs after the catch block, so the write-back also happens when the handler threw.
        // If no handler is attached, accept[0] is left exactly as the client set it.
        accept[0] = e._Accept;
      }
    }

    public delegate void OnSSLStatusHandler(object sender, CloudFilesSSLStatusEventArgs e);
    [Description("Fired when secure connection progress messages are available.")]
    public event OnSSLStatusHandler OnSSLStatus {
      add { sslStatusHandler = (OnSSLStatusHandler) System.Delegate.Combine(sslStatusHandler, value); }
      remove { sslStatusHandler = (OnSSLStatusHandler) System.Delegate.Remove(sslStatusHandler, value); }
    }
    OnSSLStatusHandler sslStatusHandler;

    /// <summary>
    /// Relays progress messages from the secure-connection layer as plain strings.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (sslStatusHandler != null)
      {
        CloudFilesSSLStatusEventArgs e = new CloudFilesSSLStatusEventArgs();
        e.Charset = ((IPWorksInternal.CryptoBase) (this.obj)).GetCharsetName();
        e._Message = message;
        try {if (invoker is object && invoker != System.Threading.SynchronizationContext.Current){InvokeEvent(sslStatusHandler, e);}else sslStatusHandler(this, e);} catch(Exception ex) {IPWorksInternal.CryptoException ce = new IPWorksInternal.CryptoException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);ReportEventError(ce);this.obj.SetError(ce); }
      }
    }

    public delegate void OnStartTransferHandler(object sender, CloudFilesStartTransferEventArgs e);
    [Description("This event fires when a document starts transferring (after the headers).")]
    public event OnStartTransferHandler OnStartTransfer {
      add { startTransferHandler = (OnStartTransferHandler) System.Delegate.Combine(startTransferHandler, value); }
      remove { startTransferHandler = (OnStartTransferHandler) System.Delegate.Remove(startTransferHandler, value); }
    }
    OnStartTransferHandler startTransferHandler;

    /// <summary>
    /// Fired when a document starts, after the headers, with the same direction convention as
    /// EndTransfer.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction) {
      if (startTransferHandler != null)
      {
        CloudFilesStartTransferEventArgs e = new CloudFilesStartTransferEventArgs();
        e.Charset = ((IPWorksInternal.CryptoBase) (this.obj)).GetCharsetName();
        e._Direction = direction;
        try {if (invoker is object && invoker != System.Threading.SynchronizationContext.Current){InvokeEvent(startTransferHandler, e);}else startTransferHandler(this, e);} catch(Exception ex) {IPWorksInternal.CryptoException ce = new IPWorksInternal.CryptoException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);ReportEventError(ce);this.obj.SetError(ce); }
      }
    }

    /// <summary>
    /// Transfer is the component's default event. It delivers each chunk of document data as it
    /// moves.
    /// </summary>
    public delegate void OnTransferHandler(object sender, CloudFilesTransferEventArgs e);
    [Description("Fired while a document transfers (delivers document).")]
    public event OnTransferHandler OnTransfer {
      add { transferHandler = (OnTransferHandler) System.Delegate.Combine(transferHandler, value); }
      remove { transferHandler = (OnTransferHandler) System.Delegate.Remove(transferHandler, value); }
    }
    OnTransferHandler transferHandler;

    /// <summary>
    /// The chunk arrives as raw bytes and is stored in _TextB. Any text form is left to the args
    /// class together with the Charset set just above.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
      if (transferHandler != null)
      {
        CloudFilesTransferEventArgs e = new CloudFilesTransferEventArgs();
        e.Charset = ((IPWorksInternal.CryptoBase) (this.obj)).GetCharsetName();
        e._Direction = direction;
        e._BytesTransferred = bytesTransferred;
        e._PercentDone = percentDone;
        e._TextB = text;
        try {if (invoker is object && invoker != System.Threading.SynchronizationContext.Current){InvokeEvent(transferHandler, e);}else transferHandler(this, e);} catch(Exception ex) {IPWorksInternal.CryptoException ce = new IPWorksInternal.CryptoException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);ReportEventError(ce);this.obj.SetError(ce); }
      }
    }

    /// <summary>
    /// Turns a handler failure into an OnError call with the wrapped code and text. It calls the
    /// Error handler directly on the current thread, without InvokeThrough, and without setting
    /// Charset on the args.
    /// </summary>
    void ReportEventError(IPWorksInternal.CryptoException ce) {
      if (errorHandler != null) {
        CloudFilesErrorEventArgs e = new CloudFilesErrorEventArgs();
        e._ErrorCode = ce.Code();
        e._Description = ce.MessageText();
        errorHandler(this, e);
      }
    }

    #endregion
    #region Invoke Support

  /// <summary>
  /// Null means events run on whichever thread the client raises them from. When set, handlers are
  /// posted to this context and the raising thread blocks until each one finishes.
  /// </summary>
  [DefaultValue(null), Browsable(true), Description("If set to a valid Control, all event calls are synchronized through it.")]
  public System.Threading.SynchronizationContext InvokeThrough {
    get { return invoker; }
    set { invoker = value; }
  }

    System.Threading.SynchronizationContext invoker;

    /// <summary>
    /// Runs a handler on the invoker context and makes the raising thread wait for it. The callback
    /// is posted, and the thread re-checks a finished flag after each ThreadWaiter.WaitOn(syncObj,
    /// 10) until the callback's finally block sets it.
    /// </summary>
    private void InvokeEvent(System.Delegate onEventDelegate, object onEventArgs) {
        // Holding syncObj serializes marshalled events, so only one posted handler per component
        // is outstanding at a time.
        lock (syncObj) {
            bool finished = false;
            System.Exception handlerError = null;
            // Post is asynchronous. Without the wait loop below, this method would return before
            // the handler ran and the args could not carry results back, such as the SSL accept
            // flag.
            invoker.Post(delegate(object obj) {
                try {
                    // DynamicInvoke wraps handler exceptions in TargetInvocationException. The
                    // catch unwraps the inner exception so the caller sees the handler's own
                    // exception.
                    onEventDelegate.DynamicInvoke(new object[] {this, onEventArgs});
                } catch (System.Exception ex) { handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally {
                    finished = true;
                }
            }, null);
            // The Fire* methods call this only when the invoker differs from the current context.
            // Waiting on a callback posted to the very context this thread occupies would block a
            // single-threaded context, such as a UI thread, forever.
            while (!finished) {
                IPWorksInternal.ThreadWaiter.WaitOn(syncObj, 10);
            }
            // Rethrown on the raising thread, where the calling Fire* method's catch block wraps
            // and reports it.
            if (handlerError != null) throw handlerError;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot {
        // The cast selects the CryptoBase member, which returns the sync object itself.
        // EncryptionPassword calls a GetSyncRoot directly on obj that yields a string.
        get { return ((IPWorksInternal.CryptoBase) (this.obj)).GetSyncRoot(); }
        set { this.obj.SetSyncRoot(value); }
    }

    #endregion
    /// <summary>
    /// Each read wraps the client's current ConnectionSettings in a new CloudFilesAccount. A null
    /// setting stays null, and assigning null passes null to the client.
    /// </summary>
    [Browsable(true), Category("CloudFiles"), Description("Account credentials."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public CloudFilesAccount Account {
      get { 
        try {
          IPWorksInternal.ConnectionSettings returnValue = obj.GetOptions();
          return returnValue != null ? new CloudFilesAccount(returnValue) : null;
        } catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
      }
      set {
        try {
          this.obj.SetOptions(value != null ? value.Unwrap() : null);
        } catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
      }
    }
   
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeAccount() {
      // Designer convention: a ShouldSerialize method decides whether the property is written to
      // generated code, so a non-null Account is persisted. Because this reads the getter, a
      // client error here surfaces as CloudStorageException.
      return Account != null;
    }

    /// <summary>
    /// Read and write go through the client members shown. Like every property here, a
    /// CryptoException from the client is rethrown as CloudStorageException tagged "CloudFiles".
    /// </summary>
    [Browsable(true), Category("CloudFiles"), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("OAuth 2.0 Authorization Token.")]
    public string Authorization {
      get {
        try {
          return obj.IsWindowsPlatform();
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
      set {
        try {
          this.obj.GetStringLength(value);
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
    }

    /// <summary>
    /// Each read builds a new CFDirEntryList over the client's current directory items. Per the
    /// description, these are the entries from the last listing, filled by ListDirectory.
    /// </summary>
    [Browsable(false), Category("CloudFiles"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("Collection of entries resulting in the last directory listing.")]
    public CFDirEntryList DirList {
      get {
        try {
          return new CFDirEntryList(this.obj.GetDirectoryItems(), true);
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
    }
  
    /// <summary>
    /// The client's int is cast to the enum with no range check, so a value outside the defined
    /// members still comes through. The setter passes the enum's integer value to the client.
    /// </summary>
    [Browsable(true), Category("CloudFiles"), DefaultValue((CloudFilesEncryptionAlgorithms) CloudFilesEncryptionAlgorithms.eaAES), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("The encryption algorithm.")]
    public CloudFilesEncryptionAlgorithms EncryptionAlgorithm {
      get {
        try {
          return (CloudFilesEncryptionAlgorithms) obj.IsMacOSX();
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
      set {
        try {
          this.obj.SetTransferMode((int) value);
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
    }
  
    /// <summary>
    /// Hidden from serialization so the password is not written into designer-generated code.
    /// </summary>
    [Browsable(false), Category("CloudFiles"), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("The encryption password.")]
    public string EncryptionPassword {
      get {
        try {
          return obj.GetSyncRoot();
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
      set {
        try {
          this.obj.SetPassword(value);
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
    }
  
    /// <summary>
    /// Same wrap-on-read and unwrap-on-write pattern as Account. Each read returns a new Firewall
    /// object over the client's settings.
    /// </summary>
    [Browsable(true), Category("CloudFiles"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("A set of properties related to firewall access.")]
    public Firewall Firewall {
      get { 
        try {
          IPWorksInternal.FirewallSettings2 returnValue = obj.GetFirewall();
          return returnValue != null ? new Firewall(returnValue) : null;
        } catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
      }
      set {
        try {
          this.obj.SetFirewall(value != null ? value.Unwrap() : null);
        } catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
      }
    }
   
    /// <summary>
    /// Persisted in the designer only when a Firewall object is present.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() {
      return this.Firewall != null;
    }

    /// <summary>
    /// Read-only status flag with a default of true.
    /// </summary>
    [Browsable(true), Category("CloudFiles"), DefaultValue(true), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("The current status of the component.")]
    public bool Idle {
      get {
        try {
          return obj.GetCodePageMode();
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
    }
  
    /// <summary>
    /// Path of the local file; the setter hands it to the client.
    /// </summary>
    [Browsable(true), Category("CloudFiles"), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("The location of the local file.")]
    public string LocalFile {
      get {
        try {
          return obj.GetCodePage();
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
      set {
        try {
          this.obj.SetThreadCulture(value);
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
    }
  
    /// <summary>
    /// Hidden from designer serialization; the value goes to the client on write.
    /// </summary>
    [Browsable(true), Category("CloudFiles"), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    public string LocalHost {
      get {
        try {
          return obj.GetError();
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
      set {
        try {
          this.obj.SetRemoteFileName(value);
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
    }
  
    /// <summary>
    /// Defaults to false, matching the constructor's SetOverwrite(false).
    /// </summary>
    [Browsable(true), Category("CloudFiles"), DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("Whether to overwrite the local or remote file.")]
    public bool Overwrite {
      get {
        try {
          return obj.ThrowPendingErrors();
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
      set {
        try {
          this.obj.SetOverwrite(value);
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
    }
  
    /// <summary>
    /// Wraps the client's AuthCredentials in a new Proxy object on each read. Null stays null in
    /// both directions.
    /// </summary>
    [Browsable(true), Category("CloudFiles"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("A set of properties related to proxy access.")]
    public Proxy Proxy {
      get { 
        try {
          IPWorksInternal.AuthCredentials returnValue = obj.GetProxy();
          return returnValue != null ? new Proxy(returnValue) : null;
        } catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
      }
      set {
        try {
          this.obj.SetProxy(value != null ? value.Unwrap() : null);
        } catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
      }
    }
   
    /// <summary>
    /// As with Firewall, a Proxy object is persisted only when one is present.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() {
      return this.Proxy != null;
    }

    /// <summary>
    /// Name of the remote file, initialized to "" by the constructor.
    /// </summary>
    [Browsable(true), Category("CloudFiles"), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("The name of the remote file.")]
    public string RemoteFile {
      get {
        try {
          return obj.UpdateIdleMark();
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
      set {
        try {
          this.obj.SetRemoteFilePath(value);
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
    }
  
    /// <summary>
    /// The setter goes through ChangeDirectory and the getter returns the client's string form of
    /// the path.
    /// </summary>
    [Browsable(true), Category("CloudFiles"), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("The current path on the server.")]
    public string RemotePath {
      get {
        try {
          return obj.GetTimeoutSeconds();
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
      set {
        try {
          this.obj.ChangeDirectory(value);
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
    }
  
    /// <summary>
    /// Hidden and not serialized, with cspAmazonS3 recorded as the default. Values cross to the
    /// client as plain ints with no range check.
    /// </summary>
    [Browsable(false), Category("CloudFiles"), DefaultValue((CloudFilesServiceProviders) CloudFilesServiceProviders.cspAmazonS3), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("The storage service provider.")]
    public CloudFilesServiceProviders ServiceProvider {
      get {
        try {
          return (CloudFilesServiceProviders) obj.GetServiceProvider();
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
      set {
        try {
          this.obj.SetServiceProvider((int) value);
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
    }
  
    /// <summary>
    /// Certificate wrapper around the client's Certificate4. A new wrapper is made on every read,
    /// and null clears the setting.
    /// </summary>
    [Browsable(true), Category("CloudFiles"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor)), Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    public Certificate SSLAcceptServerCert {
      get { 
        try {
          IPWorksInternal.Certificate4 returnValue = obj.GetSslCallbackA();
          return returnValue != null ? new Certificate(returnValue) : null;
        } catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
      }
      set {
        try {
          this.obj.SetSslCallbackA(value != null ? value.Unwrap() : null);
        } catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
      }
    }
   
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
      return this.SSLAcceptServerCert != null;
    }

    /// <summary>
    /// Same certificate pattern as SSLAcceptServerCert. The designer editor allows picking a
    /// certificate.
    /// </summary>
    [Browsable(true), Category("CloudFiles"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor)), Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
    public Certificate SSLCert {
      get { 
        try {
          IPWorksInternal.Certificate4 returnValue = obj.GetSslCallbackB();
          return returnValue != null ? new Certificate(returnValue) : null;
        } catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
      }
      set {
        try {
          this.obj.SetSslCallbackB(value != null ? value.Unwrap() : null);
        } catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
      }
    }
   
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
      return this.SSLCert != null;
    }

    /// <summary>
    /// Enum stored in the client as an int; 0 is set by the constructor.
    /// </summary>
    [Browsable(true), Category("CloudFiles"), DefaultValue((CloudFilesSSLProviders) CloudFilesSSLProviders.sslpAutomatic), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
    public CloudFilesSSLProviders SSLProvider {
      get {
        try {
          return (CloudFilesSSLProviders) obj.GetTransferBufferSize();
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
      set {
        try {
          this.obj.SetTransferBufferSize((int) value);
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
    }
  
    /// <summary>
    /// Read-only: only a getter exists, filled from the client's record of the last connection.
    /// </summary>
    [Browsable(true), Category("CloudFiles"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), ReadOnly(true), Description("The server certificate for the last established connection.")]
    public Certificate SSLServerCert {
      get { 
        try {
          IPWorksInternal.Certificate4 returnValue = obj.GetSslCallbackResult();
          return returnValue != null ? new Certificate(returnValue) : null;
        } catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
      }}
   
    /// <summary>
    /// Always false, so the read-only server certificate is never written into designer code.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
      return false;
    }

    /// <summary>
    /// A long offset kept in the client; hidden from the designer and defaulting to 0.
    /// </summary>
    [Browsable(false), Category("CloudFiles"), DefaultValue((long) 0), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("The byte offset from which to start download.")]
    public long StartByte {
      get {
        try {
          return obj.GetStartByte();
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
      set {
        try {
          this.obj.SetStartByte(value);
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
    }
  
    /// <summary>
    /// The cast selects the ExpectSession member, which returns the int timeout. The uncast
    /// GetTimeoutSeconds on obj, used by RemotePath, yields a string.
    /// </summary>
    [Browsable(true), Category("CloudFiles"), DefaultValue(60), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("The timeout for the component.")]
    public int Timeout {
      get {
        try {
          return ((IPWorksInternal.ExpectSession) (this.obj)).GetTimeoutSeconds();
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
      set {
        try {
          this.obj.SetTimeoutSeconds(value);
        }
        catch(IPWorksInternal.CryptoException ex) { throw new CloudStorageException(ex, "CloudFiles"); }
      }
    }
  

    #region Methods
  /// <summary>
  /// Handles a few keys locally and forwards everything else to the client's ApplyConfigProperty.
  /// Locally handled keys return before RTKCheck runs.
  /// </summary>
  public string Config(string configurationString)
  {
    // Exact-match keys NodeID, BuildInfo, MajorVersion and LicenseInfo are answered here. A string
    // starting with "SetEditionAndPlat=" is cut after its 18-character prefix, so
    // "SetEditionAndPlat=abc" passes "abc" to LicenseHelper2.R and returns "".
    if (configurationString == "NodeID") return IPWorksInternal.SystemInfo2.NodeId(); else if (configurationString == "BuildInfo") { return "24.0.9046"; } else if (configurationString == "MajorVersion") { return "24";} else if (configurationString == "LicenseInfo") return IPWorksInternal.LicenseHelper2.X(30, typeof(CloudFiles), rtk, "");
      else if (configurationString.StartsWith("SetEditionAndPlat=", StringComparison.InvariantCulture)) {IPWorksInternal.LicenseHelper2.R(configurationString.Substring(18));return "";}
      // A setting such as "UseFIPSCompliantAPI=true" (matched after trimming, case-insensitive,
      // with '=' after the first character) first triggers LicenseHelper2.G with the key. It still
      // reaches the client below. RTKCheck then runs for every forwarded string.
      if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) { IPWorksInternal.LicenseHelper2.G(rtk); }RTKCheck();
    try {
      // The client's reply is returned unchanged; a CryptoException becomes CloudStorageException.
      return this.obj.ApplyConfigProperty(configurationString);
    }
    catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
  }

  /// <summary>
  /// Each operation method follows the same shape: the one-time runtime-key check, then a single
  /// call into the client, with client errors rethrown as CloudStorageException.
  /// </summary>
  public void CopyFile(string newFilePath)
  {
    RTKCheck();
    try {
      this.obj.BeginCopyFile(newFilePath);
    }
    catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
  }

  /// <summary>
  /// The name is passed to the client as given, with no checks here.
  /// </summary>
  public void DeleteFile(string fileName)
  {
    RTKCheck();
    try {
      this.obj.BeginDeleteFile(fileName);
    }
    catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
  }

  /// <summary>
  /// Starts a download through the client. Per-chunk data and progress come back through the
  /// Transfer and Progress events.
  /// </summary>
  public void Download()
  {
    RTKCheck();
    try {
      this.obj.BeginDownload();
    }
    catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
  }

  /// <summary>
  /// Goes through RTKCheck like the other methods before asking the client to interrupt the
  /// session.
  /// </summary>
  public void Interrupt()
  {
    RTKCheck();
    try {
      this.obj.InterruptSession();
    }
    catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
  }

  /// <summary>
  /// Results arrive one entry at a time through OnDirList and can be read afterwards from DirList.
  /// </summary>
  public void ListDirectory()
  {
    RTKCheck();
    try {
      this.obj.BeginList();
    }
    catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
  }

  /// <summary>
  /// Directory name is passed to the client unchanged.
  /// </summary>
  public void MakeDirectory(string newDir)
  {
    RTKCheck();
    try {
      this.obj.BeginMakeDirectory(newDir);
    }
    catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
  }

  /// <summary>
  /// The name goes straight to the client's BeginRemoveDirectory.
  /// </summary>
  public void RemoveDirectory(string dirName)
  {
    RTKCheck();
    try {
      this.obj.BeginRemoveDirectory(dirName);
    }
    catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
  }

  /// <summary>
  /// Only the new name is passed; the source comes from the client's current state.
  /// </summary>
  public void RenameFile(string newName)
  {
    RTKCheck();
    try {
      this.obj.BeginRename(newName);
    }
    catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
  }

  /// <summary>
  /// Resets the client's state through its own Reset.
  /// </summary>
  public void Reset()
  {
    RTKCheck();
    try {
      this.obj.Reset();
    }
    catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
  }

  /// <summary>
  /// The Stream is converted with an explicit cast to the client's StreamAdapter type before it is
  /// handed over.
  /// </summary>
  public void SetDownloadStream(Stream downloadStream)
  {
    RTKCheck();
    try {
      this.obj.SetDownloadStream((IPWorksInternal.StreamAdapter) downloadStream);
    }
    catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
  }

  /// <summary>
  /// Uses the same StreamAdapter cast as SetDownloadStream, for the upload side.
  /// </summary>
  public void SetUploadStream(Stream uploadStream)
  {
    RTKCheck();
    try {
      this.obj.SetUploadStream((IPWorksInternal.StreamAdapter) uploadStream);
    }
    catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
  }

  /// <summary>
  /// Starts an upload. As with Download, the license check comes first, then the client call.
  /// </summary>
  public void Upload()
  {
    RTKCheck();
    try {
      this.obj.BeginUpload();
    }
    catch(IPWorksInternal.CryptoException ex) {throw new CloudStorageException(ex, "CloudFiles");}
  }

#endregion
  
    /// <summary>
    /// The single client every property and method delegates to. It is created in the constructor
    /// and released by MyDispose.
    /// </summary>
    private IPWorksInternal.CloudTransferClient obj;
    /// <summary>
    /// Lock shared with the client from its construction. InvokeEvent locks and waits on it while a
    /// marshalled handler runs.
    /// </summary>
    private object syncObj;
    /// <summary>
    /// Runtime license key. It stays null until supplied to the constructor, assigned through
    /// RuntimeLicense, or fetched by the RuntimeLicense getter.
    /// </summary>
    private string rtk;
    /// <summary>
    /// License returned by LicenseManager.Validate on the normal path. It stays null on the other
    /// paths and is released in MyDispose.
    /// </summary>
    private System.ComponentModel.License lob;
}

}
