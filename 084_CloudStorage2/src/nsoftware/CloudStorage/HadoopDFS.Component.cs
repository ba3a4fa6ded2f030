/*
 * Wraps one WebHdfsClient instance as a designer-aware Component that exposes HDFS operations,
 * settings and events. The constructor creates the client, giving it this instance and a shared
 * lock object, seeds its settings to match the DefaultValue attributes, then validates a license.
 * Properties and methods forward to the client and turn each CryptoException into a
 * CloudStorageException tagged "HadoopDFS"; every method in the Methods section runs RTKCheck
 * before touching the client, while property accessors do not. The public Fire methods raise the
 * events, either directly or marshalled through InvokeThrough by InvokeEvent, which waits until
 * the handler has run.
 */
using System;
using CloudStorage2;
using System.ComponentModel;
using System.Drawing.Design;

namespace nsoftware.CloudStorage{
/// <summary>
/// OnTransfer is named as the default event, so a designer opens that handler when the component is
/// double-clicked; the license provider type is what LicenseManager.Validate consults for this
/// class.
/// </summary>
[DefaultEvent("OnTransfer")]
[LicenseProvider(typeof(HadoopDFSExtraValues))]
public class HadoopDFS : System.ComponentModel.Component, IResourceListEvents, ITransferEvents, ISslEventSink {
  /// <summary>
  /// Returns the static httpCtx when it is set, otherwise whatever GetHttpContextBase yields; any
  /// exception from either path becomes null, so callers only have to test for null.
  /// </summary>
  private static object GetHttpContext(){
  	try{
		return httpCtx == null ? GetHttpContextBase() : httpCtx;
    }catch{
      return null;
    }
  }

  /// <summary>
  /// Returns null here, so with httpCtx unset GetHttpContext also returns null and the constructor
  /// takes its plain Validate branch.
  /// </summary>
  private static object GetHttpContextBase(){
  	return null;
   }
  /// <summary>
  /// Static, so one value is shared by every HadoopDFS instance in the process.
  /// </summary>
  private static object httpCtx = null;

  /// <summary>
  /// The client that every property, method and Fire method works through; it is created once in
  /// the constructor and disposed in MyDispose, and is never replaced.
  /// </summary>
  private WebHdfsClient obj;
  /// <summary>
  /// The same object is handed to the WebHdfsClient constructor and locked by InvokeEvent, so both
  /// sides coordinate on one monitor.
  /// </summary>
  private object syncObj;

  /// <summary>
  /// Runtime key; null until a constructor argument, the RuntimeLicense setter or the
  /// RuntimeLicense getter's lookup fills it.
  /// </summary>
  private string rtk;
  /// <summary>
  /// Per instance; becomes true only after CheckRuntimeKey returns without throwing, so a failed
  /// check is retried on the next call.
  /// </summary>
  private bool rtk_pass = false;

  /// <summary>
  /// The three short constructors all chain into the two-argument one with null for whatever is
  /// omitted.
  /// </summary>
  public HadoopDFS() : this(null, null) { 
	}
  public HadoopDFS(string rtk) : this(null, rtk) { 
	}
  public HadoopDFS(System.ComponentModel.IContainer container) : this(container, null) { 
	}
	/// <summary>
	/// Order matters: the container registration comes first, then the client and its defaults, and
	/// the license step runs last against the configured instance.
	/// </summary>
	public HadoopDFS(System.ComponentModel.IContainer container, string rtk) {
    // Registering with the container lets that container dispose this component along with its
    // other components.
    if (container != null) container.Add(this);

		#region Try
		  try {
			// Created before the client because the client's constructor receives it.
			syncObj = new object();
			obj = new CloudStorage2.WebHdfsClient(this, syncObj);
			((CryptoBase)obj).SetLabel("CloudStorage");
			((CryptoBase)obj).SetDescription("9046");
			// These seeds match the DefaultValue attributes of the properties that write through
			// the same setters: AuthMechanism amNone, EncryptionAlgorithm eaAES, SSLProvider
			// sslpAutomatic, Timeout 60, while SetLabel, SetPartMarker and SetSynchronizeEvents
			// are the setters used by Authorization (""), LocalFile ("") and Overwrite (false).
			obj.SetAuthMechanism((int) (HadoopDFSAuthMechanisms.amNone));
			obj.SetLabel("");
			obj.SetEncryptionAlgorithm((int) (HadoopDFSEncryptionAlgorithms.eaAES));
			obj.SetPartMarker("");
			obj.SetSynchronizeEvents(false);
			obj.SetSslProviderKind((int) (HadoopDFSSSLProviders.sslpAutomatic));
			obj.SetTimeoutSeconds(60);
		} catch (CryptoException ) {
		}
    #endregion

    
    // An explicit key is checked at once and, since RTKCheck is outside any try here, a failing
    // check throws out of the constructor.
    if (rtk != null) {
      this.rtk = rtk;
      RTKCheck();
    } else {
      // Only taken when an HTTP context object exists and LicenseManager reports runtime usage;
      // otherwise the plain Validate below runs.
      if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
        // CurrentContext is process-wide, so swapping it is done under a lock on the
        // LicenseManager type to keep other code that locks the same type from interleaving.
        lock (typeof(LicenseManager)) {
          LicenseContext f = LicenseManager.CurrentContext;
          try {
            // The custom runtime context is installed and locked with the class-wide
            // licenseManagerLock so no other caller can change it while Validate runs.
            LicenseManager.CurrentContext = new CloudStorage2.RuntimeLicenseContext();
            LicenseManager.LockContext(licenseManagerLock);
            // Exceptions from this Validate are swallowed, and the returned License is not kept,
            // so lob stays null on this path.
            LicenseManager.Validate(typeof(HadoopDFS), this);
          } catch (Exception) {
		  } finally {
            // The finally block unlocks and puts back the saved context f even when Validate
            // throws, so the swap never outlives this call.
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = f;
		  }
        }
      }
      else {
        // LicenseManager.Validate throws a LicenseException when no valid license is found, which
        // propagates out of the constructor; on success the License is kept in lob and released in
        // MyDispose.
        lob = LicenseManager.Validate(typeof(HadoopDFS), this);
      }
    }
	}
  
  [ParenthesizePropertyName(true)]
  [
  Editor(typeof(AboutHadoopDFSTypeEditor), typeof(UITypeEditor)),
  DefaultValue("Cloud Storage 2024 - www.vendor.example"),
  Description("Information about the component. Click to visit the product web page.")
  ]
  public string About{
    // The value is fixed, and the setter below discards whatever is assigned, so reading back
    // always returns this same string.
    get{ return "Cloud Storage 2024 [Build 9046]"; }
    set{ /*can't set - invalid setting*/ }
  }

  [
  Category("HadoopDFS"),
  Description("Runtime license key (derived automatically from the development license)."),
  Browsable(false),
  DefaultValue(""),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
  ]
  public string RuntimeLicense {
    // Returns a cached non-empty key first; only when rtk is null or empty does it ask
    // LicenseHelper2 and cache the result in rtk.
    get { 
      if (rtk != null && rtk.Length > 0) return rtk;
      // Any exception from the lookup is ignored, leaving rtk as it was, and the getter then
      // returns "" in place of null.
      try {
        int status = 0;
        rtk = LicenseHelper2.GetRuntimeKey(61, typeof(HadoopDFS), ref status);
      } catch (Exception) {
      }
      return rtk ?? "";
    }
    // Null and empty values are ignored. Setting "-" first stores "-" (its length is 1) and the
    // next statement clears rtk to null, so the getter will look the key up again.
    set { if (value != null && value.Length > 0) {
        rtk = value; }
    if (value == "-") rtk = null;
    }
  }
  /// <summary>
  /// Runs the key check at most once per instance after it succeeds; each operation method calls
  /// this before reaching the client.
  /// </summary>
  private void RTKCheck() {
    if (!rtk_pass) {
      // If this throws, rtk_pass is not set, so every later operation repeats the check and throws
      // again until a valid key is supplied.
      LicenseHelper2.CheckRuntimeKey(61, typeof(HadoopDFS), rtk);
      rtk_pass = true;
    }
  }

  // Instance variables & Component stuff
  private static readonly object licenseManagerLock = new object();
  /// <summary>
  /// License obtained from LicenseManager.Validate in the constructor; null when an explicit key
  /// was given or the runtime-context branch ran.
  /// </summary>
  private System.ComponentModel.License lob;


		
  /// <summary>
  /// Disposes and clears lob first, so a second call skips it; obj is disposed but not set to null,
  /// so a second call disposes it again.
  /// </summary>
  private void MyDispose(){
    if (lob != null) {
      lob.Dispose();
      lob = null;
    }
    if (obj != null) obj.Dispose();
  }

	/// <summary>
	/// base.Dispose runs in finally, so component cleanup such as leaving the container still
	/// happens if MyDispose throws.
	/// </summary>
	protected override void Dispose(bool disposing){
    try {
      MyDispose();
    } finally {
      base.Dispose(disposing);
    }
	}


  #region Event Handling
  // Special event handler infrastructure
  public delegate void OnEndTransferHandler(object sender, HadoopDFSEndTransferEventArgs e);
  /// <summary>
  /// Null when nothing is subscribed; each Fire method tests this before building event arguments,
  /// so no allocation happens without subscribers.
  /// </summary>
  private OnEndTransferHandler endTransferHandler;
  [Description("This event fires when a document finishes transferring.")]
  public event OnEndTransferHandler OnEndTransfer {
    // Lock-free subscribe: combine the last seen delegate with value and store it only if the
    // field still holds that delegate. If another thread changed it in between, CompareExchange
    // returns the newer value, the loop retries with it, and neither subscription is lost.
    add { 
      OnEndTransferHandler seen = endTransferHandler;
      OnEndTransferHandler o;
      do {
        o = seen;
        OnEndTransferHandler n = (OnEndTransferHandler)Delegate.Combine(o, value);
        seen = (OnEndTransferHandler)System.Threading.Interlocked.CompareExchange(ref endTransferHandler, n, o);
      } while ((object)seen != (object)o);
    } 
    // Same retry pattern for unsubscribe; Delegate.Remove returns the list unchanged when value is
    // not in it, so removing an absent handler is a harmless no-op.
    remove { 
      OnEndTransferHandler seen = endTransferHandler;
      OnEndTransferHandler o;
      do {
        o = seen;
        OnEndTransferHandler n = (OnEndTransferHandler)Delegate.Remove(o, value);
        seen = (OnEndTransferHandler)System.Threading.Interlocked.CompareExchange(ref endTransferHandler, n, o);
      } while ((object)seen != (object)o);
    }
  }

  /// <summary>
  /// Hidden from IntelliSense; the client, which holds this instance, is the intended caller when a
  /// transfer ends.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireEndTransfer(int direction){
    if (endTransferHandler != null) { 
      HadoopDFSEndTransferEventArgs e = new HadoopDFSEndTransferEventArgs();
      // Charset comes from the client so the argument object can decode any text it carries the
      // same way the component does.
      e.Charset = ((CryptoBase)obj).GetCharsetName();
      e._Direction = direction;
      try {
        // Marshals only when a SynchronizationContext is set and differs from the current one; on
        // the target context itself, or with none set, the handler runs inline on this thread.
        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
          InvokeEvent(endTransferHandler, e);
        } else endTransferHandler(this, e);
      } catch (Exception ex) {
        // A handler exception does not escape to the caller; it is wrapped with code -1, raised
        // again through OnError by ReportEventError, and recorded on the client with SetError.
        CryptoException exc = new CryptoException(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
        ReportEventError(exc);
        obj.SetError(exc);
      }
		} 
  }

  // Special event handler infrastructure
  public delegate void OnErrorHandler(object sender, HadoopDFSErrorEventArgs e);
  /// <summary>
  /// Also read directly by ReportEventError, which reuses this handler to surface exceptions thrown
  /// by the other events' handlers.
  /// </summary>
  private OnErrorHandler errorHandler;
  [Description("Fired when information is available about errors during data delivery.")]
  public event OnErrorHandler OnError {
    add { 
      OnErrorHandler seen = errorHandler;
      OnErrorHandler o;
      do {
        o = seen;
        OnErrorHandler n = (OnErrorHandler)Delegate.Combine(o, value);
        seen = (OnErrorHandler)System.Threading.Interlocked.CompareExchange(ref errorHandler, n, o);
      } while ((object)seen != (object)o);
    } 
    remove { 
      OnErrorHandler seen = errorHandler;
      OnErrorHandler o;
      do {
        o = seen;
        OnErrorHandler n = (OnErrorHandler)Delegate.Remove(o, value);
        seen = (OnErrorHandler)System.Threading.Interlocked.CompareExchange(ref errorHandler, n, o);
      } while ((object)seen != (object)o);
    }
  }

  /// <summary>
  /// Raised with an error code and description from the client, carried into the event arguments
  /// unchanged.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireError(int errorCode, string description){
    if (errorHandler != null) { 
      HadoopDFSErrorEventArgs e = new HadoopDFSErrorEventArgs();
      e.Charset = ((CryptoBase)obj).GetCharsetName();
      e._ErrorCode = errorCode;
      e._Description = description;
      try {
        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
          InvokeEvent(errorHandler, e);
        } else errorHandler(this, e);
      } catch (Exception ex) {
        // Unlike the other Fire methods, ReportEventError is not called here; it would invoke
        // errorHandler again, which is the handler that just threw, so the error is only recorded
        // on the client.
        CryptoException exc = new CryptoException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
        obj.SetError(exc);
      }
		} 
  }

  // Special event handler infrastructure
  public delegate void OnHeaderHandler(object sender, HadoopDFSHeaderEventArgs e);
  /// <summary>
  /// Holds the subscribers notified for each response header line.
  /// </summary>
  private OnHeaderHandler headerHandler;
  [Description("Fired every time a header line comes in.")]
  public event OnHeaderHandler OnHeader {
    add { 
      OnHeaderHandler seen = headerHandler;
      OnHeaderHandler o;
      do {
        o = seen;
        OnHeaderHandler n = (OnHeaderHandler)Delegate.Combine(o, value);
        seen = (OnHeaderHandler)System.Threading.Interlocked.CompareExchange(ref headerHandler, n, o);
      } while ((object)seen != (object)o);
    } 
    remove { 
      OnHeaderHandler seen = headerHandler;
      OnHeaderHandler o;
      do {
        o = seen;
        OnHeaderHandler n = (OnHeaderHandler)Delegate.Remove(o, value);
        seen = (OnHeaderHandler)System.Threading.Interlocked.CompareExchange(ref headerHandler, n, o);
      } while ((object)seen != (object)o);
    }
  }

  /// <summary>
  /// Called once per header line, so a response with ten headers raises ten events, each with one
  /// field and value pair.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireHeader(string field, string value){
    if (headerHandler != null) { 
      HadoopDFSHeaderEventArgs e = new HadoopDFSHeaderEventArgs();
      e.Charset = ((CryptoBase)obj).GetCharsetName();
      e._Field = field;
      e._Value = value;
      try {
        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
          InvokeEvent(headerHandler, e);
        } else headerHandler(this, e);
      } catch (Exception ex) {
        CryptoException exc = new CryptoException(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
        ReportEventError(exc);
        obj.SetError(exc);
      }
		} 
  }

  // Special event handler infrastructure
  public delegate void OnLogHandler(object sender, HadoopDFSLogEventArgs e);
  /// <summary>
  /// Holds the subscribers that receive the client's log messages.
  /// </summary>
  private OnLogHandler logHandler;
  [Description("Fired once for each log message.")]
  public event OnLogHandler OnLog {
    add { 
      OnLogHandler seen = logHandler;
      OnLogHandler o;
      do {
        o = seen;
        OnLogHandler n = (OnLogHandler)Delegate.Combine(o, value);
        seen = (OnLogHandler)System.Threading.Interlocked.CompareExchange(ref logHandler, n, o);
      } while ((object)seen != (object)o);
    } 
    remove { 
      OnLogHandler seen = logHandler;
      OnLogHandler o;
      do {
        o = seen;
        OnLogHandler n = (OnLogHandler)Delegate.Remove(o, value);
        seen = (OnLogHandler)System.Threading.Interlocked.CompareExchange(ref logHandler, n, o);
      } while ((object)seen != (object)o);
    }
  }

  /// <summary>
  /// Carries the level, message text and type string exactly as the client passes them.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireLog(int logLevel, string message, string logType){
    if (logHandler != null) { 
      HadoopDFSLogEventArgs e = new HadoopDFSLogEventArgs();
      e.Charset = ((CryptoBase)obj).GetCharsetName();
      e._LogLevel = logLevel;
      e._Message = message;
      e._LogType = logType;
      try {
        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
          InvokeEvent(logHandler, e);
        } else logHandler(this, e);
      } catch (Exception ex) {
        CryptoException exc = new CryptoException(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
        ReportEventError(exc);
        obj.SetError(exc);
      }
		} 
  }

  // Special event handler infrastructure
  public delegate void OnProgressHandler(object sender, HadoopDFSProgressEventArgs e);
  /// <summary>
  /// Holds the subscribers notified of upload and download progress.
  /// </summary>
  private OnProgressHandler progressHandler;
  [Description("Fires during an upload or download to indicate transfer progress.")]
  public event OnProgressHandler OnProgress {
    add { 
      OnProgressHandler seen = progressHandler;
      OnProgressHandler o;
      do {
        o = seen;
        OnProgressHandler n = (OnProgressHandler)Delegate.Combine(o, value);
        seen = (OnProgressHandler)System.Threading.Interlocked.CompareExchange(ref progressHandler, n, o);
      } while ((object)seen != (object)o);
    } 
    remove { 
      OnProgressHandler seen = progressHandler;
      OnProgressHandler o;
      do {
        o = seen;
        OnProgressHandler n = (OnProgressHandler)Delegate.Remove(o, value);
        seen = (OnProgressHandler)System.Threading.Interlocked.CompareExchange(ref progressHandler, n, o);
      } while ((object)seen != (object)o);
    }
  }

  /// <summary>
  /// The byte counts and percentDone are passed through as given; nothing here computes or checks
  /// that percentDone matches bytesTransferred over totalBytes.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone){
    if (progressHandler != null) { 
      HadoopDFSProgressEventArgs e = new HadoopDFSProgressEventArgs();
      e.Charset = ((CryptoBase)obj).GetCharsetName();
      e._Direction = direction;
      e._BytesTransferred = bytesTransferred;
      e._TotalBytes = totalBytes;
      e._PercentDone = percentDone;
      try {
        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
          InvokeEvent(progressHandler, e);
        } else progressHandler(this, e);
      } catch (Exception ex) {
        CryptoException exc = new CryptoException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
        ReportEventError(exc);
        obj.SetError(exc);
      }
		} 
  }

  // Special event handler infrastructure
  public delegate void OnResourceListHandler(object sender, HadoopDFSResourceListEventArgs e);
  /// <summary>
  /// Holds the subscribers notified once per listed resource.
  /// </summary>
  private OnResourceListHandler resourceListHandler;
  [Description("Fires once for each resource returned when listing resources.")]
  public event OnResourceListHandler OnResourceList {
    add { 
      OnResourceListHandler seen = resourceListHandler;
      OnResourceListHandler o;
      do {
        o = seen;
        OnResourceListHandler n = (OnResourceListHandler)Delegate.Combine(o, value);
        seen = (OnResourceListHandler)System.Threading.Interlocked.CompareExchange(ref resourceListHandler, n, o);
      } while ((object)seen != (object)o);
    } 
    remove { 
      OnResourceListHandler seen = resourceListHandler;
      OnResourceListHandler o;
      do {
        o = seen;
        OnResourceListHandler n = (OnResourceListHandler)Delegate.Remove(o, value);
        seen = (OnResourceListHandler)System.Threading.Interlocked.CompareExchange(ref resourceListHandler, n, o);
      } while ((object)seen != (object)o);
    }
  }

  /// <summary>
  /// Each resource's ten fields are copied into a fresh argument object, so handlers never share
  /// state between two resources.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireResourceList(string name, string path, int resourceType, long modifiedTime, long accessTime, long size, string permission, string owner, string group, int replication){
    if (resourceListHandler != null) { 
      HadoopDFSResourceListEventArgs e = new HadoopDFSResourceListEventArgs();
      e.Charset = ((CryptoBase)obj).GetCharsetName();
      e._Name = name;
      e._Path = path;
      e._ResourceType = resourceType;
      e._ModifiedTime = modifiedTime;
      e._AccessTime = accessTime;
      e._Size = size;
      e._Permission = permission;
      e._Owner = owner;
      e._Group = group;
      e._Replication = replication;
      try {
        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
          InvokeEvent(resourceListHandler, e);
        } else resourceListHandler(this, e);
      } catch (Exception ex) {
        CryptoException exc = new CryptoException(ex, -1, "An unhandled error occurred in the ResourceList event handler: " + ex.Message);
        ReportEventError(exc);
        obj.SetError(exc);
      }
		} 
  }

  // Special event handler infrastructure
  public delegate void OnSSLServerAuthenticationHandler(object sender, HadoopDFSSSLServerAuthenticationEventArgs e);
  private OnSSLServerAuthenticationHandler sslServerAuthenticationHandler;
  [Description("Fired after the server presents its certificate to the client.")]
  public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
    add { 
      OnSSLServerAuthenticationHandler seen = sslServerAuthenticationHandler;
      OnSSLServerAuthenticationHandler o;
      do {
        o = seen;
        OnSSLServerAuthenticationHandler n = (OnSSLServerAuthenticationHandler)Delegate.Combine(o, value);
        seen = (OnSSLServerAuthenticationHandler)System.Threading.Interlocked.CompareExchange(ref sslServerAuthenticationHandler, n, o);
      } while ((object)seen != (object)o);
    } 
    remove { 
      OnSSLServerAuthenticationHandler seen = sslServerAuthenticationHandler;
      OnSSLServerAuthenticationHandler o;
      do {
        o = seen;
        OnSSLServerAuthenticationHandler n = (OnSSLServerAuthenticationHandler)Delegate.Remove(o, value);
        seen = (OnSSLServerAuthenticationHandler)System.Threading.Interlocked.CompareExchange(ref sslServerAuthenticationHandler, n, o);
      } while ((object)seen != (object)o);
    }
  }

  /// <summary>
  /// accept is an in/out slot: element 0 seeds e.Accept and receives the handler's decision
  /// afterwards, so the array must have at least one element.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept){
    if (sslServerAuthenticationHandler != null) { 
      HadoopDFSSSLServerAuthenticationEventArgs e = new HadoopDFSSSLServerAuthenticationEventArgs();
      e.Charset = ((CryptoBase)obj).GetCharsetName();
      e._CertEncodedB = certEncoded;
      e._CertSubject = certSubject;
      e._CertIssuer = certIssuer;
      e._Status = status;
      e._Accept = accept[0];
      try {
        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
          InvokeEvent(sslServerAuthenticationHandler, e);
        } else sslServerAuthenticationHandler(this, e);
      } catch (Exception ex) {
        CryptoException exc = new CryptoException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
        ReportEventError(exc);
        obj.SetError(exc);
      }
			// Written back after the try/catch, so if the handler threw, whatever it had set on
			// e.Accept before throwing is still returned to the caller.
			accept[0] = e._Accept;
		} 
  }

  // Special event handler infrastructure
  public delegate void OnSSLStatusHandler(object sender, HadoopDFSSSLStatusEventArgs e);
  /// <summary>
  /// Holds the subscribers that receive secure connection progress messages.
  /// </summary>
  private OnSSLStatusHandler sslStatusHandler;
  [Description("Fired when secure connection progress messages are available.")]
  public event OnSSLStatusHandler OnSSLStatus {
    add { 
      OnSSLStatusHandler seen = sslStatusHandler;
      OnSSLStatusHandler o;
      do {
        o = seen;
        OnSSLStatusHandler n = (OnSSLStatusHandler)Delegate.Combine(o, value);
        seen = (OnSSLStatusHandler)System.Threading.Interlocked.CompareExchange(ref sslStatusHandler, n, o);
      } while ((object)seen != (object)o);
    } 
    remove { 
      OnSSLStatusHandler seen = sslStatusHandler;
      OnSSLStatusHandler o;
      do {
        o = seen;
        OnSSLStatusHandler n = (OnSSLStatusHandler)Delegate.Remove(o, value);
        seen = (OnSSLStatusHandler)System.Threading.Interlocked.CompareExchange(ref sslStatusHandler, n, o);
      } while ((object)seen != (object)o);
    }
  }

  /// <summary>
  /// Wraps a single message string; dispatch and error handling are the same as for the other
  /// events.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLStatus(string message){
    if (sslStatusHandler != null) { 
      HadoopDFSSSLStatusEventArgs e = new HadoopDFSSSLStatusEventArgs();
      e.Charset = ((CryptoBase)obj).GetCharsetName();
      e._Message = message;
      try {
        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
          InvokeEvent(sslStatusHandler, e);
        } else sslStatusHandler(this, e);
      } catch (Exception ex) {
        CryptoException exc = new CryptoException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
        ReportEventError(exc);
        obj.SetError(exc);
      }
		} 
  }

  // Special event handler infrastructure
  public delegate void OnStartTransferHandler(object sender, HadoopDFSStartTransferEventArgs e);
  /// <summary>
  /// Holds the subscribers notified when a transfer starts.
  /// </summary>
  private OnStartTransferHandler startTransferHandler;
  [Description("This event fires when a document starts transferring (after the headers).")]
  public event OnStartTransferHandler OnStartTransfer {
    add { 
      OnStartTransferHandler seen = startTransferHandler;
      OnStartTransferHandler o;
      do {
        o = seen;
        OnStartTransferHandler n = (OnStartTransferHandler)Delegate.Combine(o, value);
        seen = (OnStartTransferHandler)System.Threading.Interlocked.CompareExchange(ref startTransferHandler, n, o);
      } while ((object)seen != (object)o);
    } 
    remove { 
      OnStartTransferHandler seen = startTransferHandler;
      OnStartTransferHandler o;
      do {
        o = seen;
        OnStartTransferHandler n = (OnStartTransferHandler)Delegate.Remove(o, value);
        seen = (OnStartTransferHandler)System.Threading.Interlocked.CompareExchange(ref startTransferHandler, n, o);
      } while ((object)seen != (object)o);
    }
  }

  /// <summary>
  /// Raised once per transfer start with its direction; the matching end is reported by
  /// FireEndTransfer.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireStartTransfer(int direction){
    if (startTransferHandler != null) { 
      HadoopDFSStartTransferEventArgs e = new HadoopDFSStartTransferEventArgs();
      e.Charset = ((CryptoBase)obj).GetCharsetName();
      e._Direction = direction;
      try {
        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
          InvokeEvent(startTransferHandler, e);
        } else startTransferHandler(this, e);
      } catch (Exception ex) {
        CryptoException exc = new CryptoException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
        ReportEventError(exc);
        obj.SetError(exc);
      }
		} 
  }

  // Special event handler infrastructure
  public delegate void OnTransferHandler(object sender, HadoopDFSTransferEventArgs e);
  /// <summary>
  /// Holds the subscribers notified for each chunk of transferred data.
  /// </summary>
  private OnTransferHandler transferHandler;
  [Description("Fired while a document transfers (delivers document).")]
  public event OnTransferHandler OnTransfer {
    add { 
      OnTransferHandler seen = transferHandler;
      OnTransferHandler o;
      do {
        o = seen;
        OnTransferHandler n = (OnTransferHandler)Delegate.Combine(o, value);
        seen = (OnTransferHandler)System.Threading.Interlocked.CompareExchange(ref transferHandler, n, o);
      } while ((object)seen != (object)o);
    } 
    remove { 
      OnTransferHandler seen = transferHandler;
      OnTransferHandler o;
      do {
        o = seen;
        OnTransferHandler n = (OnTransferHandler)Delegate.Remove(o, value);
        seen = (OnTransferHandler)System.Threading.Interlocked.CompareExchange(ref transferHandler, n, o);
      } while ((object)seen != (object)o);
    }
  }

  /// <summary>
  /// The text bytes are handed to the argument object as the same array reference, without a copy
  /// being made here.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text){
    if (transferHandler != null) { 
      HadoopDFSTransferEventArgs e = new HadoopDFSTransferEventArgs();
      e.Charset = ((CryptoBase)obj).GetCharsetName();
      e._Direction = direction;
      e._BytesTransferred = bytesTransferred;
      e._PercentDone = percentDone;
      e._TextB = text;
      try {
        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
          InvokeEvent(transferHandler, e);
        } else transferHandler(this, e);
      } catch (Exception ex) {
        CryptoException exc = new CryptoException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
        ReportEventError(exc);
        obj.SetError(exc);
      }
		} 
  }

 
 
  #endregion

	#region Helpers
	
	/// <summary>
	/// Builds the error arguments from the wrapped exception's code and description and calls
	/// errorHandler directly on the calling thread, even when InvokeThrough is set, and without
	/// setting Charset.
	/// </summary>
	private void ReportEventError(CryptoException ce){
		if (errorHandler != null) {
			HadoopDFSErrorEventArgs e = new HadoopDFSErrorEventArgs();
			e._ErrorCode = ce.GetCode();
			e._Description = ce.GetDescription();
			errorHandler(this, e);
		}
	}
	
	/// <summary>
	/// Runs a handler on the invoker's context and blocks the caller until it finishes. Holding
	/// syncObj for the whole call means only one marshalled event per instance is in flight at a
	/// time.
	/// </summary>
	private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
		lock (syncObj) {
			bool finished = false;
			System.Exception handlerError = null;
			// Post is asynchronous, so completion is reported through the finished flag and any
			// handler exception through handlerError.
			invoker.Post(delegate {
			try {
				// DynamicInvoke wraps a handler's exception in TargetInvocationException; the
				// catch unwraps it so the caller sees the handler's own exception.
				onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
			} catch (System.Exception ex) { handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally {
				// The flag is set in finally, so the waiting thread is released even when the
				// handler throws. That exception is thrown again here.
				finished = true;
			}
			}, null);
			// Polls finished, calling ThreadWaiter.Wait with syncObj and a 10 millisecond wait
			// between checks, until the posted delegate has run.
			while (!finished) {
				ThreadWaiter.Wait(syncObj, 10);
			}
			// The handler's exception is thrown again on the calling thread, where the calling
			// Fire method's catch wraps and reports it.
			if (handlerError != null) throw handlerError;
		}
	}
	#endregion

  // Properties

	/// <summary>
	/// If set to a valid Control, all event calls are synchronized through it.
	/// </summary>
	[
	Browsable(true),
	Description("If set to a valid Control, all event calls are synchronized through it."),
	DefaultValue(null)
	]
	public System.Threading.SynchronizationContext InvokeThrough{
		// When this is null, or equal to the SynchronizationContext that is current when an event
		// fires, handlers run inline on the firing thread.
		get{ return invoker; }
		set{ invoker = value; }
	}

    /// <summary>
    /// Read by every Fire method at the moment it fires, so changing it affects the next event
    /// rather than one already running.
    /// </summary>
    private System.Threading.SynchronizationContext invoker;

    [
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
  Browsable(false),
  Description("Gets or sets an object that can be used to synchronize access to this component.")
  ]
  public object SyncRoot {
    // Reads from the client and writes to the client, so this component keeps no copy of its own.
    get { return ((CryptoBase)obj).GetSyncRoot(); }
    set { obj.SetSyncRoot(value); }
  }

  	[
	Category("HadoopDFS"),
	DefaultValue(HadoopDFSAuthMechanisms.amNone),
  Browsable(true),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
  Description("The authentication mechanism to use when connecting to the server.")]
	public HadoopDFSAuthMechanisms AuthMechanism {
		// Like every property below, the value lives in the client, and a CryptoException from it
		// is rethrown as a CloudStorageException carrying the original and the name "HadoopDFS".
		get{
			#region Try
			try {
				return (HadoopDFSAuthMechanisms) obj.GetOffset();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
                      
		}
		set{
			#region Try
			try {
				obj.SetAuthMechanism((int) (value));
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
  }

	[
	Category("HadoopDFS"),
	DefaultValue(""),
  Browsable(true),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
  Description("OAuth 2.0 Authorization Token.")]
	public string Authorization {
		// Reads through GetThreadCulture and writes through SetLabel, the same setter the
		// constructor seeds with "".
		get{
			#region Try
			try {
				return obj.GetThreadCulture();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
		set{
			#region Try
			try {
				obj.SetLabel(value);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
	}

	[
	Category("HadoopDFS"),
	DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
  Browsable(false),
  ReadOnly(true),
  Description("Directory content summary information.")]
	 public HDFSDirSummary DirSummary {
		// Builds a new HDFSDirSummary wrapper on every read; returns null when the client has
		// none.
		get {
			#region Try
			try {
				CloudStorage2.Journal value = obj.IsSynchronizeEvents();
				return value != null ? new HDFSDirSummary(value) : null;
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
    }
	 }
	 /// <summary>
	 /// Returning false keeps the designer from writing this read-only value into generated code.
	 /// </summary>
	 [EditorBrowsable(EditorBrowsableState.Never)]
	 private bool ShouldSerializeDirSummary() { return false; }
  
	[
	Category("HadoopDFS"),
	DefaultValue(HadoopDFSEncryptionAlgorithms.eaAES),
  Browsable(true),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
  Description("The encryption algorithm.")]
	public HadoopDFSEncryptionAlgorithms EncryptionAlgorithm {
		// The integer from the client is cast to the enum without a range check, so an undefined
		// number comes back as an unnamed enum value.
		get{
			#region Try
			try {
				return (HadoopDFSEncryptionAlgorithms) ((CloudStorage2.IEngineOptions) obj).GetSyncRoot();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
                      
		}
		set{
			#region Try
			try {
				obj.SetEncryptionAlgorithm((int) (value));
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
  }

	[
	Category("HadoopDFS"),
	DefaultValue(""),
  Browsable(false),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
  Description("The encryption password.")]
	public string EncryptionPassword {
		// Hidden from the property grid and not serialized by the designer.
		get{
			#region Try
			try {
				return obj.ChildNodes();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
		set{
			#region Try
			try {
				((CloudStorage2.IEngineOptions) obj).SetThreadUICulture(value);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
	}

	[
	Category("HadoopDFS"),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
  Browsable(true),
  Description("A set of properties related to firewall access.")]
	public Firewall Firewall {
		// Each read wraps the client's settings object in a new Firewall, so two reads give two
		// different wrapper objects.
		get {
			#region Try
			try {
				 CloudStorage2.FirewallSettings2 value = obj.GetFirewallSettings();
				return value != null ? new Firewall(value) : null;
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
    }
		set {
			#region Try
			try {
				// Null passes straight through to the client; otherwise the wrapper's underlying
				// settings object is stored.
				obj.SetFirewallSettings(value != null ? value.Unwrap() : null);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
	}
	 /// <summary>
	 /// Calls the Firewall getter, so it serializes whenever the client returns settings, and a
	 /// client error surfaces here as a CloudStorageException.
	 /// </summary>
	 [EditorBrowsable(EditorBrowsableState.Never)]
	 private bool ShouldSerializeFirewall() { return Firewall != null; }

	[
	Category("HadoopDFS"),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
  ReadOnly(true),
  Browsable(true),
  DefaultValue(true),
  Description("The current status of the component.")]
	public bool Idle {
		// Read-only, with no setter; the client reports whether it is currently busy.
		get{
			#region Try
			try {
				return obj.IsIdle();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
	}

	[
	Category("HadoopDFS"),
	DefaultValue(""),
  Browsable(true),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
  Description("The location of the local file.")]
	public string LocalFile {
		// Reads through the client's GetTimeoutSeconds and writes through SetPartMarker, the
		// setter the constructor seeds with "".
		get{
			#region Try
			try {
				return ((CloudStorage2.IEngineOptions) obj).GetTimeoutSeconds();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
		set{
			#region Try
			try {
				obj.SetPartMarker(value);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
	}

	[
	Category("HadoopDFS"),
	DefaultValue(""),
  Browsable(true),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
  Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
	public string LocalHost {
		// Hidden from designer serialization, so a value set at design time is not written into
		// generated code.
		get{
			#region Try
			try {
				return obj.GetLocalHostName();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
                      
		}
		set{
			#region Try
			try {
				obj.SetLocalHost(value);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
  }

	[
	Category("HadoopDFS"),
	DefaultValue(""),
  Browsable(false),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
  Description("Other headers as determined by the user (optional).")]
	public string OtherHeaders {
		// Passed to and from the client as one string.
		get{
			#region Try
			try {
				return obj.GetOtherHeaders();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
		set{
			#region Try
			try {
				obj.SetOtherHeaders(value);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
	}

	[
	Category("HadoopDFS"),
	DefaultValue(false),
  Browsable(true),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
  Description("Whether to overwrite the local or remote file.")]
	public bool Overwrite {
		// Writes go through SetSynchronizeEvents, which the constructor seeds with false to match
		// the DefaultValue.
		get{
			#region Try
			try {
				return ((CloudStorage2.IEngineOptions) obj).GetTls13KeyShareGroups();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
		set{
			#region Try
			try {
				obj.SetSynchronizeEvents(value);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
  }

	[
	Category("HadoopDFS"),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
  Browsable(false),
  Description("This property includes a collection of headers returned from the last request.")]
	public HeaderList ParsedHeaders {
		// Each read builds a new HeaderList over the client's response headers from the last
		// request.
		get{
			#region Try
			try {
				return new HeaderList(obj.GetResponseHeaders(), true);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
	}

	[
	Category("HadoopDFS"),
	DefaultValue(""),
  Browsable(false),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
  Description("The password to use for authentication.")]
	public string Password {
		// Hidden from the property grid and designer serialization; the setter hands the value to
		// the client's Delete member.
		get{
			#region Try
			try {
				return obj.GetTls13KeyShareGroups();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
                      
		}
		set{
			#region Try
			try {
				obj.Delete(value);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
	}

	[
	Category("HadoopDFS"),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
  Browsable(true),
  Description("A set of properties related to proxy access.")]
	public Proxy Proxy {
		// Same wrapping as Firewall: a fresh Proxy per read, or null when the client has no
		// settings.
		get {
			#region Try
			try {
				 CloudStorage2.AuthCredentials value = obj.GetProxySettings();
				return value != null ? new Proxy(value) : null;
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
    }
		set {
			#region Try
			try {
				obj.SetProxySettings(value != null ? value.Unwrap() : null);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
	}
	 /// <summary>
	 /// Serialized only when the getter returns a non-null Proxy.
	 /// </summary>
	 [EditorBrowsable(EditorBrowsableState.Never)]
	 private bool ShouldSerializeProxy() { return Proxy != null; }

	[
	Category("HadoopDFS"),
  Browsable(true),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
  Description("Additional query parameters to be included in the request.")]
	public QueryParamList QueryParams {
		// Read-only here; each read builds a new QueryParamList over the object the client
		// returns, and AddQueryParam is the method that adds entries.
		get{
			#region Try
			try {
				return new QueryParamList(obj.GetSyncRoot(), false);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
                      
		}
	}

	[
	Category("HadoopDFS"),
	DefaultValue(-1L),
  Browsable(false),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
  Description("The number of bytes to read when downloading a file.")]
	public long ReadBytes {
		// The DefaultValue of -1 is the designer default; this code passes any value through to
		// the client without checking it.
		get{
			#region Try
			try {
				return obj.GetReadLength();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
                      
		}
		// No range check is made here; negative and zero values go to the client unchanged.
		set{
			#region Try
			try {
				obj.SetReadLength(value);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
  }

	[
	Category("HadoopDFS"),
  Browsable(false),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
  Description("The data that was downloaded, or that should be uploaded.")]
	public byte[] ResourceDataB {
		// Returns whatever array the client hands back, with no copy made here.
		get{
			#region Try
			try {
				return obj.GetCodePageMode();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
		set{
			#region Try
			try {
				// The array is cloned before storing, so later changes to the caller's array do
				// not alter the data held by the client; null is stored as null.
				obj.SetBuffer(value != null ? (byte[]) (value.Clone()) : null);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
	}
	/// <summary>
	/// Stores only value[offset .. offset+length) through ByteArrayHelper.Slice, for example offset
	/// 2 and length 3 of a 10-byte array keeps bytes 2, 3 and 4.
	/// </summary>
	public void SetResourceData(byte[] value, int offset, int length) {
		#region Try
		try {
			obj.SetBuffer(ByteArrayHelper.Slice(value, offset, length));
		} catch (CryptoException e) {
			throw new CloudStorageException(e, "HadoopDFS");
		}
    #endregion
	}

	[
	Category("HadoopDFS"),
	DefaultValue(""),
  Browsable(false),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
  Description("The data that was downloaded, or that should be uploaded.")]
	public string ResourceData {
		// Text view of the same client buffer as ResourceDataB, decoded with the client's charset,
		// so both properties read the same data.
		get{
			#region Try
			try {
				return TextDecoder.Decode(obj.GetCodePageMode(), ((CryptoBase) obj).GetCharsetName());
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
		set{
			#region Try
			try {
				// Encoded with the same charset the getter decodes with, so a string set here
				// reads back the same through ResourceData.
				obj.SetBuffer(TextDecoder.Encode(value, ((CryptoBase) obj).GetCharsetName()));
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
	}

	[
	Category("HadoopDFS"),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
  Browsable(false),
  Description("A collection of resources.")]
	public HDFSResourceList Resources {
		// Each read builds a new HDFSResourceList over the object returned by the client's
		// ThrowPendingErrors.
		get{
			#region Try
			try {
				return new HDFSResourceList(obj.ThrowPendingErrors(), true);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
                      
		}
	}

	[
	Category("HadoopDFS"),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
  Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor)),
  Browsable(true),
  Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
	public Certificate SSLAcceptServerCert {
		// Reads the client's stored certificate and wraps it in a new Certificate, or returns
		// null.
		get{
			#region Try
			try {
				CloudStorage2.Certificate4 value = obj.GetLocalCertificate();
				return value != null ? new Certificate(value) : null;
			} catch (CryptoException e) {
			throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
		set{
			#region Try
			try {
				// Null clears the setting on the client; otherwise the wrapper's underlying
				// certificate object is stored.
				obj.SetLocalCertificate(value != null ? value.Unwrap() : null);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
	}
	 /// <summary>
	 /// Serialized only when a certificate is present.
	 /// </summary>
	 [EditorBrowsable(EditorBrowsableState.Never)]
	 private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }

	[
	Category("HadoopDFS"),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
  Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor)),
  Browsable(true),
  Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
	public Certificate SSLCert {
		// Same wrapping as SSLAcceptServerCert, against the client certificate slot.
		get {
			#region Try
			try {
				CloudStorage2.Certificate4 value = obj.GetClientCertificate();
				return value != null ? new Certificate(value) : null;
			} catch (CryptoException e) {
			throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
    }
		set {
			#region Try
			try {
				obj.SetClientCertificate(value != null ? value.Unwrap() : null);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
	}
	 /// <summary>
	 /// Serialized only when a client certificate is present.
	 /// </summary>
	 [EditorBrowsable(EditorBrowsableState.Never)]
	 private bool ShouldSerializeSSLCert() { return SSLCert != null; }

	[
	Category("HadoopDFS"),
	DefaultValue(HadoopDFSSSLProviders.sslpAutomatic),
  Browsable(true),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
  Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
	public HadoopDFSSSLProviders SSLProvider {
		// Cast from the client's integer without a range check, as with the other enum properties.
		get{
			#region Try
			try {
				return (HadoopDFSSSLProviders) obj.GetSslProviderKind();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
                      
		}
		set{
			#region Try
			try {
				obj.SetSslProviderKind((int) (value));
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
  }

	[
	Category("HadoopDFS"),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
  ReadOnly(true),
  Browsable(true),
  Description("The server certificate for the last established connection.")]
	public Certificate SSLServerCert {
		// Read-only; reflects the certificate the client holds after a connection, or null.
		get {
			#region Try
			try {
				CloudStorage2.Certificate4 value = obj.GetRemoteCertificate();
				return value != null ? new Certificate(value) : null;
			} catch (CryptoException e) {
			throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
    }
	}
	 /// <summary>
	 /// Never serialized, since the value comes from a live connection and has no setter.
	 /// </summary>
	 [EditorBrowsable(EditorBrowsableState.Never)]
	 private bool ShouldSerializeSSLServerCert() { return false; }

	[
	Category("HadoopDFS"),
	DefaultValue(0L),
  Browsable(false),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
  Description("The byte offset from which to start downloading a file.")]
	public long StartByte {
		// The DefaultValue is 0; the setter passes any value to the client's SetStartByte
		// unchanged.
		get{
			#region Try
			try {
				return ((CloudStorage2.IEngineOptions) obj).GetThreadCulture();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
                      
		}
		set{
			#region Try
			try {
				obj.SetStartByte(value);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
  }

	[
	Category("HadoopDFS"),
	DefaultValue(60),
  Browsable(true),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
  Description("The timeout for the component.")]
	public int Timeout {
		// Reads through the ExpectSession view of the client and writes through SetTimeoutSeconds,
		// which the constructor seeds with 60.
		get{
			#region Try
			try {
				return ((CloudStorage2.ExpectSession) obj).GetTimeoutSeconds();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
                      
		}
		// No range check is made here; zero and negative values go to the client as given.
		set{
			#region Try
			try {
				obj.SetTimeoutSeconds(value);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
  }

	[
	Category("HadoopDFS"),
	DefaultValue(""),
  Browsable(false),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
  Description("The URL of the Hadoop WebHDFS server.")]
	public string URL {
		// Hidden from the property grid and designer serialization; stored and read as one string
		// on the client.
		get{
			#region Try
			try {
				return obj.IsMonoRuntime();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
                      
		}
		set{
			#region Try
			try {
				obj.SetThreadUICulture(value);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
	}

	[
	Category("HadoopDFS"),
	DefaultValue(""),
  Browsable(false),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
  Description("The user name to use for authentication.")]
	public string User {
		// Hidden like Password; the value goes to the client's SetThreadCulture.
		get{
			#region Try
			try {
				return obj.GetTls13SupportedGroupsList();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
                      
		}
		set{
			#region Try
			try {
				obj.SetThreadCulture(value);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
      #endregion
		}
	}

  // Methods

	public void AddQueryParam(string name, string value){
		// Every method from here on runs RTKCheck before calling the client, so a rejected key
		// stops the operation before any client state is touched.
		RTKCheck();
		#region Try
		try {
			obj.CreateFile(name, value);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// Forwards the path to the client; the client performs the work.
	/// </summary>
	public void AppendFile(string filePath){
		RTKCheck();
		#region Try
		try {
			obj.SetTls13KeyShareGroups(filePath);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// Casts the client to HttpClientImpl; that cast throws InvalidCastException if the client is
	/// not one, and only CryptoException is converted here.
	/// </summary>
	public void CalcAuthorization(){
		RTKCheck();
		#region Try
		try {
			((HttpClientImpl) obj).IsAbsoluteTimeout();
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// The fixed queries NodeID, BuildInfo, MajorVersion and LicenseInfo, and any string starting
	/// with SetEditionAndPlat=, are answered before RTKCheck, so they work even when the key check
	/// would fail.
	/// </summary>
	public string Config(string configurationString){
  if (configurationString == "NodeID") return CloudStorage2.SystemInfo2.GetNodeId();
  if (configurationString == "BuildInfo") return "24.0.9046";
  if (configurationString == "MajorVersion") return "24";
  if (configurationString == "LicenseInfo") return LicenseHelper2.GetLicenseInfo(61, typeof(HadoopDFS), rtk, "");
  if (configurationString.StartsWith("SetEditionAndPlat=", StringComparison.InvariantCulture)){
    // Passes everything after the prefix, so "SetEditionAndPlat=X" hands "X" to LicenseHelper2 and
    // returns "".
    LicenseHelper2.SetEditionAndPlatform(configurationString.Substring("SetEditionAndPlat=".Length));
    return "";
  }
		// Only an assignment triggers the extra license check: "UseFIPSCompliantAPI=true" has its
		// '=' at index 19, which is above 0, while the bare query "UseFIPSCompliantAPI" has no '='
		// and skips it; the prefix match ignores case.
		if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
			LicenseHelper2.CheckFipsLicense(rtk);
		}
		RTKCheck();
      #region Try
      try {
  		// Every other string goes to the client and its result is returned as is.
  		return obj.ApplyConfigProperty(configurationString);
  	} catch (CryptoException e) {
  				throw new CloudStorageException(e, "HadoopDFS");
  			}
    #endregion
	}

	/// <summary>
	/// Forwards the path to the client and returns nothing.
	/// </summary>
	public void DeleteResource(string path){
		RTKCheck();
		#region Try
		try {
			obj.SetLocalCertName(path);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// All three strings pass through to the client unchanged.
	/// </summary>
	public void DoCustomOp(string httpMethod, string requestPath, string op){
		RTKCheck();
		#region Try
		try {
			obj.ExecuteOperation(httpMethod, requestPath, op);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// Runs the download through the client; progress and data arrive through the Transfer and
	/// Progress events.
	/// </summary>
	public void DownloadFile(string filePath){
		RTKCheck();
		#region Try
		try {
			obj.DownloadFile(filePath);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// The result is read afterwards from the DirSummary property.
	/// </summary>
	public void GetDirSummary(string dirPath){
		RTKCheck();
		#region Try
		try {
			obj.ParseLong(dirPath);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// Forwards the path to the client; nothing is returned here.
	/// </summary>
	public void GetResourceInfo(string path){
		RTKCheck();
		#region Try
		try {
			obj.HasPath(path);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// Runs RTKCheck first like the other methods, then asks the client to stop its session.
	/// </summary>
	public void Interrupt(){
		RTKCheck();
		#region Try
		try {
			obj.InterruptSession();
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// sourceFilePaths is one string handed to the client unchanged; this code does no splitting.
	/// </summary>
	public void JoinFileBlocks(string targetFilePath, string sourceFilePaths){
		RTKCheck();
		#region Try
		try {
			obj.SetCookie(targetFilePath, sourceFilePaths);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// Results arrive through OnResourceList and the Resources property.
	/// </summary>
	public void ListResources(string dirPath){
		RTKCheck();
		#region Try
		try {
			obj.SetSslServerCaCerts(dirPath);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// Returns the client's string result unchanged.
	/// </summary>
	public string MakeDirectory(string newDirPath){
		RTKCheck();
		#region Try
		try {
			return obj.CreateDirectory(newDirPath);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// Both paths are passed through to the client unchanged.
	/// </summary>
	public void MoveResource(string fromPath, string toPath){
		RTKCheck();
		#region Try
		try {
			obj.RenamePath(fromPath, toPath);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// Runs RTKCheck first, then resets the client's connection state.
	/// </summary>
	public void Reset(){
		RTKCheck();
		#region Try
		try {
			obj.ResetConnectionState();
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// The stream must be a CloudStorage2.StreamAdapter; any other Stream fails the cast with
	/// InvalidCastException, which is not converted to CloudStorageException.
	/// </summary>
	public void SetDownloadStream(System.IO.Stream downloadStream){
		RTKCheck();
		#region Try
		try {
			obj.SetDownloadStream((CloudStorage2.StreamAdapter)downloadStream);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// The replication count is passed through without a range check here.
	/// </summary>
	public void SetFileReplication(string filePath, int replication){
		RTKCheck();
		#region Try
		try {
			obj.ConnectTo(filePath, replication);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// path, owner and group are handed to the client unchanged.
	/// </summary>
	public void SetOwner(string path, string owner, string group){
		RTKCheck();
		#region Try
		try {
			obj.SetOwner(path, owner, group);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// The permission string is passed through without parsing here.
	/// </summary>
	public void SetPermission(string path, string permission){
		RTKCheck();
		#region Try
		try {
			obj.SetPermission(path, permission);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// Both times go to the client as given; no unit conversion happens here.
	/// </summary>
	public void SetTimes(string path, long modifiedTime, long accessTime){
		RTKCheck();
		#region Try
		try {
			obj.SetTimes(path, modifiedTime, accessTime);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// Same cast requirement as SetDownloadStream: only a StreamAdapter is accepted.
	/// </summary>
	public void SetUploadStream(System.IO.Stream uploadStream){
		RTKCheck();
		#region Try
		try {
			obj.SetUploadStream((CloudStorage2.StreamAdapter)uploadStream);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// Returns the client's boolean result unchanged.
	/// </summary>
	public bool TruncateFile(string filePath, long newSize){
		RTKCheck();
		#region Try
		try {
			return obj.TruncateFile(filePath, newSize);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

	/// <summary>
	/// Returns the client's string result for the new file path.
	/// </summary>
	public string UploadFile(string newFilePath){
		RTKCheck();
		#region Try
		try {
			return obj.ConnectVia(newFilePath);
		} catch (CryptoException e) {
				throw new CloudStorageException(e, "HadoopDFS");
			}
		#endregion
	}

}
}
