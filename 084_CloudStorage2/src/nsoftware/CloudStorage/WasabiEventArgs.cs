namespace nsoftware.CloudStorage {
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
public class WasabiBucketListEventArgs : System.EventArgs { 
 /// <summary>
 /// Charset is the encoding used to decode the byte-array properties into strings.
 /// </summary>
 internal string Charset = null;


 internal string _BucketName = null;
 public string BucketName {
  get {
   return _BucketName;
  }
 }

 internal string _CreationDate = null;
 public string CreationDate {
  get {
   return _CreationDate;
  }
 }

 internal string _OwnerId = null;
 public string OwnerId {
  get {
   return _OwnerId;
  }
 }

 internal string _OwnerName = null;
 public string OwnerName {
  get {
   return _OwnerName;
  }
 }

 
}

public class WasabiEndTransferEventArgs : System.EventArgs { 
 internal string Charset = null;


 internal int _Direction = 0;
 public int Direction {
  get {
   return _Direction;
  }
 }

 
}

public class WasabiFragmentCompleteEventArgs : System.EventArgs { 
 internal string Charset = null;


 internal int _FragmentNumber = 0;
 public int FragmentNumber {
  get {
   return _FragmentNumber;
  }
 }

 internal int _FragmentCount = 0;
 public int FragmentCount {
  get {
   return _FragmentCount;
  }
 }

 /// <summary>
 /// Handlers set Interrupt to true to ask that the remaining fragments of the transfer stop.
 /// </summary>
 internal bool _Interrupt = false;
 public bool Interrupt {
  get {
   return _Interrupt;
  }
  set {
   _Interrupt = value;
  }
 }

 
}

public class WasabiHeaderEventArgs : System.EventArgs { 
 internal string Charset = null;


 internal string _Field = null;
 public string Field {
  get {
   return _Field;
  }
 }

 internal string _Value = null;
 public string Value {
  get {
   return _Value;
  }
 }

 
}

public class WasabiObjectListEventArgs : System.EventArgs { 
 internal string Charset = null;


 internal string _BucketName = null;
 public string BucketName {
  get {
   return _BucketName;
  }
 }

 internal string _ObjectName = null;
 public string ObjectName {
  get {
   return _ObjectName;
  }
 }

 internal string _LastModified = null;
 public string LastModified {
  get {
   return _LastModified;
  }
 }

 internal long _Size = 0;
 public long Size {
  get {
   return _Size;
  }
 }

 internal string _ETag = null;
 public string ETag {
  get {
   return _ETag;
  }
 }

 internal string _OwnerId = null;
 public string OwnerId {
  get {
   return _OwnerId;
  }
 }

 internal string _OwnerName = null;
 public string OwnerName {
  get {
   return _OwnerName;
  }
 }

 internal string _UploadId = null;
 public string UploadId {
  get {
   return _UploadId;
  }
 }

 internal string _VersionId = null;
 public string VersionId {
  get {
   return _VersionId;
  }
 }

 internal bool _LatestVersion = false;
 public bool LatestVersion {
  get {
   return _LatestVersion;
  }
 }

 internal bool _Deleted = false;
 public bool Deleted {
  get {
   return _Deleted;
  }
 }

 
}

public class WasabiPartListEventArgs : System.EventArgs { 
 internal string Charset = null;


 internal int _PartNumber = 0;
 public int PartNumber {
  get {
   return _PartNumber;
  }
 }

 internal string _ObjectName = null;
 public string ObjectName {
  get {
   return _ObjectName;
  }
 }

 internal string _LastModified = null;
 public string LastModified {
  get {
   return _LastModified;
  }
 }

 internal long _Size = 0;
 public long Size {
  get {
   return _Size;
  }
 }

 internal string _ETag = null;
 public string ETag {
  get {
   return _ETag;
  }
 }

 internal string _OwnerId = null;
 public string OwnerId {
  get {
   return _OwnerId;
  }
 }

 internal string _OwnerName = null;
 public string OwnerName {
  get {
   return _OwnerName;
  }
 }

 
}

public class WasabiPrefixListEventArgs : System.EventArgs { 
 internal string Charset = null;


 internal string _BucketName = null;
 public string BucketName {
  get {
   return _BucketName;
  }
 }

 internal string _Prefix = null;
 public string Prefix {
  get {
   return _Prefix;
  }
 }

 
}

public class WasabiProgressEventArgs : System.EventArgs { 
 internal string Charset = null;


 internal int _Direction = 0;
 public int Direction {
  get {
   return _Direction;
  }
 }

 internal long _BytesTransferred = 0;
 public long BytesTransferred {
  get {
   return _BytesTransferred;
  }
 }

 internal long _TotalBytes = 0;
 public long TotalBytes {
  get {
   return _TotalBytes;
  }
 }

 internal int _PercentDone = 0;
 public int PercentDone {
  get {
   return _PercentDone;
  }
 }

 
}

public class WasabiSSLServerAuthenticationEventArgs : System.EventArgs { 
 internal string Charset = null;


 internal byte[] _CertEncodedB = null;
 public byte[] CertEncodedB {
  get {
   return _CertEncodedB;
  }
 }

  /// <summary>
  /// Decodes CertEncodedB with Charset each time it is read; use CertEncodedB when the raw bytes
  /// are needed.
  /// </summary>
  public string CertEncoded {
     get {
        return CloudStorage2.TextDecoder.y(CertEncodedB, Charset);
     }
  }

 internal string _CertSubject = null;
 public string CertSubject {
  get {
   return _CertSubject;
  }
 }

 internal string _CertIssuer = null;
 public string CertIssuer {
  get {
   return _CertIssuer;
  }
 }

 internal string _Status = null;
 public string Status {
  get {
   return _Status;
  }
 }

 /// <summary>
 /// Defaults to false, so the certificate is rejected unless a handler sets Accept to true.
 /// </summary>
 internal bool _Accept = false;
 public bool Accept {
  get {
   return _Accept;
  }
  set {
   _Accept = value;
  }
 }

 
}

public class WasabiStartTransferEventArgs : System.EventArgs { 
 internal string Charset = null;


 internal int _Direction = 0;
 public int Direction {
  get {
   return _Direction;
  }
 }

 
}

public class WasabiTransferEventArgs : System.EventArgs { 
 internal string Charset = null;


 internal int _Direction = 0;
 public int Direction {
  get {
   return _Direction;
  }
 }

 internal long _BytesTransferred = 0;
 public long BytesTransferred {
  get {
   return _BytesTransferred;
  }
 }

 internal int _PercentDone = 0;
 public int PercentDone {
  get {
   return _PercentDone;
  }
 }

 internal byte[] _TextB = null;
 public byte[] TextB {
  get {
   return _TextB;
  }
 }

  /// <summary>
  /// Text is decoded from TextB on every read, so repeated reads of large chunks repeat the
  /// decoding.
  /// </summary>
  public string Text {
     get {
        return CloudStorage2.TextDecoder.y(TextB, Charset);
     }
  }

 
}
}
