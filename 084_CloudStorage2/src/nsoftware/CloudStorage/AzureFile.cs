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

}
#pragma warning restore 1591
