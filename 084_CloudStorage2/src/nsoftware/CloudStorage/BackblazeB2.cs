/*
 * Wraps a BackblazeOptions engine object in a .NET Component, so it can be placed on a designer
 * surface, set up through properties and driven by method calls. The constructor creates the
 * engine, handing it this component and a shared lock object. It then loads default settings and
 * settles licensing, either from a passed rtk string or through LicenseManager. Most property
 * accessors and operations forward to the engine and rethrow its CryptoException as a
 * CloudStorageException, and most operations run RTKCheck first. The public Fire methods pack raw
 * values into event-argument objects and deliver them to subscribers, either directly or through
 * the InvokeThrough context; a handler exception becomes an Error event plus an engine error.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;

using CloudStorage2;

namespace nsoftware.CloudStorage {
  /// <summary>
  /// The BackblazeB2 component.
  /// </summary>
  [DefaultEvent("OnTransfer")]
  [LicenseProvider(typeof(BackblazeB2ExtraValues))]
  public class BackblazeB2 : Component, CloudStorage2.IAppKeyListEvents, CloudStorage2.ITransferEvents, CloudStorage2.ISslEventSink
  {
    /// <summary>
    /// The engine behind nearly every property and operation. It is created once in the constructor
    /// and disposed in MyDispose. Its charset name is stamped on every event-argument object before
    /// handlers see it.
    /// </summary>
    private CloudStorage2.BackblazeOptions obj;
    /// <summary>
    /// The constructor hands this object to the engine, and InvokeEvent locks and waits on it. The
    /// engine and marshalled event delivery therefore share one monitor per component instance.
    /// </summary>
    private object syncObj;
    /// <summary>
    /// Holds the key given to the constructor or the RuntimeLicense setter. Null or empty makes the
    /// RuntimeLicense getter derive a value. RTKCheck and the LicenseInfo branch of Config read it
    /// as it stands.
    /// </summary>
    private string rtk;
    /// <summary>
    /// Returns httpCtx when it is set, otherwise whatever GetHttpContextBase yields. Any exception
    /// from either lookup is swallowed and gives null, so the constructor moves on to its next
    /// licensing branch instead of failing.
    /// </summary>
    private static object GetHttpContext() {
      try {
        return httpCtx ?? GetHttpContextBase();
      }
      catch {
        return null;
      }
    }

    private static object GetHttpContextBase() {
      return null;
    }

    #region Static Shared Fields


    /// <summary>
    /// This is the key object given to LicenseManager.LockContext and later to UnlockContext; the
    /// unlock only succeeds with the same object used to lock. It is static, so every instance of
    /// this class locks with the same key.
    /// </summary>
    private static readonly object licenseManagerLock = new object();
    private static object httpCtx = null;

    #endregion

    #region Constructors

    /// <summary>
    /// Each shorter constructor chains to the two-argument one. A null rtk sends licensing through
    /// LicenseManager, and a null container means no container owns or disposes the component.
    /// </summary>
    public BackblazeB2() : this(null, null){}

    public BackblazeB2(string rtk) : this(null, rtk) {}

    public BackblazeB2(IContainer container) : this(container, null) {}
    /// <summary>
    /// Set only after RTKCheck has passed the rtk string to LicenseHelper2.G without an exception.
    /// It belongs to this instance, so every new component runs the check again.
    /// </summary>
    private bool rtk_pass = false;
    /// <summary>
    /// Construction order matters: the engine must exist before licensing, because RTKCheck and the
    /// later Fire methods rely on obj.
    /// </summary>
    public BackblazeB2(System.ComponentModel.IContainer container, String rtk) {
      // When a container is given, adding the component to it means the container's own Dispose
      // also disposes this component.
      if(null != container)
        container.Add(this);
      // A CryptoException thrown by any setup step is swallowed below, so the component is still
      // built. The steps after the failing one are skipped and keep whatever values the engine
      // had.
      try {
        syncObj = new Object();
        // The engine gets this component and syncObj. The Fire methods and InvokeEvent therefore
        // work against the same object the engine holds.
        obj = new CloudStorage2.BackblazeOptions(this, syncObj);
      ((CloudStorage2.CryptoBase)obj).SetLabel("CloudStorage");
      ((CloudStorage2.CryptoBase)obj).SetDescription("9046");
        // These defaults match the DefaultValue attributes of ApplicationKey, ApplicationKeyId,
        // LocalFile, Overwrite and Timeout. X(false) is the call the Overwrite setter makes, and
        // n(0) is the call the EncryptionAlgorithm setter makes with an int value.
        obj.SetApplicationKey("");
        obj.SetApplicationKeyId("");
        obj.n(0);
        obj.ChangeLocalFile("");
        obj.X(false);
        obj.SetSslProviderKind(0);
        obj.SetTimeoutSeconds(60);
      }
      catch(CloudStorage2.CryptoException) {
      }
      // When an rtk is passed, RTKCheck runs right away rather than at the first operation, and
      // LicenseManager is never consulted. As a result lob stays null and MyDispose has no license
      // to release.
      if(null != rtk) { /* passed in RTK takes precedence over license system */
        this.rtk = rtk;
        RTKCheck();
      }
      else if (GetHttpContext() != null &&
               System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        // LicenseManager.CurrentContext is process-wide static state. Taking this lock makes the
        // save, swap, validate and restore sequence run one instance at a time for every caller
        // that locks the same type object.
        lock (typeof(System.ComponentModel.LicenseManager)) {
          // We need to clear the CurrentContext because we are running in a potentially multi-threaded server environment,
          // and we don't want to accidentally use another component's license context.
          System.ComponentModel.LicenseContext currentContext = System.ComponentModel.LicenseManager.CurrentContext;
          // The finally block below runs whether validation succeeds or throws, so the saved
          // context is always put back.
          try {
            // Now we will activate the component and insert the proper web LC.
            // We use the component's namespace such that each component has its own context and
            // doesn't interfere with someone else's runtime context.
            System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext();
            // While the context is locked with this key, other code cannot replace CurrentContext,
            // so the Validate call below sees the runtime context just installed.
            System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
            // Validate throws a LicenseException when no valid license is found; the catch below
            // absorbs it. The returned License is not stored, so lob stays null on this path.
            System.ComponentModel.LicenseManager.Validate(typeof(BackblazeB2), this);
          }
          catch (Exception) {
            // If we encounter an exception here, it means that no license is available in the context.
            // We want to leave the RTK string empty so the component will work in Run-time mode using the RTK.
            // No action needed.
          }
          finally {
            // Unlocking has to come first, because LicenseManager refuses to set CurrentContext
            // while the context is locked. Restoring before unlocking would throw inside the
            // finally block.
            System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
            // Puts back the context saved before the swap, so other components on this thread
            // validate against their own context again.
            System.ComponentModel.LicenseManager.CurrentContext = currentContext;
          }
        }
      }
      else {
        // Here LicenseManager.Validate throws a LicenseException when no valid license exists, and
        // that makes construction fail. The License it returns is kept in lob until MyDispose
        // releases it.
        lob = System.ComponentModel.LicenseManager.Validate(typeof(BackblazeB2), this);
      }
    }
    #endregion

    #region Public Properties

    /// <summary>
    /// Information about the component. Click to visit the product web page.
    /// </summary>
    [Editor(typeof(AboutBackblazeB2TypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [ParenthesizePropertyName(true)]
    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("Cloud Storage 2024 - www.vendor.example")]
    public string About {
      get { return "Cloud Storage 2024 [Build 9046]"; }
      // The setter discards its value, so a designer that writes About back into serialized code
      // changes nothing. The getter always returns the same literal.
      set { }
    }

    /// <summary>
    /// Only the last constructor branch assigns this. MyDispose disposes it and clears it.
    /// </summary>
    private System.ComponentModel.License lob;    // instance license
    [Category("BackblazeB2")]
    [DefaultValue("")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string RuntimeLicense {
      // A non-empty cached rtk is returned as is. Otherwise LicenseHelper2.C is asked for a value,
      // which is cached in rtk for later calls and for RTKCheck.
      get {
        if (null != rtk && 0 < rtk.Length) return rtk;
        try {
          int count = 0;
          // The count passed by reference is a local, and its value is not used after the call.
          rtk = CloudStorage2.LicenseHelper2.C(71, typeof(BackblazeB2), ref count);
        }
        catch (Exception) {
        }
        // Any exception from the lookup leaves rtk as it was. The null-coalescing here means
        // callers get an empty string, never null.
        return rtk ?? "";
      }
      // A null or empty value is ignored, so an earlier key survives. The literal "-" clears it:
      // it is first stored as "-" and then replaced by null, so the next get derives a fresh
      // value.
      set {
        if (null != value && 0 < value.Length) {
          rtk = value;
        }

        if (value == "-") rtk = null;
      }
    }

    /// <summary>
    /// Passes rtk to LicenseHelper2.G once per instance. Most operations call this first, so the
    /// first operation on a component pays the check and later ones skip it.
    /// </summary>
    private void RTKCheck() {
      if (!rtk_pass) {
        // If G throws, rtk_pass stays false and the exception reaches the caller. The next
        // operation then repeats the check instead of skipping it.
        CloudStorage2.LicenseHelper2.G(71, typeof(BackblazeB2), rtk);
        rtk_pass = true;
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Releases the LicenseManager license first, nulling lob so a second call does not dispose it
    /// twice, and then the engine.
    /// </summary>
    private void MyDispose() {
      if(null != lob) {
        lob.Dispose();
        lob = null;
      }

      if (null != obj) obj.Dispose();
    }

    #endregion

    #region Protected Methods
    /// <summary>
    /// Dispose(bool) is the Component hook, reached both from Dispose() and from an owning
    /// container's cleanup.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      } finally {
        // Because this sits in finally, Component's own cleanup still runs even if disposing the
        // license or engine throws.
        base.Dispose(disposing);
      }
    }

    #endregion

    #region Events

    /// <summary>
    /// Every event in this region follows one pattern: a public delegate type, a private field
    /// holding the combined handlers, and explicit add and remove accessors that rebuild that
    /// field.
    /// </summary>
    public delegate void OnAppKeyListHandler(object sender, BackblazeB2AppKeyListEventArgs e);
    private OnAppKeyListHandler appKeyListEvent;

    ///<summary>Fires once for each application key returned when listing application keys.</summary>
    [Description("Fires once for each application key returned when listing application keys.")]
    public event OnAppKeyListHandler OnAppKeyList {
      // Delegate.Combine with a null field simply returns the new handler. Removing the last
      // handler leaves null, which is exactly what the Fire method's null check tests.
      add { appKeyListEvent = (OnAppKeyListHandler) System.Delegate.Combine(appKeyListEvent, value); }
      remove { appKeyListEvent = (OnAppKeyListHandler) System.Delegate.Remove(appKeyListEvent, value); }
    }

    /// <summary>
    /// Builds an AppKeyList argument object from the raw values and delivers it. With no
    /// subscribers nothing is built or called.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireAppKeyList(string keyId, string keyName, string capabilities, string allowedBucketId, string allowedPrefix, long expirationTime) {
      if (appKeyListEvent != null) {
        BackblazeB2AppKeyListEventArgs e = new BackblazeB2AppKeyListEventArgs();
        // Each argument object carries the engine's charset name, read at the moment of firing, so
        // handlers convert text with the component's current setting.
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._KeyId = keyId;
        e._KeyName = keyName;
        e._Capabilities = capabilities;
        e._AllowedBucketId = allowedBucketId;
        e._AllowedPrefix = allowedPrefix;
        e._ExpirationTime = expirationTime;
        try {
          // When InvokeThrough is set and the calling thread is not already running in that
          // context, the handler runs through InvokeEvent on the context. Otherwise it is called
          // directly on this thread, so nothing is posted to a context this thread would then sit
          // waiting on.
          if (this.invoker != null && !this.invoker.Equals(SynchronizationContext.Current)) {
            this.InvokeEvent(appKeyListEvent, e);
          } else appKeyListEvent(this, e);
        } catch (Exception ex) {
          // A handler exception does not reach whoever raised the event. It is wrapped with code
          // -1 and the handler's message, reported through the Error event and stored on the
          // engine with SetError.
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the AppKeyList event handler: " + ex.Message);
          this.ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Follows the AppKeyList pattern; the handler field is null until the first subscription.
    /// </summary>
    public delegate void OnBucketListHandler(object sender, BackblazeB2BucketListEventArgs e);
    private OnBucketListHandler bucketListEvent;

    ///<summary>Fires once for each bucket returned when listing buckets.</summary>
    [Description("Fires once for each bucket returned when listing buckets.")]
    public event OnBucketListHandler OnBucketList {
      add { bucketListEvent = (OnBucketListHandler) System.Delegate.Combine(bucketListEvent, value); }
      remove { bucketListEvent = (OnBucketListHandler) System.Delegate.Remove(bucketListEvent, value); }
    }

    /// <summary>
    /// Carries one bucket's id, name, kind and revision into the argument object and dispatches it
    /// under the same InvokeThrough rule.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireBucketList(string id, string name, string kind, long revision) {
      if (bucketListEvent != null) {
        BackblazeB2BucketListEventArgs e = new BackblazeB2BucketListEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._Id = id;
        e._Name = name;
        e._Kind = kind;
        e._Revision = revision;
        try {
          if (this.invoker != null && !this.invoker.Equals(SynchronizationContext.Current)) {
            this.InvokeEvent(bucketListEvent, e);
          } else bucketListEvent(this, e);
        } catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the BucketList event handler: " + ex.Message);
          this.ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Same delegate and field pattern, for the end of a transfer.
    /// </summary>
    public delegate void OnEndTransferHandler(object sender, BackblazeB2EndTransferEventArgs e);
    private OnEndTransferHandler endTransferEvent;

    ///<summary>This event fires when a document finishes transferring.</summary>
    [Description("This event fires when a document finishes transferring.")]
    public event OnEndTransferHandler OnEndTransfer {
      add { endTransferEvent = (OnEndTransferHandler) System.Delegate.Combine(endTransferEvent, value); }
      remove { endTransferEvent = (OnEndTransferHandler) System.Delegate.Remove(endTransferEvent, value); }
    }

    /// <summary>
    /// Only the transfer direction is passed; the int is copied into the argument object unchanged.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (endTransferEvent != null) {
        BackblazeB2EndTransferEventArgs e = new BackblazeB2EndTransferEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._Direction = direction;
        try {
          if (this.invoker != null && !this.invoker.Equals(SynchronizationContext.Current)) {
            this.InvokeEvent(endTransferEvent, e);
          } else endTransferEvent(this, e);
        } catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
          this.ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// The Error event uses the same add and remove pattern. ReportEventError also reads this field
    /// directly.
    /// </summary>
    public delegate void OnErrorHandler(object sender, BackblazeB2ErrorEventArgs e);
    private OnErrorHandler errorEvent;

    ///<summary>Fired when information is available about errors during data delivery.</summary>
    [Description("Fired when information is available about errors during data delivery.")]
    public event OnErrorHandler OnError {
      add { errorEvent = (OnErrorHandler) System.Delegate.Combine(errorEvent, value); }
      remove { errorEvent = (OnErrorHandler) System.Delegate.Remove(errorEvent, value); }
    }

    /// <summary>
    /// Unlike the other Fire methods, the catch below skips ReportEventError. An exception from an
    /// Error handler is therefore not fed back into the same Error handler; it is only stored on
    /// the engine.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (errorEvent != null) {
        BackblazeB2ErrorEventArgs e = new BackblazeB2ErrorEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._ErrorCode = errorCode;
        e._Description = description;
        try {
          if (this.invoker != null && !this.invoker.Equals(SynchronizationContext.Current)) {
            this.InvokeEvent(errorEvent, e);
          } else errorEvent(this, e);
        } catch (Exception ex) {
          // Code -1 marks a failure inside the handler itself, as opposed to an error code
          // reported by the engine.
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Same pattern, for the per-file listing event.
    /// </summary>
    public delegate void OnFileListHandler(object sender, BackblazeB2FileListEventArgs e);
    private OnFileListHandler fileListEvent;

    ///<summary>Fires once for each file returned when listing files.</summary>
    [Description("Fires once for each file returned when listing files.")]
    public event OnFileListHandler OnFileList {
      add { fileListEvent = (OnFileListHandler) System.Delegate.Combine(fileListEvent, value); }
      remove { fileListEvent = (OnFileListHandler) System.Delegate.Remove(fileListEvent, value); }
    }

    /// <summary>
    /// Copies nine listing values, including size, the created and modified times as longs and the
    /// SHA1 hash string, into one argument object per file.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFileList(string id, string name, string bucketId, long size, string contentType, long createdTime, long modifiedTime, string kind, string SHA1Hash) {
      if (fileListEvent != null) {
        BackblazeB2FileListEventArgs e = new BackblazeB2FileListEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._Id = id;
        e._Name = name;
        e._BucketId = bucketId;
        e._Size = size;
        e._ContentType = contentType;
        e._CreatedTime = createdTime;
        e._ModifiedTime = modifiedTime;
        e._Kind = kind;
        e._SHA1Hash = SHA1Hash;
        try {
          if (this.invoker != null && !this.invoker.Equals(SynchronizationContext.Current)) {
            this.InvokeEvent(fileListEvent, e);
          } else fileListEvent(this, e);
        } catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the FileList event handler: " + ex.Message);
          this.ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Same pattern, for per-part progress of an automatic multipart upload.
    /// </summary>
    public delegate void OnFragmentCompleteHandler(object sender, BackblazeB2FragmentCompleteEventArgs e);
    private OnFragmentCompleteHandler fragmentCompleteEvent;

    ///<summary>Fires after each part in an automatic multipart upload is complete.</summary>
    [Description("Fires after each part in an automatic multipart upload is complete.")]
    public event OnFragmentCompleteHandler OnFragmentComplete {
      add { fragmentCompleteEvent = (OnFragmentCompleteHandler) System.Delegate.Combine(fragmentCompleteEvent, value); }
      remove { fragmentCompleteEvent = (OnFragmentCompleteHandler) System.Delegate.Remove(fragmentCompleteEvent, value); }
    }

    /// <summary>
    /// The interrupt array works as an in-out parameter. Its first element goes into the argument
    /// object, and whatever a handler leaves in Interrupt is written back so the caller can read it
    /// after the call.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
      if (fragmentCompleteEvent != null) {
        BackblazeB2FragmentCompleteEventArgs e = new BackblazeB2FragmentCompleteEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._FragmentNumber = fragmentNumber;
        e._FragmentCount = fragmentCount;
        // Only element 0 is read, so callers must pass an array with at least one element.
        e._Interrupt = interrupt[0];
        try {
          if (this.invoker != null && !this.invoker.Equals(SynchronizationContext.Current)) {
            this.InvokeEvent(fragmentCompleteEvent, e);
          } else fragmentCompleteEvent(this, e);
        } catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ex.Message);
          this.ReportEventError(ce);
          obj.SetError(ce);
        }
        // This runs after the try and catch, so the handler's Interrupt value is written back even
        // when the handler threw. With no subscriber the array is left untouched.
        interrupt[0] = e._Interrupt;
      }
    }

    /// <summary>
    /// Same pattern, for incoming header lines.
    /// </summary>
    public delegate void OnHeaderHandler(object sender, BackblazeB2HeaderEventArgs e);
    private OnHeaderHandler headerEvent;

    ///<summary>Fired every time a header line comes in.</summary>
    [Description("Fired every time a header line comes in.")]
    public event OnHeaderHandler OnHeader {
      add { headerEvent = (OnHeaderHandler) System.Delegate.Combine(headerEvent, value); }
      remove { headerEvent = (OnHeaderHandler) System.Delegate.Remove(headerEvent, value); }
    }

    /// <summary>
    /// Passes one header field and its value per call.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string value) {
      if (headerEvent != null) {
        BackblazeB2HeaderEventArgs e = new BackblazeB2HeaderEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._Field = field;
        e._Value = value;
        try {
          if (this.invoker != null && !this.invoker.Equals(SynchronizationContext.Current)) {
            this.InvokeEvent(headerEvent, e);
          } else headerEvent(this, e);
        } catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
          this.ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Same pattern, for log messages.
    /// </summary>
    public delegate void OnLogHandler(object sender, BackblazeB2LogEventArgs e);
    private OnLogHandler logEvent;

    ///<summary>Fired once for each log message.</summary>
    [Description("Fired once for each log message.")]
    public event OnLogHandler OnLog {
      add { logEvent = (OnLogHandler) System.Delegate.Combine(logEvent, value); }
      remove { logEvent = (OnLogHandler) System.Delegate.Remove(logEvent, value); }
    }

    /// <summary>
    /// The log level, message text and log type are copied unchanged into the argument object.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (logEvent != null) {
        BackblazeB2LogEventArgs e = new BackblazeB2LogEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._LogLevel = logLevel;
        e._Message = message;
        e._LogType = logType;
        try {
          if (this.invoker != null && !this.invoker.Equals(SynchronizationContext.Current)) {
            this.InvokeEvent(logEvent, e);
          } else logEvent(this, e);
        } catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
          this.ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Same pattern, for metadata items.
    /// </summary>
    public delegate void OnMetadataListHandler(object sender, BackblazeB2MetadataListEventArgs e);
    private OnMetadataListHandler metadataListEvent;

    ///<summary>Fires once for each metadata item returned when bucket or file information and metadata is retrieved.</summary>
    [Description("Fires once for each metadata item returned when bucket or file information and metadata is retrieved.")]
    public event OnMetadataListHandler OnMetadataList {
      add { metadataListEvent = (OnMetadataListHandler) System.Delegate.Combine(metadataListEvent, value); }
      remove { metadataListEvent = (OnMetadataListHandler) System.Delegate.Remove(metadataListEvent, value); }
    }

    /// <summary>
    /// Each call carries one name and value pair together with the bucket id and file id it belongs
    /// to.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireMetadataList(string bucketId, string fileId, string name, string value) {
      if (metadataListEvent != null) {
        BackblazeB2MetadataListEventArgs e = new BackblazeB2MetadataListEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._BucketId = bucketId;
        e._FileId = fileId;
        e._Name = name;
        e._Value = value;
        try {
          if (this.invoker != null && !this.invoker.Equals(SynchronizationContext.Current)) {
            this.InvokeEvent(metadataListEvent, e);
          } else metadataListEvent(this, e);
        } catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the MetadataList event handler: " + ex.Message);
          this.ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Same pattern, for multipart upload parts.
    /// </summary>
    public delegate void OnPartListHandler(object sender, BackblazeB2PartListEventArgs e);
    private OnPartListHandler partListEvent;

    ///<summary>Fires once for each part returned when listing a multipart upload's parts.</summary>
    [Description("Fires once for each part returned when listing a multipart upload's parts.")]
    public event OnPartListHandler OnPartList {
      add { partListEvent = (OnPartListHandler) System.Delegate.Combine(partListEvent, value); }
      remove { partListEvent = (OnPartListHandler) System.Delegate.Remove(partListEvent, value); }
    }

    /// <summary>
    /// Copies the part number, multipart file id, size, creation time and SHA1 hash for one part.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePartList(int partNumber, string multipartFileId, long size, long createdTime, string SHA1Hash) {
      if (partListEvent != null) {
        BackblazeB2PartListEventArgs e = new BackblazeB2PartListEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._PartNumber = partNumber;
        e._MultipartFileId = multipartFileId;
        e._Size = size;
        e._CreatedTime = createdTime;
        e._SHA1Hash = SHA1Hash;
        try {
          if (this.invoker != null && !this.invoker.Equals(SynchronizationContext.Current)) {
            this.InvokeEvent(partListEvent, e);
          } else partListEvent(this, e);
        } catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the PartList event handler: " + ex.Message);
          this.ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Same pattern, for transfer progress.
    /// </summary>
    public delegate void OnProgressHandler(object sender, BackblazeB2ProgressEventArgs e);
    private OnProgressHandler progressEvent;

    ///<summary>Fires during an upload or download to indicate transfer progress.</summary>
    [Description("Fires during an upload or download to indicate transfer progress.")]
    public event OnProgressHandler OnProgress {
      add { progressEvent = (OnProgressHandler) System.Delegate.Combine(progressEvent, value); }
      remove { progressEvent = (OnProgressHandler) System.Delegate.Remove(progressEvent, value); }
    }

    /// <summary>
    /// Bytes transferred, total bytes and percent done are passed through as given; nothing here
    /// recomputes or checks the percentage.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
      if (progressEvent != null) {
        BackblazeB2ProgressEventArgs e = new BackblazeB2ProgressEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._Direction = direction;
        e._BytesTransferred = bytesTransferred;
        e._TotalBytes = totalBytes;
        e._PercentDone = percentDone;
        try {
          if (this.invoker != null && !this.invoker.Equals(SynchronizationContext.Current)) {
            this.InvokeEvent(progressEvent, e);
          } else progressEvent(this, e);
        } catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
          this.ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Same pattern, for server certificate checks.
    /// </summary>
    public delegate void OnSSLServerAuthenticationHandler(object sender, BackblazeB2SSLServerAuthenticationEventArgs e);
    private OnSSLServerAuthenticationHandler sslServerAuthenticationEvent;

    ///<summary>Fired after the server presents its certificate to the client.</summary>
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
      add { sslServerAuthenticationEvent = (OnSSLServerAuthenticationHandler) System.Delegate.Combine(sslServerAuthenticationEvent, value); }
      remove { sslServerAuthenticationEvent = (OnSSLServerAuthenticationHandler) System.Delegate.Remove(sslServerAuthenticationEvent, value); }
    }

    /// <summary>
    /// Like FireFragmentComplete, accept is a one-element in-out array. The caller's initial
    /// accept[0] is what a handler sees in Accept, and the handler's final Accept is copied back.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (sslServerAuthenticationEvent != null) {
        BackblazeB2SSLServerAuthenticationEventArgs e = new BackblazeB2SSLServerAuthenticationEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        // Only the first element of accept is read; the encoded certificate array is handed to
        // handlers without copying.
        e._Accept = accept[0];
        try {
          if (this.invoker != null && !this.invoker.Equals(SynchronizationContext.Current)) {
            this.InvokeEvent(sslServerAuthenticationEvent, e);
          } else sslServerAuthenticationEvent(this, e);
        } catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
          this.ReportEventError(ce);
          obj.SetError(ce);
        }
        // Written back even after a handler exception, so a handler that set Accept and then threw
        // still has its choice returned. Without subscribers accept[0] keeps its incoming value.
        accept[0] = e._Accept;
      }
    }

    /// <summary>
    /// Same pattern, for secure connection status messages.
    /// </summary>
    public delegate void OnSSLStatusHandler(object sender, BackblazeB2SSLStatusEventArgs e);
    private OnSSLStatusHandler sslStatusEvent;

    ///<summary>Fired when secure connection progress messages are available.</summary>
    [Description("Fired when secure connection progress messages are available.")]
    public event OnSSLStatusHandler OnSSLStatus {
      add { sslStatusEvent = (OnSSLStatusHandler) System.Delegate.Combine(sslStatusEvent, value); }
      remove { sslStatusEvent = (OnSSLStatusHandler) System.Delegate.Remove(sslStatusEvent, value); }
    }

    /// <summary>
    /// One message string per call.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (sslStatusEvent != null) {
        BackblazeB2SSLStatusEventArgs e = new BackblazeB2SSLStatusEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._Message = message;
        try {
          if (this.invoker != null && !this.invoker.Equals(SynchronizationContext.Current)) {
            this.InvokeEvent(sslStatusEvent, e);
          } else sslStatusEvent(this, e);
        } catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
          this.ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Same pattern, for the start of a transfer.
    /// </summary>
    public delegate void OnStartTransferHandler(object sender, BackblazeB2StartTransferEventArgs e);
    private OnStartTransferHandler startTransferEvent;

    ///<summary>This event fires when a document starts transferring (after the headers).</summary>
    [Description("This event fires when a document starts transferring (after the headers).")]
    public event OnStartTransferHandler OnStartTransfer {
      add { startTransferEvent = (OnStartTransferHandler) System.Delegate.Combine(startTransferEvent, value); }
      remove { startTransferEvent = (OnStartTransferHandler) System.Delegate.Remove(startTransferEvent, value); }
    }

    /// <summary>
    /// The direction int is copied as is.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction) {
      if (startTransferEvent != null) {
        BackblazeB2StartTransferEventArgs e = new BackblazeB2StartTransferEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._Direction = direction;
        try {
          if (this.invoker != null && !this.invoker.Equals(SynchronizationContext.Current)) {
            this.InvokeEvent(startTransferEvent, e);
          } else startTransferEvent(this, e);
        } catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
          this.ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }

    /// <summary>
    /// Same pattern, for data chunks during a transfer. Its name matches the class's DefaultEvent
    /// attribute.
    /// </summary>
    public delegate void OnTransferHandler(object sender, BackblazeB2TransferEventArgs e);
    private OnTransferHandler transferEvent;

    ///<summary>Fired while a document transfers (delivers document).</summary>
    [Description("Fired while a document transfers (delivers document).")]
    public event OnTransferHandler OnTransfer {
      add { transferEvent = (OnTransferHandler) System.Delegate.Combine(transferEvent, value); }
      remove { transferEvent = (OnTransferHandler) System.Delegate.Remove(transferEvent, value); }
    }

    /// <summary>
    /// The text array is handed to handlers by reference without copying.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
      if (transferEvent != null) {
        BackblazeB2TransferEventArgs e = new BackblazeB2TransferEventArgs();
        e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
        e._Direction = direction;
        e._BytesTransferred = bytesTransferred;
        e._PercentDone = percentDone;
        e._TextB = text;
        try {
          if (this.invoker != null && !this.invoker.Equals(SynchronizationContext.Current)) {
            this.InvokeEvent(transferEvent, e);
          } else transferEvent(this, e);
        } catch (Exception ex) {
          CloudStorage2.CryptoException ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
          this.ReportEventError(ce);
          obj.SetError(ce);
        }
      }
    }


    /// <summary>
    /// Raises the Error event with the wrapped exception's code and message text so subscribers
    /// hear about failures in other handlers.
    /// </summary>
    private void ReportEventError(CloudStorage2.CryptoException ce) {
      if (errorEvent != null) {
        BackblazeB2ErrorEventArgs e = new BackblazeB2ErrorEventArgs();
        e._ErrorCode = ce.Code();
        e._Description = ce.MessageText();
        // Called directly on the current thread even when InvokeThrough is set; it does not go
        // through InvokeEvent.
        errorEvent(this, e);
      }
    }

    /// <summary>
    /// Null means every handler runs on the thread that raised the event. Once set, the Fire
    /// methods compare it with SynchronizationContext.Current on each call.
    /// </summary>
    private SynchronizationContext invoker = null;
    ///<summary>If set to a valid Control, all event calls are synchronized through it.</summary>
    [Browsable(true)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    [DefaultValue(null)]
    public SynchronizationContext InvokeThrough {
      get {return invoker;}
      set {invoker = value;}
    }

    /// <summary>
    /// Runs a handler on the InvokeThrough context and blocks the calling thread until it has
    /// finished, so events keep their order and any out values (interrupt, accept) are written back
    /// before the Fire method reads them. The lock on syncObj lets only one marshalled event be
    /// pending at a time for this component. An exception thrown by the handler is thrown again
    /// here, on the raising thread.
    /// </summary>
    private void InvokeEvent(System.Delegate onEventDelegate, object onEventArgs) {
      lock (syncObj) {
        bool finished = false;
        System.Exception handlerError = null;
        // Post queues the callback and returns at once. The closure writes finished and
        // handlerError, which this thread reads after the callback completes.
        invoker.Post(delegate(object state) {
          try {
            onEventDelegate.DynamicInvoke(this, onEventArgs);
          }
          catch (System.Exception ex)
          {
              // DynamicInvoke wraps a handler's exception in TargetInvocationException. Unwrapping
              // it means the Fire method's catch sees, and reports the message of, the handler's
              // own exception.
              handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
          }
          finally {
            // Set in finally so the waiting loop ends whether the handler returned or threw.
            finished = true;
          }
        }, null);

        // Waits on syncObj in rounds of 10, rechecking finished after each round, until the posted
        // callback has run. Fire methods reach this only when off the target context.
        while (!finished) {
          ThreadWaiter.WaitOn(syncObj, 10);
        }
        // The handler's exception is thrown again on this thread, which resets its stack trace to
        // this point. The calling Fire method's catch then turns it into an Error event and an
        // engine error.
        if (handlerError != null) throw handlerError;
      }
    }
    #endregion

    #region Public Methods

    ///<summary>Gets or sets an object that can be used to synchronize access to this component.</summary>
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public object SyncRoot {
      // Both accessors go straight to the engine's sync root, so the component keeps no copy of
      // its own.
      get {
        return ((CloudStorage2.CryptoBase) obj).GetSyncRoot();
      }
      set {
        ((CloudStorage2.CryptoBase) obj).SetSyncRoot(value);
      }
    }


    /// <summary>Details about the account and restrictions associated with currently-authenticated application key.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    [Description("Details about the account and restrictions associated with currently-authenticated application key.")]
    [Category("BackblazeB2")]
    public B2Account Account {
        // Each get builds a new B2Account around the engine's account data. A null from the engine
        // stays null instead of becoming an empty wrapper.
        get {
      	  try {
            CloudStorage2.AccountInfo ca = obj.GetAccount();
            return ca == null ? null : new B2Account(ca);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

    }
    /// <summary>
    /// Returning false keeps the designer from writing Account into serialized code, which fits a
    /// value the component only reads.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeAccount() {
        return false;
    }
    /// <summary>A marker indicating what page of application keys to return next.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("BackblazeB2")]
    [DefaultValue("")]
    [Browsable(false)]
    [Description("A marker indicating what page of application keys to return next.")]
    public string AppKeyMarker {
        // Paging state for ListAppKeys: the value is stored on the engine and read back from it,
        // never cached here.
        get {
      	  try {
            return obj.GetAppKeyMarker();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.SetAppKeyMarker(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>A collection of application keys.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("A collection of application keys.")]
    [Category("BackblazeB2")]
    [Browsable(false)]
    public B2AppKeyList AppKeys {
        // Each get wraps the engine's current key collection in a new B2AppKeyList, so two gets
        // give two wrapper objects over the engine's data.
        get {
      	  try {
            return new B2AppKeyList(obj.GetAppKeys(), true);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

    }
    /// <summary>The application key to use for authentication.</summary>
    [DefaultValue("")]
    [Description("The application key to use for authentication.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [Category("BackblazeB2")]
    public string ApplicationKey {
        // The key is kept on the engine; the constructor starts it as an empty string, matching
        // the DefaultValue attribute.
        get {
      	  try {
            return obj.GetApplicationKey();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.SetApplicationKey(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>The application key Id to use for authentication.</summary>
    [DefaultValue("")]
    [Description("The application key Id to use for authentication.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [Category("BackblazeB2")]
    public string ApplicationKeyId {
        // Like ApplicationKey, stored on the engine and set to an empty string by the constructor.
        get {
      	  try {
            return obj.GetApplicationKeyId();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.SetApplicationKeyId(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>A collection of buckets.</summary>
    [Description("A collection of buckets.")]
    [Category("BackblazeB2")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(false)]
    public B2BucketList Buckets {
        // A new B2BucketList wrapper is made on each get, passing true as AppKeys and Files also
        // do.
        get {
      	  try {
            return new B2BucketList(obj.GetBuckets(), true);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

    }
    /// <summary>The content type to send for a file.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("BackblazeB2")]
    [Description("The content type to send for a file.")]
    public string ContentType {
        // Reads and writes go to the engine's current content type; nothing here checks the value.
        get {
      	  try {
            return obj.CurrentContentType();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.ChangeContentType(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>The delimiter string to use when listing files.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("BackblazeB2")]
    [Description("The delimiter string to use when listing files.")]
    public string Delimiter {
        // Forwards to the engine's delimiter used when listing files.
        get {
      	  try {
            return obj.GetDelimiter();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.ChangeDelimiter(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>The encryption algorithm.</summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(BackblazeB2EncryptionAlgorithms.eaAES)]
    [Category("BackblazeB2")]
    [Description("The encryption algorithm.")]
    public BackblazeB2EncryptionAlgorithms EncryptionAlgorithm{
        get {
            try{
              return (BackblazeB2EncryptionAlgorithms) ((CloudStorage2.IEngineOptions) obj).GetSyncRoot();
            } catch(CloudStorage2.CryptoException e) {
              throw new CloudStorageException(e,"BackblazeB2");
            }
          }
        // The enum's int value goes to obj.n, the same call the constructor makes with 0 to set
        // the default.
        set {
            try {
              obj.n((int)value);
            } catch(CloudStorage2.CryptoException e) {
              throw new CloudStorageException(e,"BackblazeB2");
            }
      }
    }
    /// <summary>The encryption password.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("BackblazeB2")]
    [Description("The encryption password.")]
    public string EncryptionPassword {
        // The password is stored only on the engine; this wrapper never keeps a copy.
        get {
      	  try {
            return obj.CurrentEncryptionPassword();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.ChangeEncryptionPassword(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>The data that was downloaded, or that should be uploaded.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("BackblazeB2")]
    [Description("The data that was downloaded, or that should be uploaded.")]
    public byte[] FileDataB {
        // Returns the array the engine hands back.
        get {
      	  try {
            return obj.GetFileData();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        // A non-null array is cloned before it reaches the engine, so later changes to the
        // caller's array do not alter the data to upload. Null is passed through unchanged.
        set {
          try {
            obj.SetFileData((!(value == null)) ? ((byte[]) value.Clone()) : value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [DefaultValue("")]
    [Description("The data that was downloaded, or that should be uploaded.")]
    [Category("BackblazeB2")]
    public string FileData {
        // Decodes the same bytes FileDataB returns, using the engine's charset name at the time of
        // the call.
        get {
          try {
            return CloudStorage2.TextDecoder.DecodeText(obj.GetFileData(), ((CloudStorage2.CryptoBase) obj).GetCharsetName());
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        // Encodes the string with the engine's current charset before storing it, so FileData and
        // FileDataB read back the same stored data.
        set {
          try {
            obj.SetFileData(CloudStorage2.TextDecoder.EncodeText(value, ((CloudStorage2.CryptoBase) obj).GetCharsetName()));
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>
    /// Passes offset and length to ByteArrayHelper.CopyBytes and stores the resulting array. Unlike
    /// most operations, it does not run RTKCheck first.
    /// </summary>
    public void SetFileData(byte[] value, int offset, int length) {
      try {
        obj.SetFileData(CloudStorage2.ByteArrayHelper.CopyBytes(value, offset, length));
      }
      catch(CloudStorage2.CryptoException e) {
        throw new CloudStorageException(e,"BackblazeB2");
      }
    }

    /// <summary>A marker indicating what page of files to return next.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("BackblazeB2")]
    [Description("A marker indicating what page of files to return next.")]
    public string FileMarker {
        // Paging state for ListFiles, kept on the engine.
        get {
      	  try {
            return obj.CurrentFileMarker();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.ChangeFileMarker(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>A collection of files.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(false)]
    [Category("BackblazeB2")]
    [Description("A collection of files.")]
    public B2FileList Files {
        // A new B2FileList wrapper around the engine's current file collection on each get.
        get {
      	  try {
            return new B2FileList(obj.GetFiles(), true);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

    }
    /// <summary>A set of properties related to firewall access.</summary>
    [Browsable(true)]
    [Category("BackblazeB2")]
    [Description("A set of properties related to firewall access.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Firewall Firewall {
        // Wraps the engine's firewall settings in a new Firewall object per get; null passes
        // through.
        get {
      	  try {
            CloudStorage2.FirewallSettings2 ca = obj.GetFirewallSettings();
            return ca == null ? null : new Firewall(ca);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

	   // Unwrap hands the engine the inner settings object, and null clears the engine's settings.
	   set {
         try {
           obj.SetFirewallSettings((value != null) ? value.Unwrap() : null);
         }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
	        }
    }
    /// <summary>
    /// Calls the Firewall getter, so the designer writes firewall settings only when the engine has
    /// some. A CloudStorageException from the getter reaches the designer.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() {
     return Firewall != null;
    }
    /// <summary>The current status of the component.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    [ReadOnly(true)]
    [DefaultValue(true)]
    [Category("BackblazeB2")]
    [Description("The current status of the component.")]
    public bool Idle {
        // Read-only; the value comes from the engine on every read.
        get {
      	  try {
            return obj.GetIdle();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

    }
    /// <summary>The location of the local file.</summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("BackblazeB2")]
    [Description("The location of the local file.")]
    public string LocalFile {
        get {
      	  try {
            return ((CloudStorage2.IEngineOptions) obj).GetTimeoutSeconds();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        // The constructor sets this to an empty string through the same ChangeLocalFile call.
        set {
          try {
            obj.ChangeLocalFile(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("BackblazeB2")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    public string LocalHost {
        // The getter reads GetLocalHostName while the setter calls SetLocalHost.
        get {
      	  try {
            return obj.GetLocalHostName();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.SetLocalHost(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>A collection of metadata items.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(false)]
    [Category("BackblazeB2")]
    [Description("A collection of metadata items.")]
    public B2MetadataList Metadata {
        // Unlike the other collection wrappers, this one passes false as the second argument to
        // its wrapper constructor; QueryParams does the same.
        get {
      	  try {
            return new B2MetadataList(obj.GetMetadata(), false);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

    }
    /// <summary>Other headers as determined by the user (optional).</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("BackblazeB2")]
    [Description("Other headers as determined by the user (optional).")]
    public string OtherHeaders {
        // Forwards the extra header text to the engine without parsing it.
        get {
      	  try {
            return obj.CurrentOtherHeaders();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.ChangeOtherHeaders(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>Determines if local files are overwritten.</summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(false)]
    [Category("BackblazeB2")]
    [Description("Determines if local files are overwritten.")]
    public bool Overwrite {
        // Stored on the engine. The setter goes through obj.X, the same call the constructor makes
        // with false.
        get {
      	  try {
            return obj.GetOverwrite();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.X(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>This property includes a collection of headers returned from the last request.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(false)]
    [Category("BackblazeB2")]
    [Description("This property includes a collection of headers returned from the last request.")]
    public HeaderList ParsedHeaders {
        // Each get wraps the engine's headers from the last request in a new HeaderList.
        get {
      	  try {
            return new HeaderList(obj.GetParsedHeaders(), true);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

    }
    /// <summary>A marker indicating what page of parts to return next.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("BackblazeB2")]
    [Description("A marker indicating what page of parts to return next.")]
    public string PartMarker {
        // Paging state for ListParts, stored on the engine through ChangePartMarker and read back
        // from it.
        get {
      	  try {
            return obj.GetPartMarker();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.ChangePartMarker(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>A collection of multipart upload parts.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(false)]
    [Category("BackblazeB2")]
    [Description("A collection of multipart upload parts.")]
    public B2PartList Parts {
        // A new B2PartList over the engine's part collection on each get.
        get {
      	  try {
            return new B2PartList(obj.GetParts(), true);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

    }
    /// <summary>A prefix used to restrict the results returned when listing files.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("BackblazeB2")]
    [Description("A prefix used to restrict the results returned when listing files.")]
    public string Prefix {
        // Forwards to the engine's listing prefix.
        get {
      	  try {
            return obj.GetPrefix();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.ChangePrefix(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>A set of properties related to proxy access.</summary>
    [Browsable(true)]
    [Category("BackblazeB2")]
    [Description("A set of properties related to proxy access.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Proxy Proxy {
        // Wraps the engine's credentials object in a new Proxy per get. The setter unwraps it, and
        // null clears it.
        get {
      	  try {
            CloudStorage2.AuthCredentials ca = obj.GetProxy();
            return ca == null ? null : new Proxy(ca);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

	   set {
         try {
           obj.SetProxy((value != null) ? value.Unwrap() : null);
         }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
	        }
    }
    /// <summary>
    /// The designer writes the proxy only when the getter returns a non-null wrapper.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() {
     return Proxy != null;
    }
    /// <summary>Additional query parameters to be included in the request.</summary>
    [Browsable(true)]
    [Category("BackblazeB2")]
    [Description("Additional query parameters to be included in the request.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public QueryParamList QueryParams {
        // A new QueryParamList per get, built with false as Metadata is. AddQueryParam appends
        // through the engine rather than through this wrapper.
        get {
      	  try {
            return new QueryParamList(obj.GetQueryParams(), false);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

    }
    /// <summary>The range of bytes to request.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("BackblazeB2")]
    [Description("The range of bytes to request.")]
    public string Range {
        // Forwards the range text to the engine unchanged.
        get {
      	  try {
            return obj.CurrentRange();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.ChangeRange(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
    [Browsable(true)]
    [Editor(typeof(CertificateUITypeEditor),typeof(System.Drawing.Design.UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("BackblazeB2")]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    public Certificate SSLAcceptServerCert {
        // The getter and setter use the engine's local certificate slot. Each get wraps it in a
        // new Certificate, and null passes both ways.
        get {
      	  try {
            CloudStorage2.Certificate4 ca = obj.GetLocalCertificate();
            return ca == null ? null : new Certificate(ca);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

	   set {
         try {
           obj.SetLocalCertificate((value != null) ? value.Unwrap() : null);
         }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
	        }
    }
    /// <summary>
    /// Serialized only when a certificate is present.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
     return SSLAcceptServerCert != null;
    }
    /// <summary>The certificate to be used during Secure Sockets Layer (SSL) negotiation.</summary>
    [Browsable(true)]
    [Editor(typeof(CertificateUITypeEditor),typeof(System.Drawing.Design.UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("BackblazeB2")]
    [Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
    public Certificate SSLCert {
        // Backed by the engine's client certificate slot, wrapped and unwrapped like
        // SSLAcceptServerCert.
        get {
      	  try {
            CloudStorage2.Certificate4 ca = obj.GetClientCertificate();
            return ca == null ? null : new Certificate(ca);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

	   set {
         try {
           obj.SetClientCertificate((value != null) ? value.Unwrap() : null);
         }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
	        }
    }
    /// <summary>
    /// Serialized only when a client certificate is present.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
     return SSLCert != null;
    }
    /// <summary>The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.</summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(BackblazeB2SSLProviders.sslpAutomatic)]
    [Category("BackblazeB2")]
    [Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
    public BackblazeB2SSLProviders SSLProvider {
        // The enum is cast to and from the engine's int kind; the constructor writes 0 through the
        // same setter call.
        get {
      	  try {
            return (BackblazeB2SSLProviders) (obj.GetSslProviderKind());
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.SetSslProviderKind((int) value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>The server certificate for the last established connection.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [ReadOnly(true)]
    [Category("BackblazeB2")]
    [Description("The server certificate for the last established connection.")]
    public Certificate SSLServerCert {
        // Read-only view of the engine's remote certificate, wrapped anew on each get.
        get {
      	  try {
            CloudStorage2.Certificate4 ca = obj.GetRemoteCertificate();
            return ca == null ? null : new Certificate(ca);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

    }
    /// <summary>
    /// Returning false keeps the connection's server certificate out of designer code.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
        return false;
    }
    /// <summary>The byte offset from which to resume the upload or download.</summary>
    [Category("BackblazeB2")]
    [DefaultValue(0L)]
    [Description("The byte offset from which to resume the upload or download.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public long StartByte {
        get {
      	  try {
            return ((CloudStorage2.IEngineOptions) obj).GetThreadCulture();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        // The setter passes the long through the IEngineOptions interface's u method.
        set {
          try {
            ((CloudStorage2.IEngineOptions) obj).u(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>The timeout for the component.</summary>
    [Category("BackblazeB2")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(60)]
    [Description("The timeout for the component.")]
    [Browsable(true)]
    public int Timeout {
        // The getter reads through the ExpectSession cast, while the setter calls
        // SetTimeoutSeconds on the engine; the constructor starts it at 60, matching the
        // DefaultValue attribute.
        get {
      	  try {
            return ((CloudStorage2.ExpectSession) obj).GetTimeoutSeconds();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.SetTimeoutSeconds(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }
    /// <summary>A marker indicating what page of file versions to return next.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("BackblazeB2")]
    [Browsable(false)]
    [DefaultValue("")]
    [Description("A marker indicating what page of file versions to return next.")]
    public string VersionMarker {
        // Paging state for ListFileVersions, stored on the engine.
        get {
      	  try {
            return obj.GetVersionMarker();
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }

        set {
          try {
            obj.SetVersionMarker(value);
          }
          catch(CloudStorage2.CryptoException e) {
            throw new CloudStorageException(e,"BackblazeB2");
          }
        }
    }

    /// <summary>
    /// Every operation below follows one shape: RTKCheck first, then a single engine call, with a
    /// CryptoException rethrown as a CloudStorageException. Other exception types pass through
    /// unchanged.
    /// </summary>
    public void AbortMultipartUpload(string multipartFileId) {
      RTKCheck();
    	try {
        obj.CancelMultipartUpload(multipartFileId);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Hands the name and value to the engine; the Metadata property exposes what the engine
    /// collects.
    /// </summary>
    public void AddMetadata(string name, string value) {
      RTKCheck();
    	try {
        obj.AddMetadata(name, value);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Hands the pair to the engine; the QueryParams collection shows the engine's current list.
    /// </summary>
    public void AddQueryParam(string name, string value) {
      RTKCheck();
    	try {
        obj.AddQueryParam(name, value);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// A single engine call; no result is returned here, and the Account property reads back the
    /// engine's account details.
    /// </summary>
    public void Authorize() {
      RTKCheck();
    	try {
        obj.Authorize();
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Forwards the id StartMultipartUpload returned; parts are added beforehand through UploadPart
    /// or CopyPart.
    /// </summary>
    public void CompleteMultipartUpload(string multipartFileId) {
      RTKCheck();
    	try {
        obj.CompleteMultipartUpload(multipartFileId);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }


  /// <summary>Sets more specific details about the component's configuration.</summary>
  public string Config(string configurationString) {
      // A few keys are answered here without the license check or the engine: NodeID, BuildInfo,
      // MajorVersion and LicenseInfo each return at once, and the last passes rtk to
      // LicenseHelper2.X.
      if (configurationString == "NodeID") return SystemInfo2.NodeId();
	    else if (configurationString == "BuildInfo") return "24.0.9046";
	    else if (configurationString == "MajorVersion") return "24";
      else if (configurationString == "LicenseInfo") return LicenseHelper2.X(71, typeof(BackblazeB2), rtk, "");
        // This prefix test is case-sensitive and culture-invariant. For "SetEditionAndPlat=abc"
        // the text after the prefix, "abc", goes to LicenseHelper2.R, and an empty string is
        // returned without calling the engine.
        if (configurationString.StartsWith("SetEditionAndPlat=", StringComparison.InvariantCulture)) {
          LicenseHelper2.R(configurationString.Substring("SetEditionAndPlat=".Length));
        return "";
      }

      // Matches after trimming and ignoring case, and only when an equals sign follows the first
      // character. " usefipscompliantapi=true" matches: the trimmed text starts with the key and
      // IndexOf('=') gives 20, which is greater than 0.
      if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
      {
        // After passing rtk to LicenseHelper2.G, execution continues, so the same string also
        // reaches the engine below.
        LicenseHelper2.G(rtk);
      }

      // Every key not answered above runs the license check before the engine sees it.
      RTKCheck();
      try {
        // The engine's string result is returned as is, both when reading a value and when setting
        // one.
        return obj.ApplyConfigProperty(configurationString);
      } catch (CloudStorage2.CryptoException e) {
        throw new CloudStorageException(e,"BackblazeB2");
      }
	 }

    /// <summary>
    /// Returns the string the engine's CopyFile produces from the source file id and destination
    /// names.
    /// </summary>
    public string CopyFile(string srcFileId, string destBucketId, string destFileName) {
      RTKCheck();
    	try {
        return obj.CopyFile(srcFileId, destBucketId, destFileName);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Copies from a source file into the numbered part of an open multipart upload.
    /// </summary>
    public void CopyPart(string srcFileId, string multipartFileId, int partNumber) {
      RTKCheck();
    	try {
        obj.CopyPart(srcFileId, multipartFileId, partNumber);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Returns the engine's result for the new key.
    /// </summary>
    public string CreateAppKey(string keyName, string capabilities, string allowedBucketId, string allowedPrefix, long validityDuration) {
      RTKCheck();
    	try {
        return obj.CreateAppKey(keyName, capabilities, allowedBucketId, allowedPrefix, validityDuration);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Returns the engine's result for the new bucket.
    /// </summary>
    public string CreateBucket(string bucketName, string kind) {
      RTKCheck();
    	try {
        return obj.CreateBucket(bucketName, kind);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Deletes the key whose id is given.
    /// </summary>
    public void DeleteAppKey(string keyId) {
      RTKCheck();
    	try {
        obj.DeleteAppKey(keyId);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Works by bucket id, while DownloadFile takes a bucket name.
    /// </summary>
    public void DeleteBucket(string bucketId) {
      RTKCheck();
    	try {
        obj.DeleteBucket(bucketId);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Takes a bucket id and file name, while DeleteFileVersion takes a single file id.
    /// </summary>
    public void DeleteFile(string bucketId, string fileName) {
      RTKCheck();
    	try {
        obj.DeleteFile(bucketId, fileName);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Deletes by file id alone.
    /// </summary>
    public void DeleteFileVersion(string fileId) {
      RTKCheck();
    	try {
        obj.DeleteFileVersion(fileId);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Addresses the file by bucket name and file name; DownloadFileById takes a file id instead.
    /// Where the data ends up is left to the engine.
    /// </summary>
    public void DownloadFile(string bucketName, string fileName) {
      RTKCheck();
    	try {
        obj.DownloadFile(bucketName, fileName);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Same as DownloadFile, but the file is named by its id.
    /// </summary>
    public void DownloadFileById(string fileId) {
      RTKCheck();
    	try {
        obj.DownloadFileById(fileId);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Returns nothing; any details the engine fetches are read through the component's properties
    /// and events.
    /// </summary>
    public void GetBucketInfo(string bucketId) {
      RTKCheck();
    	try {
        obj.GetBucketInfo(bucketId);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// The validity duration is an int here, while CreateAppKey takes a long.
    /// </summary>
    public string GetDownloadAuthToken(string allowedBucketId, string allowedPrefix, int validityDuration) {
      RTKCheck();
    	try {
        return obj.GetDownloadAuthToken(allowedBucketId, allowedPrefix, validityDuration);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Like GetBucketInfo, returns nothing and leaves the results to properties and events.
    /// </summary>
    public void GetFileInfo(string fileId) {
      RTKCheck();
    	try {
        obj.GetFileInfo(fileId);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Returns the string the engine's HideFile produces.
    /// </summary>
    public string HideFile(string bucketId, string fileName) {
      RTKCheck();
    	try {
        return obj.HideFile(bucketId, fileName);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Calls InterruptSession on the engine and, like the other operations, runs RTKCheck first.
    /// </summary>
    public void Interrupt() {
      RTKCheck();
    	try {
        obj.InterruptSession();
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// The AppKeyMarker property holds paging state between calls of this listing.
    /// </summary>
    public void ListAppKeys() {
      RTKCheck();
    	try {
        obj.ListAppKeys();
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// The engine method called is ListAllBuckets.
    /// </summary>
    public void ListBuckets() {
      RTKCheck();
    	try {
        obj.ListAllBuckets();
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// FileMarker, Prefix and Delimiter are the component's listing settings for this call.
    /// </summary>
    public void ListFiles(string bucketId) {
      RTKCheck();
    	try {
        obj.ListFiles(bucketId);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// VersionMarker holds paging state between calls of this listing.
    /// </summary>
    public void ListFileVersions(string bucketId) {
      RTKCheck();
    	try {
        obj.ListFileVersions(bucketId);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Lists in the given bucket; the call returns nothing.
    /// </summary>
    public void ListMultipartUploads(string bucketId) {
      RTKCheck();
    	try {
        obj.ListMultipartUploads(bucketId);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// PartMarker holds paging state between calls, and the Parts property wraps the engine's
    /// collection.
    /// </summary>
    public void ListParts(string multipartFileId) {
      RTKCheck();
    	try {
        obj.ListParts(multipartFileId);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Calls ResetConnectionState on the engine after the usual license check.
    /// </summary>
    public void Reset() {
      RTKCheck();
    	try {
        obj.ResetConnectionState();
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// The HTTP method, operation and body go to the engine without checks here.
    /// </summary>
    public void SendCustomRequest(string httpMethod, string operation, string requestBody) {
      RTKCheck();
    	try {
        obj.SendCustomRequest(httpMethod, operation, requestBody);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// The stream is cast to CloudStorage2.StreamAdapter before obj.E receives it. Only a
    /// CryptoException is translated; any other exception from the cast or the call reaches the
    /// caller unchanged.
    /// </summary>
    public void SetDownloadStream(Stream downloadStream) {
      RTKCheck();
    	try {
        obj.E((CloudStorage2.StreamAdapter) downloadStream);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Mirrors SetDownloadStream, passing the cast stream to obj.K.
    /// </summary>
    public void SetUploadStream(Stream uploadStream) {
      RTKCheck();
    	try {
        obj.K((CloudStorage2.StreamAdapter) uploadStream);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// The returned string is what CompleteMultipartUpload, AbortMultipartUpload, UploadPart,
    /// CopyPart and ListParts take as multipartFileId.
    /// </summary>
    public string StartMultipartUpload(string bucketId, string fileName) {
      RTKCheck();
    	try {
        return obj.StartMultipartUpload(bucketId, fileName);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// The bucket id, new kind and the bool go to the engine unchanged.
    /// </summary>
    public void UpdateBucket(string bucketId, string newKind, bool newMetadata) {
      RTKCheck();
    	try {
        obj.UpdateBucket(bucketId, newKind, newMetadata);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Returns the engine's result string for the upload.
    /// </summary>
    public string UploadFile(string bucketId, string fileName) {
      RTKCheck();
    	try {
        return obj.UploadFile(bucketId, fileName);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    /// <summary>
    /// Uploads the numbered part into the multipart upload with the given id.
    /// </summary>
    public void UploadPart(string multipartFileId, int partNumber) {
      RTKCheck();
    	try {
        obj.UploadPart(multipartFileId, partNumber);
       } catch(CloudStorage2.CryptoException e) {
          throw new CloudStorageException(e,"BackblazeB2");
        }
      }

    #endregion

  }
}
