using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
#pragma warning disable 1591

namespace nsoftware.CloudStorage {
  using CloudStorage2;

  /// <summary>The event arguments that are returned when headers are received.</summary>
  public class AzureFileHeaderEventArgs : EventArgs {
    /// <summary>
    /// The name of the header.
    /// </summary>
    public string Field{
      get {
        return _Field;
      }
    }
  
    /// <summary>
    /// The value of the header.
    /// </summary>
    public string Value{
      get {
        return _Value;
      }
    }
  
    // local storage for properties
    internal string Charset = null;
    internal string _Field = null;
    internal string _Value = null;
  }

  /// <summary>The event arguments that are returned by the EndTransfer event.</summary>
  public class AzureFileEndTransferEventArgs : EventArgs {
    /// <summary>
    /// The direction of the data.
    /// </summary>
    public int Direction{
      get {
        return _Direction;
      }
    }
  
    // local storage for properties
    internal string Charset = null;
    internal int _Direction = 0;
  }

  /// <summary>The event arguments that are returned by the FragmentComplete event.</summary>
  public class AzureFileFragmentCompleteEventArgs : EventArgs {
    /// <summary>
    /// The ordinal number of the completed fragment.
    /// </summary>
    public int FragmentNumber{
      get {
        return _FragmentNumber;
      }
    }
  
    /// <summary>
    /// The total number of fragments that were uploaded.
    /// </summary>
    public int FragmentCount{
      get {
        return _FragmentCount;
      }
    }
  
    /// <summary>
    /// If set to True, the operation will be halted.
    /// </summary>
    public bool Interrupt{
      get {
        return _Interrupt;
      }
      set {
        _Interrupt = value;
      }
    }
  
    // local storage for properties
    internal string Charset = null;
    internal int _FragmentNumber = 0;
    internal int _FragmentCount = 0;
    /// <summary>
    /// False by default, and the upload continues unless a handler sets Interrupt to true.
    /// </summary>
    internal bool _Interrupt = false;
  }

  /// <summary>The event arguments that are returned by the Progress event.</summary>
  public class AzureFileProgressEventArgs : EventArgs {
    /// <summary>
    /// The direction of the data that is being transferred.
    /// </summary>
    public int Direction{
      get {
        return _Direction;
      }
    }
  
    /// <summary>
    /// The number of bytes processed thus far in the transfer.
    /// </summary>
    public long BytesTransferred{
      get {
        return _BytesTransferred;
      }
    }
  
    /// <summary>
    /// The total size of the data, in bytes, to be transferred, if known; otherwise -1.
    /// </summary>
    public long TotalBytes{
      get {
        return _TotalBytes;
      }
    }
  
    /// <summary>
    /// The percent of the transfer completed so far; if the size is unknown, it will be 0.
    /// </summary>
    public int PercentDone{
      get {
        return _PercentDone;
      }
    }
  
    // local storage for properties
    internal string Charset = null;
    internal int _Direction = 0;
    internal long _BytesTransferred = 0;
    /// <summary>
    /// Holds -1 when the total size is unknown.
    /// </summary>
    internal long _TotalBytes = 0;
    /// <summary>
    /// Stays 0 when the total size is unknown.
    /// </summary>
    internal int _PercentDone = 0;
  }

  /// <summary>The event arguments that are returned by the SSLServerAuthentication event.</summary>
  public class AzureFileSSLServerAuthenticationEventArgs : EventArgs {
    /// <summary>
    /// The certificate presented by the Azure.
    /// </summary>
    public byte[] CertEncodedB {
      get {
        return _CertEncodedB;
      }
    }
  
    /// <summary>
    /// The certificate presented by the Azure, as a string.
    /// </summary>
    public string CertEncoded {
      get {
        // The string is decoded from the bytes on every read using the component's Charset, and it
        // is not cached.
        return TextDecoder.BytesToString(CertEncodedB, Charset);
      }
    }
  
    /// <summary>
    /// The subject of the certificate presented by the Azure.
    /// </summary>
    public string CertSubject {
      get {
        return _CertSubject;
      }
    }
  
    /// <summary>
    /// The certificate authority who signed the certificate provided by the Azure.
    /// </summary>
    public string CertIssuer {
      get {
        return _CertIssuer;
      }
    }
  
    /// <summary>
    /// A secondary indicator whether the certificate is good or not.
    /// </summary>
    public string Status {
      get {
        return _Status;
      }
    }
  
    /// <summary>
    /// If set the client will accept the certificate presented by the server.
    /// </summary>
    public bool Accept {
      get {
        return _Accept;
      }
      set {
        _Accept = value;
      }
    }
  
    // local storage for properties
    internal string Charset = null;
    internal byte[] _CertEncodedB = null;
    internal string _CertSubject = null;
    internal string _CertIssuer = null;
    internal string _Status = null;
    /// <summary>
    /// False by default, so the certificate is accepted only if a handler sets Accept to true.
    /// </summary>
    internal bool _Accept = false;
  }

  /// <summary>The event arguments that are returned by the StartTransfer event.</summary>
  public class AzureFileStartTransferEventArgs : EventArgs {
    /// <summary>
    /// The direction of the data.
    /// </summary>
    public int Direction{
      get {
        return _Direction;
      }
    }
  
    // local storage for properties
    internal string Charset = null;
    internal int _Direction = 0;
  }

  /// <summary>The event arguments that are returned by the Transfer event.</summary>
  public class AzureFileTransferEventArgs : EventArgs {
    /// <summary>
    /// The direction of the data that is received/sent at that moment.
    /// </summary>
    public int Direction{
      get {
        return _Direction;
      }
    }
  
    /// <summary>
    /// The number of bytes transferred so far.
    /// </summary>
    public long BytesTransferred{
      get {
        return _BytesTransferred;
      }
    }
  
    /// <summary>
    /// The progress made so far on the entire upload.
    /// </summary>
    public int PercentDone{
      get {
        return _PercentDone;
      }
    }
  
    /// <summary>
    /// The data that is being transferred.
    /// </summary>
    public byte[] TextB {
      get {
        return _TextB;
      }
    }
  
    /// <summary>
    /// The data that is being transferred.
    /// </summary>
    public string Text {
      get {
        // The string is decoded from TextB on every read using Charset, so binary chunks may not
        // read back as meaningful text.
        return TextDecoder.BytesToString(TextB, Charset);
      }
    }
  
    // local storage for properties
    internal string Charset = null;
    internal int _Direction = 0;
    internal long _BytesTransferred = 0;
    internal int _PercentDone = 0;
    internal byte[] _TextB = null;
  }

  /// <summary>
  /// License provider for the component: at runtime it hands back the saved key; otherwise it looks
  /// up a key and records it in the license context.
  /// </summary>
  internal sealed class AzureBlobExtraValues : LicenseProvider {
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      LicenseKeyBlob license = null;
      // A null context yields no license at all. This is the only path that returns null.
      if (context == null) return null;
      if (context.UsageMode == LicenseUsageMode.Runtime) {
        string key = null;
        // A SecurityException is swallowed and leaves key null, so the lookup falls through to the
        // design-time branch below.
        try { key = context.GetSavedLicenseKey(type, null); } catch (System.Security.SecurityException) { }
        if (key != null) {
          // The blob holds the key's bytes in the system default encoding, followed by a single
          // zero byte.
          license = new LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(key + "\0"));
          // The instance must be an AzureBlob. Any other type throws InvalidCastException, and a
          // null instance fails on the assignment below.
          AzureBlob component = (AzureBlob)instance;
          component.RuntimeLicense = key;
        }
        // An early return happens only when a saved key was found. A runtime context with no saved
        // key takes the same path as design time.
        if (license != null) return license;
      }
      if (license == null) {
        string key = null; int lic = 0;
        // Any exception from the lookup is swallowed and leaves key null, so nothing is saved.
        try { key = LicenseHelper2.GetExtendedLicense(34, type, ref lic); } catch (Exception) { }
        // The key recorded here is what GetSavedLicenseKey reads back in the runtime branch above.
        if (key != null) context.SetSavedLicenseKey(type, key);
      }
      // An empty blob is returned whether or not a key was found or saved, so callers get a
      // non-null license here.
      return new LicenseKeyBlob(null);
    }
  }
}
#pragma warning restore 1591
