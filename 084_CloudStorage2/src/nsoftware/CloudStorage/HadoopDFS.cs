using System;
using CloudStorage2;

namespace nsoftware.CloudStorage{
/// <summary>
///    The arguments for the OnEndTransfer event.
/// </summary> 
public class HadoopDFSEndTransferEventArgs : EventArgs{
 /// <summary>
 /// Charset is used by properties that decode raw bytes into text. It stays null unless the
 /// component sets it.
 /// </summary>
 internal string Charset = null;

 /// <summary>The transfer direction: 0-download, 1-upload.</summary> 
 public int Direction
 {
 get {return _Direction;}
 }
 /// <summary>
 /// 0 means download and 1 means upload, as the Direction summary says.
 /// </summary>
 internal int _Direction = 0;
}


/// <summary>
///    The arguments for the OnHeader event.
/// </summary> 
public class HadoopDFSHeaderEventArgs : EventArgs{
 internal string Charset = null;

 /// <summary>Header field.</summary> 
 public string Field
 {
 get {return _Field;}
 }
 internal string _Field = null;

 /// <summary>Header value.</summary> 
 public string Value
 {
 get {return _Value;}
 }
 internal string _Value = null;
}


/// <summary>
///    The arguments for the OnProgress event.
/// </summary> 
public class HadoopDFSProgressEventArgs : EventArgs{
 internal string Charset = null;

 /// <summary>The transfer direction: 0-download, 1-upload.</summary> 
 public int Direction
 {
 get {return _Direction;}
 }
 internal int _Direction = 0;

 /// <summary>The number of bytes transferred.</summary> 
 public long BytesTransferred
 {
 get {return _BytesTransferred;}
 }
 internal long _BytesTransferred = 0;

 /// <summary>The total number of bytes transferred.</summary> 
 public long TotalBytes
 {
 get {return _TotalBytes;}
 }
 internal long _TotalBytes = 0;

 /// <summary>The number of bytes transferred as a percent of the total.</summary> 
 public int PercentDone
 {
 get {return _PercentDone;}
 }
 /// <summary>
 /// This is a percentage of TotalBytes. For example, 512 of 2048 bytes gives 25.
 /// </summary>
 internal int _PercentDone = 0;
}


/// <summary>
///    The arguments for the OnSSLServerAuthentication event.
/// </summary> 
public class HadoopDFSSSLServerAuthenticationEventArgs : EventArgs{
 internal string Charset = null;

 /// <summary>The certificate to be validated, encoded in base64.</summary> 
 public byte[] CertEncodedB
 {
 get {return _CertEncodedB;}
 }
 internal byte[] _CertEncodedB = null;

 /// <summary>The certificate to be validated, encoded in base64.</summary> 
 public string CertEncoded
 {
 // Each read decodes the raw bytes again using Charset, so CertEncodedB and this string always
 // come from the same data.
 get {return CloudStorage2.TextDecoder.DecodeText(CertEncodedB, Charset);}
 
 }

 /// <summary>The subject of the certificate presented by the cloud service.</summary> 
 public string CertSubject
 {
 get {return _CertSubject;}
 }
 internal string _CertSubject = null;

 /// <summary>The issuer of the certificate presented by the cloud service.</summary> 
 public string CertIssuer
 {
 get {return _CertIssuer;}
 }
 internal string _CertIssuer = null;

 /// <summary>The status returned by the authenticator.</summary> 
 public string Status
 {
 get {return _Status;}
 }
 internal string _Status = null;

 /// <summary>A boolean value that should be checked indicating whether the certificate should be accepted.</summary> 
 public bool Accept
 {
 get {return _Accept;}
 // This is the only settable member. A handler sets it to true to accept the certificate, and it
 // stays false if no handler changes it.
 set {_Accept = value;}
 }
 internal bool _Accept = false;
}


/// <summary>
///    The arguments for the OnStartTransfer event.
/// </summary> 
public class HadoopDFSStartTransferEventArgs : EventArgs{
 internal string Charset = null;

 /// <summary>The transfer direction: 0-download, 1-upload.</summary> 
 public int Direction
 {
 get {return _Direction;}
 }
 internal int _Direction = 0;
}


/// <summary>
///    The arguments for the OnTransfer event.
/// </summary> 
public class HadoopDFSTransferEventArgs : EventArgs{
 internal string Charset = null;

 /// <summary>The transfer direction: 0-download, 1-upload.</summary> 
 public int Direction
 {
 get {return _Direction;}
 }
 internal int _Direction = 0;

 /// <summary>The number of bytes transferred so far.</summary> 
 public long BytesTransferred
 {
 get {return _BytesTransferred;}
 }
 internal long _BytesTransferred = 0;

 /// <summary>The number of bytes transferred so far as a percent of the total.</summary> 
 public int PercentDone
 {
 get {return _PercentDone;}
 }
 internal int _PercentDone = 0;

 /// <summary>The transferred text (partial).</summary> 
 public byte[] TextB
 {
 get {return _TextB;}
 }
 /// <summary>
 /// This holds only the chunk for this event, not the whole transfer, so handlers must build up the
 /// full text themselves.
 /// </summary>
 internal byte[] _TextB = null;

 /// <summary>The transferred text (partial).</summary> 
 public string Text
 {
 // This is decoded from TextB using Charset on every read. A chunk boundary can split a multi-byte
 // character.
 get {return CloudStorage2.TextDecoder.DecodeText(TextB, Charset);}
 
 }
}

}
