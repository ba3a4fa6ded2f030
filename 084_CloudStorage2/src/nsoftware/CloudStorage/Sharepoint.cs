/*
 * Wraps a CloudEngine in a designer-friendly SharePoint component. Properties and methods forward
 * to the engine and turn its CryptoException into CloudStorageException. Thirteen Fire methods
 * build typed event-args objects and raise the matching events, optionally marshalling onto the
 * SynchronizationContext set in InvokeThrough and blocking the firing thread until the handler
 * finishes. Handler exceptions are wrapped and stored on the engine, and every handler except the
 * Error handler also has its failure reported through OnError. Construction sets engine defaults
 * and then validates licensing, and most public operations call RTKCheck before touching the
 * engine. Dispose releases the license and then the engine.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CloudStorage2;

namespace nsoftware.CloudStorage {
#region SharePoint

#region Event Args Classes

/// <summary>
/// Carries one document library to OnDocumentLibraryList handlers. FireDocumentLibraryList writes
/// the public underscore fields directly, while the matching properties give handlers read-only
/// access. The same field-plus-getter layout repeats in every event-args class below.
/// </summary>
public class SharePointDocumentLibraryListEventArgs : EventArgs
{
      
  /// <summary>
  /// Code page taken from the engine when the Fire method builds this object. Unlike the data
  /// properties, it has a public setter.
  /// </summary>
  public Int32 Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  internal Int32 _Charset;

  public String _Id;
  public String Id {
    get { return _Id; }
  }

  public String _Name;
  public String Name {
    get { return _Name; }
  }

  public String _Description;
  public String Description {
    get { return _Description; }
  }

  public String _OwnerId;
  public String OwnerId {
    get { return _OwnerId; }
  }

  public String _OwnerName;
  public String OwnerName {
    get { return _OwnerName; }
  }
}

/// <summary>
/// Direction holds the integer passed to FireEndTransfer, copied without interpretation.
/// </summary>
public class SharePointEndTransferEventArgs : EventArgs
{
      
  public Int32 Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  internal Int32 _Charset;

  public Int32 _Direction;
  public Int32 Direction {
    get { return _Direction; }
  }
}

/// <summary>
/// Filled either by FireError with the engine's code and text, or by ReportEventError with a
/// wrapped handler failure. In the ReportEventError case Charset is never assigned and stays 0.
/// </summary>
public class SharePointErrorEventArgs : EventArgs
{
      
  public Int32 Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  internal Int32 _Charset;

  public Int32 _ErrorCode;
  public Int32 ErrorCode {
    get { return _ErrorCode; }
  }

  public String _Description;
  public String Description {
    get { return _Description; }
  }
}

/// <summary>
/// Reports one finished fragment and lets a handler ask for the transfer to stop through Interrupt.
/// </summary>
public class SharePointFragmentCompleteEventArgs : EventArgs
{
      
  public Int32 Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  internal Int32 _Charset;

  public Int32 _FragmentNumber;
  public Int32 FragmentNumber {
    get { return _FragmentNumber; }
  }

  public Int32 _FragmentCount;
  public Int32 FragmentCount {
    get { return _FragmentCount; }
  }

  /// <summary>
  /// Starts as interrupt[0] from FireFragmentComplete. Whatever value a handler leaves here is
  /// copied back into that array element, even if the handler threw.
  /// </summary>
  public bool _Interrupt;
  public bool Interrupt {
    get { return _Interrupt; }
    set { _Interrupt = value; }
  }
}

/// <summary>
/// One header line, split into field name and value as the caller passed them.
/// </summary>
public class SharePointHeaderEventArgs : EventArgs
{
      
  public Int32 Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  internal Int32 _Charset;

  public String _Field;
  public String Field {
    get { return _Field; }
  }

  public String _Value;
  public String Value {
    get { return _Value; }
  }
}

/// <summary>
/// LogLevel, Message and LogType are copied verbatim from FireLog's arguments. Nothing here filters
/// by level.
/// </summary>
public class SharePointLogEventArgs : EventArgs
{
      
  public Int32 Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  internal Int32 _Charset;

  public Int32 _LogLevel;
  public Int32 LogLevel {
    get { return _LogLevel; }
  }

  public String _Message;
  public String Message {
    get { return _Message; }
  }

  public String _LogType;
  public String LogType {
    get { return _LogType; }
  }
}

/// <summary>
/// All four numbers come straight from FireProgress. PercentDone is not computed here from
/// BytesTransferred and TotalBytes, so it need not match their ratio.
/// </summary>
public class SharePointProgressEventArgs : EventArgs
{
      
  public Int32 Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  internal Int32 _Charset;

  public Int32 _Direction;
  public Int32 Direction {
    get { return _Direction; }
  }

  public long _BytesTransferred;
  public long BytesTransferred {
    get { return _BytesTransferred; }
  }

  public long _TotalBytes;
  public long TotalBytes {
    get { return _TotalBytes; }
  }

  public Int32 _PercentDone;
  public Int32 PercentDone {
    get { return _PercentDone; }
  }
}

/// <summary>
/// One listed resource or change entry. CreatedTime and ModifiedTime stay as the strings the caller
/// supplied, and Deleted is passed through as given.
/// </summary>
public class SharePointResourceListEventArgs : EventArgs
{
      
  public Int32 Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  internal Int32 _Charset;

  public String _Id;
  public String Id {
    get { return _Id; }
  }

  public String _Name;
  public String Name {
    get { return _Name; }
  }

  public String _Path;
  public String Path {
    get { return _Path; }
  }

  public Int32 _ResourceType;
  public Int32 ResourceType {
    get { return _ResourceType; }
  }

  public String _CreatedTime;
  public String CreatedTime {
    get { return _CreatedTime; }
  }

  public String _ModifiedTime;
  public String ModifiedTime {
    get { return _ModifiedTime; }
  }

  public long _Size;
  public long Size {
    get { return _Size; }
  }

  public String _ETag;
  public String ETag {
    get { return _ETag; }
  }

  public bool _Deleted;
  public bool Deleted {
    get { return _Deleted; }
  }
}

/// <summary>
/// One site entry with Id, Name and URL as passed to FireSiteList.
/// </summary>
public class SharePointSiteListEventArgs : EventArgs
{
      
  public Int32 Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  internal Int32 _Charset;

  public String _Id;
  public String Id {
    get { return _Id; }
  }

  public String _Name;
  public String Name {
    get { return _Name; }
  }

  public String _URL;
  public String URL {
    get { return _URL; }
  }
}

/// <summary>
/// Certificate details for a server certificate decision. CertEncodedB holds the same array
/// reference FireSSLServerAuthentication received, with no copy taken.
/// </summary>
public class SharePointSSLServerAuthenticationEventArgs : EventArgs
{
      
  public Int32 Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  internal Int32 _Charset;

  public byte[] _CertEncodedB;
  public byte[] CertEncodedB {
    get { return _CertEncodedB; }
  }

  /// <summary>
  /// Decodes CertEncodedB with Charset on every read, so each access builds a new string.
  /// </summary>
  public String CertEncoded {
    get { return TextDecoder.Decode(_CertEncodedB, _Charset); }
  }

  public String _CertSubject;
  public String CertSubject {
    get { return _CertSubject; }
  }

  public String _CertIssuer;
  public String CertIssuer {
    get { return _CertIssuer; }
  }

  public String _Status;
  public String Status {
    get { return _Status; }
  }

  /// <summary>
  /// Seeded from accept[0]. The handler's final value is written back to that array element after
  /// the handler returns or throws.
  /// </summary>
  public bool _Accept;
  public bool Accept {
    get { return _Accept; }
    set { _Accept = value; }
  }
}

/// <summary>
/// Carries a single status message string from FireSSLStatus.
/// </summary>
public class SharePointSSLStatusEventArgs : EventArgs
{
      
  public Int32 Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  internal Int32 _Charset;

  public String _Message;
  public String Message {
    get { return _Message; }
  }
}

/// <summary>
/// Direction holds the integer passed to FireStartTransfer, copied without interpretation.
/// </summary>
public class SharePointStartTransferEventArgs : EventArgs
{
      
  public Int32 Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  internal Int32 _Charset;

  public Int32 _Direction;
  public Int32 Direction {
    get { return _Direction; }
  }
}

/// <summary>
/// One chunk of transferred data plus running counters. TextB is the caller's array stored by
/// reference.
/// </summary>
public class SharePointTransferEventArgs : EventArgs
{
      
  public Int32 Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  internal Int32 _Charset;

  public Int32 _Direction;
  public Int32 Direction {
    get { return _Direction; }
  }

  public long _BytesTransferred;
  public long BytesTransferred {
    get { return _BytesTransferred; }
  }

  public Int32 _PercentDone;
  public Int32 PercentDone {
    get { return _PercentDone; }
  }

  public byte[] _TextB;
  public byte[] TextB {
    get { return _TextB; }
  }

  /// <summary>
  /// Converts TextB to a string with the Charset code page on each read. Handlers that only need
  /// bytes should read TextB instead and skip the decode.
  /// </summary>
  public String Text {
    get { return TextDecoder.Decode(_TextB, _Charset); }
  }
}

#endregion

[DefaultEvent("OnTransfer")]
[LicenseProvider(typeof(SharePointExtraValues))]
public class SharePoint : Component, IDocumentLibraryListEvents, ITransferEvents, ISslEventSink
{
  /// <summary>
  /// License returned by LicenseManager.Validate, set only in the constructor's final branch.
  /// MyDispose disposes it and clears the field.
  /// </summary>
  private License lob;

  /// <summary>
  /// One delegate type per event. Each takes the sender, which the Fire methods always pass as this
  /// component, and that event's args class.
  /// </summary>
  public delegate void OnDocumentLibraryListHandler(object sender, SharePointDocumentLibraryListEventArgs e);
  public delegate void OnEndTransferHandler(object sender, SharePointEndTransferEventArgs e);
  public delegate void OnErrorHandler(object sender, SharePointErrorEventArgs e);
  public delegate void OnFragmentCompleteHandler(object sender, SharePointFragmentCompleteEventArgs e);
  public delegate void OnHeaderHandler(object sender, SharePointHeaderEventArgs e);
  public delegate void OnLogHandler(object sender, SharePointLogEventArgs e);
  public delegate void OnProgressHandler(object sender, SharePointProgressEventArgs e);
  public delegate void OnResourceListHandler(object sender, SharePointResourceListEventArgs e);
  public delegate void OnSiteListHandler(object sender, SharePointSiteListEventArgs e);
  public delegate void OnSSLServerAuthenticationHandler(object sender, SharePointSSLServerAuthenticationEventArgs e);
  public delegate void OnSSLStatusHandler(object sender, SharePointSSLStatusEventArgs e);
  public delegate void OnStartTransferHandler(object sender, SharePointStartTransferEventArgs e);
  public delegate void OnTransferHandler(object sender, SharePointTransferEventArgs e);

  /// <summary>
  /// Prefers the cached httpCtx and otherwise falls back to GetHttpContextBase. Any exception
  /// yields null. A non-null result steers the constructor into the RuntimeLicenseContext
  /// validation branch.
  /// </summary>
  private static object GetHttpContext() {
    try { return httpCtx != null ? httpCtx : GetHttpContextBase(); }
    catch (Exception) { return null; }
  }

  private static object GetHttpContextBase() {
    return null;
  }
  /// <summary>
  /// Key object for LicenseManager.LockContext. The same instance must be passed to UnlockContext,
  /// or the lock cannot be released.
  /// </summary>
  private static readonly object licenseManagerLock = new object();
  private static object httpCtx = null;

  [Description("Fires once for each document library returned when listing document libraries.")]
  public event OnDocumentLibraryListHandler OnDocumentLibraryList;

#pragma warning disable 67
  /// <summary>
  /// Template for the Fire methods below. Nothing is built when no handler is attached. Otherwise
  /// it fills a new args object, then runs the handler either through InvokeEvent or directly, and
  /// converts any handler exception into a CryptoException that is recorded instead of rethrown.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDocumentLibraryList(string id, string name, string description, string ownerId, string ownerName)
  {
    if (OnDocumentLibraryList != null) {
      SharePointDocumentLibraryListEventArgs e = new SharePointDocumentLibraryListEventArgs();
      // The code page is read from the engine at fire time, so a later change to the engine's
      // charset affects only events raised afterwards.
      e.Charset = ((CryptoBase)obj).GetCodePage();

      e._Id = id;
      e._Name = name;
      e._Description = description;
      e._OwnerId = ownerId;
      e._OwnerName = ownerName;
      try {
        // Marshalling happens only when InvokeThrough was set and the current thread is not
        // already running in that context. With invoker null, or when it equals
        // SynchronizationContext.Current, the handler runs synchronously on the firing thread,
        // which avoids posting to itself and then waiting.
        if (invoker != null && invoker != SynchronizationContext.Current) {
          /* Marshals the event firing back to the main thread if needed. */
          InvokeEvent(OnDocumentLibraryList, e);
        }
        else OnDocumentLibraryList(this, e);
      } catch (Exception ex) {
        // Code -1 marks a handler failure. ReportEventError runs first, so OnError sees the
        // failure before it is stored with SetError. An exception thrown by an OnError handler at
        // that point escapes this catch block and skips SetError.
        CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the DocumentLibraryList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }
  }
#pragma warning restore 67

  [Description("This event fires when a document finishes transferring.")]
  public event OnEndTransferHandler OnEndTransfer;

#pragma warning disable 67
  /// <summary>
  /// Follows the FireDocumentLibraryList pattern with a single Direction value.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireEndTransfer(int direction)
  {
    if (OnEndTransfer != null) {
      SharePointEndTransferEventArgs e = new SharePointEndTransferEventArgs();
      e.Charset = ((CryptoBase)obj).GetCodePage();

      e._Direction = direction;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) {
          /* Marshals the event firing back to the main thread if needed. */
          InvokeEvent(OnEndTransfer, e);
        }
        else OnEndTransfer(this, e);
      } catch (Exception ex) {
        CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }
  }
#pragma warning restore 67

  [Description("Fired when information is available about errors during data delivery.")]
  public event OnErrorHandler OnError;

#pragma warning disable 67
  /// <summary>
  /// Raises OnError for engine-reported problems. A failure inside the Error handler is only stored
  /// with SetError and is not passed to ReportEventError, so OnError is never re-entered for its
  /// own exception.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireError(int errorCode, string description)
  {
    if (OnError != null) {
      SharePointErrorEventArgs e = new SharePointErrorEventArgs();
      e.Charset = ((CryptoBase)obj).GetCodePage();

      e._ErrorCode = errorCode;
      e._Description = description;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) {
          /* Marshals the event firing back to the main thread if needed. */
          InvokeEvent(OnError, e);
        }
        else OnError(this, e);
      } catch (Exception ex) {
        CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
        obj.SetError(ce);
      }
    }
  }
#pragma warning restore 67

  [Description("Fires after each fragment of a resumable upload is completed.")]
  public event OnFragmentCompleteHandler OnFragmentComplete;

#pragma warning disable 67
  /// <summary>
  /// interrupt is an in/out parameter and must be a non-null array with at least one element.
  /// Element 0 supplies the initial flag and receives the handler's answer.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt)
  {
    if (OnFragmentComplete != null) {
      SharePointFragmentCompleteEventArgs e = new SharePointFragmentCompleteEventArgs();
      e.Charset = ((CryptoBase)obj).GetCodePage();

      e._FragmentNumber = fragmentNumber;
      e._FragmentCount = fragmentCount;
      // Reading interrupt[0] here throws IndexOutOfRangeException for an empty array before any
      // handler runs. That exception is outside the try block and is not wrapped.
      e._Interrupt = interrupt[0];
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) {
          /* Marshals the event firing back to the main thread if needed. */
          InvokeEvent(OnFragmentComplete, e);
        }
        else OnFragmentComplete(this, e);
      } catch (Exception ex) {
        CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
      // Runs after the catch, so an Interrupt value set before a handler threw is still returned.
      // With InvokeEvent the handler has already finished by this point, because InvokeEvent waits
      // for it.
      interrupt[0] = e.Interrupt;
    }
  }
#pragma warning restore 67

  [Description("Fired every time a header line comes in.")]
  public event OnHeaderHandler OnHeader;

#pragma warning disable 67
  /// <summary>
  /// Raises OnHeader with one field/value pair, following the common Fire pattern.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireHeader(string field, string value)
  {
    if (OnHeader != null) {
      SharePointHeaderEventArgs e = new SharePointHeaderEventArgs();
      e.Charset = ((CryptoBase)obj).GetCodePage();

      e._Field = field;
      e._Value = value;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) {
          /* Marshals the event firing back to the main thread if needed. */
          InvokeEvent(OnHeader, e);
        }
        else OnHeader(this, e);
      } catch (Exception ex) {
        CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }
  }
#pragma warning restore 67

  [Description("Fired once for each log message.")]
  public event OnLogHandler OnLog;

#pragma warning disable 67
  /// <summary>
  /// Raises OnLog, following the common Fire pattern.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireLog(int logLevel, string message, string logType)
  {
    if (OnLog != null) {
      SharePointLogEventArgs e = new SharePointLogEventArgs();
      e.Charset = ((CryptoBase)obj).GetCodePage();

      e._LogLevel = logLevel;
      e._Message = message;
      e._LogType = logType;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) {
          /* Marshals the event firing back to the main thread if needed. */
          InvokeEvent(OnLog, e);
        }
        else OnLog(this, e);
      } catch (Exception ex) {
        CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }
  }
#pragma warning restore 67

  [Description("Fires during an upload or download to indicate transfer progress.")]
  public event OnProgressHandler OnProgress;

#pragma warning disable 67
  /// <summary>
  /// Raises OnProgress with the caller's counters unchanged.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone)
  {
    if (OnProgress != null) {
      SharePointProgressEventArgs e = new SharePointProgressEventArgs();
      e.Charset = ((CryptoBase)obj).GetCodePage();

      e._Direction = direction;
      e._BytesTransferred = bytesTransferred;
      e._TotalBytes = totalBytes;
      e._PercentDone = percentDone;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) {
          /* Marshals the event firing back to the main thread if needed. */
          InvokeEvent(OnProgress, e);
        }
        else OnProgress(this, e);
      } catch (Exception ex) {
        CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }
  }
#pragma warning restore 67

  [Description("Fires once for each resource returned when listing resources or changes.")]
  public event OnResourceListHandler OnResourceList;

#pragma warning disable 67
  /// <summary>
  /// Copies nine resource attributes into the args. The parameter named ETag is assigned to
  /// e._ETag.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireResourceList(string id, string name, string path, int resourceType, string createdTime, string modifiedTime, long size, string ETag, bool deleted)
  {
    if (OnResourceList != null) {
      SharePointResourceListEventArgs e = new SharePointResourceListEventArgs();
      e.Charset = ((CryptoBase)obj).GetCodePage();

      e._Id = id;
      e._Name = name;
      e._Path = path;
      e._ResourceType = resourceType;
      e._CreatedTime = createdTime;
      e._ModifiedTime = modifiedTime;
      e._Size = size;
      e._ETag = ETag;
      e._Deleted = deleted;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) {
          /* Marshals the event firing back to the main thread if needed. */
          InvokeEvent(OnResourceList, e);
        }
        else OnResourceList(this, e);
      } catch (Exception ex) {
        CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the ResourceList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }
  }
#pragma warning restore 67

  [Description("Fires once for each site returned when listing sites.")]
  public event OnSiteListHandler OnSiteList;

#pragma warning disable 67
  /// <summary>
  /// Raises OnSiteList, following the common Fire pattern.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSiteList(string id, string name, string URL)
  {
    if (OnSiteList != null) {
      SharePointSiteListEventArgs e = new SharePointSiteListEventArgs();
      e.Charset = ((CryptoBase)obj).GetCodePage();

      e._Id = id;
      e._Name = name;
      e._URL = URL;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) {
          /* Marshals the event firing back to the main thread if needed. */
          InvokeEvent(OnSiteList, e);
        }
        else OnSiteList(this, e);
      } catch (Exception ex) {
        CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the SiteList event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }
  }
#pragma warning restore 67

  [Description("Fired after the server presents its certificate to the client.")]
  public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

#pragma warning disable 67
  /// <summary>
  /// accept follows the same single-element in/out convention as interrupt in FireFragmentComplete.
  /// It must be non-null and hold at least one element.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
  {
    if (OnSSLServerAuthentication != null) {
      SharePointSSLServerAuthenticationEventArgs e = new SharePointSSLServerAuthenticationEventArgs();
      e.Charset = ((CryptoBase)obj).GetCodePage();

      e._CertEncodedB = certEncoded;
      e._CertSubject = certSubject;
      e._CertIssuer = certIssuer;
      e._Status = status;
      // Handlers see whatever default the caller placed in accept[0] and may change it through
      // e.Accept.
      e._Accept = accept[0];
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) {
          /* Marshals the event firing back to the main thread if needed. */
          InvokeEvent(OnSSLServerAuthentication, e);
        }
        else OnSSLServerAuthentication(this, e);
      } catch (Exception ex) {
        CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
      // Copies the handler's decision back for the caller. If no handler is attached, the whole
      // block is skipped and accept[0] stays as the caller set it.
      accept[0] = e.Accept;
    }
  }
#pragma warning restore 67

  [Description("Fired when secure connection progress messages are available.")]
  public event OnSSLStatusHandler OnSSLStatus;

#pragma warning disable 67
  /// <summary>
  /// Raises OnSSLStatus with a single message, following the common Fire pattern.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLStatus(string message)
  {
    if (OnSSLStatus != null) {
      SharePointSSLStatusEventArgs e = new SharePointSSLStatusEventArgs();
      e.Charset = ((CryptoBase)obj).GetCodePage();

      e._Message = message;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) {
          /* Marshals the event firing back to the main thread if needed. */
          InvokeEvent(OnSSLStatus, e);
        }
        else OnSSLStatus(this, e);
      } catch (Exception ex) {
        CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }
  }
#pragma warning restore 67

  [Description("This event fires when a document starts transferring (after the headers).")]
  public event OnStartTransferHandler OnStartTransfer;

#pragma warning disable 67
  /// <summary>
  /// Raises OnStartTransfer, following the common Fire pattern.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireStartTransfer(int direction)
  {
    if (OnStartTransfer != null) {
      SharePointStartTransferEventArgs e = new SharePointStartTransferEventArgs();
      e.Charset = ((CryptoBase)obj).GetCodePage();

      e._Direction = direction;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) {
          /* Marshals the event firing back to the main thread if needed. */
          InvokeEvent(OnStartTransfer, e);
        }
        else OnStartTransfer(this, e);
      } catch (Exception ex) {
        CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }
  }
#pragma warning restore 67

  [Description("Fired while a document transfers (delivers document).")]
  public event OnTransferHandler OnTransfer;

#pragma warning disable 67
  /// <summary>
  /// text is stored by reference without a copy, so a handler sees the caller's buffer directly.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text)
  {
    if (OnTransfer != null) {
      SharePointTransferEventArgs e = new SharePointTransferEventArgs();
      e.Charset = ((CryptoBase)obj).GetCodePage();

      e._Direction = direction;
      e._BytesTransferred = bytesTransferred;
      e._PercentDone = percentDone;
      e._TextB = text;
      try {
        if (invoker != null && invoker != SynchronizationContext.Current) {
          /* Marshals the event firing back to the main thread if needed. */
          InvokeEvent(OnTransfer, e);
        }
        else OnTransfer(this, e);
      } catch (Exception ex) {
        CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
        ReportEventError(ce);
        obj.SetError(ce);
      }
    }
  }
#pragma warning restore 67


  /// <summary>
  /// Raises OnError synchronously on the current thread, bypassing InvokeEvent even when
  /// InvokeThrough is set. Any exception from the OnError handler propagates to the Fire method's
  /// catch block and beyond.
  /// </summary>
  private void ReportEventError(CryptoException ce) {
    if (OnError != null) {
      SharePointErrorEventArgs errorArgs = new SharePointErrorEventArgs();
      errorArgs._ErrorCode = ce.GetCode();
      errorArgs._Description = ce.GetMessage();
      OnError(this, errorArgs);
    }
  }

  /// <summary>
  /// The engine that every property and operation forwards to. It is constructed with this
  /// component and syncObj.
  /// </summary>
  private CloudEngine obj;
  
  /// <summary>
  /// Monitor object shared with the engine. InvokeEvent locks it and passes it to
  /// ThreadWaiter.Wait.
  /// </summary>
  private object syncObj;

  /// <summary>
  /// Key used by RTKCheck and Config's license queries. It is set by the rtk constructor or the
  /// RuntimeLicense setter, or filled lazily by the RuntimeLicense getter.
  /// </summary>
  private string rtk;
  
  /// <summary>
  /// Chains to the two-argument constructor with no container and a null key, which selects the
  /// LicenseManager validation branches.
  /// </summary>
  public SharePoint() : this((IContainer)null, (string)null)
  {
  }

  /// <summary>
  /// Chains to the two-argument constructor without a container. A non-null key makes that
  /// constructor run RTKCheck.
  /// </summary>
  public SharePoint(string rtk) : this((IContainer)null, rtk)
  {
  }
  
  /// <summary>
  /// Chains to the two-argument constructor with a null key, as used by designer-created
  /// components.
  /// </summary>
  public SharePoint(IContainer container) : this(container, (string)null)
  {
  }

  /// <summary>
  /// Adds the component to its container, configures engine defaults, then picks one of three
  /// license paths. A non-null rtk is checked directly. When an HTTP context is present at runtime,
  /// validation runs under a temporary RuntimeLicenseContext and its failures are ignored.
  /// Otherwise LicenseManager.Validate runs and its result is kept in lob.
  /// </summary>
  public SharePoint(IContainer container, string rtk) {
    // Registering with the container makes the container's disposal call Dispose on this
    // component.
    if (container != null)
      container.Add(this);

    // A CryptoException from any setup call is swallowed, so construction continues to licensing
    // with whatever defaults were applied before the failure.
    try {
      syncObj = new object();
      obj = new CloudEngine(this, syncObj);
      ((CryptoBase)obj).SetLabel("CloudStorage");
      ((CryptoBase)obj).SetDescription("9046");
      obj.SetAuthorizationToken("");
      obj.SetEncryptionAlgorithm(0);
      ((IEngineOptions)obj).SetPartMarker("");
      obj.SetSynchronizeEvents(false);
      obj.SetSiteId("");
      obj.SetSslProviderKind(0);
      // The 60-second default here matches the Timeout property's DefaultValue(60), so designers
      // will not serialize an unchanged Timeout.
      obj.SetTimeoutSeconds(60);
    } catch (CryptoException) {}

    // With an explicit key, only the runtime check runs. RTKCheck throws if the key is rejected,
    // which aborts construction.
    if (rtk != null) {
      this.rtk = rtk;
      RTKCheck();
    } else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
      // Locking the LicenseManager type serializes this context swap with other code that locks
      // the same type object.
      lock(typeof(LicenseManager)) {
        LicenseContext context = LicenseManager.CurrentContext;
        try {
          // Swaps in a RuntimeLicenseContext only for the Validate call. LockContext keeps other
          // code from replacing it until UnlockContext.
          LicenseManager.CurrentContext = new RuntimeLicenseContext();
          LicenseManager.LockContext(licenseManagerLock);
          LicenseManager.Validate(typeof(SharePoint), this);
        }
        catch (Exception) {}
        finally {
          // Unlock and restore run in finally, so the previous context is always put back, even
          // when Validate throws and the exception is swallowed.
          LicenseManager.UnlockContext(licenseManagerLock);
          LicenseManager.CurrentContext = context;
        }
      }
    } else {
      // LicenseManager.Validate throws LicenseException when no valid license is granted, so
      // construction fails in that case.
      lob = LicenseManager.Validate(typeof(SharePoint), this);
    }
  }
  
  /// <summary>
  /// Becomes true after the first successful CheckRuntimeLicense. A failed check leaves it false,
  /// so the next call retries.
  /// </summary>
  bool rtk_pass = false;

  [DefaultValue("Cloud Storage 2024 - www.cloudvendor.example")]
  [ParenthesizePropertyName(true)]
  [Editor(typeof(AboutSharePointTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [Description("Information about the component. Click to visit the product web page.")]
  public string About {
    // Always returns the fixed build string, whatever value was assigned.
    get { return "Cloud Storage 2024 [Build 9046]"; }
    // The setter is deliberately empty so the designer can round-trip the property without error.
    set { }
  }
  
	[DefaultValue("")]
  [Category("SharePoint")]
  [Browsable(false)]
  [Description("Runtime license key (derived automatically from the development license).")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public string RuntimeLicense {
    // Returns the cached key when it is non-empty. Otherwise it asks LicenseHelper2 for one and
    // caches the result in rtk. Any exception there is ignored, and null maps to an empty string.
    get { 
		 	if (rtk != null && rtk.Length > 0) return rtk;
		  try { int r = 0; rtk = LicenseHelper2.GetRuntimeLicense(86, typeof(SharePoint), ref r); } catch (Exception) {}
		  return (rtk != null) ? rtk : "";
		}
    // A non-empty value replaces rtk, and "-" is first stored and then cleared to null. Null or an
    // empty string leaves rtk unchanged. rtk_pass is not reset, so a key set after a successful
    // check is not checked again.
    set { if(value != null && value.Length > 0) {rtk = value;} if(value == "-") rtk = null; }

	}

  /// <summary>
  /// Runs CheckRuntimeLicense with the current rtk, possibly null, at most once per instance after
  /// it succeeds. Callers invoke it outside their try blocks, so its exceptions reach the caller
  /// unwrapped.
  /// </summary>
  void RTKCheck() {
    if (!rtk_pass) {
      LicenseHelper2.CheckRuntimeLicense(86, typeof(SharePoint), rtk);
      rtk_pass = true;
    }
  }
  /// <summary>
  /// Disposes the license once and nulls it, so a repeated call skips it. The engine is disposed
  /// whenever the field is non-null.
  /// </summary>
  void MyDispose() {
    if (lob != null) {
      lob.Dispose();
      lob = null;
    }
    
    if (obj != null)
        obj.Dispose();
  }
  
  /// <summary>
  /// base.Dispose sits in finally so Component cleanup and container removal still run if MyDispose
  /// throws.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    try {
      MyDispose();
    }
    finally {
      base.Dispose (disposing);
    }
  }

  #region MethodInvoker

  /// <summary>
  /// Target context for event marshalling. When null, every event runs on the thread that fires it.
  /// </summary>
  private SynchronizationContext invoker;

  /// <summary>
  /// Setting this routes handlers through Post plus a blocking wait. The thread that owns this
  /// context must keep processing posted work while an operation runs, or the firing thread keeps
  /// waiting.
  /// </summary>
  [Browsable(true)]
  [DefaultValue(null)]
  [Description("If set to a valid Control, all event calls are synchronized through it.")]
  public SynchronizationContext InvokeThrough {
    get { return invoker; }
    set { invoker = value; }
  }

  /// <summary>
  /// Posts the handler to invoker and blocks the firing thread under syncObj until the posted
  /// callback has run. The handler's exception is rethrown on the firing thread, so the caller's
  /// catch wraps it exactly as in the direct path.
  /// </summary>
  private void InvokeEvent(Delegate onEventDelegate, Object onEventArgs) {
    lock (syncObj)
    {
      // Both locals are captured by the posted lambda and written on the invoker's thread. The
      // loop and the rethrow read them afterwards on this thread.
      bool finished = false;
      System.Exception handlerError = null;
      invoker.Post(state =>
      {
         try
         {
            // DynamicInvoke is used because the delegate type differs per event. The argument
            // array matches the (sender, args) signature shared by all handler delegates.
            onEventDelegate.DynamicInvoke(new []{ this, onEventArgs });
         }
         catch (System.Exception ex)
         {
             // DynamicInvoke wraps handler exceptions in TargetInvocationException. Unwrapping
             // restores the handler's own exception, so the wrapped message names the real error.
             handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
         }
         finally
         {
            // Set in finally, so the waiting loop ends whether the handler succeeded or threw.
            finished = true;
         }
      }, null);
      // Waits on syncObj with argument 10 and rechecks the flag after each wait, so the loop ends
      // once the posted callback's finally block has run.
      while (!finished)
         ThreadWaiter.Wait(this.syncObj, 10);
      if (handlerError != null) throw handlerError;
    }
  }
  #endregion

  [Browsable(false)]
  [Description("Gets or sets an object that can be used to synchronize access to this component.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public object SyncRoot {
    // Both accessors forward to the engine's sync root, so external code and the engine share the
    // same lock object.
    get { return ((CryptoBase)obj).GetSyncRoot(); }
    set { obj.SetSyncRoot(value); }
  }
  /* SharePoint properties */

  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("A marker indicating what page of changes to return next.")]
  
  [Category("SharePoint")]
  public string ChangeMarker {
    // Like every property in this section, each accessor makes one engine call. A CryptoException
    // becomes a CloudStorageException tagged "SharePoint", and any other exception passes through
    // unchanged.
    get {
      try{ return obj.IsAbsoluteTimeout();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.GetStringLength(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("Other headers as determined by the user (optional).")]
  
  [Category("SharePoint")]
  public string OtherHeaders {
    get {
      try{ return obj.GetOtherHeaders();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetOtherHeaders(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  
  [DefaultValue(SharePointEncryptionAlgorithms.eaAES)]
  [Category("SharePoint")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Description("The encryption algorithm.")]
  public SharePointEncryptionAlgorithms EncryptionAlgorithm {
    get { 
      // The engine value is cast straight to the enum, so an integer with no named member comes
      // back as an unnamed enum value rather than an error.
      try{ return (SharePointEncryptionAlgorithms) ((IEngineOptions) obj).GetSyncRoot();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      // The enum's underlying integer is what reaches the engine.
      try{ obj.SetEncryptionAlgorithm((int) value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("The encryption password.")]
  
  [Category("SharePoint")]
  public string EncryptionPassword {
    get {
      try{ return ((IEngineOptions) obj).ChildNodes();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetThreadUICulture(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Browsable(true)]
  [Description("A set of properties related to firewall access.")]
  
  [Category("SharePoint")]
  public Firewall Firewall {
    get { 
      // Wraps the engine's settings in a new Firewall on every read, and null stays null. Two
      // reads therefore return different wrapper instances.
      try{ FirewallSettings2 retval = obj.GetFirewallSettings(); return (retval == null) ? null : new Firewall(retval);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      // Null clears the engine setting. Otherwise the wrapper's Unwrap result is handed over.
      try{ obj.SetFirewallSettings((value == null) ? null : value.Unwrap());}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  /// <summary>
  /// Designer serialization hook: the Firewall block is written only when the getter returns
  /// non-null.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeFirewall(){
    return this.Firewall != null;
  }
  
  [DefaultValue(true)]
  [Browsable(true)]
  [ReadOnly(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("The current status of the component.")]
  
  [Category("SharePoint")]
  public bool Idle {
    get {
      // Read-only status that comes straight from the engine on each access.
      try{ return obj.IsIdle();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Browsable(true)]
  [Description("The location of the local file.")]
  [DefaultValue("")]
  
  [Category("SharePoint")]
  public string LocalFile {
    get {
      try{ return ((IEngineOptions) obj).GetTimeoutSeconds();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ ((IEngineOptions) obj).SetPartMarker(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }

  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
  [DefaultValue("")]
  
  [Category("SharePoint")]
  public string LocalHost {
    get {
      try{ return obj.GetLocalHostName();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetLocalHost(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("This property holds the OAuth Settings.")]
  [ReadOnly(true)]
  
  [Category("SharePoint")]
  [Browsable(false)]
  public OAuthSettings OAuth {
    get { 
      // Builds a new OAuthSettings around the engine's state on each read. There is no setter, so
      // the settings are changed through the returned object.
      try{ AuthorizationRequest retval = obj.GetAuthState(); return (retval == null) ? null : new OAuthSettings(retval);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  /// <summary>
  /// Returning false keeps the designer from ever serializing OAuth.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeOAuth(){
    return false;
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Browsable(true)]
  [Description("Whether to overwrite the local or remote file.")]
  [DefaultValue(false)]
  
  [Category("SharePoint")]
  public bool Overwrite {
    get {
      try{ return ((IEngineOptions) obj).GetTls13KeyShareGroups();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetSynchronizeEvents(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Browsable(false)]
  [Description("This property includes a collection of headers returned from the last request.")]
  
  [Category("SharePoint")]
  public HeaderList ParsedHeaders {
    get { 
      // A new HeaderList is built on every read, with true as its second argument.
      try{ return new HeaderList(obj.GetResponseHeaders(), true);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Browsable(true)]
  [Description("A set of properties related to proxy access.")]
  
  [Category("SharePoint")]
  public Proxy Proxy {
    get { 
      try{ AuthCredentials retval = obj.GetProxySettings(); return (retval == null) ? null : new Proxy(retval);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetProxySettings((value == null) ? null : value.Unwrap());}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeProxy(){
    return this.Proxy != null;
  }
  
  [Description("Additional query parameters to be included in the request.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Category("SharePoint")]
  [Browsable(true)]
  public QueryParamList QueryParams {
    get { 
      // A new QueryParamList is built on every read, with false as its second argument.
      // AddQueryParam is the separate method for adding entries.
      try{ return new QueryParamList(obj.UpdateDeadline(), false);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("The range of bytes to request.")]
  
  [Category("SharePoint")]
  [Browsable(false)]
  public string Range {
    get {
      try{ return obj.GetSyncRoot();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetLocalCertName(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("The data that was downloaded, or that should be uploaded.")]
  
  [Category("SharePoint")]
  public string ResourceData {
    get {
      // Decodes the engine's stored bytes with the engine's charset name on each read. Use
      // ResourceDataB when the data is binary and must not pass through a text decoder.
      try{ return TextDecoder.Decode(obj.GetContentBytes(), ((CryptoBase)obj).GetCharsetName());}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      // Encodes the string with the same charset the getter uses, so a set followed by a get
      // round-trips text that the charset can represent.
      try{ obj.SetContentBytes(TextDecoder.Encode(value, ((CryptoBase)obj).GetCharsetName()));}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("The data that was downloaded, or that should be uploaded.")]
  
  [Category("SharePoint")]
  [Browsable(false)]
  public byte[] ResourceDataB {
    get {
      try{ return obj.GetContentBytes();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      // The array is cloned before storage, so later changes to the caller's array do not reach
      // the engine. Null is passed through as null.
      try{ obj.SetContentBytes((value == null) ? null : (byte [])value.Clone());}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  /// <summary>
  /// Stores only the part of value selected by offset and length, via ByteArrayHelper.CopyRange.
  /// Unlike the operation methods, it does not call RTKCheck.
  /// </summary>
  public void SetResourceData(byte[] value, int offset, int length) {
    try{ obj.SetContentBytes(ByteArrayHelper.CopyRange(value, offset, length));}
    catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("A marker indicating what page of resources to return next.")]
  
  [Category("SharePoint")]
  [Browsable(false)]
  public string ResourceMarker {
    get {
      try{ return obj.GetNextPageUrl();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetNextPageUrl(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Description("A collection of resources.")]
  
  [Category("SharePoint")]
  [Browsable(false)]
  public SharePointResourceList Resources {
    get { 
      // A new SharePointResourceList is built around the engine's items on each read.
      try{ return new SharePointResourceList(obj.GetResourceItems(), false);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("The resumable upload URL.")]
  
  [Category("SharePoint")]
  [Browsable(false)]
  public string ResumeURL {
    get {
      try{ return obj.GetUploadUrl();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetUploadUrl(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("A marker indicating what page of search results to return next.")]
  
  [Category("SharePoint")]
  public string SearchMarker {
    get {
      try{ return obj.GetSearchQuery();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetSearchQuery(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Browsable(true)]
  [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
  [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [Category("SharePoint")]
  public Certificate SSLAcceptServerCert {
    get { 
      // Wraps the engine certificate in a new Certificate on each read, and null stays null.
      // Assigning null clears the accepted certificate.
      try{ Certificate4 retval = obj.GetLocalCertificate(); return (retval == null) ? null : new Certificate(retval);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetLocalCertificate((value == null) ? null : value.Unwrap());}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  /// <summary>
  /// Designer serialization hook: the certificate is written only when one is set.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLAcceptServerCert(){
    return SSLAcceptServerCert != null;
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Browsable(true)]
  [Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
  [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [Category("SharePoint")]
  public Certificate SSLCert {
    get { 
      try{ Certificate4 retval = obj.GetClientCertificate(); return (retval == null) ? null : new Certificate(retval);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetClientCertificate((value == null) ? null : value.Unwrap());}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  /// <summary>
  /// Designer serialization hook: SSLCert is written only when the getter returns non-null.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLCert(){
    return SSLCert != null;
  }
  
  /// <summary>
  /// The setter forwards the enum's underlying integer, and the getter casts the engine's integer
  /// back to the enum.
  /// </summary>
  [DefaultValue(SharePointSSLProviders.sslpAutomatic)]
  [Category("SharePoint")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
  public SharePointSSLProviders SSLProvider {
    get { 
      try{ return (SharePointSSLProviders) obj.GetSslProviderKind();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetSslProviderKind((int) value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Browsable(true)]
  [Description("The server certificate for the last established connection.")]
  [ReadOnly(true)]
  
  [Category("SharePoint")]
  public Certificate SSLServerCert {
    // Describes the last connection's server certificate and is read-only. The getter returns null
    // when the engine holds none.
    get { 
      try{ Certificate4 retval = obj.GetRemoteCertificate(); return (retval == null) ? null : new Certificate(retval);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  /// <summary>
  /// Returning false keeps the designer from serializing the read-only server certificate.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLServerCert(){
    return false;
  }
  
  [DefaultValue(0L)]
  [Category("SharePoint")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("The byte offset from which to start the upload or download.")]
  public long StartByte {
    get {
      try{ return ((IEngineOptions) obj).GetThreadCulture();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetStartByte(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DefaultValue(60)]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Description("The timeout for the component.")]
  
  [Category("SharePoint")]
  public int Timeout {
    get {
      try{ return ((ExpectSession) obj).GetTimeoutSeconds();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      // Forwards the number of seconds unchanged. The constructor's initial value is 60.
      try{ obj.SetTimeoutSeconds(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("Selects a document library.")]
  [DefaultValue("")]
  
  [Category("SharePoint")]
  [Browsable(false)]
  public string DocumentLibrary {
    get {
      try{ return obj.GetDocumentLibrary();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetDocumentLibrary(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("A marker indicating what page of document libraries to return next.")]
  
  [Category("SharePoint")]
  [Browsable(false)]
  public string DocumentLibraryMarker {
    get {
      try{ return obj.GetDocumentLibraryMarker();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetDocumentLibraryMarker(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("The Id of a newly-copied resource.")]
  
  [Category("SharePoint")]
  [ReadOnly(true)]
  public string CopiedResourceId {
    get {
      try{ return obj.GetCodePageMode();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("Progress percentage of a copy operation.")]
  
  [Category("SharePoint")]
  [Browsable(false)]
  [ReadOnly(true)]
  public string CopyPercentDone {
    get {
      try{ return ((OneDriveClient) obj).GetTls13KeyShareGroups();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("Status of a copy operation.")]
  
  [Category("SharePoint")]
  [ReadOnly(true)]
  public string CopyStatus {
    get {
      try{ return obj.GetError();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Browsable(false)]
  [Description("A collection of document libraries.")]
  
  [Category("SharePoint")]
  public SharePointDocumentLibraryList DocumentLibraries {
    get { 
      // A new list wrapper is built around the engine's document libraries on each read, with true
      // as its second argument.
      try{ return new SharePointDocumentLibraryList(obj.GetDocumentLibraries(), true);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("Selects a remote resource by Id.")]
  
  [Category("SharePoint")]
  [Browsable(false)]
  public string RemoteId {
    get {
      try{ return obj.GetNtlmV2Enabled();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.Head(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("Selects a remote resource by path.")]
  
  [Category("SharePoint")]
  [Browsable(false)]
  public string RemotePath {
    get {
      try{ return obj.GetRemotePath();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetRemotePath(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Description("Selects a SharePoint site.")]
  
  [Category("SharePoint")]
  [Browsable(true)]
  [DefaultValue("")]
  public string SiteId {
    get {
      try{ return obj.GetSiteId();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      // Forwards the string unchanged. The constructor initializes it to an empty string.
      try{ obj.SetSiteId(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Description("A collection of sites.")]
  
  [Category("SharePoint")]
  public SharePointSiteList Sites {
    get { 
      // A new SharePointSiteList is built around the engine's sites on each read, with true as its
      // second argument.
      try{ return new SharePointSiteList(obj.GetSites(), true);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [Description("OAuth 2.0 Authorization Token.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Browsable(true)]
  [DefaultValue("")]
  
  [Category("SharePoint")]
  public string Authorization {
    get {
      try{ return obj.GetAuthorizationValue();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      // Forwards the token string unchanged. The constructor starts it as an empty string.
      try{ obj.SetAuthorizationToken(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  
  [Category("SharePoint")]
  [Browsable(false)]
  [Description("A marker indicating what page of changes to return in the future.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  public string NextChangeMarker {
    get {
      try{ return obj.HasStatus();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetPath(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }
  
  [Description("Whether to use resumable uploads.")]
  [Category("SharePoint")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue(false)]
  public bool UseResumableUpload {
    get {
      try{ return ((IEngineOptions) obj).GetError();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
    set {
      try{ obj.SetUseResumableUpload(value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }
    }
  }

  /* SharePoint methods */

  public void AbortUpload() {
    // Every operation method below checks the license before the engine call. Because RTKCheck
    // sits outside try, a license failure reaches the caller as its own exception, not as
    // CloudStorageException.
    RTKCheck();
    try{ obj.ResumeUpload();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void AddQueryParam(string name, string value) {
    RTKCheck();
    // name and value are forwarded unchanged to the engine.
    try{ obj.AddQueryOption(name, value);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void Authorize() {
    RTKCheck();
    try{ obj.SignIn();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }



  public void CalcAuthorization() {
    RTKCheck();
    try{ ((HttpClientImpl)obj).IsAbsoluteTimeout();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  /// <summary>
  /// Handles a few keys locally before the license check, then forwards everything else to the
  /// engine. The exact-match keys compare case-sensitively, so "nodeid" is not intercepted and
  /// falls through to the engine.
  /// </summary>
  public string Config(string configurationString) {
    // The NodeID, BuildInfo, MajorVersion and LicenseInfo keys, plus SetEditionAndPlat=, return
    // without calling RTKCheck.
    if(configurationString == "NodeID") return SystemInfo2.GetNodeId();
    else if (configurationString == "BuildInfo") return "24.0.9046";
    else if (configurationString == "MajorVersion") return "24";

    else if(configurationString == "LicenseInfo") return  LicenseHelper2.GetLicenseInfo(86, typeof(SharePoint), rtk, "");
    else if(configurationString.StartsWith("SetEditionAndPlat=", StringComparison.InvariantCulture))
    {
      // Passes everything after the 18-character prefix. For example, "SetEditionAndPlat=X" passes
      // "X", and the method then returns "".
      LicenseHelper2.SetEditionAndPlatform(configurationString.Substring("SetEditionAndPlat=".Length));
      return "";
    }
    if (configurationString != null) {
      // Matches the key case-insensitively after trimming, but IndexOf runs on the untrimmed
      // string. For "UseFIPSCompliantAPI=true" the '=' sits at index 19, so the FIPS license check
      // runs. A bare "UseFIPSCompliantAPI" has no '=' and skips it.
      if (configurationString.Trim().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
      {
        LicenseHelper2.CheckFipsLicense(rtk);
      }
    }
    // Runs only for keys not answered above, just before the engine interprets the string.
    RTKCheck();
    try{ return obj.ApplyConfigProperty(configurationString);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }


  public void CopyResource(string parentId, string newName) {
    RTKCheck();
    // parentId and newName are forwarded unchanged to the engine.
    try{ obj.CopyItem(parentId, newName);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public string CreateFolder(string folderName) {
    RTKCheck();
    // Returns the engine's string result unchanged.
    try{ return obj.CreateFolder(folderName);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public string CreateLink(bool readOnly) {
    RTKCheck();
    // readOnly is forwarded to the engine, and its string result is returned unchanged.
    try{ return obj.CreateSharingLink(readOnly);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void DeleteResource() {
    RTKCheck();
    try{ obj.DeleteItem();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void DownloadFile() {
    RTKCheck();
    try{ obj.DownloadItem();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void GetCurrentChangeMarker() {
    RTKCheck();
    try{ obj.StartLatestDelta();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void GetDocumentLibraryInfo() {
    RTKCheck();
    try{ obj.GetDocumentLibraryInfo();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void GetResourceInfo() {
    RTKCheck();
    try{ obj.ListResources();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void Interrupt() {
    RTKCheck();
    try{ obj.InterruptSession();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void ListChanges() {
    RTKCheck();
    try{ obj.ListDeltaChanges();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void ListDocumentLibraries() {
    RTKCheck();
    try{ obj.ListDocumentLibraries();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void ListResources() {
    RTKCheck();
    try{ obj.ListChildren();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void ListSites() {
    RTKCheck();
    try{ obj.ListSites();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void MoveResource(string parentId) {
    RTKCheck();
    // parentId is forwarded unchanged to the engine.
    try{ obj.MoveItem(parentId);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void PollCopyStatus() {
    RTKCheck();
    try{ obj.PollCopyStatus();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void PollUploadStatus() {
    RTKCheck();
    try{ obj.QueryUploadStatus();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void Reset() {
    RTKCheck();
    try{ obj.ResetConnectionState();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void Search(string query) {
    RTKCheck();
    try{ obj.SearchItems(query);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void SendCustomRequest(string httpMethod, string requestPath, string requestBody) {
    RTKCheck();
    // The method, path and body strings are forwarded unchanged.
    try{ obj.SendRawRequest(httpMethod, requestPath, requestBody);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void SetDownloadStream(System.IO.Stream downloadStream) {
    RTKCheck();
    // The Stream is cast to StreamAdapter before reaching the engine. Only CryptoException is
    // translated, so any other exception, including one raised by the cast, reaches the caller
    // unchanged.
    try{ obj.SetDownloadStream((StreamAdapter)downloadStream);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void SetUploadStream(System.IO.Stream uploadStream) {
    RTKCheck();
    // Same cast and exception behavior as SetDownloadStream, applied to the upload stream.
    try{ obj.SetUploadStream((StreamAdapter)uploadStream);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public void UpdateResource() {
    RTKCheck();
    try{ obj.UpdateItem();}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

  public string UploadFile(string fileName) {
    RTKCheck();
    // Returns the engine's string result for fileName unchanged.
    try{ return obj.CreateFile(fileName);}
      catch(CryptoException e){ throw new CloudStorageException(e, "SharePoint");
      }

  }

}

#endregion



}
